/*
 * Shows one stored quotation read-only: a code typed into the code box, or picked in the search
 * dialog, is loaded from CotacaoC into the header fields and status bar, and its suppliers and
 * products fill two grids. The load starts when the code box loses focus. The box is then disabled
 * until LimpaTela re-enables it, so only one quotation is on screen at a time. Each query in the
 * load builds its own SqlCommand on the connection returned by conn.conectar(), with desconectar
 * calls between the steps. Double-clicking a supplier opens CotacaoLancamento for that quotation
 * and supplier.
 */
namespace Principal.Aplicacoes
{
    using Principal.Aplic_Busca;
    using Principal.Classes;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public class Cotar : Form
    {
        private ToolStripMenuItem clienteToolStripMenuItem;
        private TabPage tabFornecedor;
        private DataGridView dgvFornecedor;
        private DataGridViewTextBoxColumn CodCli;
        private DataGridViewTextBoxColumn Nomecliente;
        private TabPage tabProduto;
        private DataGridView dgvProduto;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Quantidade;
        /// <summary>
        /// Shared by every query in buscaIncentivo and by Cotar_Load.
        /// </summary>
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Looks up one column of a table by code. Both grids use it to fill their name or
        /// description column.
        /// </summary>
        private BuscaCampoTabela campo = new BuscaCampoTabela();
        private VericaRegistro verifica = new VericaRegistro();
        private TextBox txbDescricao;
        private ToolStripMenuItem sairToolStripMenuItem;
        private TextBox txbSituacao;
        private Label label1;
        private Label label8;
        private TextBox txbCodigo;
        private Label label6;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolLimpar;
        private TabControl tabIncentivo;
        private Label label13;
        private ToolStripStatusLabel toolUsuariodata;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private Panel panel4;
        private Label label2;
        private IContainer components = null;

        public Cotar()
        {
            this.InitializeComponent();
        }

        private void Cotar_Load(object sender, EventArgs e)
        {
            this.comando.Connection = this.conn.conectar();
        }

        private void Cotar_KeyDown(object sender, KeyEventArgs e)
        {
            // 27 is Escape. It first clears a loaded quotation, and a second press on an empty
            // screen closes the form.
            if (e.KeyValue.Equals(27))
            {
                if (this.txbCodigo.Text != "")
                    this.LimpaTela();
                else
                    this.Close();
            }
            // Enter moves focus like Tab, and Shift+Enter like Shift+Tab. KeyPreview lets the form
            // see these keys before the focused control.
            if (e.KeyCode != Keys.Return)
                return;
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        /// <summary>
        /// Swallows the Enter character left after the Tab substitution, so it does not reach the
        /// focused control.
        /// </summary>
        private void Cotar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Puts the screen back to empty: grids, code, description and status-bar user text.
        /// txbSituacao is not reset here, so it keeps its text until the next load overwrites it.
        /// </summary>
        public void LimpaTela()
        {
            // This must come before the Focus call below, because a disabled TextBox cannot take
            // focus and the next Leave would never fire.
            this.txbCodigo.Enabled = true;
            this.dgvFornecedor.Rows.Clear();
            this.dgvProduto.Rows.Clear();
            this.txbCodigo.Text = "";
            this.txbCodigo.Focus();
            this.txbDescricao.Text = "";
            this.toolUsuariodata.Text = "";
        }

        /// <summary>
        /// An empty code loads nothing. This also covers leaving the box right after a clear.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            if (this.txbCodigo.Text == "")
                return;
            this.buscaIncentivo();
        }

        /// <summary>
        /// Loads the quotation in txbCodigo: header fields first, then the supplier grid, then the
        /// product grid. Any exception clears the whole screen and shows its message.
        /// </summary>
        private void buscaIncentivo()
        {
            this.conn.desconectar();
            try
            {
                // Emptying both grids first means a reload replaces the earlier quotation's rows
                // instead of appending to them.
                this.dgvFornecedor.Rows.Clear();
                this.dgvProduto.Rows.Clear();
                this.conn.desconectar();
                // Styles 103 and 14 give dd/mm/yyyy and hh:mi:ss:mmm. VARCHAR(8) keeps only
                // hh:mi:ss, so the status bar shows "user dd/mm/yyyy hh:mi:ss".
                SqlCommand sqlCommand = new SqlCommand("select Descricao, Situacao, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, " +
               " UsuarioUltimaGravacao from CotacaoC WHERE codigo = @codigo", this.conn.conectar());
                // The same typed code is bound as @codigo in each of the three queries.
                sqlCommand.Parameters.AddWithValue("@codigo", this.txbCodigo.Text);
                this.conn.conectar();
                using (IDataReader dataReader = sqlCommand.ExecuteReader())
                {
                    // The result of Read is not checked. When no quotation matches, the column
                    // read below throws and the catch resets the screen.
                    dataReader.Read();
                    this.txbDescricao.Text = dataReader["Descricao"].ToString();
                    this.toolUsuariodata.Text = dataReader["UsuarioUltimaGravacao"].ToString() + " " + dataReader["DataHoraUltimaGravacao"].ToString();
                    string str = dataReader["Situacao"].ToString();
                    // Only "A" gets a readable label. Any other code is shown as stored.
                    if (str == "A")
                        str = "ABERTA";
                    this.txbSituacao.Text = str;
                }
                // The header reader's using block has closed it by this point, before the supplier
                // reader opens.
                SqlCommand sqlCommand1 = new SqlCommand("select CodFornecedor, NomeFornecedor  FROM"
                + " CotacaoFornecedor WHERE CodCotacaoC  = @codigo", this.conn.conectar());
                sqlCommand1.Parameters.AddWithValue("@codigo", this.txbCodigo.Text);
                this.conn.conectar();
                SqlDataReader sqlDataReader1 = sqlCommand1.ExecuteReader();
                while (sqlDataReader1.Read())
                {
                    DataGridViewRowCollection rows = this.dgvFornecedor.Rows;
                    // The name column comes from a lookup of the Fornecedor table by code, not
                    // from NomeFornecedor. The same holds for products and the Produto table.
                    object[] values = new object[2] {
            sqlDataReader1["CodFornecedor"].ToString(),
            this.campo.buscaCampoTabela("Nome", "Fornecedor", sqlDataReader1["CodFornecedor"].ToString()) };
                    rows.Add(values);
                    // Clearing after each add leaves no row preselected, so the double-click
                    // handler acts only once the user picks a supplier.
                    this.dgvFornecedor.ClearSelection();
                }
                this.conn.desconectar();
                // The code box stays locked from here until LimpaTela, so its Leave cannot trigger
                // another load.
                this.txbCodigo.Enabled = false;

                SqlCommand sqlCommand2 = new SqlCommand("select CodProduto, NomeProduto, Quantidade FROM"
                + " CotacaoProduto WHERE CodCotacaoC  = @codigo", this.conn.conectar());
                sqlCommand2.Parameters.AddWithValue("@codigo", this.txbCodigo.Text);

                this.conn.conectar();
                SqlDataReader sqlDataReader2 = sqlCommand2.ExecuteReader();
                while (sqlDataReader2.Read())
                {
                    // The value goes through its string form and back in the current culture. N3
                    // then shows three decimals, for example 1234.5 as "1,234.500" under en-US.
                    float quantidade = float.Parse(sqlDataReader2["Quantidade"].ToString());
                    DataGridViewRowCollection rows = this.dgvProduto.Rows;
                    // Cells match the three product columns in order: code, description from the
                    // Produto lookup, and the N3-formatted quantity.
                    object[] values = new object[3] {
            sqlDataReader2["CodProduto"].ToString(),
            this.campo.buscaCampoTabela("Descricao", "Produto", sqlDataReader2["CodProduto"].ToString()),
            quantidade.ToString("N3") };
                    rows.Add(values);
                    this.dgvProduto.ClearSelection();
                }
                this.conn.desconectar();
            }
            catch (Exception ex)
            {
                this.LimpaTela();
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txbCodigo.Focus();
            }
            // Runs on both paths, after a successful load and after the catch has reset the
            // screen.
            this.conn.desconectar();
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            this.LimpaTela();
        }

        /// <summary>
        /// Bound to F2 and to the Buscar toolbar button.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the search closes. Only then is codigoCotacao read.
            BuscaCotacao buscaCotacao = new BuscaCotacao(false);
            buscaCotacao.ShowDialog();
            // A zero code means the search returned no choice, and the screen is left as it was.
            if (buscaCotacao.codigoCotacao == 0)
                return;
            // Clearing first re-enables and focuses the code box, so the chosen code can load even
            // when another quotation is on screen.
            this.LimpaTela();
            // Setting Text does not load anything. The load runs when the code box, focused by
            // LimpaTela, loses focus.
            this.txbCodigo.Text = buscaCotacao.codigoCotacao.ToString();
        }

