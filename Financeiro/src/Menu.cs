/*
 * Main window of the financial module, shown maximized. On load it takes several steps in order.
 * It starts a background "Tarefas" process when the database server is on this machine. It sets
 * the global user and company, shows the formatted version in the status bar, and makes sure the
 * parameters table can be read. It then compares the program's version number with the one stored
 * in Parametros_tb. If the program is older it closes; if the two differ otherwise it runs the
 * update dialog. Only after that are the menu renderer and the button animation applied. The
 * remaining handlers open child forms, some modal and some with a single-instance check, and share
 * the connection fields and the Principal.parametros globals.
 */
using Financeiro.Aplicacoes;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Financeiro.Aplicacoes.FrmReciboLivre;
using static Financeiro.Aplicacoes.ImpressaoRecibo;
using Form = System.Windows.Forms.Form;
using Panel = System.Windows.Forms.Panel;

namespace Financeiro
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connection helper and command shared by Menu_Load; conectar() returns a connection whose
        /// DataSource is read to detect a local server.
        /// </summary>
        Principal.Conexao conn = new Principal.Conexao();
        SqlCommand comando = new SqlCommand();
        Principal.Classes.BuscaParametroDinamico pd = new Principal.Classes.BuscaParametroDinamico();
        /// <summary>
        /// The INI file is looked up in the process's current working directory, not necessarily
        /// beside the executable.
        /// </summary>
        Principal.IniFile ini = new Principal.IniFile((Environment.CurrentDirectory.ToString() + "\\Parametros.ini"));

        /// <summary>
        /// Captured once when the form is constructed, as an integer such as 100305 that is later
        /// shown as "10.03.05".
        /// </summary>
        public int versaoatual = Principal.Variaveis.Versao.versao;

        public Menu()
        {
            InitializeComponent();
        }

        private void Menu_Load(object sender, EventArgs e)
        {
     
            // Any failure here, such as an unreachable server or a missing executable, is
            // swallowed, so the rest of loading still runs.
            try
            {
                conn.desconectar();
                // Só inicia Tarefas se for ambiente local
                string dataSource = (conn.conectar()).DataSource.ToUpper();
                string machineName = System.Environment.MachineName.ToUpper();
                // A data source of "." (or a named instance on it), a loopback or own IP address, or
                // one containing LOCALHOST or this machine's name, counts as local. Only then is the
                // background task process considered.
                string host = dataSource.Split('\\', ',')[0].Trim();
                System.Net.IPAddress ip;
                bool isLocalServer = dataSource.Contains("LOCALHOST") || host == "." || dataSource.Contains(machineName)
                    || (System.Net.IPAddress.TryParse(host, out ip) && (System.Net.IPAddress.IsLoopback(ip) || System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()).Contains(ip)));
                conn.desconectar();
                if (isLocalServer)
                {
                    // Só inicia se não estiver já rodando
                    if (System.Diagnostics.Process.GetProcessesByName("Tarefas").Length == 0)
                    {
                        // Runs the executable from a fixed path without a shell and without a
                        // window; the process is not waited on or tracked afterwards.
                        var processInfo = new System.Diagnostics.Process();
                        processInfo.StartInfo.UseShellExecute = false;
                        processInfo.StartInfo.FileName = "C:\\ObvaNo\\Tarefas.exe";
                        processInfo.StartInfo.CreateNoWindow = true;
                        processInfo.Start();
                    }
                }
            }
            catch { }

            // Fixed values; other handlers, such as menuCliente_Click, read CodEmpresa from these
            // globals.
            Principal.parametros.usuario = "USUARIO";
            Principal.parametros.CodEmpresa = 1;

            comando.Connection = conn.conectar();

            string versaosistema;
            versaosistema = versaoatual.ToString();
            // Two inserts turn 100305 into "10.0305" and then "10.03.05"; a number with fewer than
            // four digits makes string.Insert throw ArgumentOutOfRangeException.
            versaosistema = versaosistema.Insert(2, ".");
            versaosistema = versaosistema.Insert(5, ".");
            this.toolStripStatusLabelVersao.Text = "Versão: " + versaosistema;

            if (ini.IniReadValue("CONEXAO", "Banco") == "Nuvem")
            {

                try
                {
                    //precisa testar, pois se for a primeira vez rodando no cliente, nao irao existir as tabelas
                    conn.conectar();
                    // Only whether this query throws matters; the reader is never read.
                    string query2 = "SELECT Versao FROM Parametros_tb";
                    SqlCommand conexao2 = new SqlCommand(query2, conn.conectar());
                    conn.conectar();
                    SqlDataReader reader2 = conexao2.ExecuteReader();
                    conn.desconectar();
                }
                catch
                {
                    //caso estiver vazio eu crio de novo, pois se está vazio é porque deu erro la no inicial no login
                    var criabanco = new Principal.VerificaExisteBanco();
                    criabanco.criaParametros();
                }

            }

            comando.Connection = conn.conectar();


            // Stays 0 when the table has no row, so an empty table is treated as database version
            // 0.
            int versaobanco = 0;
            Principal.parametros.versaobanco = versaobanco; //GLOBAL, ARMAZENA VERSAO ATUAL DO BANCO DE DADOS

            //verifica se a parametros tem registro, senao, joga a versao atual na tabela pra iniciar a gravacao de dados
            conn.conectar();
            string query = "SELECT Versao FROM Parametros_tb";
            SqlCommand conexao = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader reader = conexao.ExecuteReader();
            // After this dialog, versaobanco is still 0. Unless versaoatual is also 0, the update
            // dialog in the else branch below opens again.
            if (!reader.HasRows)
            {
                Principal.parametros.versaoatual = versaoatual;
                Principal.parametros.versaobanco = 0; //atribui versao inicial a variavel global da versao do banco
                versaobanco = 0;
                var version = new Principal.AtualizacaoVersao();
                version.ShowDialog();

            }


            if (reader.HasRows)
            {
                reader.Read();
                // Only the first column of the first row is used; a non-numeric value makes
                // Convert.ToInt32 throw FormatException.
                versaobanco = Convert.ToInt32(reader[0].ToString());
                Principal.parametros.versaobanco = Convert.ToInt32(reader[0].ToString()); //GLOBAL, ARMAZENA VERSAO ATUAL DO BANCO DE DADOS
                Principal.parametros.versaoatual = versaoatual;
            }
            conn.desconectar();

            // Program older than the database, for example 100304 against 100305: the divergence
            // dialog is shown and the form closes. Menu_FormClosed then ends the application.
            if (versaoatual < versaobanco)
            {
                string versaobancostring = versaobanco.ToString();
                versaobancostring = versaobancostring.Insert(2, ".");
                versaobancostring = versaobancostring.Insert(5, ".");

                Principal.Aplicacoes.DivergenciaVersao versaodivergente = new Principal.Aplicacoes.DivergenciaVersao(versaobanco.ToString(), versaoatual.ToString());
                versaodivergente.ShowDialog();
                this.Close();
            }
            else
            {
                // Reached when the program is newer than the database, or when the table was
                // empty.
                if (versaoatual != versaobanco)
                {
                    var update = new Principal.AtualizacaoVersao();
                    update.ShowDialog();
                }
             
                // Skipped when versaobanco is 0, since there is no installer name to build from
                // it.
                if (versaobanco != 0)
                {
                    // The leftover installer name uses the same dotted format, so 100305 looks for
                    // "SetupObvaNo 10.03.05.exe" in the current directory.
                    string versaobancostring = versaobanco.ToString();
                    versaobancostring = versaobancostring.Insert(2, ".");
                    versaobancostring = versaobancostring.Insert(5, ".");
                    string newFileName = "SetupObvaNo " + versaobancostring + ".exe";
                    if (File.Exists(Environment.CurrentDirectory.ToString() + "\\" + newFileName))
                    {
                        try
                        {
                            File.Delete(Environment.CurrentDirectory.ToString() + "\\" + newFileName);
                        }
                        catch { }
                    }
                }
                // Personalizar MenuStrip
                PersonalizarMenuStrip();

                // Animar botões de entrada com delay escalonado
                AnimarBotoesEntrada();
            }
        }
        /// <summary>
        /// Wired in the designer only to btnCliente, btnLancamentoEventos and btnBaixaReceber.
        /// After the first hover, these buttons keep Century Gothic instead of the designer's Segoe
        /// UI 11.
        /// </summary>
        private void Botao_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Button btn)
            {
                btn.BackColor = Color.FromArgb(25, 118, 210);  // Azul mais escuro no hover
                btn.Font = new Font("Century Gothic", 10.5f, FontStyle.Bold);  // Efeito de ampliação sutil
            }
        }

        private void Botao_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Button btn)
            {
                btn.BackColor = Color.Transparent;  // Volta à cor padrão do Panel
                btn.Font = new Font("Century Gothic", 10f, FontStyle.Regular);  // Restaura tamanho
            }
        }
        /// <summary>
        /// Replaces the Professional render mode set in the designer with the nested renderer
        /// below.
        /// </summary>
        private void PersonalizarMenuStrip()
        {
            // Aplica renderer customizado para suavizar os menus
            menuStrip1.Renderer = new MenuStripRenderer();
        }

        /// <summary>
        /// async void, so each await resumes on the UI thread and the Visible changes happen there.
        /// The three buttons reappear at about 200, 300 and 400 ms. Estorno and Lançamento
        /// Automático are never hidden.
        /// </summary>
        private async void AnimarBotoesEntrada()
        {
            // Oculta os botões inicialmente
            btnCliente.Visible = false;
            btnLancamentoEventos.Visible = false;
            btnBaixaReceber.Visible = false;

            // Delay e exibe primeiro botão
            await Task.Delay(200);
            btnCliente.Visible = true;

            // Delay e exibe segundo botão
            await Task.Delay(100);
            btnLancamentoEventos.Visible = true;

            // Delay e exibe terceiro botão
            await Task.Delay(100);
            btnBaixaReceber.Visible = true;
        }

        private void menuCliente_Click(object sender, EventArgs e)
        {
            // Reuses an open client form. The lookup by name assumes that form's Name is
            // "frmCliente"; otherwise the indexer returns null.
            if (Application.OpenForms.OfType<Principal.frmCliente>().Count() > 0)
                Application.OpenForms["frmCliente"].BringToFront();
            else
            {
                Principal.frmCliente f = new Principal.frmCliente(Principal.parametros.CodEmpresa, "");
                f.Show();
            }
        }

        /// <summary>
        /// Closing the menu ends the whole application, including any child forms still open.
        /// </summary>
        private void Menu_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }


        private void eventosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadEventos eventos = new Aplicacoes.CadEventos();
            eventos.Show();
        }

        private void btnCliente_Click(object sender, EventArgs e)
        {
            // Unlike the menu entry, this always opens a new client form and passes company 1
            // directly instead of Principal.parametros.CodEmpresa.
            Principal.frmCliente f = new Principal.frmCliente(1, "");
            f.Show();
        }

        private void contasAReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.ContasReceber cr = new Principal.ContasReceber();
            cr.Show();
        }

        private void baixaDeReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrebaixareceber();
        }

        /// <summary>
        /// Shared by the menu item and the sidebar button, so both keep a single BaixaReceber open;
        /// the name lookup assumes Name "BaixaReceber".
        /// </summary>
        private void abrebaixareceber()
        {

            if (Application.OpenForms.OfType<Aplicacoes.BaixaReceber>().Count() > 0)
                Application.OpenForms["BaixaReceber"].BringToFront();
            else
            {
                Aplicacoes.BaixaReceber br = new Aplicacoes.BaixaReceber();
                br.Show();
            }


        }

        private void estornoBaixaReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal, so the menu is blocked until the reversal window closes;
            // btnEstornoBaixa_Click opens the same form.
            Aplicacoes.EstornoReceberFinanceiro er = new Aplicacoes.EstornoReceberFinanceiro();
            er.ShowDialog();
        }

        private void cobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //nivel de utilizacao do sistema 

            var nivel_sistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            // Only the exact string "1" blocks this window; any other value, including "2" or "3",
            // opens it.
            if (nivel_sistema == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                var cobrancaReceber = new Principal.Aplicacoes.CobrancaReceber();
                cobrancaReceber.Show();
            }



        }

        private void lançamentoDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu entry and btnLancamentoEventos_Click both open LancamentoAutomatico, each
            // time as a new non-modal instance.
            Financeiro.Aplicacoes.LancamentoAutomatico lancamentoAutomatico = new Aplicacoes.LancamentoAutomatico();
            lancamentoAutomatico.Show();
        }

        private void btnLancamentoEventos_Click(object sender, EventArgs e)
        {
            Financeiro.Aplicacoes.LancamentoAutomatico lancamentoAutomatico = new Aplicacoes.LancamentoAutomatico();
            lancamentoAutomatico.Show();
        }

        private void btnBaixaReceber_Click(object sender, EventArgs e)
        {
            abrebaixareceber();
        }

        private void efetuarLançamentosAutomáticosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal; btnLancamentoAutomatico_Click opens the same form in the same way.
            Financeiro.Aplicacoes.EfetuarLancamentosAutomaticos lancamentos = new Aplicacoes.EfetuarLancamentosAutomaticos();
            lancamentos.ShowDialog();
        }

        private void impressãoDeRecibosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal, so only one receipt-printing window can be open from here at a time.
            Financeiro.Aplicacoes.ImpressaoRecibo impressaorecibo = new Aplicacoes.ImpressaoRecibo();
            impressaorecibo.ShowDialog();
        }

        private void relatórioDeRecebimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Financeiro.Aplicacoes.RelatorioRecebimento relatorioReceber = new Aplicacoes.RelatorioRecebimento();
            relatorioReceber.ShowDialog();
        }

        private void btnLancamentoAutomatico_Click(object sender, EventArgs e)
        {
            Financeiro.Aplicacoes.EfetuarLancamentosAutomaticos lancamentos = new Aplicacoes.EfetuarLancamentosAutomaticos();
            lancamentos.ShowDialog();
        }

        private void btnEstornoBaixa_Click(object sender, EventArgs e)
        {
            Financeiro.Aplicacoes.EstornoReceberFinanceiro er = new Aplicacoes.EstornoReceberFinanceiro();
            er.ShowDialog();
        }

        private void filasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally, unlike the Eventos registration, which uses Show.
            Financeiro.Aplicacoes.CadFilas filas = new Aplicacoes.CadFilas();
            filas.ShowDialog();
        }


        private void reciboAvulsoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resolved through the Financeiro.Aplicacoes namespace import; opened modally.
            FrmReciboLivre rl = new FrmReciboLivre();
            rl.ShowDialog();
        }

        #region MenuStrip Renderer Personalizado
        /// <summary>
        /// Paints selected menu items with a light blue fill over their content area and leaves
        /// other states to the professional renderer.
        /// </summary>
        private class MenuStripRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                if (e.Item.Selected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(227, 242, 253)), e.Item.ContentRectangle);
                }
                else
                {
                    base.OnRenderMenuItemBackground(e);
                }
            }

            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                // The colour is set on the event args before the base call, so the base renderer
                // draws submenu arrows in blue.
                e.ArrowColor = Color.FromArgb(33, 150, 243);
                base.OnRenderArrow(e);
            }
        }
        #endregion
    }
}
