using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Shows the note of a sale, editable or read-only; when editable, Gravar hands the text back
    /// in parametros.observacaovenda.
    /// </summary>
    public class ObservacaoVenda : Form
    {
        private TextBox txbObservacao;
        private Button btnGravar;

        public ObservacaoVenda(string observacao, bool editar)
        {
            InitializeComponent();
            txbObservacao.Text = observacao;
            txbObservacao.ReadOnly = !editar;
            btnGravar.Visible = editar;
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            parametros.observacaovenda = txbObservacao.Text.Trim();
            Close();
        }

        private void ObservacaoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void InitializeComponent()
        {
            this.txbObservacao = new TextBox { Name = "txbObservacao", Location = new Point(12, 12), Size = new Size(420, 110), Multiline = true, CharacterCasing = CharacterCasing.Upper, MaxLength = 500 };
            this.btnGravar = new Button { Text = "Gravar", Location = new Point(332, 130), Size = new Size(100, 27) };
            this.btnGravar.Click += new EventHandler(this.btnGravar_Click);
            this.Controls.AddRange(new Control[] { txbObservacao, btnGravar });
            this.ClientSize = new Size(444, 168);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Observação da venda";
            this.KeyDown += new KeyEventHandler(this.ObservacaoVenda_KeyDown);
        }
    }
}
