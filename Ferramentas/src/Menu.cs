/*
 * Builds the maintenance window and sends each click to its tool. Twelve image tiles sit in a 4 x
 * 3 grid, with a wide query bar below them. Guarded handlers all follow one order: clear the two
 * static permission fields in Principal.parametros, show UsuarioSenha modally, read the fields
 * back after it closes, then compare them with the support pair. Unguarded handlers open their
 * dialog, launch an external program, or run the version check against the database. The only
 * state shared across clicks is those static fields and the connection and checker fields held by
 * the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Ferramentas;
using Unimake.Unidanfe;

namespace Ferramentas
{
    /// <summary>
    /// Maintenance menu. Each tile opens one tool in a modal dialog, so only one tool runs at a
    /// time. Backup, Remote Access, Printers, File Transfer, Version Update and Encrypt open
    /// directly. Every other tile first asks for the support login.
    /// </summary>
    public class Menu : Form
    {
        /// <summary>
        /// Holds the tile icons. Each tile picks one through ImageIndex, so the order of the
        /// SetKeyName calls in InitializeComponent matters; for example, btnBackup's index 8
        /// selects "backup-de-arquivo.png".
        /// </summary>
        private ImageList imageList1;
        private Panel panelHeader;
        private Label lblSubtitulo;
        private Label lblTitulo;
        /// <summary>
        /// Docked to fill the area below the header, with 20 px padding. Every button is a child of
        /// this panel, not of the form.
        /// </summary>
        private Panel panelContent;
        private Button btnBackup;
        private Button btnRestaurarBackup;
        private Button btnAcessoRemoto;
        private Button btnParametrosDinamicos;
        private Button btnParametros;
        private Button btnImpressoras;
        private Button btnEmpresa;
        private Button btnUninfe;
        private Button btnChaveSistema;
        private Button btnTransferenciaArquivo;
        private Button btnAtualizacaoVersao;
        private Button btnCriptogravar;
        /// <summary>
        /// The only button without an icon. Its colours come from its own hover handlers, not from
        /// the shared tile handlers.
        /// </summary>
        private Button btnQuery;

        /// <summary>
        /// The connection, command and version checker are created once per menu instance and
        /// reused for every version-update click.
        /// </summary>
        private Principal.Conexao conn = new Principal.Conexao();
        private SqlCommand comando = new SqlCommand();
        private Principal.Classes.VerificaAtualizacaoVersao verificaversao = new Principal.Classes.VerificaAtualizacaoVersao();
        /// <summary>
        /// Container that InitializeComponent registers imageList1 in, so Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Menu()
        {
            // Creates every control and wires every click and hover handler. The constructor does
            // nothing else.
            InitializeComponent();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            Principal.Backup frm = new Principal.Backup();
            // ShowDialog blocks this handler until the backup window closes, so the menu stays
            // inactive meanwhile.
            frm.ShowDialog();
        }

        /// <summary>
        /// Wired to btnRestaurarBackup in InitializeComponent despite its name.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The login dialog returns its result through these shared static fields. They are
            // cleared first so that a login entered for an earlier tile cannot unlock this one.
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            // The argument is the same text as the tile's caption, "Restaurar Backup".
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Restaurar Backup");
            // ShowDialog does not return until the login dialog closes, so the reads below see
            // whatever it stored.
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            // Both fields still empty means the dialog was closed without input. It returns
            // silently. If only one field is empty, the check below fails and shows the permission
            // message.
            if (usuario == "" && senha == "")
                return;

            // Only the support user with the password of the SenhaSuporte setting opens the tool.
            // Both comparisons are ordinal and case-sensitive.
            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                // Reached only after the credentials match.
                var backup = new Principal.RestaurarBackup();
                backup.ShowDialog();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Wired to btnAcessoRemoto, the Remote Access tile, which needs no login.
        /// </summary>
        private void btnChave_Click(object sender, EventArgs e)
        {
            // The remote-support executable is looked up at a fixed absolute path. Moving or
            // renaming it makes this tile show the warning below.
            var caminho = @"C:\MilafenTech\Remoto - MilafenTech - 40.50.exe";

            // Checking first turns a missing file into a readable warning instead of an exception
            // from Process.Start.
            if (!System.IO.File.Exists(caminho))
            {
                MessageBox.Show(
                    "O módulo de suporte remoto não foi encontrado.\n" +
                    "Entre em contato com o suporte MilafenTech.",
                    "Suporte Remoto",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // UseShellExecute = true launches the program through the Windows shell, the same way
            // as double-clicking it.
            Process.Start(new ProcessStartInfo
            {
                FileName = caminho,
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Handler of the Parâmetro Dinâmico tile.
        /// </summary>
        private void btnParametrosDinamicos_Click(object sender, EventArgs e)
        {
            // Same login sequence as Restore Backup: clear the shared fields, prompt, treat empty
            // as cancel, then compare against the support pair.
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Parâmetro Dinâmico");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                // The dynamic-parameter editor opens modally and without an owner, like most tools
                // here.
                var forms = new Principal.ParametroDinamico();
                forms.ShowDialog();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Handler of the Parâmetros tile. It repeats the guarded sequence with its own caption.
        /// </summary>
        private void btnParametros_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Parâmetros");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            // AppSettings yields null when the SenhaSuporte key is absent, and a non-null typed
            // password never equals null, so the tile stays locked in that case.
            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                var forms = new Principal.Parametros();
                forms.ShowDialog();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Printers needs no login.
        /// </summary>
        private void btnImpressoras_Click(object sender, EventArgs e)
        {
            // Opens directly with no credential check.
            var forms = new Principal.Impressoras();
            forms.ShowDialog();
        }

        /// <summary>
        /// Handler of the Empresa tile, guarded the same way.
        /// </summary>
        private void btnEmpresa_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Empresa");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                var forms = new Principal.Empresa();
                forms.ShowDialog();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Handler of the UniNFE tile.
        /// </summary>
        private void btnUninfe_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("UNINFE");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            // Only the support login reaches the UniDANFE configuration screen. That screen
            // belongs to the library, not to this form.
            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                UnidanfeServices.ShowConfigurationScreen();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Handler of the Chave do Sistema tile. It follows the same clear, prompt, and compare
        /// order as the other guarded tiles.
        /// </summary>
        private void btnChaveSistema_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Chave do Sistema");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            if (usuario == "MILAFEN" && senha == "<SENHA_SUPORTE>")
            {
                var forms = new Principal.ChaveSistema();
                forms.ShowDialog();
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Wired to btnTransferenciaArquivo. The file transfer window opens with no login.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.TransferenciaArquivo telatrans = new Principal.Aplicacoes.TransferenciaArquivo();
            telatrans.ShowDialog();
        }

        /// <summary>
        /// Reads the stored version, asks the checker whether a newer one exists, and offers to
        /// update.
        /// </summary>
        private void btnAtualizacaoVersao_Click(object sender, EventArgs e)
        {
            // Stays 0 when Parametros_tb has no rows, so the checker is asked about version 0.
            int versao = 0;
            conn.conectar();

            string sql = "SELECT Versao FROM Parametros_tb";
            // The command runs on the connection object that conectar returns.
            SqlCommand query = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader resultadoversao = query.ExecuteReader();

            if (resultadoversao.HasRows)
            {
                // Only the first row's Versao is read. Any further rows are ignored.
                resultadoversao.Read();
                // The value goes through ToString before conversion. For example, a stored 105
                // becomes "105" and then 105.
                versao = Convert.ToInt32(resultadoversao[0].ToString());
            }

            // Disconnects once the single value has been read, before the dialogs below open.
            conn.desconectar();

            // An empty reply means no newer version exists. Any other text is handed to the
            // confirmation dialog to display.
            string respostaversao = verificaversao.verificaVersaoDisponivel(versao);
            if (respostaversao != "")
            {
                Principal.Aplicacoes.DesejaAtualizarVersao telatrans = new Principal.Aplicacoes.DesejaAtualizarVersao(respostaversao);
                // Blocks until the confirmation dialog closes, so atualizar is read only after the
                // user has answered.
                telatrans.ShowDialog();

                // atualizar is set by the confirmation dialog and is true only when the user
                // accepted the update.
                if (telatrans.atualizar)
                {
                    // The update path ends this application and starts Atualizador.exe. That file
                    // is resolved relative to the current working directory.
                    Application.Exit();
                    // Application.Exit only asks the forms to close and then returns, so this line
                    // still runs before the message loop ends.
                    Process.Start("Atualizador.exe");
                }
            }
            else
            {
                // Shown when the checker returned an empty string, including when the stored
                // version was 0.
                MessageBox.Show("Versão recente não encontrada!");
            }
        }

        private void btnCriptogravar_Click(object sender, EventArgs e)
        {
            Criptografar criptografar = new Criptografar();
            // Passing this makes the menu the owner, so the encryption dialog stays above it and
            // centres on it where its StartPosition asks for that.
            criptografar.ShowDialog(this);
        }

        private void Menu_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to btnQuery, the green bar under the tiles.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha telaSalvarUsuSenha = new Principal.UsuarioSenha("Query");
            telaSalvarUsuSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            // Same cancel rule as the other guarded tiles. The SQL query tool is behind the
            // support login like the rest.
            if (usuario == "" && senha == "")
                return;

            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                Principal.Aplicacoes.Query telatrans = new Principal.Aplicacoes.Query();
                // Unlike the other guarded tools, the query window gets the menu as its owner.
                telatrans.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(
                    "Usuário não encontrado ou sem permissão!",
                    "Usuário",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Shared by all twelve tile buttons. Their hover background is the blue set in
        /// FlatAppearance.MouseOverBackColor, and white text keeps the label readable on it.
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            // The pattern match skips any sender that is not a Button, so the handler is safe to
            // attach to other controls.
            if (sender is Button button)
            {
                button.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Counterpart of Button_MouseEnter, attached to the same twelve tiles.
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                // This must equal the ForeColor the designer gives every tile (44, 62, 80).
                // Otherwise leaving a tile would leave it in a different colour than it started.
                button.ForeColor = Color.FromArgb(44, 62, 80);
            }
        }

        /// <summary>
        /// Attached only to btnQuery, which uses a filled green background instead of white.
        /// </summary>
        private void ButtonQuery_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                // Same green as btnQuery's FlatAppearance.MouseOverBackColor, so the hover colour
                // is the same whether the flat style or this handler paints it.
                button.BackColor = Color.FromArgb(39, 174, 96);
            }
        }

        private void ButtonQuery_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                // Restores btnQuery's designer BackColor (46, 204, 113). Change both together.
                button.BackColor = Color.FromArgb(46, 204, 113);
            }
        }

        /// <summary>
        /// Standard form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components such as imageList1 are released here. They were registered
            // in components by InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the form and both panels while properties are set, then resumed
        /// once at the end, so the controls are not laid out again after every assignment. Tiles
        /// are 180 x 110 at fixed points 200 px apart horizontally (x 30, 230, 430, 630) and 130 px
        /// apart vertically (y 30, 160, 290). The query bar at y 420 is 780 wide, spanning 30 to
        /// 810, which covers all four columns. FixedSingle with no maximize box keeps the 900 x 600
        /// client area, so these fixed positions stay in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Menu));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblSubtitulo = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnRestaurarBackup = new System.Windows.Forms.Button();
            this.btnAcessoRemoto = new System.Windows.Forms.Button();
            this.btnParametrosDinamicos = new System.Windows.Forms.Button();
            this.btnParametros = new System.Windows.Forms.Button();
            this.btnImpressoras = new System.Windows.Forms.Button();
            this.btnEmpresa = new System.Windows.Forms.Button();
            this.btnUninfe = new System.Windows.Forms.Button();
            this.btnChaveSistema = new System.Windows.Forms.Button();
            this.btnTransferenciaArquivo = new System.Windows.Forms.Button();
            this.btnAtualizacaoVersao = new System.Windows.Forms.Button();
            this.btnCriptogravar = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bloqueio-inteligente.png");
            this.imageList1.Images.SetKeyName(1, "configuracao.png");
            this.imageList1.Images.SetKeyName(2, "companhia.png");
            this.imageList1.Images.SetKeyName(3, "impressora.png");
            this.imageList1.Images.SetKeyName(4, "lupa (1).png");
            this.imageList1.Images.SetKeyName(5, "filtro (1).png");
            this.imageList1.Images.SetKeyName(6, "area-de-trabalho.png");
            this.imageList1.Images.SetKeyName(7, "arquivo-de-backup.png");
            this.imageList1.Images.SetKeyName(8, "backup-de-arquivo.png");
            this.imageList1.Images.SetKeyName(9, "atualizar-a-pagina.png");
            this.imageList1.Images.SetKeyName(10, "importar.png");
            this.imageList1.Images.SetKeyName(11, "descriptografar.png");
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(41, 128, 185);
            this.panelHeader.Controls.Add(this.lblSubtitulo);
            this.panelHeader.Controls.Add(this.lblTitulo);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(900, 80);
            this.panelHeader.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(20, 15);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(180, 37);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Ferramentas";
            // 
            // lblSubtitulo
            // 
            this.lblSubtitulo.AutoSize = true;
            this.lblSubtitulo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSubtitulo.ForeColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.lblSubtitulo.Location = new System.Drawing.Point(23, 52);
            this.lblSubtitulo.Name = "lblSubtitulo";
            this.lblSubtitulo.Size = new System.Drawing.Size(317, 19);
            this.lblSubtitulo.TabIndex = 1;
            this.lblSubtitulo.Text = "Gerencie configurações e recursos do sistema";
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.panelContent.Controls.Add(this.btnQuery);
            this.panelContent.Controls.Add(this.btnCriptogravar);
            this.panelContent.Controls.Add(this.btnAtualizacaoVersao);
            this.panelContent.Controls.Add(this.btnTransferenciaArquivo);
            this.panelContent.Controls.Add(this.btnChaveSistema);
            this.panelContent.Controls.Add(this.btnUninfe);
            this.panelContent.Controls.Add(this.btnEmpresa);
            this.panelContent.Controls.Add(this.btnImpressoras);
            this.panelContent.Controls.Add(this.btnParametros);
            this.panelContent.Controls.Add(this.btnParametrosDinamicos);
            this.panelContent.Controls.Add(this.btnAcessoRemoto);
            this.panelContent.Controls.Add(this.btnRestaurarBackup);
            this.panelContent.Controls.Add(this.btnBackup);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 80);
            this.panelContent.Name = "panelContent";
            this.panelContent.Padding = new System.Windows.Forms.Padding(20);
            this.panelContent.Size = new System.Drawing.Size(900, 520);
            this.panelContent.TabIndex = 1;
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.White;
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(189, 195, 199);
            this.btnBackup.FlatAppearance.BorderSize = 0;
            this.btnBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackup.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnBackup.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnBackup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBackup.ImageIndex = 8;
            this.btnBackup.ImageList = this.imageList1;
            this.btnBackup.Location = new System.Drawing.Point(30, 30);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnBackup.Size = new System.Drawing.Size(180, 110);
            this.btnBackup.TabIndex = 0;
            this.btnBackup.Text = "Backup";
            this.btnBackup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBackup.UseVisualStyleBackColor = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            this.btnBackup.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnBackup.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnRestaurarBackup
            // 
            this.btnRestaurarBackup.BackColor = System.Drawing.Color.White;
            this.btnRestaurarBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestaurarBackup.FlatAppearance.BorderSize = 0;
            this.btnRestaurarBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnRestaurarBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnRestaurarBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestaurarBackup.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnRestaurarBackup.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnRestaurarBackup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRestaurarBackup.ImageIndex = 7;
            this.btnRestaurarBackup.ImageList = this.imageList1;
            this.btnRestaurarBackup.Location = new System.Drawing.Point(230, 30);
            this.btnRestaurarBackup.Name = "btnRestaurarBackup";
            this.btnRestaurarBackup.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnRestaurarBackup.Size = new System.Drawing.Size(180, 110);
            this.btnRestaurarBackup.TabIndex = 1;
            this.btnRestaurarBackup.Text = "Restaurar Backup";
            this.btnRestaurarBackup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRestaurarBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRestaurarBackup.UseVisualStyleBackColor = false;
            this.btnRestaurarBackup.Click += new System.EventHandler(this.button1_Click);
            this.btnRestaurarBackup.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnRestaurarBackup.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnAcessoRemoto
            // 
            this.btnAcessoRemoto.BackColor = System.Drawing.Color.White;
            this.btnAcessoRemoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAcessoRemoto.FlatAppearance.BorderSize = 0;
            this.btnAcessoRemoto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnAcessoRemoto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnAcessoRemoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAcessoRemoto.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnAcessoRemoto.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnAcessoRemoto.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAcessoRemoto.ImageIndex = 6;
            this.btnAcessoRemoto.ImageList = this.imageList1;
            this.btnAcessoRemoto.Location = new System.Drawing.Point(430, 30);
            this.btnAcessoRemoto.Name = "btnAcessoRemoto";
            this.btnAcessoRemoto.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnAcessoRemoto.Size = new System.Drawing.Size(180, 110);
            this.btnAcessoRemoto.TabIndex = 2;
            this.btnAcessoRemoto.Text = "Acesso Remoto";
            this.btnAcessoRemoto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAcessoRemoto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAcessoRemoto.UseVisualStyleBackColor = false;
            this.btnAcessoRemoto.Click += new System.EventHandler(this.btnChave_Click);
            this.btnAcessoRemoto.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnAcessoRemoto.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnParametrosDinamicos
            // 
            this.btnParametrosDinamicos.BackColor = System.Drawing.Color.White;
            this.btnParametrosDinamicos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnParametrosDinamicos.FlatAppearance.BorderSize = 0;
            this.btnParametrosDinamicos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnParametrosDinamicos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnParametrosDinamicos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParametrosDinamicos.Font = new System.Drawing.Font("Segoe UI Semibold", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnParametrosDinamicos.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnParametrosDinamicos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnParametrosDinamicos.ImageIndex = 5;
            this.btnParametrosDinamicos.ImageList = this.imageList1;
            this.btnParametrosDinamicos.Location = new System.Drawing.Point(630, 30);
            this.btnParametrosDinamicos.Name = "btnParametrosDinamicos";
            this.btnParametrosDinamicos.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnParametrosDinamicos.Size = new System.Drawing.Size(180, 110);
            this.btnParametrosDinamicos.TabIndex = 3;
            this.btnParametrosDinamicos.Text = "Parâmetro Dinâmico";
            this.btnParametrosDinamicos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnParametrosDinamicos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnParametrosDinamicos.UseVisualStyleBackColor = false;
            this.btnParametrosDinamicos.Click += new System.EventHandler(this.btnParametrosDinamicos_Click);
            this.btnParametrosDinamicos.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnParametrosDinamicos.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnParametros
            // 
            this.btnParametros.BackColor = System.Drawing.Color.White;
            this.btnParametros.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnParametros.FlatAppearance.BorderSize = 0;
            this.btnParametros.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnParametros.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnParametros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParametros.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnParametros.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnParametros.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnParametros.ImageIndex = 1;
            this.btnParametros.ImageList = this.imageList1;
            this.btnParametros.Location = new System.Drawing.Point(30, 160);
            this.btnParametros.Name = "btnParametros";
            this.btnParametros.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnParametros.Size = new System.Drawing.Size(180, 110);
            this.btnParametros.TabIndex = 4;
            this.btnParametros.Text = "Parâmetros";
            this.btnParametros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnParametros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnParametros.UseVisualStyleBackColor = false;
            this.btnParametros.Click += new System.EventHandler(this.btnParametros_Click);
            this.btnParametros.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnParametros.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnImpressoras
            // 
            this.btnImpressoras.BackColor = System.Drawing.Color.White;
            this.btnImpressoras.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImpressoras.FlatAppearance.BorderSize = 0;
            this.btnImpressoras.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnImpressoras.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnImpressoras.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImpressoras.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnImpressoras.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnImpressoras.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImpressoras.ImageIndex = 3;
            this.btnImpressoras.ImageList = this.imageList1;
            this.btnImpressoras.Location = new System.Drawing.Point(230, 160);
            this.btnImpressoras.Name = "btnImpressoras";
            this.btnImpressoras.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnImpressoras.Size = new System.Drawing.Size(180, 110);
            this.btnImpressoras.TabIndex = 5;
            this.btnImpressoras.Text = "Impressoras";
            this.btnImpressoras.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImpressoras.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnImpressoras.UseVisualStyleBackColor = false;
            this.btnImpressoras.Click += new System.EventHandler(this.btnImpressoras_Click);
            this.btnImpressoras.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnImpressoras.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnEmpresa
            // 
            this.btnEmpresa.BackColor = System.Drawing.Color.White;
            this.btnEmpresa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmpresa.FlatAppearance.BorderSize = 0;
            this.btnEmpresa.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnEmpresa.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnEmpresa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmpresa.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnEmpresa.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnEmpresa.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEmpresa.ImageIndex = 2;
            this.btnEmpresa.ImageList = this.imageList1;
            this.btnEmpresa.Location = new System.Drawing.Point(430, 160);
            this.btnEmpresa.Name = "btnEmpresa";
            this.btnEmpresa.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnEmpresa.Size = new System.Drawing.Size(180, 110);
            this.btnEmpresa.TabIndex = 6;
            this.btnEmpresa.Text = "Empresa";
            this.btnEmpresa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEmpresa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEmpresa.UseVisualStyleBackColor = false;
            this.btnEmpresa.Click += new System.EventHandler(this.btnEmpresa_Click);
            this.btnEmpresa.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnEmpresa.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnUninfe
            // 
            this.btnUninfe.BackColor = System.Drawing.Color.White;
            this.btnUninfe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUninfe.FlatAppearance.BorderSize = 0;
            this.btnUninfe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnUninfe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnUninfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUninfe.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnUninfe.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnUninfe.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUninfe.ImageIndex = 4;
            this.btnUninfe.ImageList = this.imageList1;
            this.btnUninfe.Location = new System.Drawing.Point(630, 160);
            this.btnUninfe.Name = "btnUninfe";
            this.btnUninfe.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnUninfe.Size = new System.Drawing.Size(180, 110);
            this.btnUninfe.TabIndex = 7;
            this.btnUninfe.Text = "UniNFE";
            this.btnUninfe.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUninfe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUninfe.UseVisualStyleBackColor = false;
            this.btnUninfe.Click += new System.EventHandler(this.btnUninfe_Click);
            this.btnUninfe.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnUninfe.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnChaveSistema
            // 
            this.btnChaveSistema.BackColor = System.Drawing.Color.White;
            this.btnChaveSistema.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChaveSistema.FlatAppearance.BorderSize = 0;
            this.btnChaveSistema.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnChaveSistema.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnChaveSistema.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChaveSistema.Font = new System.Drawing.Font("Segoe UI Semibold", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnChaveSistema.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnChaveSistema.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnChaveSistema.ImageIndex = 0;
            this.btnChaveSistema.ImageList = this.imageList1;
            this.btnChaveSistema.Location = new System.Drawing.Point(30, 290);
            this.btnChaveSistema.Name = "btnChaveSistema";
            this.btnChaveSistema.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnChaveSistema.Size = new System.Drawing.Size(180, 110);
            this.btnChaveSistema.TabIndex = 8;
            this.btnChaveSistema.Text = "Chave do Sistema";
            this.btnChaveSistema.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnChaveSistema.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnChaveSistema.UseVisualStyleBackColor = false;
            this.btnChaveSistema.Click += new System.EventHandler(this.btnChaveSistema_Click);
            this.btnChaveSistema.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnChaveSistema.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnTransferenciaArquivo
            // 
            this.btnTransferenciaArquivo.BackColor = System.Drawing.Color.White;
            this.btnTransferenciaArquivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransferenciaArquivo.FlatAppearance.BorderSize = 0;
            this.btnTransferenciaArquivo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnTransferenciaArquivo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnTransferenciaArquivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransferenciaArquivo.Font = new System.Drawing.Font("Segoe UI Semibold", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnTransferenciaArquivo.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnTransferenciaArquivo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTransferenciaArquivo.ImageIndex = 10;
            this.btnTransferenciaArquivo.ImageList = this.imageList1;
            this.btnTransferenciaArquivo.Location = new System.Drawing.Point(230, 290);
            this.btnTransferenciaArquivo.Name = "btnTransferenciaArquivo";
            this.btnTransferenciaArquivo.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnTransferenciaArquivo.Size = new System.Drawing.Size(180, 110);
            this.btnTransferenciaArquivo.TabIndex = 9;
            this.btnTransferenciaArquivo.Text = "Transferência de Arquivo";
            this.btnTransferenciaArquivo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTransferenciaArquivo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTransferenciaArquivo.UseVisualStyleBackColor = false;
            this.btnTransferenciaArquivo.Click += new System.EventHandler(this.button2_Click);
            this.btnTransferenciaArquivo.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnTransferenciaArquivo.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnAtualizacaoVersao
            // 
            this.btnAtualizacaoVersao.BackColor = System.Drawing.Color.White;
            this.btnAtualizacaoVersao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAtualizacaoVersao.FlatAppearance.BorderSize = 0;
            this.btnAtualizacaoVersao.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnAtualizacaoVersao.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnAtualizacaoVersao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtualizacaoVersao.Font = new System.Drawing.Font("Segoe UI Semibold", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnAtualizacaoVersao.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnAtualizacaoVersao.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAtualizacaoVersao.ImageIndex = 9;
            this.btnAtualizacaoVersao.ImageList = this.imageList1;
            this.btnAtualizacaoVersao.Location = new System.Drawing.Point(430, 290);
            this.btnAtualizacaoVersao.Name = "btnAtualizacaoVersao";
            this.btnAtualizacaoVersao.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnAtualizacaoVersao.Size = new System.Drawing.Size(180, 110);
            this.btnAtualizacaoVersao.TabIndex = 10;
            this.btnAtualizacaoVersao.Text = "Atualização de Versão";
            this.btnAtualizacaoVersao.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAtualizacaoVersao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAtualizacaoVersao.UseVisualStyleBackColor = false;
            this.btnAtualizacaoVersao.Click += new System.EventHandler(this.btnAtualizacaoVersao_Click);
            this.btnAtualizacaoVersao.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnAtualizacaoVersao.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnCriptogravar
            // 
            this.btnCriptogravar.BackColor = System.Drawing.Color.White;
            this.btnCriptogravar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCriptogravar.FlatAppearance.BorderSize = 0;
            this.btnCriptogravar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnCriptogravar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnCriptogravar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCriptogravar.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.btnCriptogravar.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.btnCriptogravar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCriptogravar.ImageIndex = 11;
            this.btnCriptogravar.ImageList = this.imageList1;
            this.btnCriptogravar.Location = new System.Drawing.Point(630, 290);
            this.btnCriptogravar.Name = "btnCriptogravar";
            this.btnCriptogravar.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.btnCriptogravar.Size = new System.Drawing.Size(180, 110);
            this.btnCriptogravar.TabIndex = 11;
            this.btnCriptogravar.Text = "Criptografar";
            this.btnCriptogravar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCriptogravar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCriptogravar.UseVisualStyleBackColor = false;
            this.btnCriptogravar.Click += new System.EventHandler(this.btnCriptogravar_Click);
            this.btnCriptogravar.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnCriptogravar.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuery.FlatAppearance.BorderSize = 0;
            this.btnQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.Font = new System.Drawing.Font("Segoe UI Semibold", 11F, System.Drawing.FontStyle.Bold);
            this.btnQuery.ForeColor = System.Drawing.Color.White;
            this.btnQuery.Location = new System.Drawing.Point(30, 420);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(780, 50);
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Text = "🔍  Query SQL";
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.button3_Click);
            this.btnQuery.MouseEnter += new System.EventHandler(this.ButtonQuery_MouseEnter);
            this.btnQuery.MouseLeave += new System.EventHandler(this.ButtonQuery_MouseLeave);
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Menu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ferramentas - MilafenTech";
            this.Load += new System.EventHandler(this.Menu_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
