using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>The PDV's notice that the code or barcode read matches no product; any key closes it.</summary>
    public class MensagemProdutoNaoEncontradoPDV : Form
    {
        public MensagemProdutoNaoEncontradoPDV()
        {
            Label lbl = new Label { Text = "PRODUTO NÃO ENCONTRADO!", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold), ForeColor = Color.White };
            this.Controls.Add(lbl);
            this.BackColor = Color.DarkRed;
            this.ClientSize = new Size(420, 110);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Produto não encontrado";
            this.KeyDown += (s, e) => { e.SuppressKeyPress = true; Close(); };
            lbl.Click += (s, e) => Close();
        }
    }
}