        private void dgvFornecedor_DoubleClick(object sender, EventArgs e)
        {
            // Guards an empty grid and a double-click with nothing selected, such as right after a
            // load, which clears the selection.
            if (this.dgvFornecedor.RowCount <= 0 || this.dgvFornecedor.SelectedRows.Count == 0)
                return;
            // With FullRowSelect and no MultiSelect, SelectedRows[0] is the single selected row.
            // Cells 0 and 1 hold the supplier code and name.
            new CotacaoLancamento(txbCodigo.Text, this.dgvFornecedor.SelectedRows[0].Cells[0].Value.ToString(),
                this.dgvFornecedor.SelectedRows[0].Cells[1].Value.ToString()).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers used above. F2 and the toolBuscar button both
        /// call clienteToolStripMenuItem_Click, txbCodigo.Leave starts the load, the supplier
        /// grid's DoubleClick opens the entry dialog, and KeyPreview sends keys to the form's
        /// KeyDown and KeyPress first. Both grids are read-only, single-select and full-row, which
        /// the double-click handler's use of SelectedRows[0] depends on. The Salvar, Excluir and
        /// Sair items get shortcut keys but no Click handler here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Cotar));
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.tabFornecedor = new TabPage();
            this.dgvFornecedor = new DataGridView();
            this.CodCli = new DataGridViewTextBoxColumn();
            this.Nomecliente = new DataGridViewTextBoxColumn();
            this.tabProduto = new TabPage();
            this.dgvProduto = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Quantidade = new DataGridViewTextBoxColumn();
            this.txbDescricao = new TextBox();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.txbSituacao = new TextBox();
            this.label1 = new Label();
            this.label8 = new Label();
            this.txbCodigo = new TextBox();
            this.label6 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolBuscar = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.tabIncentivo = new TabControl();
            this.label13 = new Label();
            this.toolUsuariodata = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.panel4 = new Panel();
            this.label2 = new Label();
            this.tabFornecedor.SuspendLayout();
            ((ISupportInitialize)this.dgvFornecedor)
                .BeginInit();
            this.tabProduto.SuspendLayout();
            ((ISupportInitialize)this.dgvProduto)
                .BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabIncentivo.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(139, 22);
            this.clienteToolStripMenuItem.Text = "Localizar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            this.tabFornecedor.Controls.Add((Control)this.dgvFornecedor);
            this.tabFornecedor.Location = new Point(4, 22);
            this.tabFornecedor.Name = "tabFornecedor";
            this.tabFornecedor.Padding = new Padding(3);
            this.tabFornecedor.Size = new Size(679, 391);
            this.tabFornecedor.TabIndex = 0;
            this.tabFornecedor.Text = "Fornecedor";
            this.tabFornecedor.UseVisualStyleBackColor = true;
            this.dgvFornecedor.AllowUserToAddRows = false;
            this.dgvFornecedor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFornecedor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFornecedor.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvFornecedor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFornecedor.Columns.AddRange((DataGridViewColumn)this.CodCli, (DataGridViewColumn)this.Nomecliente);
            this.dgvFornecedor.Location = new Point(11, 15);
            this.dgvFornecedor.MultiSelect = false;
            this.dgvFornecedor.Name = "dgvFornecedor";
            this.dgvFornecedor.ReadOnly = true;
            this.dgvFornecedor.RowHeadersVisible = false;
            this.dgvFornecedor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFornecedor.Size = new Size(650, 370);
            this.dgvFornecedor.TabIndex = 240;
            this.dgvFornecedor.DoubleClick += new EventHandler(this.dgvFornecedor_DoubleClick);
            this.CodCli.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodCli.HeaderText = "Cod Forn";
            this.CodCli.Name = "CodCli";
            this.CodCli.ReadOnly = true;
            this.Nomecliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Nomecliente.HeaderText = "Fornecedor";
            this.Nomecliente.Name = "Nomecliente";
            this.Nomecliente.ReadOnly = true;
            this.Nomecliente.Width = 400;
            this.tabProduto.Controls.Add((Control)this.dgvProduto);
            this.tabProduto.Location = new Point(4, 22);
            this.tabProduto.Name = "tabProduto";
            this.tabProduto.Padding = new Padding(3);
            this.tabProduto.Size = new Size(679, 391);
            this.tabProduto.TabIndex = 1;
            this.tabProduto.Text = "Produto";
            this.tabProduto.UseVisualStyleBackColor = true;
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange((DataGridViewColumn)this.dataGridViewTextBoxColumn1, (DataGridViewColumn)this.dataGridViewTextBoxColumn2,
                (DataGridViewColumn)this.Quantidade);
            this.dgvProduto.Location = new Point(5, 6);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new Size(668, 379);
            this.dgvProduto.TabIndex = 3;
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Código Prod";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 400;
            this.Quantidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.HeaderText = "Quant";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.txbDescricao.BackColor = Color.White;
            this.txbDescricao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricao.Enabled = false;
            this.txbDescricao.Location = new Point(71, 74);
            this.txbDescricao.MaxLength = 50;
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new Size(312, 20);
            this.txbDescricao.TabIndex = 644;
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(139, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            this.txbSituacao.BackColor = Color.White;
            this.txbSituacao.CharacterCasing = CharacterCasing.Upper;
            this.txbSituacao.Enabled = false;
            this.txbSituacao.Location = new Point(454, 74);
            this.txbSituacao.MaxLength = 50;
            this.txbSituacao.Name = "txbSituacao";
            this.txbSituacao.Size = new Size(152, 20);
            this.txbSituacao.TabIndex = 652;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(400, 77);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 13);
            this.label1.TabIndex = 653;
            this.label1.Text = "Situação";
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(14, 77);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 13);
            this.label8.TabIndex = 651;
            this.label8.Text = "Descrição";
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new Point(71, 48);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(75, 20);
            this.txbCodigo.TabIndex = 643;
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(29, 51);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 646;
            this.label6.Text = "Código";
            this.menuStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new ToolStripItem[1] {
      (ToolStripItem) this.menuToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(716, 24);
            this.menuStrip1.TabIndex = 647;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[4] {
      (ToolStripItem) this.salvarToolStripMenuItem,
      (ToolStripItem) this.excluirToolStripMenuItem,
      (ToolStripItem) this.clienteToolStripMenuItem,
      (ToolStripItem) this.sairToolStripMenuItem });
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new Size(139, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(139, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[2] {
      (ToolStripItem) this.toolBuscar,
      (ToolStripItem) this.toolLimpar });
            this.toolStrip1.Location = new Point(0, 7);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(80, 25);
            this.toolStrip1.TabIndex = 648;
            this.toolStrip1.Text = "toolStrip1";
            this.toolBuscar.BackgroundImage = (Image)componentResourceManager.GetObject("toolBuscar.BackgroundImage");
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = (Image)componentResourceManager.GetObject("toolBuscar.Image");
            this.toolBuscar.ImageTransparentColor = Color.Magenta;
            this.toolBuscar.Margin = new Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            this.toolLimpar.BackgroundImage = (Image)componentResourceManager.GetObject("toolLimpar.BackgroundImage");
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = (Image)componentResourceManager.GetObject("toolLimpar.Image");
            this.toolLimpar.ImageTransparentColor = Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            this.tabIncentivo.Controls.Add((Control)this.tabFornecedor);
            this.tabIncentivo.Controls.Add((Control)this.tabProduto);
            this.tabIncentivo.Location = new Point(14, 108);
            this.tabIncentivo.Name = "tabIncentivo";
            this.tabIncentivo.SelectedIndex = 0;
            this.tabIncentivo.Size = new Size(687, 417);
            this.tabIncentivo.TabIndex = 645;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(4, 250);
            this.label13.Name = "label13";
            this.label13.Size = new Size(18, 80);
            this.label13.TabIndex = 1;
            this.label13.Text = "C\r\nO\r\nT\r\nA\r\nR";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new Size(10, 17);
            this.toolUsuariodata.Text = ".";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            this.toolStripStatusLabel4.ForeColor = Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            this.toolStripStatusLabel3.ForeColor = Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(51, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            this.toolStripStatusLabel2.ForeColor = Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            this.toolStripStatusLabel1.ForeColor = Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            this.statusStrip1.BackColor = Color.White;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[9] {
      (ToolStripItem) this.toolStripStatusLabel1,
      (ToolStripItem) this.toolStripStatusLabel6,
      (ToolStripItem) this.toolStripStatusLabel2,
      (ToolStripItem) this.toolStripStatusLabel7,
      (ToolStripItem) this.toolStripStatusLabel3,
      (ToolStripItem) this.toolStripStatusLabel8,
      (ToolStripItem) this.toolStripStatusLabel4,
      (ToolStripItem) this.toolStripStatusLabel5,
      (ToolStripItem) this.toolUsuariodata });
            this.statusStrip1.Location = new Point(2, 559);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(277, 22);
            this.statusStrip1.TabIndex = 649;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            this.panel4.BackColor = Color.FromArgb(1, 150, 170);
            this.panel4.Controls.Add((Control)this.label13);
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(716, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(25, 536);
            this.panel4.TabIndex = 650;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(468, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(242, 13);
            this.label2.TabIndex = 654;
            this.label2.Text = "Duplo clique no fornecedor para lançar os valores";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(741, 536);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.txbDescricao);
            this.Controls.Add((Control)this.txbSituacao);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.label8);
            this.Controls.Add((Control)this.txbCodigo);
            this.Controls.Add((Control)this.label6);
            this.Controls.Add((Control)this.menuStrip1);
            this.Controls.Add((Control)this.toolStrip1);
            this.Controls.Add((Control)this.tabIncentivo);
            this.Controls.Add((Control)this.statusStrip1);
            this.Controls.Add((Control)this.panel4);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Cotar";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cotar";
            this.Load += new EventHandler(this.Cotar_Load);
            this.KeyDown += new KeyEventHandler(this.Cotar_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.Cotar_KeyPress);
            this.tabFornecedor.ResumeLayout(false);
            ((ISupportInitialize)this.dgvFornecedor)
                .EndInit();
            this.tabProduto.ResumeLayout(false);
            ((ISupportInitialize)this.dgvProduto)
                .EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabIncentivo.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
