namespace Principal
{
    partial class Orcamento
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Orcamento));
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProdutoServico = new System.Windows.Forms.Label();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.Itens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodProd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Un = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImpressaoCrediario = new System.Drawing.Printing.PrintDocument();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarVendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gravarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.label36 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnInserir = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelPersonalizado1 = new Principal.PanelPersonalizado();
            this.label1 = new System.Windows.Forms.Label();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.radioServico = new System.Windows.Forms.RadioButton();
            this.radioProduto = new System.Windows.Forms.RadioButton();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.txbPrecoVendaTotal = new Principal.txtValor();
            this.txbPrecoVenda = new Principal.txtValor();
            this.txbQuantidade = new Principal.txtQtd();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolGravar = new System.Windows.Forms.ToolStripButton();
            this.toolBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolExcluir = new System.Windows.Forms.ToolStripButton();
            this.toolLimpar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.panelAlterandoItem = new System.Windows.Forms.Panel();
            this.lblProdutoAlterando = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblItem = new System.Windows.Forms.Label();
            this.lblQntEntrada = new System.Windows.Forms.TextBox();
            this.lblQuantidade = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolUsuariodata = new System.Windows.Forms.ToolStripStatusLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txbStatus = new System.Windows.Forms.TextBox();
            this.txbTerminal = new System.Windows.Forms.TextBox();
            this.panelPersonalizado2 = new Principal.PanelPersonalizado();
            this.panelPersonalizado3 = new Principal.PanelPersonalizado();
            this.label10 = new System.Windows.Forms.Label();
            this.txbValorTotalVenda = new System.Windows.Forms.TextBox();
            this.panelPersonalizado19 = new Principal.PanelPersonalizado();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.txbObservacao = new System.Windows.Forms.TextBox();
            this.lblDescricaoCliente = new System.Windows.Forms.Label();
            this.panelPersonalizado21 = new Principal.PanelPersonalizado();
            this.label14 = new System.Windows.Forms.Label();
            this.txbDecricaoCliente = new System.Windows.Forms.TextBox();
            this.txbNomeVendedor = new System.Windows.Forms.TextBox();
            this.txbPlaca = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lblPlaca = new System.Windows.Forms.Label();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbCodVendedor = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.lblVendedor = new System.Windows.Forms.Label();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txbVenda = new System.Windows.Forms.TextBox();
            this.txbDataAtual = new Principal.txtData();
            this.txbDataCondicional = new Principal.txtData();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelPersonalizado1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelAlterandoItem.SuspendLayout();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelPersonalizado2.SuspendLayout();
            this.panelPersonalizado3.SuspendLayout();
            this.panelPersonalizado19.SuspendLayout();
            this.panelPersonalizado21.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.Control;
            this.label9.Location = new System.Drawing.Point(381, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 100;
            this.label9.Text = "Preço Total";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(14, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "Quantidade";
            // 
            // lblProdutoServico
            // 
            this.lblProdutoServico.AutoSize = true;
            this.lblProdutoServico.ForeColor = System.Drawing.SystemColors.Control;
            this.lblProdutoServico.Location = new System.Drawing.Point(32, 30);
            this.lblProdutoServico.Name = "lblProdutoServico";
            this.lblProdutoServico.Size = new System.Drawing.Size(44, 13);
            this.lblProdutoServico.TabIndex = 100;
            this.lblProdutoServico.Text = "Produto";
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProduto.Enabled = false;
            this.txbCodProduto.Location = new System.Drawing.Point(264, 27);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.Size = new System.Drawing.Size(73, 20);
            this.txbCodProduto.TabIndex = 4;
            this.txbCodProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodProduto_KeyDown);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(584, 11);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 201;
            this.label21.Text = "Data Atual";
            // 
            // dgvProduto
            // 
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Itens,
            this.CodProd,
            this.Produto,
            this.Un,
            this.PrecoUnit,
            this.Qtd,
            this.PrecoTotal,
            this.Custo,
            this.Tipo});
            this.dgvProduto.Location = new System.Drawing.Point(21, 267);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new System.Drawing.Size(693, 189);
            this.dgvProduto.TabIndex = 204;
            this.dgvProduto.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduto_CellContentClick);
            this.dgvProduto.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvProduto_RowsRemoved);
            this.dgvProduto.DoubleClick += new System.EventHandler(this.dgvProduto_DoubleClick);
            this.dgvProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProduto_KeyDown);
            // 
            // Itens
            // 
            this.Itens.HeaderText = "Itens";
            this.Itens.Name = "Itens";
            this.Itens.ReadOnly = true;
            this.Itens.Width = 55;
            // 
            // CodProd
            // 
            this.CodProd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodProd.HeaderText = "Cod";
            this.CodProd.Name = "CodProd";
            this.CodProd.ReadOnly = true;
            this.CodProd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CodProd.Width = 50;
            // 
            // Produto
            // 
            this.Produto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.ReadOnly = true;
            this.Produto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Produto.Width = 300;
            // 
            // Un
            // 
            this.Un.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Un.HeaderText = "UN";
            this.Un.Name = "Un";
            this.Un.ReadOnly = true;
            this.Un.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Un.Width = 30;
            // 
            // PrecoUnit
            // 
            this.PrecoUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoUnit.HeaderText = "Pr Unit";
            this.PrecoUnit.Name = "PrecoUnit";
            this.PrecoUnit.ReadOnly = true;
            this.PrecoUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PrecoUnit.Width = 70;
            // 
            // Qtd
            // 
            this.Qtd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Qtd.HeaderText = "Qtd";
            this.Qtd.Name = "Qtd";
            this.Qtd.ReadOnly = true;
            this.Qtd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Qtd.Width = 50;
            // 
            // PrecoTotal
            // 
            this.PrecoTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoTotal.HeaderText = "Total";
            this.PrecoTotal.Name = "PrecoTotal";
            this.PrecoTotal.ReadOnly = true;
            this.PrecoTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PrecoTotal.Width = 70;
            // 
            // Custo
            // 
            this.Custo.HeaderText = "Custo";
            this.Custo.Name = "Custo";
            this.Custo.ReadOnly = true;
            this.Custo.Visible = false;
            this.Custo.Width = 59;
            // 
            // Tipo
            // 
            this.Tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Tipo.HeaderText = "Tipo";
            this.Tipo.Name = "Tipo";
            this.Tipo.ReadOnly = true;
            this.Tipo.Width = 60;
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.previaImpressao.ClientSize = new System.Drawing.Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((System.Drawing.Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(177, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 100;
            this.label4.Text = "Preço Venda UN";
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(747, 24);
            this.menuStrip1.TabIndex = 206;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirToolStripMenuItem,
            this.buscarVendaToolStripMenuItem,
            this.sairToolStripMenuItem,
            this.gravarToolStripMenuItem,
            this.imprimirToolStripMenuItem,
            this.sairToolStripMenuItem1});
            this.menuToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // buscarVendaToolStripMenuItem
            // 
            this.buscarVendaToolStripMenuItem.Name = "buscarVendaToolStripMenuItem";
            this.buscarVendaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.buscarVendaToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.buscarVendaToolStripMenuItem.Text = "Buscar ";
            this.buscarVendaToolStripMenuItem.Click += new System.EventHandler(this.buscarVendaToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // gravarToolStripMenuItem
            // 
            this.gravarToolStripMenuItem.Name = "gravarToolStripMenuItem";
            this.gravarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.gravarToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.gravarToolStripMenuItem.Text = "Gravar";
            this.gravarToolStripMenuItem.Click += new System.EventHandler(this.gravarToolStripMenuItem_Click);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem1
            // 
            this.sairToolStripMenuItem1.Name = "sairToolStripMenuItem1";
            this.sairToolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
            this.sairToolStripMenuItem1.Text = "Sair";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(17, 464);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(60, 24);
            this.label36.TabIndex = 211;
            this.label36.Text = "Itens:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(119, 464);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 24);
            this.label8.TabIndex = 210;
            this.label8.Text = "Qtd Orça:";
            // 
            // btnInserir
            // 
            this.btnInserir.Location = new System.Drawing.Point(588, 51);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Size = new System.Drawing.Size(75, 23);
            this.btnInserir.TabIndex = 9;
            this.btnInserir.Text = "Inserir";
            this.btnInserir.UseVisualStyleBackColor = true;
            this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.panelPersonalizado1);
            this.panel1.Controls.Add(this.txbBuscaProduto);
            this.panel1.Controls.Add(this.radioServico);
            this.panel1.Controls.Add(this.radioProduto);
            this.panel1.Controls.Add(this.txbNomeProduto);
            this.panel1.Controls.Add(this.btnInserir);
            this.panel1.Controls.Add(this.txbPrecoVendaTotal);
            this.panel1.Controls.Add(this.txbPrecoVenda);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txbQuantidade);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblProdutoServico);
            this.panel1.Controls.Add(this.txbCodProduto);
            this.panel1.Location = new System.Drawing.Point(21, 176);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(693, 85);
            this.panel1.TabIndex = 203;
            // 
            // panelPersonalizado1
            // 
            this.panelPersonalizado1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado1.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelPersonalizado1.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado1.BorderWidth = 1;
            this.panelPersonalizado1.Controls.Add(this.label1);
            this.panelPersonalizado1.CornerRadius = 20;
            this.panelPersonalizado1.Location = new System.Drawing.Point(264, -10);
            this.panelPersonalizado1.Name = "panelPersonalizado1";
            this.panelPersonalizado1.Size = new System.Drawing.Size(436, 32);
            this.panelPersonalizado1.TabIndex = 658;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(274, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 20);
            this.label1.TabIndex = 656;
            this.label1.Text = "Produtos / Serviços";
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.BackColor = System.Drawing.SystemColors.Window;
            this.txbBuscaProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBuscaProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbBuscaProduto.Location = new System.Drawing.Point(82, 27);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Size = new System.Drawing.Size(176, 20);
            this.txbBuscaProduto.TabIndex = 4;
            this.txbBuscaProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // radioServico
            // 
            this.radioServico.AutoSize = true;
            this.radioServico.ForeColor = System.Drawing.Color.White;
            this.radioServico.Location = new System.Drawing.Point(150, 6);
            this.radioServico.Name = "radioServico";
            this.radioServico.Size = new System.Drawing.Size(61, 17);
            this.radioServico.TabIndex = 102;
            this.radioServico.TabStop = true;
            this.radioServico.Text = "Serviço";
            this.radioServico.UseVisualStyleBackColor = true;
            this.radioServico.Click += new System.EventHandler(this.radioServico_Click);
            // 
            // radioProduto
            // 
            this.radioProduto.AutoSize = true;
            this.radioProduto.ForeColor = System.Drawing.Color.White;
            this.radioProduto.Location = new System.Drawing.Point(82, 6);
            this.radioProduto.Name = "radioProduto";
            this.radioProduto.Size = new System.Drawing.Size(62, 17);
            this.radioProduto.TabIndex = 101;
            this.radioProduto.TabStop = true;
            this.radioProduto.Text = "Produto";
            this.radioProduto.UseVisualStyleBackColor = true;
            this.radioProduto.Click += new System.EventHandler(this.radioProduto_Click);
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.BackColor = System.Drawing.Color.White;
            this.txbNomeProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeProduto.Location = new System.Drawing.Point(336, 27);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.Size = new System.Drawing.Size(327, 20);
            this.txbNomeProduto.TabIndex = 5;
            this.txbNomeProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeProduto_KeyDown);
            this.txbNomeProduto.Leave += new System.EventHandler(this.txbNomeProduto_Leave);
            // 
            // txbPrecoVendaTotal
            // 
            this.txbPrecoVendaTotal.Location = new System.Drawing.Point(442, 55);
            this.txbPrecoVendaTotal.Name = "txbPrecoVendaTotal";
            this.txbPrecoVendaTotal.Size = new System.Drawing.Size(100, 20);
            this.txbPrecoVendaTotal.TabIndex = 8;
            this.txbPrecoVendaTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbPrecoVendaTotal_KeyDown);
            this.txbPrecoVendaTotal.Leave += new System.EventHandler(this.txbPrecoVendaTotal_Leave);
            // 
            // txbPrecoVenda
            // 
            this.txbPrecoVenda.Location = new System.Drawing.Point(264, 55);
            this.txbPrecoVenda.Name = "txbPrecoVenda";
            this.txbPrecoVenda.Size = new System.Drawing.Size(100, 20);
            this.txbPrecoVenda.TabIndex = 7;
            this.txbPrecoVenda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbPrecoVenda_KeyDown);
            this.txbPrecoVenda.Leave += new System.EventHandler(this.txbPrecoVenda_Leave);
            // 
            // txbQuantidade
            // 
            this.txbQuantidade.Location = new System.Drawing.Point(82, 54);
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbQuantidade.Size = new System.Drawing.Size(73, 20);
            this.txbQuantidade.TabIndex = 6;
            this.txbQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txbQuantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbQuantidade_KeyDown);
            this.txbQuantidade.Leave += new System.EventHandler(this.txbQuantidade_Leave);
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
            this.toolLimpar,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(-1, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(177, 25);
            this.toolStrip1.TabIndex = 220;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = ((System.Drawing.Image)(resources.GetObject("toolGravar.Image")));
            this.toolGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGravar.Margin = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new System.Drawing.Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new System.EventHandler(this.gravarToolStripMenuItem_Click);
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
            this.toolBuscar.Click += new System.EventHandler(this.buscarVendaToolStripMenuItem_Click);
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
            // toolStripButton3
            // 
            this.toolStripButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.BackgroundImage")));
            this.toolStripButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 23);
            this.toolStripButton3.Text = "toolStripButton4";
            this.toolStripButton3.ToolTipText = "Imprimir";
            this.toolStripButton3.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // panelAlterandoItem
            // 
            this.panelAlterandoItem.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelAlterandoItem.Controls.Add(this.lblProdutoAlterando);
            this.panelAlterandoItem.Controls.Add(this.label19);
            this.panelAlterandoItem.Controls.Add(this.lblItem);
            this.panelAlterandoItem.Location = new System.Drawing.Point(62, 299);
            this.panelAlterandoItem.Name = "panelAlterandoItem";
            this.panelAlterandoItem.Size = new System.Drawing.Size(604, 87);
            this.panelAlterandoItem.TabIndex = 224;
            this.panelAlterandoItem.Visible = false;
            // 
            // lblProdutoAlterando
            // 
            this.lblProdutoAlterando.AutoSize = true;
            this.lblProdutoAlterando.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProdutoAlterando.ForeColor = System.Drawing.Color.Black;
            this.lblProdutoAlterando.Location = new System.Drawing.Point(172, 55);
            this.lblProdutoAlterando.Name = "lblProdutoAlterando";
            this.lblProdutoAlterando.Size = new System.Drawing.Size(247, 18);
            this.lblProdutoAlterando.TabIndex = 112;
            this.lblProdutoAlterando.Text = "PRODUTO SENDO ALTERADO";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(80, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(344, 39);
            this.label19.TabIndex = 111;
            this.label19.Text = "ALTERANDO ITEM:";
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.lblItem.ForeColor = System.Drawing.Color.White;
            this.lblItem.Location = new System.Drawing.Point(427, 12);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(127, 39);
            this.lblItem.TabIndex = 110;
            this.lblItem.Text = "lblItem";
            // 
            // lblQntEntrada
            // 
            this.lblQntEntrada.BackColor = System.Drawing.Color.White;
            this.lblQntEntrada.Enabled = false;
            this.lblQntEntrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQntEntrada.Location = new System.Drawing.Point(222, 464);
            this.lblQntEntrada.Multiline = true;
            this.lblQntEntrada.Name = "lblQntEntrada";
            this.lblQntEntrada.Size = new System.Drawing.Size(74, 25);
            this.lblQntEntrada.TabIndex = 226;
            // 
            // lblQuantidade
            // 
            this.lblQuantidade.BackColor = System.Drawing.Color.White;
            this.lblQuantidade.Enabled = false;
            this.lblQuantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuantidade.Location = new System.Drawing.Point(78, 464);
            this.lblQuantidade.Multiline = true;
            this.lblQuantidade.Name = "lblQuantidade";
            this.lblQuantidade.Size = new System.Drawing.Size(36, 25);
            this.lblQuantidade.TabIndex = 227;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(722, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(25, 520);
            this.panel3.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 171);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 144);
            this.label13.TabIndex = 1;
            this.label13.Text = "O\r\nR\r\nÇ\r\nA\r\nM\r\nE\r\nN\r\nT\r\nO";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel9,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel10,
            this.toolUsuariodata});
            this.statusStrip1.Location = new System.Drawing.Point(3, 498);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(371, 22);
            this.statusStrip1.TabIndex = 129;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(56, 17);
            this.toolStripStatusLabel1.Text = "F3 Gravar";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel7.Text = "l";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel5.Text = "l";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel8.Text = "l";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel9
            // 
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel9.Text = "l";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(82, 17);
            this.toolStripStatusLabel6.Text = "F10 - Imprimir";
            // 
            // toolStripStatusLabel10
            // 
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel10.Text = "l";
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new System.Drawing.Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(455, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 203;
            this.label3.Text = "Status";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(182, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 106;
            this.label6.Text = "Data Orçamento";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(352, 11);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(47, 13);
            this.label43.TabIndex = 203;
            this.label43.Text = "Terminal";
            // 
            // txbStatus
            // 
            this.txbStatus.BackColor = System.Drawing.Color.White;
            this.txbStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbStatus.Enabled = false;
            this.txbStatus.Location = new System.Drawing.Point(496, 7);
            this.txbStatus.Name = "txbStatus";
            this.txbStatus.Size = new System.Drawing.Size(78, 20);
            this.txbStatus.TabIndex = 201;
            // 
            // txbTerminal
            // 
            this.txbTerminal.BackColor = System.Drawing.Color.White;
            this.txbTerminal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new System.Drawing.Point(403, 7);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new System.Drawing.Size(44, 20);
            this.txbTerminal.TabIndex = 201;
            // 
            // panelPersonalizado2
            // 
            this.panelPersonalizado2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panelPersonalizado2.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado2.BorderWidth = 1;
            this.panelPersonalizado2.Controls.Add(this.panelPersonalizado3);
            this.panelPersonalizado2.Controls.Add(this.txbValorTotalVenda);
            this.panelPersonalizado2.CornerRadius = 20;
            this.panelPersonalizado2.Location = new System.Drawing.Point(496, 458);
            this.panelPersonalizado2.Name = "panelPersonalizado2";
            this.panelPersonalizado2.Size = new System.Drawing.Size(220, 60);
            this.panelPersonalizado2.TabIndex = 663;
            // 
            // panelPersonalizado3
            // 
            this.panelPersonalizado3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado3.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelPersonalizado3.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado3.BorderWidth = 1;
            this.panelPersonalizado3.Controls.Add(this.label10);
            this.panelPersonalizado3.CornerRadius = 20;
            this.panelPersonalizado3.Location = new System.Drawing.Point(-46, -7);
            this.panelPersonalizado3.Name = "panelPersonalizado3";
            this.panelPersonalizado3.Size = new System.Drawing.Size(266, 32);
            this.panelPersonalizado3.TabIndex = 657;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(83, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(148, 20);
            this.label10.TabIndex = 656;
            this.label10.Text = "Total do Orçamento";
            // 
            // txbValorTotalVenda
            // 
            this.txbValorTotalVenda.BackColor = System.Drawing.Color.White;
            this.txbValorTotalVenda.Enabled = false;
            this.txbValorTotalVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbValorTotalVenda.Location = new System.Drawing.Point(48, 29);
            this.txbValorTotalVenda.Multiline = true;
            this.txbValorTotalVenda.Name = "txbValorTotalVenda";
            this.txbValorTotalVenda.Size = new System.Drawing.Size(124, 25);
            this.txbValorTotalVenda.TabIndex = 225;
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado19.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panelPersonalizado19.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado19.BorderWidth = 1;
            this.panelPersonalizado19.Controls.Add(this.panel2);
            this.panelPersonalizado19.Controls.Add(this.label11);
            this.panelPersonalizado19.Controls.Add(this.txbObservacao);
            this.panelPersonalizado19.Controls.Add(this.lblDescricaoCliente);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.Controls.Add(this.txbDecricaoCliente);
            this.panelPersonalizado19.Controls.Add(this.txbNomeVendedor);
            this.panelPersonalizado19.Controls.Add(this.txbPlaca);
            this.panelPersonalizado19.Controls.Add(this.label17);
            this.panelPersonalizado19.Controls.Add(this.lblPlaca);
            this.panelPersonalizado19.Controls.Add(this.txbNomeCliente);
            this.panelPersonalizado19.Controls.Add(this.txbCodVendedor);
            this.panelPersonalizado19.Controls.Add(this.label5);
            this.panelPersonalizado19.Controls.Add(this.txbCodCliente);
            this.panelPersonalizado19.Controls.Add(this.lblVendedor);
            this.panelPersonalizado19.Controls.Add(this.txbCodigo);
            this.panelPersonalizado19.Controls.Add(this.label26);
            this.panelPersonalizado19.Controls.Add(this.txbVenda);
            this.panelPersonalizado19.CornerRadius = 20;
            this.panelPersonalizado19.Location = new System.Drawing.Point(21, 32);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new System.Drawing.Size(693, 139);
            this.panelPersonalizado19.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Location = new System.Drawing.Point(626, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(50, 49);
            this.panel2.TabIndex = 658;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(397, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 659;
            this.label11.Text = "Observacao";
            // 
            // txbObservacao
            // 
            this.txbObservacao.BackColor = System.Drawing.SystemColors.Window;
            this.txbObservacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbObservacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbObservacao.Location = new System.Drawing.Point(400, 58);
            this.txbObservacao.MaxLength = 299;
            this.txbObservacao.Multiline = true;
            this.txbObservacao.Name = "txbObservacao";
            this.txbObservacao.Size = new System.Drawing.Size(284, 72);
            this.txbObservacao.TabIndex = 5;
            // 
            // lblDescricaoCliente
            // 
            this.lblDescricaoCliente.AutoSize = true;
            this.lblDescricaoCliente.ForeColor = System.Drawing.SystemColors.Control;
            this.lblDescricaoCliente.Location = new System.Drawing.Point(26, 87);
            this.lblDescricaoCliente.Name = "lblDescricaoCliente";
            this.lblDescricaoCliente.Size = new System.Drawing.Size(90, 13);
            this.lblDescricaoCliente.TabIndex = 252;
            this.lblDescricaoCliente.Text = "Descrição Cliente";
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado21.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelPersonalizado21.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.label14);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Location = new System.Drawing.Point(0, -7);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Size = new System.Drawing.Size(693, 32);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(16, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(184, 20);
            this.label14.TabIndex = 656;
            this.label14.Text = "Cabeçalho do Orçamento";
            // 
            // txbDecricaoCliente
            // 
            this.txbDecricaoCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbDecricaoCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDecricaoCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDecricaoCliente.Location = new System.Drawing.Point(119, 84);
            this.txbDecricaoCliente.MaxLength = 100;
            this.txbDecricaoCliente.Name = "txbDecricaoCliente";
            this.txbDecricaoCliente.Size = new System.Drawing.Size(276, 20);
            this.txbDecricaoCliente.TabIndex = 3;
            // 
            // txbNomeVendedor
            // 
            this.txbNomeVendedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeVendedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeVendedor.Location = new System.Drawing.Point(119, 110);
            this.txbNomeVendedor.Name = "txbNomeVendedor";
            this.txbNomeVendedor.Size = new System.Drawing.Size(276, 20);
            this.txbNomeVendedor.TabIndex = 4;
            this.txbNomeVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeVendedor_KeyDown);
            this.txbNomeVendedor.Leave += new System.EventHandler(this.txbNomeVendedor_Leave);
            // 
            // txbPlaca
            // 
            this.txbPlaca.BackColor = System.Drawing.Color.White;
            this.txbPlaca.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbPlaca.Location = new System.Drawing.Point(152, 32);
            this.txbPlaca.MaxLength = 9;
            this.txbPlaca.Name = "txbPlaca";
            this.txbPlaca.Size = new System.Drawing.Size(72, 20);
            this.txbPlaca.TabIndex = 1;
            this.txbPlaca.Leave += new System.EventHandler(this.txbPlaca_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.Control;
            this.label17.Location = new System.Drawing.Point(22, 61);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 100;
            this.label17.Text = "Cliente";
            // 
            // lblPlaca
            // 
            this.lblPlaca.AutoSize = true;
            this.lblPlaca.ForeColor = System.Drawing.Color.White;
            this.lblPlaca.Location = new System.Drawing.Point(120, 35);
            this.lblPlaca.Name = "lblPlaca";
            this.lblPlaca.Size = new System.Drawing.Size(34, 13);
            this.lblPlaca.TabIndex = 250;
            this.lblPlaca.Text = "Placa";
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new System.Drawing.Point(119, 58);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(276, 20);
            this.txbNomeCliente.TabIndex = 2;
            this.txbNomeCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbFornecedor_KeyDown);
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // txbCodVendedor
            // 
            this.txbCodVendedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodVendedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodVendedor.Enabled = false;
            this.txbCodVendedor.Location = new System.Drawing.Point(66, 110);
            this.txbCodVendedor.Name = "txbCodVendedor";
            this.txbCodVendedor.Size = new System.Drawing.Size(53, 20);
            this.txbCodVendedor.TabIndex = 3;
            this.txbCodVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodVendedor_KeyDown);
            this.txbCodVendedor.Leave += new System.EventHandler(this.txbCodVendedor_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.Control;
            this.label5.Location = new System.Drawing.Point(22, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 100;
            this.label5.Text = "Código";
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(66, 58);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 2;
            this.txbCodCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodFornecedor_KeyDown);
            this.txbCodCliente.Leave += new System.EventHandler(this.txbCodFornecedor_Leave);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.ForeColor = System.Drawing.SystemColors.Control;
            this.lblVendedor.Location = new System.Drawing.Point(7, 113);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(53, 13);
            this.lblVendedor.TabIndex = 208;
            this.lblVendedor.Text = "Vendedor";
            // 
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodigo.Location = new System.Drawing.Point(66, 32);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new System.Drawing.Size(53, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new System.EventHandler(this.txbCodigo_Leave);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.White;
            this.label26.Location = new System.Drawing.Point(229, 36);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(59, 13);
            this.label26.TabIndex = 204;
            this.label26.Text = "Orçamento";
            // 
            // txbVenda
            // 
            this.txbVenda.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbVenda.Enabled = false;
            this.txbVenda.Location = new System.Drawing.Point(288, 32);
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.Size = new System.Drawing.Size(66, 20);
            this.txbVenda.TabIndex = 202;
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.BackColor = System.Drawing.Color.White;
            this.txbDataAtual.Enabled = false;
            this.txbDataAtual.Location = new System.Drawing.Point(642, 7);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Size = new System.Drawing.Size(69, 20);
            this.txbDataAtual.TabIndex = 215;
            // 
            // txbDataCondicional
            // 
            this.txbDataCondicional.BackColor = System.Drawing.Color.White;
            this.txbDataCondicional.Enabled = false;
            this.txbDataCondicional.Location = new System.Drawing.Point(269, 7);
            this.txbDataCondicional.Name = "txbDataCondicional";
            this.txbDataCondicional.Size = new System.Drawing.Size(78, 20);
            this.txbDataCondicional.TabIndex = 200;
            // 
            // Orcamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(747, 520);
            this.Controls.Add(this.panelPersonalizado2);
            this.Controls.Add(this.panelPersonalizado19);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblQuantidade);
            this.Controls.Add(this.lblQntEntrada);
            this.Controls.Add(this.panelAlterandoItem);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.txbDataAtual);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txbDataCondicional);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txbTerminal);
            this.Controls.Add(this.txbStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Orcamento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Orçamento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Orcamento_FormClosing);
            this.Load += new System.EventHandler(this.Orcamento_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Orcamento_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Orcamento_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelPersonalizado1.ResumeLayout(false);
            this.panelPersonalizado1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelAlterandoItem.ResumeLayout(false);
            this.panelAlterandoItem.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelPersonalizado2.ResumeLayout(false);
            this.panelPersonalizado2.PerformLayout();
            this.panelPersonalizado3.ResumeLayout(false);
            this.panelPersonalizado3.PerformLayout();
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblProdutoServico;
        private System.Windows.Forms.TextBox txbCodProduto;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txbCodVendedor;
        private System.Windows.Forms.TextBox txbNomeVendedor;
        private System.Windows.Forms.Label lblVendedor;
        
        
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label26;
        
        private System.Windows.Forms.TextBox txbStatus;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.TextBox txbVenda;
        private txtData txbDataCondicional;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridView dgvProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Itens;

        private System.Windows.Forms.DataGridViewTextBoxColumn CodProd;

        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Un;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Custo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tipo;
        private System.Drawing.Printing.PrintDocument ImpressaoCrediario;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private txtData txbDataAtual;
        private txtValor txbPrecoVendaTotal;
        private txtValor txbPrecoVenda;
        private txtQtd txbQuantidade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gravarToolStripMenuItem;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnInserir;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.Panel panelAlterandoItem;
        private System.Windows.Forms.Label lblProdutoAlterando;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.RadioButton radioServico;
        private System.Windows.Forms.RadioButton radioProduto;
        private System.Windows.Forms.TextBox txbValorTotalVenda;
        private System.Windows.Forms.TextBox lblQntEntrada;
        private System.Windows.Forms.TextBox lblQuantidade;
        private System.Windows.Forms.ToolStripMenuItem imprimirToolStripMenuItem;
        private System.Windows.Forms.TextBox txbPlaca;
        private System.Windows.Forms.Label lblPlaca;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem1;
        private System.Windows.Forms.TextBox txbBuscaProduto;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel10;
        private System.Windows.Forms.ToolStripStatusLabel toolUsuariodata;
        private System.Windows.Forms.Label lblDescricaoCliente;
        private System.Windows.Forms.TextBox txbDecricaoCliente;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private PanelPersonalizado panelPersonalizado19;
        private System.Windows.Forms.Panel panel2;
        private PanelPersonalizado panelPersonalizado21;
        private System.Windows.Forms.Label label14;
        private PanelPersonalizado panelPersonalizado1;
        private System.Windows.Forms.Label label1;
        private PanelPersonalizado panelPersonalizado2;
        private PanelPersonalizado panelPersonalizado3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbObservacao;
        private System.Windows.Forms.Label label11;
    }
}
