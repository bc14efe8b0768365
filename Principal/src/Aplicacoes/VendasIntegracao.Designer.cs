namespace Principal.Aplicacoes
{
    partial class VendasIntegracao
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendasIntegracao));
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnFechar = new MetroFramework.Controls.MetroButton();
            this.btnMinimizar = new MetroFramework.Controls.MetroButton();
            this.btnRetirada = new System.Windows.Forms.Button();
            this.btnAcrescimo = new System.Windows.Forms.Button();
            this.btnCaixa = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ifoodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoIfoodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosIfoodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uaiRangoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçõesUaiRangoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anotaAIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçõesAnotaAIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aFVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realizarCargaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupAnotaAi = new iTalk_GroupBox();
            this.btnAnotaAi = new ServicosWin.RJButton();
            this.iTalk_GroupBox7 = new iTalk_GroupBox();
            this.dgvPronto = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbQuantidadePronto = new System.Windows.Forms.Label();
            this.groupUaiRango = new iTalk_GroupBox();
            this.btnLojaUaiRango = new ServicosWin.RJButton();
            this.iTalk_GroupBox5 = new iTalk_GroupBox();
            this.dgvPreparacao = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbQuantidadePreparacao = new System.Windows.Forms.Label();
            this.iTalk_GroupBox4 = new iTalk_GroupBox();
            this.dgvEntrega = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbQuantidadeEntrega = new System.Windows.Forms.Label();
            this.iTalk_GroupBox3 = new iTalk_GroupBox();
            this.dgvConfirmado = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbQuantidadeConfirmado = new System.Windows.Forms.Label();
            this.iTalk_GroupBox2 = new iTalk_GroupBox();
            this.dgvPendente = new MetroFramework.Controls.MetroGrid();
            this.Plataforma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataCriacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbQuantidadePendente = new System.Windows.Forms.Label();
            this.groupIfood = new iTalk_GroupBox();
            this.LBMensagemLojaIfood = new ServicosWin.RJButton();
            this.btnMaximizar = new MetroFramework.Controls.MetroButton();
            this.menuStrip1.SuspendLayout();
            this.groupAnotaAi.SuspendLayout();
            this.iTalk_GroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPronto)).BeginInit();
            this.groupUaiRango.SuspendLayout();
            this.iTalk_GroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreparacao)).BeginInit();
            this.iTalk_GroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntrega)).BeginInit();
            this.iTalk_GroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfirmado)).BeginInit();
            this.iTalk_GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendente)).BeginInit();
            this.groupIfood.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1225, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(15, 497);
            this.panel3.TabIndex = 624;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(1139, 30);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 636;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseSelectable = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnMinimizar
            // 
            this.btnMinimizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimizar.Location = new System.Drawing.Point(1058, 30);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new System.Drawing.Size(75, 23);
            this.btnMinimizar.TabIndex = 637;
            this.btnMinimizar.Text = "Minimizar";
            this.btnMinimizar.UseSelectable = true;
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            // 
            // btnRetirada
            // 
            this.btnRetirada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetirada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirada.ForeColor = System.Drawing.Color.Black;
            this.btnRetirada.Location = new System.Drawing.Point(853, 30);
            this.btnRetirada.Name = "btnRetirada";
            this.btnRetirada.Size = new System.Drawing.Size(85, 23);
            this.btnRetirada.TabIndex = 640;
            this.btnRetirada.Text = "Retirada";
            this.btnRetirada.UseVisualStyleBackColor = true;
            this.btnRetirada.Visible = false;
            this.btnRetirada.Click += new System.EventHandler(this.btnRetirada_Click);
            // 
            // btnAcrescimo
            // 
            this.btnAcrescimo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAcrescimo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAcrescimo.ForeColor = System.Drawing.Color.Black;
            this.btnAcrescimo.Location = new System.Drawing.Point(671, 30);
            this.btnAcrescimo.Name = "btnAcrescimo";
            this.btnAcrescimo.Size = new System.Drawing.Size(85, 23);
            this.btnAcrescimo.TabIndex = 639;
            this.btnAcrescimo.Text = "Acréscimo";
            this.btnAcrescimo.UseVisualStyleBackColor = true;
            this.btnAcrescimo.Visible = false;
            this.btnAcrescimo.Click += new System.EventHandler(this.btnAcrescimo_Click);
            // 
            // btnCaixa
            // 
            this.btnCaixa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaixa.ForeColor = System.Drawing.Color.Black;
            this.btnCaixa.Location = new System.Drawing.Point(762, 30);
            this.btnCaixa.Name = "btnCaixa";
            this.btnCaixa.Size = new System.Drawing.Size(85, 23);
            this.btnCaixa.TabIndex = 638;
            this.btnCaixa.Text = "Fecha Caixa";
            this.btnCaixa.UseVisualStyleBackColor = true;
            this.btnCaixa.Visible = false;
            this.btnCaixa.Click += new System.EventHandler(this.btnCaixa_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ifoodToolStripMenuItem,
            this.uaiRangoToolStripMenuItem,
            this.anotaAIToolStripMenuItem,
            this.aFVToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1240, 24);
            this.menuStrip1.TabIndex = 641;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // ifoodToolStripMenuItem
            // 
            this.ifoodToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraçãoIfoodToolStripMenuItem,
            this.produtosIfoodToolStripMenuItem});
            this.ifoodToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.ifoodToolStripMenuItem.Name = "ifoodToolStripMenuItem";
            this.ifoodToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.ifoodToolStripMenuItem.Text = "Ifood";
            // 
            // configuraçãoIfoodToolStripMenuItem
            // 
            this.configuraçãoIfoodToolStripMenuItem.Name = "configuraçãoIfoodToolStripMenuItem";
            this.configuraçãoIfoodToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.configuraçãoIfoodToolStripMenuItem.Text = "Configuração Ifood";
            this.configuraçãoIfoodToolStripMenuItem.Click += new System.EventHandler(this.configuraçãoIfoodToolStripMenuItem_Click);
            // 
            // produtosIfoodToolStripMenuItem
            // 
            this.produtosIfoodToolStripMenuItem.Name = "produtosIfoodToolStripMenuItem";
            this.produtosIfoodToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.produtosIfoodToolStripMenuItem.Text = "Produtos Ifood";
            this.produtosIfoodToolStripMenuItem.Click += new System.EventHandler(this.produtosIfoodToolStripMenuItem_Click);
            // 
            // uaiRangoToolStripMenuItem
            // 
            this.uaiRangoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraçõesUaiRangoToolStripMenuItem});
            this.uaiRangoToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.uaiRangoToolStripMenuItem.Name = "uaiRangoToolStripMenuItem";
            this.uaiRangoToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.uaiRangoToolStripMenuItem.Text = "UaiRango";
            // 
            // configuraçõesUaiRangoToolStripMenuItem
            // 
            this.configuraçõesUaiRangoToolStripMenuItem.Name = "configuraçõesUaiRangoToolStripMenuItem";
            this.configuraçõesUaiRangoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.configuraçõesUaiRangoToolStripMenuItem.Text = "Configurações UaiRango";
            this.configuraçõesUaiRangoToolStripMenuItem.Click += new System.EventHandler(this.configuraçõesUaiRangoToolStripMenuItem_Click);
            // 
            // anotaAIToolStripMenuItem
            // 
            this.anotaAIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraçõesAnotaAIToolStripMenuItem});
            this.anotaAIToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.anotaAIToolStripMenuItem.Name = "anotaAIToolStripMenuItem";
            this.anotaAIToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.anotaAIToolStripMenuItem.Text = "Anota AI";
            // 
            // configuraçõesAnotaAIToolStripMenuItem
            // 
            this.configuraçõesAnotaAIToolStripMenuItem.Name = "configuraçõesAnotaAIToolStripMenuItem";
            this.configuraçõesAnotaAIToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.configuraçõesAnotaAIToolStripMenuItem.Text = "Configurações Anota AI";
            this.configuraçõesAnotaAIToolStripMenuItem.Click += new System.EventHandler(this.configuraçõesAnotaAIToolStripMenuItem_Click);
            // 
            // aFVToolStripMenuItem
            // 
            this.aFVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.realizarCargaToolStripMenuItem});
            this.aFVToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.aFVToolStripMenuItem.Name = "aFVToolStripMenuItem";
            this.aFVToolStripMenuItem.Size = new System.Drawing.Size(104, 20);
            this.aFVToolStripMenuItem.Text = "Força de Vendas";
            // 
            // realizarCargaToolStripMenuItem
            // 
            this.realizarCargaToolStripMenuItem.Name = "realizarCargaToolStripMenuItem";
            this.realizarCargaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.realizarCargaToolStripMenuItem.Text = "Realizar Carga";
            this.realizarCargaToolStripMenuItem.Click += new System.EventHandler(this.realizarCargaToolStripMenuItem_Click);
            // 
            // groupAnotaAi
            // 
            this.groupAnotaAi.BackColor = System.Drawing.Color.Transparent;
            this.groupAnotaAi.Controls.Add(this.btnAnotaAi);
            this.groupAnotaAi.Location = new System.Drawing.Point(343, 30);
            this.groupAnotaAi.MinimumSize = new System.Drawing.Size(136, 50);
            this.groupAnotaAi.Name = "groupAnotaAi";
            this.groupAnotaAi.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.groupAnotaAi.Size = new System.Drawing.Size(156, 50);
            this.groupAnotaAi.TabIndex = 644;
            this.groupAnotaAi.Text = "Anota AI";
            // 
            // btnAnotaAi
            // 
            this.btnAnotaAi.BackColor = System.Drawing.Color.Teal;
            this.btnAnotaAi.BackgroundColor = System.Drawing.Color.Teal;
            this.btnAnotaAi.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btnAnotaAi.BorderRadius = 10;
            this.btnAnotaAi.BorderSize = 0;
            this.btnAnotaAi.FlatAppearance.BorderSize = 0;
            this.btnAnotaAi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnotaAi.ForeColor = System.Drawing.Color.White;
            this.btnAnotaAi.Location = new System.Drawing.Point(8, 24);
            this.btnAnotaAi.Name = "btnAnotaAi";
            this.btnAnotaAi.Size = new System.Drawing.Size(135, 21);
            this.btnAnotaAi.TabIndex = 642;
            this.btnAnotaAi.Text = "Anota AI";
            this.btnAnotaAi.TextColor = System.Drawing.Color.White;
            this.btnAnotaAi.UseVisualStyleBackColor = false;
            this.btnAnotaAi.Click += new System.EventHandler(this.btnAnotaAi_Click);
            // 
            // iTalk_GroupBox7
            // 
            this.iTalk_GroupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.iTalk_GroupBox7.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox7.Controls.Add(this.dgvPronto);
            this.iTalk_GroupBox7.Controls.Add(this.txbQuantidadePronto);
            this.iTalk_GroupBox7.Location = new System.Drawing.Point(976, 86);
            this.iTalk_GroupBox7.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox7.Name = "iTalk_GroupBox7";
            this.iTalk_GroupBox7.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox7.Size = new System.Drawing.Size(234, 395);
            this.iTalk_GroupBox7.TabIndex = 636;
            this.iTalk_GroupBox7.Text = "Pronto";
            // 
            // dgvPronto
            // 
            this.dgvPronto.AllowUserToAddRows = false;
            this.dgvPronto.AllowUserToDeleteRows = false;
            this.dgvPronto.AllowUserToResizeRows = false;
            this.dgvPronto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPronto.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPronto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPronto.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPronto.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPronto.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPronto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPronto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPronto.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPronto.EnableHeadersVisualStyles = false;
            this.dgvPronto.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvPronto.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPronto.Location = new System.Drawing.Point(8, 31);
            this.dgvPronto.MultiSelect = false;
            this.dgvPronto.Name = "dgvPronto";
            this.dgvPronto.ReadOnly = true;
            this.dgvPronto.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPronto.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPronto.RowHeadersVisible = false;
            this.dgvPronto.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPronto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPronto.Size = new System.Drawing.Size(224, 356);
            this.dgvPronto.TabIndex = 280;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.HeaderText = "Plataforma";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.HeaderText = "ID";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn6.HeaderText = "Pedido";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 220;
            // 
            // txbQuantidadePronto
            // 
            this.txbQuantidadePronto.AutoSize = true;
            this.txbQuantidadePronto.BackColor = System.Drawing.Color.Transparent;
            this.txbQuantidadePronto.Font = new System.Drawing.Font("OPTIChampionBold", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbQuantidadePronto.Location = new System.Drawing.Point(203, -8);
            this.txbQuantidadePronto.Name = "txbQuantidadePronto";
            this.txbQuantidadePronto.Size = new System.Drawing.Size(37, 39);
            this.txbQuantidadePronto.TabIndex = 631;
            this.txbQuantidadePronto.Text = "5";
            // 
            // groupUaiRango
            // 
            this.groupUaiRango.BackColor = System.Drawing.Color.Transparent;
            this.groupUaiRango.Controls.Add(this.btnLojaUaiRango);
            this.groupUaiRango.Location = new System.Drawing.Point(173, 30);
            this.groupUaiRango.MinimumSize = new System.Drawing.Size(136, 50);
            this.groupUaiRango.Name = "groupUaiRango";
            this.groupUaiRango.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.groupUaiRango.Size = new System.Drawing.Size(164, 50);
            this.groupUaiRango.TabIndex = 643;
            this.groupUaiRango.Text = "UaiRango";
            // 
            // btnLojaUaiRango
            // 
            this.btnLojaUaiRango.BackColor = System.Drawing.Color.Teal;
            this.btnLojaUaiRango.BackgroundColor = System.Drawing.Color.Teal;
            this.btnLojaUaiRango.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btnLojaUaiRango.BorderRadius = 10;
            this.btnLojaUaiRango.BorderSize = 0;
            this.btnLojaUaiRango.FlatAppearance.BorderSize = 0;
            this.btnLojaUaiRango.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLojaUaiRango.ForeColor = System.Drawing.Color.White;
            this.btnLojaUaiRango.Location = new System.Drawing.Point(8, 24);
            this.btnLojaUaiRango.Name = "btnLojaUaiRango";
            this.btnLojaUaiRango.Size = new System.Drawing.Size(135, 21);
            this.btnLojaUaiRango.TabIndex = 642;
            this.btnLojaUaiRango.Text = "UaiRango";
            this.btnLojaUaiRango.TextColor = System.Drawing.Color.White;
            this.btnLojaUaiRango.UseVisualStyleBackColor = false;
            this.btnLojaUaiRango.Click += new System.EventHandler(this.btnLojaUaiRango_Click);
            // 
            // iTalk_GroupBox5
            // 
            this.iTalk_GroupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.iTalk_GroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox5.Controls.Add(this.dgvPreparacao);
            this.iTalk_GroupBox5.Controls.Add(this.txbQuantidadePreparacao);
            this.iTalk_GroupBox5.Location = new System.Drawing.Point(496, 86);
            this.iTalk_GroupBox5.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox5.Name = "iTalk_GroupBox5";
            this.iTalk_GroupBox5.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox5.Size = new System.Drawing.Size(234, 395);
            this.iTalk_GroupBox5.TabIndex = 636;
            this.iTalk_GroupBox5.Text = "Preparação";
            // 
            // dgvPreparacao
            // 
            this.dgvPreparacao.AllowUserToAddRows = false;
            this.dgvPreparacao.AllowUserToDeleteRows = false;
            this.dgvPreparacao.AllowUserToResizeRows = false;
            this.dgvPreparacao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPreparacao.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPreparacao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPreparacao.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPreparacao.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPreparacao.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPreparacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreparacao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreparacao.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPreparacao.EnableHeadersVisualStyles = false;
            this.dgvPreparacao.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvPreparacao.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPreparacao.Location = new System.Drawing.Point(8, 31);
            this.dgvPreparacao.MultiSelect = false;
            this.dgvPreparacao.Name = "dgvPreparacao";
            this.dgvPreparacao.ReadOnly = true;
            this.dgvPreparacao.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPreparacao.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPreparacao.RowHeadersVisible = false;
            this.dgvPreparacao.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPreparacao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPreparacao.Size = new System.Drawing.Size(224, 356);
            this.dgvPreparacao.TabIndex = 280;
            this.dgvPreparacao.DoubleClick += new System.EventHandler(this.dgvPreparacao_DoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Plataforma";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "ID";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.HeaderText = "Pedido";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 220;
            // 
            // txbQuantidadePreparacao
            // 
            this.txbQuantidadePreparacao.AutoSize = true;
            this.txbQuantidadePreparacao.BackColor = System.Drawing.Color.Transparent;
            this.txbQuantidadePreparacao.Font = new System.Drawing.Font("OPTIChampionBold", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbQuantidadePreparacao.Location = new System.Drawing.Point(192, -8);
            this.txbQuantidadePreparacao.Name = "txbQuantidadePreparacao";
            this.txbQuantidadePreparacao.Size = new System.Drawing.Size(37, 39);
            this.txbQuantidadePreparacao.TabIndex = 631;
            this.txbQuantidadePreparacao.Text = "5";
            // 
            // iTalk_GroupBox4
            // 
            this.iTalk_GroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.iTalk_GroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox4.Controls.Add(this.dgvEntrega);
            this.iTalk_GroupBox4.Controls.Add(this.txbQuantidadeEntrega);
            this.iTalk_GroupBox4.Location = new System.Drawing.Point(736, 86);
            this.iTalk_GroupBox4.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox4.Name = "iTalk_GroupBox4";
            this.iTalk_GroupBox4.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox4.Size = new System.Drawing.Size(234, 395);
            this.iTalk_GroupBox4.TabIndex = 635;
            this.iTalk_GroupBox4.Text = "Entrega";
            // 
            // dgvEntrega
            // 
            this.dgvEntrega.AllowUserToAddRows = false;
            this.dgvEntrega.AllowUserToDeleteRows = false;
            this.dgvEntrega.AllowUserToResizeRows = false;
            this.dgvEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvEntrega.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvEntrega.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntrega.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvEntrega.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEntrega.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvEntrega.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntrega.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntrega.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvEntrega.EnableHeadersVisualStyles = false;
            this.dgvEntrega.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvEntrega.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvEntrega.Location = new System.Drawing.Point(8, 31);
            this.dgvEntrega.MultiSelect = false;
            this.dgvEntrega.Name = "dgvEntrega";
            this.dgvEntrega.ReadOnly = true;
            this.dgvEntrega.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEntrega.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvEntrega.RowHeadersVisible = false;
            this.dgvEntrega.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvEntrega.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEntrega.Size = new System.Drawing.Size(224, 356);
            this.dgvEntrega.TabIndex = 280;
            this.dgvEntrega.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntrega_CellClick);
            this.dgvEntrega.DoubleClick += new System.EventHandler(this.dgvEntrega_DoubleClick);
            this.dgvEntrega.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvEntrega_KeyUp);
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn26.HeaderText = "Plataforma";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Visible = false;
            this.dataGridViewTextBoxColumn26.Width = 80;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn27.HeaderText = "ID";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Visible = false;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn28.HeaderText = "Pedido";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.Width = 220;
            // 
            // txbQuantidadeEntrega
            // 
            this.txbQuantidadeEntrega.AutoSize = true;
            this.txbQuantidadeEntrega.BackColor = System.Drawing.Color.Transparent;
            this.txbQuantidadeEntrega.Font = new System.Drawing.Font("OPTIChampionBold", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbQuantidadeEntrega.Location = new System.Drawing.Point(203, -8);
            this.txbQuantidadeEntrega.Name = "txbQuantidadeEntrega";
            this.txbQuantidadeEntrega.Size = new System.Drawing.Size(37, 39);
            this.txbQuantidadeEntrega.TabIndex = 631;
            this.txbQuantidadeEntrega.Text = "5";
            // 
            // iTalk_GroupBox3
            // 
            this.iTalk_GroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.iTalk_GroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox3.Controls.Add(this.dgvConfirmado);
            this.iTalk_GroupBox3.Controls.Add(this.txbQuantidadeConfirmado);
            this.iTalk_GroupBox3.Location = new System.Drawing.Point(256, 86);
            this.iTalk_GroupBox3.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox3.Name = "iTalk_GroupBox3";
            this.iTalk_GroupBox3.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox3.Size = new System.Drawing.Size(234, 395);
            this.iTalk_GroupBox3.TabIndex = 634;
            this.iTalk_GroupBox3.Text = "Confirmardo";
            // 
            // dgvConfirmado
            // 
            this.dgvConfirmado.AllowUserToAddRows = false;
            this.dgvConfirmado.AllowUserToDeleteRows = false;
            this.dgvConfirmado.AllowUserToResizeRows = false;
            this.dgvConfirmado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvConfirmado.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvConfirmado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConfirmado.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvConfirmado.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfirmado.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvConfirmado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfirmado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfirmado.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvConfirmado.EnableHeadersVisualStyles = false;
            this.dgvConfirmado.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvConfirmado.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvConfirmado.Location = new System.Drawing.Point(4, 31);
            this.dgvConfirmado.MultiSelect = false;
            this.dgvConfirmado.Name = "dgvConfirmado";
            this.dgvConfirmado.ReadOnly = true;
            this.dgvConfirmado.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfirmado.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvConfirmado.RowHeadersVisible = false;
            this.dgvConfirmado.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConfirmado.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfirmado.Size = new System.Drawing.Size(224, 356);
            this.dgvConfirmado.TabIndex = 280;
            this.dgvConfirmado.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfirmado_CellClick);
            this.dgvConfirmado.DoubleClick += new System.EventHandler(this.dgvConfirmado_DoubleClick);
            this.dgvConfirmado.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvConfirmado_KeyUp);
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn8.HeaderText = "Plataforma";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn9.HeaderText = "ID";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn10.HeaderText = "Pedido";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 220;
            // 
            // txbQuantidadeConfirmado
            // 
            this.txbQuantidadeConfirmado.AutoSize = true;
            this.txbQuantidadeConfirmado.BackColor = System.Drawing.Color.Transparent;
            this.txbQuantidadeConfirmado.Font = new System.Drawing.Font("OPTIChampionBold", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbQuantidadeConfirmado.Location = new System.Drawing.Point(198, -7);
            this.txbQuantidadeConfirmado.Name = "txbQuantidadeConfirmado";
            this.txbQuantidadeConfirmado.Size = new System.Drawing.Size(37, 39);
            this.txbQuantidadeConfirmado.TabIndex = 630;
            this.txbQuantidadeConfirmado.Text = "5";
            // 
            // iTalk_GroupBox2
            // 
            this.iTalk_GroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.iTalk_GroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox2.Controls.Add(this.dgvPendente);
            this.iTalk_GroupBox2.Controls.Add(this.txbQuantidadePendente);
            this.iTalk_GroupBox2.Location = new System.Drawing.Point(16, 86);
            this.iTalk_GroupBox2.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox2.Name = "iTalk_GroupBox2";
            this.iTalk_GroupBox2.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox2.Size = new System.Drawing.Size(234, 395);
            this.iTalk_GroupBox2.TabIndex = 633;
            this.iTalk_GroupBox2.Text = "Pendente";
            // 
            // dgvPendente
            // 
            this.dgvPendente.AllowUserToAddRows = false;
            this.dgvPendente.AllowUserToDeleteRows = false;
            this.dgvPendente.AllowUserToResizeRows = false;
            this.dgvPendente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPendente.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPendente.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPendente.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPendente.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPendente.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvPendente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPendente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Plataforma,
            this.ID,
            this.DataCriacao});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPendente.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvPendente.EnableHeadersVisualStyles = false;
            this.dgvPendente.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvPendente.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPendente.Location = new System.Drawing.Point(6, 31);
            this.dgvPendente.MultiSelect = false;
            this.dgvPendente.Name = "dgvPendente";
            this.dgvPendente.ReadOnly = true;
            this.dgvPendente.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPendente.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvPendente.RowHeadersVisible = false;
            this.dgvPendente.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPendente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPendente.Size = new System.Drawing.Size(224, 356);
            this.dgvPendente.TabIndex = 278;
            this.dgvPendente.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPendente_CellClick);
            this.dgvPendente.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPendente_CellFormatting);
            this.dgvPendente.DoubleClick += new System.EventHandler(this.dgvPendente_DoubleClick);
            this.dgvPendente.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvPendente_KeyUp);
            // 
            // Plataforma
            // 
            this.Plataforma.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Plataforma.HeaderText = "Plataforma";
            this.Plataforma.Name = "Plataforma";
            this.Plataforma.ReadOnly = true;
            this.Plataforma.Visible = false;
            this.Plataforma.Width = 80;
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // DataCriacao
            // 
            this.DataCriacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataCriacao.HeaderText = "Pedido";
            this.DataCriacao.Name = "DataCriacao";
            this.DataCriacao.ReadOnly = true;
            this.DataCriacao.Width = 220;
            // 
            // txbQuantidadePendente
            // 
            this.txbQuantidadePendente.AutoSize = true;
            this.txbQuantidadePendente.BackColor = System.Drawing.Color.Transparent;
            this.txbQuantidadePendente.Font = new System.Drawing.Font("OPTIChampionBold", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbQuantidadePendente.Location = new System.Drawing.Point(195, -8);
            this.txbQuantidadePendente.Name = "txbQuantidadePendente";
            this.txbQuantidadePendente.Size = new System.Drawing.Size(37, 39);
            this.txbQuantidadePendente.TabIndex = 629;
            this.txbQuantidadePendente.Text = "5";
            // 
            // groupIfood
            // 
            this.groupIfood.BackColor = System.Drawing.Color.Transparent;
            this.groupIfood.Controls.Add(this.LBMensagemLojaIfood);
            this.groupIfood.Location = new System.Drawing.Point(16, 30);
            this.groupIfood.MinimumSize = new System.Drawing.Size(136, 50);
            this.groupIfood.Name = "groupIfood";
            this.groupIfood.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.groupIfood.Size = new System.Drawing.Size(151, 50);
            this.groupIfood.TabIndex = 625;
            this.groupIfood.Text = "Ifood";
            // 
            // LBMensagemLojaIfood
            // 
            this.LBMensagemLojaIfood.BackColor = System.Drawing.Color.Teal;
            this.LBMensagemLojaIfood.BackgroundColor = System.Drawing.Color.Teal;
            this.LBMensagemLojaIfood.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.LBMensagemLojaIfood.BorderRadius = 10;
            this.LBMensagemLojaIfood.BorderSize = 0;
            this.LBMensagemLojaIfood.FlatAppearance.BorderSize = 0;
            this.LBMensagemLojaIfood.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LBMensagemLojaIfood.ForeColor = System.Drawing.Color.White;
            this.LBMensagemLojaIfood.Location = new System.Drawing.Point(8, 24);
            this.LBMensagemLojaIfood.Name = "LBMensagemLojaIfood";
            this.LBMensagemLojaIfood.Size = new System.Drawing.Size(135, 21);
            this.LBMensagemLojaIfood.TabIndex = 642;
            this.LBMensagemLojaIfood.Text = "Ifood";
            this.LBMensagemLojaIfood.TextColor = System.Drawing.Color.White;
            this.LBMensagemLojaIfood.UseVisualStyleBackColor = false;
            this.LBMensagemLojaIfood.Click += new System.EventHandler(this.LBMensagemLojaIfood_Click);
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaximizar.Location = new System.Drawing.Point(977, 30);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(75, 23);
            this.btnMaximizar.TabIndex = 645;
            this.btnMaximizar.Text = "Maximizar";
            this.btnMaximizar.UseSelectable = true;
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
            // 
            // VendasIntegracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1240, 521);
            this.ControlBox = false;
            this.Controls.Add(this.btnMaximizar);
            this.Controls.Add(this.groupAnotaAi);
            this.Controls.Add(this.iTalk_GroupBox7);
            this.Controls.Add(this.groupUaiRango);
            this.Controls.Add(this.iTalk_GroupBox5);
            this.Controls.Add(this.btnRetirada);
            this.Controls.Add(this.btnAcrescimo);
            this.Controls.Add(this.btnCaixa);
            this.Controls.Add(this.btnMinimizar);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.iTalk_GroupBox4);
            this.Controls.Add(this.iTalk_GroupBox3);
            this.Controls.Add(this.iTalk_GroupBox2);
            this.Controls.Add(this.groupIfood);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(126, 39);
            this.Name = "VendasIntegracao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Integração de Vendas";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.VendasIntegracao_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupAnotaAi.ResumeLayout(false);
            this.iTalk_GroupBox7.ResumeLayout(false);
            this.iTalk_GroupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPronto)).EndInit();
            this.groupUaiRango.ResumeLayout(false);
            this.iTalk_GroupBox5.ResumeLayout(false);
            this.iTalk_GroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreparacao)).EndInit();
            this.iTalk_GroupBox4.ResumeLayout(false);
            this.iTalk_GroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntrega)).EndInit();
            this.iTalk_GroupBox3.ResumeLayout(false);
            this.iTalk_GroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfirmado)).EndInit();
            this.iTalk_GroupBox2.ResumeLayout(false);
            this.iTalk_GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendente)).EndInit();
            this.groupIfood.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private iTalk_GroupBox groupIfood;
        private MetroFramework.Controls.MetroGrid dgvPendente;
        private System.Windows.Forms.Label txbQuantidadePendente;
        private System.Windows.Forms.Label txbQuantidadeConfirmado;
        private System.Windows.Forms.Label txbQuantidadeEntrega;
        private MetroFramework.Controls.MetroGrid dgvConfirmado;
        private MetroFramework.Controls.MetroGrid dgvEntrega;
        private iTalk_GroupBox iTalk_GroupBox2;
        private iTalk_GroupBox iTalk_GroupBox3;
        private iTalk_GroupBox iTalk_GroupBox4;
        private MetroFramework.Controls.MetroButton btnFechar;
        private MetroFramework.Controls.MetroButton btnMinimizar;
        private System.Windows.Forms.Button btnRetirada;
        private System.Windows.Forms.Button btnAcrescimo;
        private System.Windows.Forms.Button btnCaixa;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ifoodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçãoIfoodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtosIfoodToolStripMenuItem;
        private ServicosWin.RJButton LBMensagemLojaIfood;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Plataforma;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataCriacao;
        private System.Windows.Forms.Label txbQuantidadePreparacao;
        private iTalk_GroupBox iTalk_GroupBox5;
        private MetroFramework.Controls.MetroGrid dgvPreparacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ToolStripMenuItem uaiRangoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçõesUaiRangoToolStripMenuItem;
        private iTalk_GroupBox groupUaiRango;
        private ServicosWin.RJButton btnLojaUaiRango;
        private System.Windows.Forms.Label txbQuantidadePronto;
        private iTalk_GroupBox iTalk_GroupBox7;
        private MetroFramework.Controls.MetroGrid dgvPronto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private iTalk_GroupBox groupAnotaAi;
        private ServicosWin.RJButton btnAnotaAi;
        private System.Windows.Forms.ToolStripMenuItem anotaAIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçõesAnotaAIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aFVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realizarCargaToolStripMenuItem;
        private MetroFramework.Controls.MetroButton btnMaximizar;
    }
}
