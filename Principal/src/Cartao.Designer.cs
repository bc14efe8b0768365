namespace Principal
{
    partial class Cartao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cartao));
            this.txbDescricao = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbDiasVencimento = new txtInteiro();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolGravar = new System.Windows.Forms.ToolStripButton();
            this.toolBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolExcluir = new System.Windows.Forms.ToolStripButton();
            this.toolLimpar = new System.Windows.Forms.ToolStripButton();
            this.txbTaxa = new txtValor();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txbDescricaoPlanoContas = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbCodPlanoContas = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.txbDescricaoCentroCusto = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txbCodCentroCusto = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolUsuariodata = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmbTipoCartao = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbDescricao
            // 
            this.txbDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricao.Location = new System.Drawing.Point(96, 65);
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new System.Drawing.Size(312, 20);
            this.txbDescricao.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(36, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 144;
            this.label8.Text = "Descrição";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(423, 24);
            this.menuStrip1.TabIndex = 143;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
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
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodigo.Location = new System.Drawing.Point(96, 39);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new System.Drawing.Size(75, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new System.EventHandler(this.txbCodigo_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new System.Drawing.Point(51, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 141;
            this.label6.Text = "Código";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(233, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 148;
            this.label1.Text = "Dias p/Vencimento";
            // 
            // txbDiasVencimento
            // 
            this.txbDiasVencimento.Location = new System.Drawing.Point(329, 90);
            this.txbDiasVencimento.Name = "txbDiasVencimento";
            this.txbDiasVencimento.Size = new System.Drawing.Size(79, 20);
            this.txbDiasVencimento.TabIndex = 4;
            this.txbDiasVencimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.toolStrip1.Location = new System.Drawing.Point(0, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(143, 25);
            this.toolStrip1.TabIndex = 174;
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
            this.toolLimpar.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // txbTaxa
            // 
            this.txbTaxa.Location = new System.Drawing.Point(329, 116);
            this.txbTaxa.Name = "txbTaxa";
            this.txbTaxa.Size = new System.Drawing.Size(79, 20);
            this.txbTaxa.TabIndex = 5;
            this.txbTaxa.Text = "0,00";
            this.txbTaxa.Leave += new System.EventHandler(this.txbTaxa_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(281, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 176;
            this.label2.Text = "Taxa %";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button2.Location = new System.Drawing.Point(368, 204);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 20);
            this.button2.TabIndex = 195;
            this.button2.Text = "CAD";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txbDescricaoPlanoContas
            // 
            this.txbDescricaoPlanoContas.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoPlanoContas.Location = new System.Drawing.Point(116, 204);
            this.txbDescricaoPlanoContas.Name = "txbDescricaoPlanoContas";
            this.txbDescricaoPlanoContas.Size = new System.Drawing.Size(292, 20);
            this.txbDescricaoPlanoContas.TabIndex = 7;
            this.txbDescricaoPlanoContas.Leave += new System.EventHandler(this.txbDescricaoPlanoContas_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(33, 187);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 197;
            this.label3.Text = "Plano Contas da Taxa";
            // 
            // txbCodPlanoContas
            // 
            this.txbCodPlanoContas.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodPlanoContas.Enabled = false;
            this.txbCodPlanoContas.Location = new System.Drawing.Point(35, 204);
            this.txbCodPlanoContas.Name = "txbCodPlanoContas";
            this.txbCodPlanoContas.Size = new System.Drawing.Size(84, 20);
            this.txbCodPlanoContas.TabIndex = 196;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button3.Location = new System.Drawing.Point(368, 247);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 20);
            this.button3.TabIndex = 212;
            this.button3.Text = "CAD";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txbDescricaoCentroCusto
            // 
            this.txbDescricaoCentroCusto.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoCentroCusto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoCentroCusto.Location = new System.Drawing.Point(87, 247);
            this.txbDescricaoCentroCusto.Name = "txbDescricaoCentroCusto";
            this.txbDescricaoCentroCusto.Size = new System.Drawing.Size(321, 20);
            this.txbDescricaoCentroCusto.TabIndex = 8;
            this.txbDescricaoCentroCusto.Leave += new System.EventHandler(this.txbDescricaoCentroCusto_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label15.Location = new System.Drawing.Point(33, 231);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.TabIndex = 214;
            this.label15.Text = "Centro Custo Taxa";
            // 
            // txbCodCentroCusto
            // 
            this.txbCodCentroCusto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCentroCusto.Enabled = false;
            this.txbCodCentroCusto.Location = new System.Drawing.Point(35, 247);
            this.txbCodCentroCusto.Name = "txbCodCentroCusto";
            this.txbCodCentroCusto.Size = new System.Drawing.Size(56, 20);
            this.txbCodCentroCusto.TabIndex = 213;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button1.Location = new System.Drawing.Point(368, 159);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 20);
            this.button1.TabIndex = 217;
            this.button1.Text = "CAD";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(34, 143);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 13);
            this.label10.TabIndex = 218;
            this.label10.Text = "Fornecedor Taxa";
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(35, 159);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(53, 20);
            this.txbCodFornecedor.TabIndex = 215;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(88, 159);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(320, 20);
            this.txbFornecedor.TabIndex = 6;
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(453, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(25, 319);
            this.panel3.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 96);
            this.label13.TabIndex = 1;
            this.label13.Text = "C\r\nA\r\nR\r\nT\r\nÃ\r\nO";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.statusStrip1.Location = new System.Drawing.Point(2, 295);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(276, 22);
            this.statusStrip1.TabIndex = 624;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new System.Drawing.Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // cmbTipoCartao
            // 
            this.cmbTipoCartao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoCartao.FormattingEnabled = true;
            this.cmbTipoCartao.Items.AddRange(new object[] {
            "Crédito",
            "Débito"});
            this.cmbTipoCartao.Location = new System.Drawing.Point(96, 91);
            this.cmbTipoCartao.Name = "cmbTipoCartao";
            this.cmbTipoCartao.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbTipoCartao.Size = new System.Drawing.Size(119, 21);
            this.cmbTipoCartao.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(63, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 626;
            this.label7.Text = "Tipo";
            // 
            // Cartao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(478, 319);
            this.Controls.Add(this.cmbTipoCartao);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbCodFornecedor);
            this.Controls.Add(this.txbFornecedor);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.txbDescricaoCentroCusto);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txbCodCentroCusto);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txbDescricaoPlanoContas);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbCodPlanoContas);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbTaxa);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txbDiasVencimento);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbDescricao);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txbCodigo);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Cartao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cartão";
            this.Load += new System.EventHandler(this.Cartao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cartao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Cartao_KeyPress);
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

        #endregion

        private System.Windows.Forms.TextBox txbDescricao;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private txtInteiro txbDiasVencimento;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private txtValor txbTaxa;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txbDescricaoPlanoContas;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbCodPlanoContas;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txbDescricaoCentroCusto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txbCodCentroCusto;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.TextBox txbFornecedor;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolUsuariodata;
        private System.Windows.Forms.ComboBox cmbTipoCartao;
        private System.Windows.Forms.Label label7;
    }
}
