/*
 * Update-progress window whose Load handler gives a shared SqlCommand the connection returned by
 * Conexao.conectar, then starts executa on the thread pool.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Principal
{
	public partial class AtualizacaoVersao : Form
    {
		private System.ComponentModel.IContainer components = null;
		private Panel panelHeader;
        private Label labelTitle;
        private Panel panelBorder;
        private Label labelVersion;
        private Panel panelFooter;
        private Panel panelContent;
        private ProgressBar progressBar;
        private Label labelStatus;
        private Label labelMessage;

        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        public AtualizacaoVersao()
            => this.InitializeComponent();

        private void AtualizacaoVersao_Load(object sender, EventArgs e)
        {
            // Set before Task.Run so the command already has its connection when the background
            // work begins.
            comando.Connection = conn.conectar();
            // Not awaited, so Load returns at once and the form keeps responding while executa
            // runs.
            Task.Run(() => executa());
        }
    }
}
