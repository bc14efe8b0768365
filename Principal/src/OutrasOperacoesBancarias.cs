/*
 * A Windows Forms screen that maintains rows of the OperacaoBancaria table, each holding a
 * description, a credit or debit type and an automatic settlement flag. Leaving the code box runs
 * BuscaOperacao, which loads the row and locks the code. Saving then updates that row by Codigo,
 * or inserts a new one when the code is empty. Deleting refuses codes 1 to 5 and codes referenced
 * from MovimentacaoBancaria, writes a log entry and removes the row. After every write, limpaTela
 * returns the form to its blank state. All database work goes through the shared conn and comando
 * fields, and the search dialog hands back its choice through the static parametros.codigo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal.Variaveis;

namespace Principal
{
    /// <summary>
    /// Form for bank operation types. It saves by code (insert when empty), loads on leaving the
    /// code box and deletes with guards for built-in and used types.
    /// </summary>
    public class OutrasOperacoesBancarias : Form
    {
        private RadioButton radioCredito;
        private GroupBox groupBox1;
        private RadioButton radioDebito;
        private TextBox txbDescricao;
        private Label label8;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private TextBox txbCodigo;
        private Label label6;
        private CheckBox chkCompesaAutomatico;
        private ToolStrip toolStrip1;
        private Panel panel3;
        private Label label13;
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
        /// <summary>
        /// Shared connection helper. Each handler calls desconectar before conectar, so every
        /// operation starts from a freshly reopened connection.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// One command object is reused for insert, update and delete. Its Connection is assigned
        /// only in the Load handler; later writes change only CommandText and Parameters.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// These toolbar buttons are wired in InitializeComponent to the same handlers as the menu
        /// items, so a click and an F-key run identical code.
        /// </summary>
        ToolStripButton toolGravar, toolBuscar, toolExcluir, toolLimpar;
        private IContainer components = null;

        public OutrasOperacoesBancarias()
        {
            // Builds the controls and attaches every event handler; no data is read until the code
            // box loses focus.
            InitializeComponent();
        }

        /// <summary>
        /// Opens the connection once to report a failure at startup, then leaves it closed.
        /// </summary>
        private void OperacoesBancarias_Load(object sender, EventArgs e)
        {
            txbCodigo.Focus();

            // Credit is the default type, the same one limpaTela restores.
            radioCredito.Checked = true;

            try
            {
                // Only a SqlException is caught here; any other exception from conectar leaves the
                // Load handler.
                comando.Connection = conn.conectar();
            }
            catch (SqlException erro)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + erro);
            }
            // Runs whether or not conectar succeeded, so the form always starts with the
            // connection closed.
            conn.desconectar();

        }

        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string is rejected; a description made only of spaces passes
            // on to the duplicate check.
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            VericaRegistro registro1 = new VericaRegistro();
            // A description match stops both insert and update. The current code, empty for a new
            // type, is the fourth argument.
            if (registro1.buscaRegistro("Descricao", "OperacaoBancaria", txbDescricao.Text, txbCodigo.Text))
            {
                MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (txbCodigo.Text == "")
            {
                // An empty code means a new type, so this is an insert. Tipo is stored as "C"/"D"
                // and CompensaAutomatico as "S"/"N". BuscaOperacao reads back only these letters:
                // anything other than "C" loads as debit, and anything other than "S" loads
                // unchecked.
                string tipo = ""; if (radioCredito.Checked) tipo = "C"; else tipo = "D";
                string compensaAutomatico = ""; if (chkCompesaAutomatico.Checked) compensaAutomatico = "S"; else compensaAutomatico = "N";

                // Load ends with the connection closed, so each write reopens it before running
                // comando.
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "INSERT INTO OperacaoBancaria(Descricao, Tipo, CompensaAutomatico, DataUltimaGravacao, UsuUltimaGravacao) VALUES (@descricao, @tipo, @compensaAutomatico, getdate(), @usuario)";
                // comando is shared by insert, update and delete, so its old parameters must be
                // cleared first.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@descricao", txbDescricao.Text);
                comando.Parameters.AddWithValue("@tipo", tipo);
                comando.Parameters.AddWithValue("@compensaAutomatico", compensaAutomatico);
                comando.Parameters.AddWithValue("@usuario", parametros.usuario);
                // Nothing in this handler catches an exception, so a failed insert skips both
                // limpaTela and the success message.
                comando.ExecuteNonQuery();
                conn.desconectar();

                // Clearing the form empties the code again, so the next save will also be an
                // insert.
                limpaTela();

                MessageBox.Show("Cadastro Realizado com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {

                // A loaded code means an update of that row by Codigo.
                string tipo = ""; if (radioCredito.Checked) tipo = "C"; else tipo = "D";
                string compensaAutomatico = ""; if (chkCompesaAutomatico.Checked) compensaAutomatico = "S"; else compensaAutomatico = "N";

                conn.desconectar();
                conn.conectar();
                // The row to change is chosen only by Codigo, which holds its value because
                // BuscaOperacao locked the code box after loading.
                comando.CommandText = "update OperacaoBancaria set Descricao = @descricao, Tipo = @tipo, CompensaAutomatico = @compensaAutomatico,  DataUltimaGravacao = getdate(), UsuUltimaGravacao = @usuario  where Codigo = @codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@descricao", txbDescricao.Text);
                comando.Parameters.AddWithValue("@tipo", tipo);
                comando.Parameters.AddWithValue("@compensaAutomatico", compensaAutomatico);
                comando.Parameters.AddWithValue("@usuario", parametros.usuario);
                // The code goes in as the text of the box, the same value BuscaOperacao used to
                // load the row.
                comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();

                limpaTela();

                MessageBox.Show("Alteração Realizado com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// KeyPreview is set on the form, so this handler sees key presses before the focused
        /// control does.
        /// </summary>
        private void OperacoesBancarias_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form when no code is entered, otherwise it clears the screen.
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                    Close();
                else
                    limpaTela();
            }


            if (e.KeyCode == Keys.Return)
            {
                // With KeyPreview on, Enter acts as Tab across the form and Shift+Enter moves
                // back.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }

        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a Yes answer proceeds. A No only shows a caution message.
            if (MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // Codes 1 to 5 are the built-in types and are refused before any database check.
                // The comparison is on the raw text of the code box.
                if (txbCodigo.Text == "1" || txbCodigo.Text == "2" || txbCodigo.Text == "3" || txbCodigo.Text == "4" || txbCodigo.Text == "5")
                {
                    MessageBox.Show("Esse código não pode ser apagado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // These checks run in order: built-in codes first, then usage in movements, and
                // only after both does the log entry and delete happen.
                VericaRegistro registro = new VericaRegistro();

                // A type already referenced by CodigoOperacao in MovimentacaoBancaria cannot be
                // deleted.
                if (registro.buscaRegistro("CodigoOperacao", "MovimentacaoBancaria", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Operacação não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The log entry is written before the row is removed.
                InsereLog log = new InsereLog();
                log.insereLog(txbDescricao.Text, "DELETE", "INSERT", txbDescricao.Text);


                // Closed and reopened, as on the save paths, before comando is reused for the
                // delete.
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from OperacaoBancaria where Codigo = @codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();

                // After a delete the form is blank, so a following save would insert a new type
                // rather than update the removed one.
                limpaTela();

                MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is treated as having picked a type only if parametros.codigo is no longer
            // 0.
            parametros.codigo = 0;
            limpaTela();
            BuscaOperacaoBancaria buscaOperacaoBancaria = new BuscaOperacaoBancaria();
            limpaTela();
            // ShowDialog blocks until the search dialog closes, so the check below reads whatever
            // the dialog left in parametros.codigo.
            buscaOperacaoBancaria.ShowDialog();
            // This only sets the code. The record loads when focus leaves the code box, through
            // txbCodigo_Leave.
            if (parametros.codigo != 0)
                txbCodigo.Text = parametros.codigo.ToString();
        }

        private void OperacoesBancarias_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows the Enter character so it is not typed into the focused control.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Applies the same Escape rule as the form-level KeyDown handler, here attached to the
        /// code box itself.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    limpaTela();
                }
            }

        }

        /// <summary>
        /// Fills the form from the code box. An empty code does nothing.
        /// </summary>
        private void BuscaOperacao()
        {
            if (txbCodigo.Text == "")
                return;
            // Closes any open connection first so the queries below start from a fresh one.
            conn.desconectar();
            try
            {
                // Style 103 gives dd/mm/yyyy. Style 14 cut to 8 characters gives hh:mi:ss without
                // milliseconds.
                string queryFindRegistros = "select Descricao, Tipo, CompensaAutomatico, CONVERT(VARCHAR(10), DataUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataUltimaGravacao, 14) as DataUltimaGravacao, UsuUltimaGravacao FROM OperacaoBancaria WHERE codigo = @codigo";
                SqlCommand cmd2 = new SqlCommand(queryFindRegistros, conn.conectar());
                conn.conectar();

                // This command, with the @codigo parameter, is the one actually executed.
                SqlCommand cmd = new SqlCommand(queryFindRegistros, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader reader = cmd.ExecuteReader();
                // An unknown code clears the screen and warns instead of leaving stale fields.
                if (!reader.HasRows)
                {
                    limpaTela();
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                    return;
                }

                if (reader.HasRows)
                {
                    // Each row read overwrites the fields, so if more than one row matched, the
                    // last one read stays on screen.
                    while (reader.Read())
                    {
                        txbDescricao.Text = reader[0].ToString();
                        if (reader[1].ToString() == "C")
                            radioCredito.Checked = true;
                        else
                            radioDebito.Checked = true;

                        if (reader[2].ToString() == "S")
                            chkCompesaAutomatico.Checked = true;
                        else
                            chkCompesaAutomatico.Checked = false;

                        // Shows the user who last saved the row, then the last save time in the
                        // dd/mm/yyyy hh:mi:ss form the query builds.
                        toolUsuariodata.Text = reader[4].ToString() + " " + reader[3].ToString();
                    }
                }
                // Locking the code box keeps later saves and deletes on the loaded record.
                // limpaTela unlocks it.
                txbCodigo.Enabled = false;
            }
            catch (Exception)
            {
                // Any exception raised while connecting, querying or reading lands here and is
                // reported as a missing record, with the screen cleared.
                limpaTela();
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            // Reached after a successful load and after the catch. The no-rows path closes the
            // connection itself before returning early.
            conn.desconectar();
        }

        /// <summary>
        /// Resets to a new-record state: empty and enabled code, credit, no automatic settlement.
        /// </summary>
        private void limpaTela()
        {
            // The code box is enabled before Focus is called because a disabled control cannot
            // take focus.
            txbCodigo.Enabled = true;
            txbCodigo.Text = "";
            txbCodigo.Focus();
            txbDescricao.Text = "";
            radioCredito.Checked = true;
            chkCompesaAutomatico.Checked = false;
            // Removes the user and date that BuscaOperacao placed in the status strip.
            toolUsuariodata.Text = "";
        }

        private void toolLimpar_Click(object sender, System.EventArgs e)
        {
            limpaTela();
        }

        private void txbCodigo_Leave(object sender, System.EventArgs e)
        {
            // Every time focus leaves the code box a lookup runs; BuscaOperacao returns at once
            // when the box is empty.
            BuscaOperacao();
        }

        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: components is released only when disposing is true and
            // it exists, then the base Form cleans up its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout and event wiring. Menu shortcuts are F3 save, F6 delete and F2
        /// search, and the toolbar buttons reuse those same handlers. KeyPreview is enabled so the
        /// form-level key handlers run first. Both text boxes use CharacterCasing.Upper, so
        /// descriptions typed here reach the duplicate check and the database in upper case.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OutrasOperacoesBancarias));
            this.radioCredito = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.radioDebito = new RadioButton();
            this.txbDescricao = new TextBox();
            this.label8 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.txbCodigo = new TextBox();
            this.label6 = new Label();
            this.chkCompesaAutomatico = new CheckBox();
            this.toolStrip1 = new ToolStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.panel3 = new Panel();
            this.label13 = new Label();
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
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioCredito
            // 
            this.radioCredito.AutoSize = true;
            this.radioCredito.Location = new Point(85, 24);
            this.radioCredito.Name = "radioCredito";
            this.radioCredito.Size = new Size(58, 17);
            this.radioCredito.TabIndex = 4;
            this.radioCredito.TabStop = true;
            this.radioCredito.Text = "Crédito";
            this.radioCredito.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioCredito);
            this.groupBox1.Controls.Add(this.radioDebito);
            this.groupBox1.Location = new Point(19, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(149, 53);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo";
            // 
            // radioDebito
            // 
            this.radioDebito.AutoSize = true;
            this.radioDebito.Location = new Point(8, 24);
            this.radioDebito.Name = "radioDebito";
            this.radioDebito.Size = new Size(56, 17);
            this.radioDebito.TabIndex = 3;
            this.radioDebito.TabStop = true;
            this.radioDebito.Text = "Débito";
            this.radioDebito.UseVisualStyleBackColor = true;
            // 
            // txbDescricao
            // 
            this.txbDescricao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricao.Location = new Point(77, 76);
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new Size(312, 20);
            this.txbDescricao.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new Point(16, 79);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 13);
            this.label8.TabIndex = 193;
            this.label8.Text = "Descrição";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(416, 24);
            this.menuStrip1.TabIndex = 192;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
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
            this.salvarToolStripMenuItem.Size = new Size(139, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(139, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(139, 22);
            this.clienteToolStripMenuItem.Text = "Localizar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(139, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new Point(77, 50);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(75, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.KeyDown += new KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new Point(31, 53);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 190;
            this.label6.Text = "Código";
            // 
            // chkCompesaAutomatico
            // 
            this.chkCompesaAutomatico.AutoSize = true;
            this.chkCompesaAutomatico.Location = new Point(191, 125);
            this.chkCompesaAutomatico.Name = "chkCompesaAutomatico";
            this.chkCompesaAutomatico.Size = new Size(132, 17);
            this.chkCompesaAutomatico.TabIndex = 5;
            this.chkCompesaAutomatico.Text = "Compensa Automático";
            this.chkCompesaAutomatico.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolExcluir,
            this.toolLimpar});
            this.toolStrip1.Location = new Point(0, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(143, 25);
            this.toolStrip1.TabIndex = 198;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = ((Image)(resources.GetObject("toolGravar.Image")));
            this.toolGravar.ImageTransparentColor = Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = ((Image)(resources.GetObject("toolBuscar.BackgroundImage")));
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = ((Image)(resources.GetObject("toolBuscar.Image")));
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
            this.toolExcluir.BackgroundImage = ((Image)(resources.GetObject("toolExcluir.BackgroundImage")));
            this.toolExcluir.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = ((Image)(resources.GetObject("toolExcluir.Image")));
            this.toolExcluir.ImageTransparentColor = Color.Magenta;
            this.toolExcluir.Margin = new Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            this.toolExcluir.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = ((Image)(resources.GetObject("toolLimpar.BackgroundImage")));
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = ((Image)(resources.GetObject("toolLimpar.Image")));
            this.toolLimpar.ImageTransparentColor = Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(483, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(25, 207);
            this.panel3.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(4, 27);
            this.label13.Name = "label13";
            this.label13.Size = new Size(18, 144);
            this.label13.TabIndex = 1;
            this.label13.Text = "O\r\nP\r\nE\r\nR\r\nA\r\nÇ\r\nÕ\r\nE\r\nS";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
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
            this.statusStrip1.Location = new Point(0, 185);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(277, 22);
            this.statusStrip1.TabIndex = 624;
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
            // OutrasOperacoesBancarias
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(508, 207);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.chkCompesaAutomatico);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txbDescricao);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txbCodigo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "OutrasOperacoesBancarias";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Operações Bancárias";
            this.Load += new EventHandler(this.OperacoesBancarias_Load);
            this.KeyDown += new KeyEventHandler(this.OperacoesBancarias_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.OperacoesBancarias_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
