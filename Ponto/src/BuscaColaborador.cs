/*
 * A search form that looks up employees by part of their name and hands the chosen one back to the
 * caller. Typing a name and pressing Enter, clicking Buscar or pressing F2 runs buscaRegistro,
 * which fills the grid from the Colaborador table. Focus then moves to the grid. Enter or a
 * double-click on a row writes that row's code and name into the static parametros fields and
 * closes the form. CellFormatting paints inactive rows yellow, matching the "Inativo" legend box.
 */
using Principal;
using Principal.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;

namespace Ponto
{
    /// <summary>
    /// Lookup form that returns the picked employee code and name through parametros.codigo and
    /// parametros.pesquisa.
    /// </summary>
    public class BuscaColaborador : Form
    {
        private GroupBox groupBox1;
        private Panel panel1;
        private Label label1;
        private Label label9;
        private Button btnBuscar;
        private Panel panel9;
        private TextBox txbNome;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip statusStrip1;
        private DataGridView dgvCliente;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem menuToolStripMenuItem;
        private MenuStrip menuStrip1;
        private DataGridViewTextBoxColumn Codi;
        private DataGridViewTextBoxColumn Nome;
        private DataGridViewTextBoxColumn CPF;
        private DataGridViewTextBoxColumn Endereco;
        private DataGridViewTextBoxColumn Bairro;
        private DataGridViewTextBoxColumn Cidade;
        private DataGridViewTextBoxColumn Celular;
        private DataGridViewTextBoxColumn Status;
        /// <summary>
        /// One connection helper is shared by the load handler and every search, which opens and
        /// closes it around each query.
        /// </summary>
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Turns each row's CodCidade into a city name by reading the Nome field from the Cidade
        /// table.
        /// </summary>
        private BuscaCampoTabela campo = new BuscaCampoTabela();
        public int codigo = 0;
        /// <summary>
        /// Holds 0 until Load runs and then stays at 100 for every search.
        /// </summary>
        private int qtdregistro = 0;
        private IContainer components;

        public BuscaColaborador()
        {
            this.InitializeComponent();
        }

        private void BuscaColaborador_Load(object sender, EventArgs e)
        {
            new BuscaParametros();
            // The TOP limit is set here, before any search can run.
            this.qtdregistro = 100;
            this.comando.Connection = this.conn.conectar();
            this.txbNome.Focus();
        }

        /// <summary>
        /// Replaces the grid contents with the matches for textobusca. Each row has eight values in
        /// the same order as the grid's eight columns, so the cell indexes used elsewhere depend on
        /// this order.
        /// </summary>
        private void buscaRegistro(string textobusca)
        {
            // Clearing first makes each search replace the earlier results instead of adding to
            // them.
            this.dgvCliente.Rows.Clear();
            this.conn.desconectar();
            // The row limit is joined into the SQL as text but comes only from qtdregistro, an int
            // set on load; the name filter stays a parameter.
            SqlCommand sqlCommand = new SqlCommand("SELECT TOP " + this.qtdregistro.ToString() + " Codigo, Nome, CPF, Endereco, Bairro, CodCidade, Celular, case when Inativo = 'S' then 'INATIVO' else 'ATIVO' end as Status FROM Colaborador WHERE Nome Like @nome ", this.conn.conectar());
            // The search text is wrapped in wildcards, so an empty box matches every name, up to
            // the TOP limit.
            sqlCommand.Parameters.AddWithValue("@nome", "%" + textobusca + "%");
            this.conn.conectar();
            // With no matching rows the grid stays empty, and the grid handlers then ignore Enter
            // and double-click.
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            if (sqlDataReader.HasRows)
            {
                // The city name is looked up with one extra query per row, so up to 100 lookups
                // per search.
                while (sqlDataReader.Read())
                    this.dgvCliente.Rows.Add(Convert.ToInt32(sqlDataReader["Codigo"]), sqlDataReader["Nome"].ToString(), sqlDataReader["CPF"].ToString(), sqlDataReader["Endereco"].ToString(), sqlDataReader["Bairro"].ToString(), this.campo.buscaCampoTabela("Nome", "Cidade", sqlDataReader["CodCidade"].ToString()), sqlDataReader["Celular"].ToString(), sqlDataReader["Status"].ToString());
            }
            this.conn.desconectar();
            // Focus moves to the grid so the next Enter picks a row instead of searching again.
            this.dgvCliente.Focus();
        }

