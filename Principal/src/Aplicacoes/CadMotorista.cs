/*
 * Edits driver records in the Motorista table. Leaving the code box loads that row into the form.
 * Saving writes an INSERT when the code box is empty and an UPDATE otherwise. Before the SQL
 * write, a save must pass, in this order: a non-empty name, a CPF mask with digits typed, the
 * IsCpf check, a duplicate CPF lookup and a duplicate name lookup. The Localizar dialog hands back
 * a chosen code through parametros.codigo. limpaTela returns the form to the new-record state
 * after each successful write and on Esc or the clear button.
 */
using Principal.Classes;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
 
namespace Principal.Aplicacoes
{
    /// <summary>
    /// Registration form for rows of the Motorista table. An empty Codigo means insert, a filled
    /// one means update.
    /// </summary>
    public class CadMotorista : Form
    {
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private Panel panel3;
        private Label label4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolUsuariodata;
        private TextBox txbNome;
        private ToolStripButton toolGravar;
        private Label label8;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolExcluir;
        private ToolStripButton toolLimpar;
        private MenuStrip menuStrip1;
        private TextBox txbCodigo;
        private Label label6;
        /// <summary>
        /// Shared by Load, save and lookup; each of these disconnects and reconnects it around its
        /// own database step.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reused by every insert and update. Its Connection is assigned once in Load, so save
        /// clears its parameters before each command.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        private Label lblCPFCNPJ;
        /// <summary>
        /// Result of the last CPF check. validaCPFCNPJ sets it and save reads it right after
        /// avaliaCPF.
        /// </summary>
        private bool cpfcpnjvalido = false;
        /// <summary>
        /// Text includes the mask literals and the prompt spaces, so callers strip separators
        /// before testing for typed digits.
        /// </summary>
        private MaskedTextBox txbCpf;
        private IContainer components = null;
 
        public CadMotorista()
        {
            InitializeComponent();
        }
 
