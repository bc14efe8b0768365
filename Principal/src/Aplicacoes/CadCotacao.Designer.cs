namespace Principal.Aplicacoes
{
    partial class CadCotacao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadCotacao));
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txbQuantidade = new txtQtd3CadasDecimais();
            this.label5 = new System.Windows.Forms.Label();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.toolUsuariodata = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnInserir = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabIncentivo = new System.Windows.Forms.TabControl();
            this.tabFornecedor = new System.Windows.Forms.TabPage();
            this.dgvFornecedor = new System.Windows.Forms.DataGridView();
            this.CodCli = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nomecliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabProduto = new System.Windows.Forms.TabPage();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolGravar = new System.Windows.Forms.ToolStripButton();
            this.toolBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolExcluir = new System.Windows.Forms.ToolStripButton();
            this.toolLimpar = new System.Windows.Forms.ToolStripButton();
            this.txbDescricao = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txbSituacao = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).BeginInit();
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabIncentivo.SuspendLayout();
            this.tabFornecedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFornecedor)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabProduto.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProduto
            // 
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Quantidade});
            this.dgvProduto.Location = new System.Drawing.Point(5, 92);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new System.Drawing.Size(668, 293);
            this.dgvProduto.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Código Prod";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 400;
            // 
            // Quantidade
            // 
            this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.HeaderText = "Quant";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(130, 10);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(291, 20);
            this.txbFornecedor.TabIndex = 6;
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(77, 10);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(53, 20);
            this.txbCodFornecedor.TabIndex = 102;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txbQuantidade);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txbBuscaProduto);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.txbNomeProduto);
            this.panel2.Controls.Add(this.txbCodProduto);
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(681, 84);
            this.panel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(446, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 107;
            this.label2.Text = "Quantidade";
            // 
            // txbQuantidade
            // 
            this.txbQuantidade.Location = new System.Drawing.Point(509, 43);
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbQuantidade.Size = new System.Drawing.Size(83, 20);
            this.txbQuantidade.TabIndex = 2;
            this.txbQuantidade.Leave += new System.EventHandler(this.txbQuantidade_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(7, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 105;
            this.label5.Text = "Produto";
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.BackColor = System.Drawing.SystemColors.Window;
            this.txbBuscaProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBuscaProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbBuscaProduto.ForeColor = System.Drawing.Color.Black;
            this.txbBuscaProduto.Location = new System.Drawing.Point(52, 19);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Size = new System.Drawing.Size(175, 20);
            this.txbBuscaProduto.TabIndex = 1;
            this.txbBuscaProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(600, 42);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Inserir";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.BackColor = System.Drawing.Color.White;
            this.txbNomeProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeProduto.ForeColor = System.Drawing.Color.Black;
            this.txbNomeProduto.Location = new System.Drawing.Point(125, 45);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.Size = new System.Drawing.Size(309, 20);
            this.txbNomeProduto.TabIndex = 102;
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProduto.Enabled = false;
            this.txbCodProduto.ForeColor = System.Drawing.Color.Black;
            this.txbCodProduto.Location = new System.Drawing.Point(52, 45);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.Size = new System.Drawing.Size(73, 20);
            this.txbCodProduto.TabIndex = 103;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 232);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 112);
            this.label13.TabIndex = 1;
            this.label13.Text = "C\r\nO\r\nT\r\nA\r\nÇ\r\nÃ\r\nO";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new System.Drawing.Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(51, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.Control;
            this.label17.Location = new System.Drawing.Point(14, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(61, 13);
            this.label17.TabIndex = 103;
            this.label17.Text = "Fornecedor";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolUsuariodata});
            this.statusStrip1.Location = new System.Drawing.Point(2, 528);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(277, 22);
            this.statusStrip1.TabIndex = 637;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            // 
            // btnInserir
            // 
            this.btnInserir.Location = new System.Drawing.Point(442, 7);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Size = new System.Drawing.Size(75, 23);
            this.btnInserir.TabIndex = 7;
            this.btnInserir.Text = "Inserir";
            this.btnInserir.UseVisualStyleBackColor = true;
            this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(720, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(25, 549);
            this.panel4.TabIndex = 638;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.excluirToolStripMenuItem,
            this.clienteToolStripMenuItem,
            this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.salvarToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new System.EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.clienteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.clienteToolStripMenuItem.Text = "Localizar";
            this.clienteToolStripMenuItem.Click += new System.EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // tabIncentivo
            // 
            this.tabIncentivo.Controls.Add(this.tabFornecedor);
            this.tabIncentivo.Controls.Add(this.tabProduto);
            this.tabIncentivo.Location = new System.Drawing.Point(14, 109);
            this.tabIncentivo.Name = "tabIncentivo";
            this.tabIncentivo.SelectedIndex = 0;
            this.tabIncentivo.Size = new System.Drawing.Size(687, 417);
            this.tabIncentivo.TabIndex = 2;
            // 
            // tabFornecedor
            // 
            this.tabFornecedor.Controls.Add(this.dgvFornecedor);
            this.tabFornecedor.Controls.Add(this.panel1);
            this.tabFornecedor.Location = new System.Drawing.Point(4, 22);
            this.tabFornecedor.Name = "tabFornecedor";
            this.tabFornecedor.Padding = new System.Windows.Forms.Padding(3);
            this.tabFornecedor.Size = new System.Drawing.Size(679, 391);
            this.tabFornecedor.TabIndex = 0;
            this.tabFornecedor.Text = "Fornecedor";
            this.tabFornecedor.UseVisualStyleBackColor = true;
            // 
            // dgvFornecedor
            // 
            this.dgvFornecedor.AllowUserToAddRows = false;
            this.dgvFornecedor.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFornecedor.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFornecedor.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFornecedor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFornecedor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodCli,
            this.Nomecliente});
            this.dgvFornecedor.Location = new System.Drawing.Point(11, 47);
            this.dgvFornecedor.MultiSelect = false;
            this.dgvFornecedor.Name = "dgvFornecedor";
            this.dgvFornecedor.ReadOnly = true;
            this.dgvFornecedor.RowHeadersVisible = false;
            this.dgvFornecedor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFornecedor.Size = new System.Drawing.Size(650, 338);
            this.dgvFornecedor.TabIndex = 240;
            // 
            // CodCli
            // 
            this.CodCli.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodCli.HeaderText = "Cod Forn";
            this.CodCli.Name = "CodCli";
            this.CodCli.ReadOnly = true;
            // 
            // Nomecliente
            // 
            this.Nomecliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Nomecliente.HeaderText = "Fornecedor";
            this.Nomecliente.Name = "Nomecliente";
            this.Nomecliente.ReadOnly = true;
            this.Nomecliente.Width = 400;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.txbFornecedor);
            this.panel1.Controls.Add(this.txbCodFornecedor);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.btnInserir);
            this.panel1.Location = new System.Drawing.Point(-6, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(689, 40);
            this.panel1.TabIndex = 239;
            // 
            // tabProduto
            // 
            this.tabProduto.Controls.Add(this.dgvProduto);
            this.tabProduto.Controls.Add(this.panel2);
            this.tabProduto.Location = new System.Drawing.Point(4, 22);
            this.tabProduto.Name = "tabProduto";
            this.tabProduto.Padding = new System.Windows.Forms.Padding(3);
            this.tabProduto.Size = new System.Drawing.Size(679, 391);
            this.tabProduto.TabIndex = 1;
            this.tabProduto.Text = "Produto";
            this.tabProduto.UseVisualStyleBackColor = true;
            // 
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodigo.Location = new System.Drawing.Point(71, 49);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new System.Drawing.Size(75, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.Leave += new System.EventHandler(this.txbCodigo_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(29, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 630;
            this.label6.Text = "Código";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(745, 24);
            this.menuStrip1.TabIndex = 631;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(16, 17);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolExcluir,
            this.toolLimpar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 8);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(143, 25);
            this.toolStrip1.TabIndex = 633;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGravar.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new System.Drawing.Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new System.EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBuscar.BackgroundImage")));
            this.toolBuscar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = ((System.Drawing.Image)(resources.GetObject("toolBuscar.Image")));
            this.toolBuscar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuscar.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new System.Drawing.Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new System.EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // toolExcluir
            // 
            this.toolExcluir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolExcluir.BackgroundImage")));
            this.toolExcluir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = ((System.Drawing.Image)(resources.GetObject("toolExcluir.Image")));
            this.toolExcluir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcluir.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new System.Drawing.Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            this.toolExcluir.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolLimpar.BackgroundImage")));
            this.toolLimpar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = ((System.Drawing.Image)(resources.GetObject("toolLimpar.Image")));
            this.toolLimpar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLimpar.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new System.Drawing.Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new System.EventHandler(this.toolLimpar_Click);
            // 
            // txbDescricao
            // 
            this.txbDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricao.Location = new System.Drawing.Point(71, 75);
            this.txbDescricao.MaxLength = 50;
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new System.Drawing.Size(312, 20);
            this.txbDescricao.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(14, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 640;
            this.label8.Text = "Descrição";
            // 
            // txbSituacao
            // 
            this.txbSituacao.BackColor = System.Drawing.Color.White;
            this.txbSituacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbSituacao.Enabled = false;
            this.txbSituacao.Location = new System.Drawing.Point(445, 75);
            this.txbSituacao.MaxLength = 50;
            this.txbSituacao.Name = "txbSituacao";
            this.txbSituacao.Size = new System.Drawing.Size(152, 20);
            this.txbSituacao.TabIndex = 641;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(391, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 642;
            this.label1.Text = "Situação";
            // 
            // CadCotacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(745, 549);
            this.Controls.Add(this.txbSituacao);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbDescricao);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.tabIncentivo);
            this.Controls.Add(this.txbCodigo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CadCotacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Cotação";
            this.Load += new System.EventHandler(this.CadCotacao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CadCotacao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CadCotacao_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabIncentivo.ResumeLayout(false);
            this.tabFornecedor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFornecedor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabProduto.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvProduto;
        private System.Windows.Forms.TextBox txbFornecedor;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbBuscaProduto;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.TextBox txbCodProduto;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolStripStatusLabel toolUsuariodata;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.Button btnInserir;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.TabControl tabIncentivo;
        private System.Windows.Forms.TabPage tabFornecedor;
        private System.Windows.Forms.DataGridView dgvFornecedor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabProduto;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TextBox txbDescricao;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txbSituacao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodCli;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nomecliente;
        private System.Windows.Forms.Label label2;
        private txtQtd3CadasDecimais txbQuantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
    }
}