        private void BuscaColaborador_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; KeyPreview lets it close from any control.
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        private void dgvCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with an empty grid does nothing, because the SelectedRows[0] read would fail
            // with no rows.
            if (e.KeyCode != Keys.Return || this.dgvCliente.Rows.Count <= 0)
                return;
            // The chosen code goes into parametros.codigo, which the caller reads after the form
            // closes; the public codigo field is never written here.
            parametros.codigo = Convert.ToInt32(this.dgvCliente.SelectedRows[0].Cells[0].Value.ToString());
            // Cells[1] is the Nome column, so pesquisa receives the employee's name. Cells[0]
            // above holds the Codigo value read as an int.
            parametros.pesquisa = this.dgvCliente.SelectedRows[0].Cells[1].Value.ToString();
            this.Close();
        }

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Buscar button and the F2 menu shortcut are both wired to this handler, so both
            // search with the current text.
            this.buscaRegistro(this.txbNome.Text);
        }

        /// <summary>
        /// The text box upper-cases what is typed, so the search text reaches buscaRegistro already
        /// in capitals.
        /// </summary>
        private void txbNome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode != Keys.Return)
                return;
            this.buscaRegistro(this.txbNome.Text);
        }

        private void BuscaColaborador_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            // Marking Enter handled stops the default key handling from acting on it after the
            // search has run.
            e.Handled = true;
        }

        /// <summary>
        /// Does the same as Enter in the grid. The grid allows one full-row selection only, so
        /// SelectedRows[0] is the row that was picked.
        /// </summary>
        private void dgvCliente_DoubleClick(object sender, EventArgs e)
        {
            if (this.dgvCliente.Rows.Count <= 0)
                return;
            parametros.codigo = Convert.ToInt32(this.dgvCliente.SelectedRows[0].Cells[0].Value.ToString());
            parametros.pesquisa = this.dgvCliente.SelectedRows[0].Cells[1].Value.ToString();
            this.Close();
        }

        /// <summary>
        /// This runs for each cell as it is drawn. Only cells in the Status column change colours,
        /// but they restyle the whole row.
        /// </summary>
        private void dgvCliente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column index 7 is Status, the last of the eight grid columns; reordering the columns
            // breaks both highlight checks.
            if (e.Value != null && e.ColumnIndex == 7 && e.Value.Equals("INATIVO"))
            {
                DataGridViewRow row = this.dgvCliente.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Yellow;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
            else
            {
                // Rows are restyled back to white explicitly because the row style is kept on the
                // row, not reset by this event.
                if (e.Value == null || e.ColumnIndex != 7 || !e.Value.Equals("ATIVO"))
                    return;
                DataGridViewRow row = this.dgvCliente.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.White;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The designer components are released only on an explicit dispose, not when disposing is
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. KeyPreview is on, so the form's own key handlers see keys before the
        /// focused control does. The grid is read-only, allows no added rows and allows a single
        /// full-row selection, which the SelectedRows[0] reads rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BuscaColaborador));
            this.groupBox1 = new GroupBox();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label9 = new Label();
            this.btnBuscar = new Button();
            this.panel9 = new Panel();
            this.txbNome = new TextBox();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.dgvCliente = new DataGridView();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.Codi = new DataGridViewTextBoxColumn();
            this.Nome = new DataGridViewTextBoxColumn();
            this.CPF = new DataGridViewTextBoxColumn();
            this.Endereco = new DataGridViewTextBoxColumn();
            this.Bairro = new DataGridViewTextBoxColumn();
            this.Cidade = new DataGridViewTextBoxColumn();
            this.Celular = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)this.dgvCliente).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add((Control)this.panel1);
            this.groupBox1.Controls.Add((Control)this.label1);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(1080, 392);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(96, 42);
            this.groupBox1.TabIndex = 87;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Legenda";
            this.panel1.BackColor = Color.Yellow;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Location = new Point(13, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(20, 14);
            this.panel1.TabIndex = 80;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(35, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 13);
            this.label1.TabIndex = 81;
            this.label1.Text = "Inativo";
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(24, 18);
            this.label9.Name = "label9";
            this.label9.Size = new Size(35, 13);
            this.label9.TabIndex = 79;
            this.label9.Text = "Nome";
            this.btnBuscar.FlatStyle = FlatStyle.Flat;
            this.btnBuscar.ForeColor = Color.White;
            this.btnBuscar.Location = new Point(480, 14);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(75, 23);
            this.btnBuscar.TabIndex = 77;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            this.panel9.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel9.BackColor = Color.Navy;
            this.panel9.Controls.Add((Control)this.label9);
            this.panel9.Controls.Add((Control)this.btnBuscar);
            this.panel9.Controls.Add((Control)this.txbNome);
            this.panel9.Location = new Point(11, 27);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(1164, 52);
            this.panel9.TabIndex = 83;
            this.txbNome.CharacterCasing = CharacterCasing.Upper;
            this.txbNome.Location = new Point(65, 15);
            this.txbNome.Name = "txbNome";
            this.txbNome.Size = new Size(400, 20);
            this.txbNome.TabIndex = 2;
            this.txbNome.KeyDown += new KeyEventHandler(this.txbNome_KeyDown);
            this.toolStripStatusLabel2.ForeColor = Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo Clique no Grid para Escolher";
            this.toolStripStatusLabel1.ForeColor = Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(105, 17);
            this.toolStripStatusLabel1.Text = "ENTER para buscar";
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[2]
            {
        (ToolStripItem) this.toolStripStatusLabel1,
        (ToolStripItem) this.toolStripStatusLabel2
            });
            this.statusStrip1.Location = new Point(0, 446);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1208, 22);
            this.statusStrip1.TabIndex = 84;
            this.statusStrip1.Text = "statusStrip1";
            this.dgvCliente.AllowUserToAddRows = false;
            this.dgvCliente.AllowUserToDeleteRows = false;
            this.dgvCliente.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvCliente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCliente.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvCliente.BorderStyle = BorderStyle.Fixed3D;
            this.dgvCliente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliente.Columns.AddRange((DataGridViewColumn[])new DataGridViewTextBoxColumn[8]
            {
        this.Codi,
        this.Nome,
        this.CPF,
        this.Endereco,
        this.Bairro,
        this.Cidade,
        this.Celular,
        this.Status
            });
            this.dgvCliente.GridColor = SystemColors.ButtonFace;
            this.dgvCliente.Location = new Point(11, 85);
            this.dgvCliente.MultiSelect = false;
            this.dgvCliente.Name = "dgvCliente";
            this.dgvCliente.ReadOnly = true;
            this.dgvCliente.RowHeadersVisible = false;
            this.dgvCliente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCliente.Size = new Size(1164, 301);
            this.dgvCliente.TabIndex = 86;
            this.dgvCliente.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvCliente_CellFormatting);
            this.dgvCliente.DoubleClick += new EventHandler(this.dgvCliente_DoubleClick);
            this.dgvCliente.KeyDown += new KeyEventHandler(this.dgvCliente_KeyDown);
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(180, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[1]
            {
        (ToolStripItem) this.clienteToolStripMenuItem
            });
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            this.menuStrip1.Items.AddRange(new ToolStripItem[1]
            {
        (ToolStripItem) this.menuToolStripMenuItem
            });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1208, 24);
            this.menuStrip1.TabIndex = 85;
            this.menuStrip1.Text = "menuStrip1";
            this.Codi.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Codi.HeaderText = "Código";
            this.Codi.Name = "Codi";
            this.Codi.ReadOnly = true;
            this.Codi.Width = 60;
            this.Nome.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Nome.HeaderText = "Nome";
            this.Nome.Name = "Nome";
            this.Nome.ReadOnly = true;
            this.Nome.Width = 250;
            this.CPF.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CPF.HeaderText = "CPF ";
            this.CPF.Name = "CPF";
            this.CPF.ReadOnly = true;
            this.CPF.Width = 130;
            this.Endereco.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Endereco.HeaderText = "Endereço";
            this.Endereco.Name = "Endereco";
            this.Endereco.ReadOnly = true;
            this.Endereco.Width = 200;
            this.Bairro.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Bairro.HeaderText = "Bairro";
            this.Bairro.Name = "Bairro";
            this.Bairro.ReadOnly = true;
            this.Cidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Cidade.HeaderText = "Cidade";
            this.Cidade.Name = "Cidade";
            this.Cidade.ReadOnly = true;
            this.Celular.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Celular.HeaderText = "Celular";
            this.Celular.Name = "Celular";
            this.Celular.ReadOnly = true;
            this.Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 60;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Teal;
            this.ClientSize = new Size(1208, 468);
            this.Controls.Add((Control)this.groupBox1);
            this.Controls.Add((Control)this.panel9);
            this.Controls.Add((Control)this.statusStrip1);
            this.Controls.Add((Control)this.dgvCliente);
            this.Controls.Add((Control)this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "BuscaColaborador";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Colaborador";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.BuscaColaborador_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaColaborador_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaColaborador_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize)this.dgvCliente).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
