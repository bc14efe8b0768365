using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the price of a product sold without one and hands it back in parametros.precovenda
    /// (left at 0 when cancelled).
    /// </summary>
    public class PrecoFrente : Form
    {
        private TextBox txbPreco;

        public PrecoFrente()
        {
            InitializeComponent();
        }

        private void PrecoFrente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            if (e.KeyCode != Keys.Return) return;
            e.SuppressKeyPress = true;
            decimal preco;
            if (!decimal.TryParse(txbPreco.Text, out preco) || preco < 0)
            {
                MessageBox.Show("Preço inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            parametros.precovenda = (float)preco;
            Close();
        }

        private void InitializeComponent()
        {
            Label lblPreco = new Label { Text = "Preço de venda (Enter confirma, Esc cancela)", Location = new Point(12, 12), AutoSize = true };
            this.txbPreco = new TextBox { Name = "txbPreco", Location = new Point(12, 34), Size = new Size(200, 26), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            this.Controls.AddRange(new Control[] { lblPreco, txbPreco });
            this.ClientSize = new Size(300, 74);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Preço";
            this.KeyDown += new KeyEventHandler(this.PrecoFrente_KeyDown);
        }
    }
}