        /// <summary>
        /// Connection errors are shown in a message box rather than thrown, so the form still
        /// opens.
        /// </summary>
        private void CadMotorista_Load(object sender, EventArgs e)
        {
            txbCodigo.Focus();
            
            try
            {
                comando.Connection = conn.conectar();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);
            }
            // Runs whether or not the connect succeeded; comando keeps the Connection reference
            // assigned above.
            conn.desconectar();
        }
        /// <summary>
        /// Shared by the Salvar menu item (F3) and the toolGravar button. Each failed check shows a
        /// message and returns before any write, leaving the fields as typed.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an exactly empty name is rejected; a name made of spaces passes.
            if (txbNome.Text == "")
            {
                MessageBox.Show("Nome Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNome.Focus();
            }
            else
            {
                string textoCpf = txbCpf.Text;
                // With a comma as the culture's decimal separator, the '.' placeholders in the
                // mask "000.000.000-00" show as commas. This is the text of the mask with no
                // digits typed.
                if (textoCpf == "   ,   ,   -")
                {
                    MessageBox.Show("CPF Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCpf.Focus();
                }
                else
                {
                    // avaliaCPF leaves the flag untouched when no digits are typed, so it is reset
                    // to true first to drop a failure left by an earlier save.
                    cpfcpnjvalido = true;
                    avaliaCPF();
                    if (!cpfcpnjvalido) return;

                    // One instance serves both duplicate lookups; each lookup also receives the
                    // current code text.
                    VericaRegistro verifica = new VericaRegistro();
                    string CPF = txbCpf.Text;
                    // The stripped value is only used to test whether any digit was typed, e.g.
                    // "123,456,789-09" becomes "12345678909". The masked text, separators
                    // included, is what gets stored.
                    CPF = CPF.Replace(",", "");
                    CPF = CPF.Replace("/", "");
                    CPF = CPF.Replace(".", "");
                    CPF = CPF.Replace("-", "");
                    CPF = CPF.Trim();

                    if (CPF != "")
                    {
                        // The duplicate lookup tries the text as stored and a copy with commas
                        // turned into dots, so "123,456,789-09" is also searched as "123.456.789-09".
                        string cpf = txbCpf.Text;
                        cpf = cpf.Replace(",", ".");

                        if (verifica.buscaRegistro("CPF", "Motorista", cpf, txbCodigo.Text) == true
                            || verifica.buscaRegistro("CPF", "Motorista", txbCpf.Text, txbCodigo.Text) == true)
                        {
                            MessageBox.Show("CPF já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    // Runs on every save that reaches this point, including updates, with the code
                    // text passed alongside the name.
                    if (verifica.buscaRegistro("Nome", "Motorista", txbNome.Text, txbCodigo.Text) == true)
                    {
                        MessageBox.Show("Motorista já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);                        
                    }
                    else
                    {
                        // An empty code means a new driver, so it is inserted; otherwise the row
                        // with that code is updated.
                        if (txbCodigo.Text == "")
                        {
                            // Reconnecting here makes the connection open before ExecuteNonQuery.
                            conn.desconectar();
                            conn.conectar();
                            // Without this, parameters from an earlier save would remain in the
                            // reused collection alongside the new ones.
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO Motorista(Nome, CPF, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (@Nome, @CPF, getdate(), @Usuario)";
                            comando.Parameters.AddWithValue("@Nome", txbNome.Text);
                            comando.Parameters.AddWithValue("@CPF", txbCpf.Text);
                            // Concatenating with "" turns a null user into an empty string.
                            comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                            // limpaTela follows only a write that returned without an exception,
                            // so the new-record state marks a completed save.
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            limpaTela();
                        }
                        else
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update Motorista set " +
                                                               "Nome =  @Nome, " +
                                                               "CPF = @CPF, " +
                                                               "DataHoraUltimaGravacao = getdate(), " +
                                                               "UsuarioUltimaGravacao = @Usuario " +
                                                               " where Codigo = @Codigo";
                            comando.Parameters.AddWithValue("@Nome", txbNome.Text);
                            comando.Parameters.AddWithValue("@CPF", txbCpf.Text);
                            comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                            // The code travels as a parameter taken straight from the text box,
                            // not spliced into the SQL.
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            limpaTela();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Strips the separators. When no digits remain the check is skipped and cpfcpnjvalido
        /// keeps its value.
        /// </summary>
        private void avaliaCPF()
        {
            // For a partly typed mask such as "123,   ,   -" this yields "123", so validaCPFCNPJ
            // still runs and rejects it. Only a mask with no digits at all skips the check.
            string digitosCpf = txbCpf.Text;
            digitosCpf = digitosCpf.Trim();
            digitosCpf = (digitosCpf.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", ""));
            digitosCpf = digitosCpf.Trim();            
            if (digitosCpf != "")
            {
                validaCPFCNPJ();                
            }
        }
        /// <summary>
        /// Sets cpfcpnjvalido to false and moves focus to the CPF box when the number fails the
        /// check.
        /// </summary>
        private void validaCPFCNPJ()
        {
            // Starting from true lets a passing number clear a failure left by an earlier check.
            cpfcpnjvalido = true;
            ValidaCPF validacpf = new ValidaCPF();
            // The masked text is passed with its separators.
            if (validacpf.IsCpf(txbCpf.Text) == false)
            {
                MessageBox.Show("CPF Inválido, verifique!!!", "CPF Inválido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCpf.Focus();
                cpfcpnjvalido = false;
            }           
        }
        /// <summary>
        /// Runs for keys pressed in any control because KeyPreview is enabled in
        /// InitializeComponent.
        /// </summary>
        private void CadMotorista_KeyDown(object sender, KeyEventArgs e)
        {            
            // Esc closes the form when no code is entered and otherwise clears it.
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                    Close();
                else
                    limpaTela();
            }

            // KeyPreview is on, so from any field Enter moves to the next control and Shift+Enter
            // to the previous one.
            if (e.KeyCode == Keys.Return)
            {
                // "+" is the SendKeys prefix for Shift, so the result is either "{TAB}" or
                // "+{TAB}".
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }            
        }
        
        /// <summary>
        /// Shared by the Localizar menu item (F2) and the toolBuscar button.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reset to 0 so a dialog closed without a choice leaves the form empty. Only a nonzero
            // code after the dialog fills the form.
            parametros.codigo = 0;            
            limpaTela();
            Aplic_Busca.BuscaMotorista localizaMotorista = new Aplic_Busca.BuscaMotorista();
            limpaTela();
            localizaMotorista.ShowDialog();
            if (parametros.codigo != 0)
                txbCodigo.Text = parametros.codigo.ToString();
        }
        private void CadMotorista_KeyPress(object sender, KeyPressEventArgs e)
        {            
            // Swallows the Enter character after KeyDown has turned it into a Tab, so the focused
            // control does not receive it.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Without this, the Enter character would reach the focused control after the Tab
                // was already sent.
                e.Handled = true;                
            }
        }
        /// <summary>
        /// Called from the code box's Leave event. It fills the name, CPF and status label from the
        /// row whose codigo matches the typed text.
        /// </summary>
        private void buscaMotorista()
        {
            if (txbCodigo.Text == "")
            {
                conn.desconectar();
                return;
            }
            try
            {
                conn.desconectar();
                // Style 103 gives dd/mm/yyyy and style 14 gives hh:mi:ss:mmm, which VARCHAR(8)
                // cuts to hh:mi:ss. The column reads as "dd/mm/yyyy hh:mi:ss".
                string comandoSql = "select " +
                                          "Nome," +
                                          " CPF, " +                                         
                                          "CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao," +
                                          " UsuarioUltimaGravacao " +
                                            "FROM Motorista WHERE codigo = @Codigo";                    
                
                SqlCommand comando = new SqlCommand(comandoSql, conn.conectar());
                conn.conectar();
                SqlCommand cmd = new SqlCommand(comandoSql, conn.conectar());
                // Only cmd gets the parameter and executes; the code text is bound, not
                // concatenated.
                cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                
                // A code with no matching row clears the form, including the typed code, and
                // re-enables the code box.
                if (!dr.HasRows)
                {
                    limpaTela();                    
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                    return;
                }
                if (dr.HasRows)
                {                    
                    // If several rows match, the form shows the last one read.
                    while (dr.Read())
                    {
                        txbNome.Text = dr["Nome"].ToString();
                        txbCpf.Text = dr["CPF"].ToString();
                        // Shows the saving user followed by the formatted timestamp built in the
                        // query.
                        toolUsuariodata.Text = dr["UsuarioUltimaGravacao"] + " " + dr["DataHoraUltimaGravacao"];
                    }
                }
                // A disabled code box marks a loaded record, so the next save updates the row with
                // that code. limpaTela enables it again.
                txbCodigo.Enabled = false;
            }
            catch (Exception)
            {
                // Any exception from the query is reported as not found, and the form is cleared.
                limpaTela();                
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            // Reached after a successful read and after the catch block, but not after the early
            // return for no rows, which disconnects on its own.
            conn.desconectar();
        }
        /// <summary>
        /// Returns the form to the new-record state: code enabled, empty and focused, with the
        /// other fields and the status text cleared.
        /// </summary>
        private void limpaTela()
        {
            // Re-enabling the code box is what switches the next save back to INSERT.
            txbCodigo.Enabled = true;                     
            txbCodigo.Text = "";
            txbCodigo.Focus();
            txbNome.Text = "";
            txbCpf.Text = "";
            toolUsuariodata.Text = "";
        }
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpaTela();
        }
 
        /// <summary>
        /// Any exit from the code box triggers a lookup, whether by Tab, Enter, Shift+Enter or
        /// mouse.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            buscaMotorista();
        }

        /// <summary>
        /// Releases the designer component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers: Load, KeyDown and KeyPress on the form,
        /// Leave on txbCodigo, save on salvar and toolGravar, search on cliente and toolBuscar, and
        /// clear on toolLimpar. TabIndex 0, 1 and 2 on code, name and CPF set the order that Enter
        /// moves through. The name box upper-cases input and holds at most 150 characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadMotorista));
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.panel3 = new Panel();
            this.label4 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolUsuariodata = new ToolStripStatusLabel();
            this.txbNome = new TextBox();
            this.toolGravar = new ToolStripButton();
            this.label8 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.txbCodigo = new TextBox();
            this.label6 = new Label();
            this.lblCPFCNPJ = new Label();
            this.txbCpf = new MaskedTextBox();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.salvarToolStripMenuItem,
                this.excluirToolStripMenuItem,
                this.clienteToolStripMenuItem,
                this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new Size(180, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(180, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(180, 22);
            this.clienteToolStripMenuItem.Text = "Localizar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(180, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(508, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(26, 170);
            this.panel3.TabIndex = 662;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(4, 11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(18, 144);
            this.label4.TabIndex = 0;
            this.label4.Text = "M\r\nO\r\nT\r\nO\r\nR\r\nI\r\nS\r\nT\r\nA";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.White;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.toolStripStatusLabel6,
                this.toolStripStatusLabel2,
                this.toolStripStatusLabel7,
                this.toolStripStatusLabel3,
                this.toolStripStatusLabel8,
                this.toolStripStatusLabel4,
                this.toolStripStatusLabel5,
                this.toolUsuariodata});
            this.statusStrip1.Location = new Point(1, 145);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(277, 22);
            this.statusStrip1.TabIndex = 663;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(51, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.ForeColor = Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // txbNome
            // 
            this.txbNome.CharacterCasing = CharacterCasing.Upper;
            this.txbNome.Location = new Point(73, 73);
            this.txbNome.MaxLength = 150;
            this.txbNome.Name = "txbNome";
            this.txbNome.Size = new Size(269, 20);
            this.txbNome.TabIndex = 1;
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = (Image)resources.GetObject("toolGravar.BackgroundImage");
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = (Image)resources.GetObject("toolGravar.Image");
            this.toolGravar.ImageTransparentColor = Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new Point(35, 77);
            this.label8.Name = "label8";
            this.label8.Size = new Size(35, 13);
            this.label8.TabIndex = 658;
            this.label8.Text = "Nome";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(240, 254, 253);
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolGravar,
                this.toolBuscar,
                this.toolExcluir,
                this.toolLimpar});
            this.toolStrip1.Location = new Point(2, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(165, 25);
            this.toolStrip1.TabIndex = 661;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = (Image)resources.GetObject("toolBuscar.BackgroundImage");
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = (Image)resources.GetObject("toolBuscar.Image");
            this.toolBuscar.ImageTransparentColor = Color.Magenta;
            this.toolBuscar.Margin = new Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // toolExcluir
            // 
            this.toolExcluir.BackgroundImage = (Image)resources.GetObject("toolExcluir.BackgroundImage");
            this.toolExcluir.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = (Image)resources.GetObject("toolExcluir.Image");
            this.toolExcluir.ImageTransparentColor = Color.Magenta;
            this.toolExcluir.Margin = new Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = (Image)resources.GetObject("toolLimpar.BackgroundImage");
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = (Image)resources.GetObject("toolLimpar.Image");
            this.toolLimpar.ImageTransparentColor = Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(534, 24);
            this.menuStrip1.TabIndex = 657;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new Point(73, 48);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(75, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new Point(30, 51);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 656;
            this.label6.Text = "Código";
            // 
            // lblCPFCNPJ
            // 
            this.lblCPFCNPJ.AutoSize = true;
            this.lblCPFCNPJ.ForeColor = SystemColors.ActiveCaptionText;
            this.lblCPFCNPJ.Location = new Point(43, 103);
            this.lblCPFCNPJ.Name = "lblCPFCNPJ";
            this.lblCPFCNPJ.Size = new Size(27, 13);
            this.lblCPFCNPJ.TabIndex = 665;
            this.lblCPFCNPJ.Text = "CPF";
            // 
            // txbCpf
            // 
            this.txbCpf.Location = new Point(73, 99);
            this.txbCpf.Mask = "000.000.000-00";
            this.txbCpf.Name = "txbCpf";
            this.txbCpf.Size = new Size(121, 20);
            this.txbCpf.TabIndex = 2;
            // 
            // CadMotorista
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(534, 170);
            this.Controls.Add(this.lblCPFCNPJ);
            this.Controls.Add(this.txbCpf);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txbNome);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txbCodigo);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CadMotorista";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Motorista";
            this.Load += new EventHandler(this.CadMotorista_Load);
            this.KeyDown += new KeyEventHandler(this.CadMotorista_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.CadMotorista_KeyPress);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
