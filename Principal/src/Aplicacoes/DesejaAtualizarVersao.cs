/*
 * Shows a new version string and asks whether to update now. The answer is kept in atualizar for
 * the caller to read after the form closes.
 */
using System;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class DesejaAtualizarVersao : Form
    {
        /// <summary>
        /// False until the first button is clicked, so closing any other way means "update later".
        /// </summary>
        private bool atualiza = false;

        public bool atualizar
        {
            get => atualiza;
            set { atualiza = value; }
        }

        public DesejaAtualizarVersao(string versao)
        {
            InitializeComponent();
            lblVersão.Text = versao;
        }

        private void DesejaAtualizarVersao_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.atualiza = true;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.atualiza = false;
            this.Close();
        }
    }
}
