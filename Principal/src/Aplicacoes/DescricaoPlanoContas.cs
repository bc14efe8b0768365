/*
 * Dialog that shows a description for editing. Gravar copies non-empty text into the public
 * descricao field and closes. The caller reads that field after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class DescricaoPlanoContas : Form
    {
        /// <summary>
        /// Stays "" unless Gravar is pressed with text, even though the box starts filled; closing
        /// with Escape leaves it empty.
        /// </summary>
        public string descricao = "";

        public DescricaoPlanoContas(string descricao)
        {
            InitializeComponent();
            txbDescricao.Text = descricao;
        }

        private void DescricaoPlanoContas_Load(object sender, EventArgs e)
        {

        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            // Empty text is ignored and the dialog stays open.
            if (txbDescricao.Text != "")
            {
                descricao = txbDescricao.Text;
                this.Close();
            }
        }

        private void DescricaoPlanoContas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode != Keys.Return)
                return;
            // Enter moves focus forward, or back with Shift.
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        private void DescricaoPlanoContas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter)
                return;
            e.Handled = true;
        }
    }
}
