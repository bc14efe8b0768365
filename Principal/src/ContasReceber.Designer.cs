using System;
using System.Windows.Forms;

namespace Principal
{
    public partial class ContasReceber
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only non-control components added by the designer and may be null.
            // The controls themselves are disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContasReceber));
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolUsuariodata = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.label2 = new Label();
            this.label6 = new Label();
            this.txbCodCliente = new TextBox();
            this.txbCodigo = new TextBox();
            this.label4 = new Label();
            this.label7 = new Label();
            this.txbParcela = new TextBox();
            this.label8 = new Label();
            this.txbObservacao = new TextBox();
            this.button1 = new Button();
            this.label9 = new Label();
            this.label5 = new Label();
            this.txbTotalParcela = new TextBox();
            this.label1 = new Label();
            this.txbValor2 = new Principal.txtValor();
            this.label12 = new Label();
            this.label11 = new Label();
            this.txbValorPago = new Principal.txtValor();
            this.label10 = new Label();
            this.panel9 = new Panel();
            this.txbCodConta = new TextBox();
            this.txbNomeConta = new TextBox();
            this.label18 = new Label();
            this.txbDataPagamento = new Classes_TextBox.txtDataBranco();
            this.txbNomeCliente = new TextBox();
            this.cmbTipoPagamento = new ComboBox();
            this.label13 = new Label();
            this.txbNomeTipoConta = new TextBox();
            this.txbCodTipoConta = new TextBox();
            this.label3 = new Label();
            this.button2 = new Button();
            this.txbVenda = new TextBox();
            this.label16 = new Label();
            this.txbOS = new TextBox();
            this.label17 = new Label();
            this.panel3 = new Panel();
            this.label14 = new Label();
            this.txbDataMovimento = new txtData();
            this.txbDataVencimento = new txtData();
            this.txbContaCHV = new TextBox();
            this.txbNomeCHV = new TextBox();
            this.txbChequeCHV = new TextBox();
            this.txbAgenciaCHV = new TextBox();
            this.txbCPFCHV = new TextBox();
            this.label15 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.groupBox1 = new GroupBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.excluirToolStripMenuItem,
            this.clienteToolStripMenuItem,
            this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.clienteToolStripMenuItem.Text = "Localizar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(489, 24);
            this.menuStrip1.TabIndex = 127;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = ((System.Drawing.Image)(resources.GetObject("toolGravar.Image")));
            this.toolGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new System.Drawing.Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBuscar.BackgroundImage")));
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = ((System.Drawing.Image)(resources.GetObject("toolBuscar.Image")));
            this.toolBuscar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuscar.Margin = new Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new System.Drawing.Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // toolExcluir
            // 
            this.toolExcluir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolExcluir.BackgroundImage")));
            this.toolExcluir.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = ((System.Drawing.Image)(resources.GetObject("toolExcluir.Image")));
            this.toolExcluir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcluir.Margin = new Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new System.Drawing.Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            this.toolExcluir.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolLimpar.BackgroundImage")));
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = ((System.Drawing.Image)(resources.GetObject("toolLimpar.Image")));
            this.toolLimpar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new System.Drawing.Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolExcluir,
            this.toolLimpar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(143, 25);
            this.toolStrip1.TabIndex = 189;
            this.toolStrip1.Text = "toolStrip1";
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
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(51, 17);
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
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 338);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(277, 22);
            this.statusStrip1.TabIndex = 194;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(43, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 124;
            this.label2.Text = "Cliente";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new System.Drawing.Point(42, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 121;
            this.label6.Text = "Código";
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(87, 126);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 5;
            this.txbCodCliente.KeyDown += new KeyEventHandler(this.txbCodFornecedor_KeyDown);
            this.txbCodCliente.Leave += new EventHandler(this.txbCodFornecedor_Leave);
            // 
            // txbCodigo
            // 
            this.txbCodigo.BackColor = System.Drawing.Color.White;
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new System.Drawing.Point(87, 42);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new System.Drawing.Size(79, 20);
            this.txbCodigo.TabIndex = 1;
            this.txbCodigo.KeyDown += new KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(48, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 128;
            this.label4.Text = "Valor ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(171, 161);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 129;
            this.label7.Text = "Parcela";
            // 
            // txbParcela
            // 
            this.txbParcela.CharacterCasing = CharacterCasing.Upper;
            this.txbParcela.Location = new System.Drawing.Point(214, 158);
            this.txbParcela.Name = "txbParcela";
            this.txbParcela.Size = new System.Drawing.Size(37, 20);
            this.txbParcela.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(17, 213);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 130;
            this.label8.Text = "Observação";
            // 
            // txbObservacao
            // 
            this.txbObservacao.CharacterCasing = CharacterCasing.Upper;
            this.txbObservacao.Location = new System.Drawing.Point(87, 211);
            this.txbObservacao.Multiline = true;
            this.txbObservacao.Name = "txbObservacao";
            this.txbObservacao.Size = new System.Drawing.Size(312, 39);
            this.txbObservacao.TabIndex = 10;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button1.Location = new System.Drawing.Point(342, 124);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(57, 23);
            this.button1.TabIndex = 123;
            this.button1.Text = "Cad Cliente";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label9.Location = new System.Drawing.Point(259, 161);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 13);
            this.label9.TabIndex = 131;
            this.label9.Text = "De";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 120;
            this.label5.Text = "Movimento";
            // 
            // txbTotalParcela
            // 
            this.txbTotalParcela.CharacterCasing = CharacterCasing.Upper;
            this.txbTotalParcela.Location = new System.Drawing.Point(279, 158);
            this.txbTotalParcela.Name = "txbTotalParcela";
            this.txbTotalParcela.Size = new System.Drawing.Size(44, 20);
            this.txbTotalParcela.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(244, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 122;
            this.label1.Text = " Vencimento";
            // 
            // txbValor2
            // 
            this.txbValor2.Location = new System.Drawing.Point(87, 158);
            this.txbValor2.Name = "txbValor2";
            this.txbValor2.Size = new System.Drawing.Size(79, 20);
            this.txbValor2.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.ForeColor = System.Drawing.SystemColors.Control;
            this.label12.Location = new System.Drawing.Point(213, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 128;
            this.label12.Text = "Valor Pago";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.Control;
            this.label11.Location = new System.Drawing.Point(21, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(87, 13);
            this.label11.TabIndex = 122;
            this.label11.Text = "Data Pagamento";
            // 
            // txbValorPago
            // 
            this.txbValorPago.Location = new System.Drawing.Point(273, 17);
            this.txbValorPago.Name = "txbValorPago";
            this.txbValorPago.Size = new System.Drawing.Size(79, 20);
            this.txbValorPago.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label10.Location = new System.Drawing.Point(2, 1);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 13);
            this.label10.TabIndex = 124;
            this.label10.Text = "Dados de Pagamento";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel9.Controls.Add(this.txbCodConta);
            this.panel9.Controls.Add(this.txbNomeConta);
            this.panel9.Controls.Add(this.label18);
            this.panel9.Controls.Add(this.txbDataPagamento);
            this.panel9.Controls.Add(this.label10);
            this.panel9.Controls.Add(this.txbValorPago);
            this.panel9.Controls.Add(this.label11);
            this.panel9.Controls.Add(this.label12);
            this.panel9.Location = new System.Drawing.Point(19, 259);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(380, 74);
            this.panel9.TabIndex = 11;
            // 
            // txbCodConta
            // 
            this.txbCodConta.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodConta.CharacterCasing = CharacterCasing.Upper;
            this.txbCodConta.Enabled = false;
            this.txbCodConta.Location = new System.Drawing.Point(61, 43);
            this.txbCodConta.Name = "txbCodConta";
            this.txbCodConta.Size = new System.Drawing.Size(53, 20);
            this.txbCodConta.TabIndex = 132;
            // 
            // txbNomeConta
            // 
            this.txbNomeConta.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeConta.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeConta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeConta.Location = new System.Drawing.Point(114, 43);
            this.txbNomeConta.Name = "txbNomeConta";
            this.txbNomeConta.Size = new System.Drawing.Size(238, 20);
            this.txbNomeConta.TabIndex = 131;
            this.txbNomeConta.Leave += new EventHandler(this.txbNomeConta_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(24, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 13);
            this.label18.TabIndex = 133;
            this.label18.Text = "Conta";
            // 
            // txbDataPagamento
            // 
            this.txbDataPagamento.Location = new System.Drawing.Point(114, 17);
            this.txbDataPagamento.Name = "txbDataPagamento";
            this.txbDataPagamento.Size = new System.Drawing.Size(84, 20);
            this.txbDataPagamento.TabIndex = 12;
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeCliente.Location = new System.Drawing.Point(136, 126);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(209, 20);
            this.txbNomeCliente.TabIndex = 5;
            this.txbNomeCliente.KeyDown += new KeyEventHandler(this.txbFornecedor_KeyDown);
            this.txbNomeCliente.Leave += new EventHandler(this.txbFornecedor_Leave);
            // 
            // cmbTipoPagamento
            // 
            this.cmbTipoPagamento.BackColor = System.Drawing.Color.White;
            this.cmbTipoPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipoPagamento.FormattingEnabled = true;
            this.cmbTipoPagamento.Items.AddRange(new object[] {
            "CRD",
            "DIN",
            "CHV",
            "CHP",
            "CRC",
            "PIX",
            "TKT",
            "CRE"});
            this.cmbTipoPagamento.Location = new System.Drawing.Point(87, 184);
            this.cmbTipoPagamento.Name = "cmbTipoPagamento";
            this.cmbTipoPagamento.Size = new System.Drawing.Size(79, 21);
            this.cmbTipoPagamento.TabIndex = 9;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 187);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 13);
            this.label13.TabIndex = 133;
            this.label13.Text = "Tipo Pagto";
            // 
            // txbNomeTipoConta
            // 
            this.txbNomeTipoConta.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeTipoConta.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeTipoConta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeTipoConta.Location = new System.Drawing.Point(140, 68);
            this.txbNomeTipoConta.Name = "txbNomeTipoConta";
            this.txbNomeTipoConta.Size = new System.Drawing.Size(259, 20);
            this.txbNomeTipoConta.TabIndex = 2;
            this.txbNomeTipoConta.KeyDown += new KeyEventHandler(this.txbNomeTipoConta_KeyDown);
            this.txbNomeTipoConta.Leave += new EventHandler(this.txbNomeTipoConta_Leave);
            // 
            // txbCodTipoConta
            // 
            this.txbCodTipoConta.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodTipoConta.CharacterCasing = CharacterCasing.Upper;
            this.txbCodTipoConta.Enabled = false;
            this.txbCodTipoConta.Location = new System.Drawing.Point(87, 68);
            this.txbCodTipoConta.Name = "txbCodTipoConta";
            this.txbCodTipoConta.Size = new System.Drawing.Size(53, 20);
            this.txbCodTipoConta.TabIndex = 177;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(23, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 179;
            this.label3.Text = "Tipo Conta";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button2.Location = new System.Drawing.Point(357, 68);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 20);
            this.button2.TabIndex = 178;
            this.button2.Text = "CAD";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // txbVenda
            // 
            this.txbVenda.BackColor = System.Drawing.Color.White;
            this.txbVenda.CharacterCasing = CharacterCasing.Upper;
            this.txbVenda.Enabled = false;
            this.txbVenda.Location = new System.Drawing.Point(212, 42);
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.Size = new System.Drawing.Size(79, 20);
            this.txbVenda.TabIndex = 190;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.Location = new System.Drawing.Point(172, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(38, 13);
            this.label16.TabIndex = 191;
            this.label16.Text = "Venda";
            // 
            // txbOS
            // 
            this.txbOS.BackColor = System.Drawing.Color.White;
            this.txbOS.CharacterCasing = CharacterCasing.Upper;
            this.txbOS.Enabled = false;
            this.txbOS.Location = new System.Drawing.Point(320, 42);
            this.txbOS.Name = "txbOS";
            this.txbOS.Size = new System.Drawing.Size(79, 20);
            this.txbOS.TabIndex = 192;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label17.Location = new System.Drawing.Point(295, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(22, 13);
            this.label17.TabIndex = 193;
            this.label17.Text = "OS";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(754, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(25, 361);
            this.panel3.TabIndex = 623;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(5, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(16, 112);
            this.label14.TabIndex = 1;
            this.label14.Text = "R\r\nE\r\nC\r\nE\r\nB\r\nE\r\nR";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txbDataMovimento
            // 
            this.txbDataMovimento.Location = new System.Drawing.Point(88, 97);
            this.txbDataMovimento.Name = "txbDataMovimento";
            this.txbDataMovimento.Size = new System.Drawing.Size(91, 20);
            this.txbDataMovimento.TabIndex = 3;
            // 
            // txbDataVencimento
            // 
            this.txbDataVencimento.Location = new System.Drawing.Point(315, 97);
            this.txbDataVencimento.Name = "txbDataVencimento";
            this.txbDataVencimento.Size = new System.Drawing.Size(84, 20);
            this.txbDataVencimento.TabIndex = 4;
            // 
            // txbContaCHV
            // 
            this.txbContaCHV.CharacterCasing = CharacterCasing.Upper;
            this.txbContaCHV.Location = new System.Drawing.Point(77, 74);
            this.txbContaCHV.Name = "txbContaCHV";
            this.txbContaCHV.Size = new System.Drawing.Size(145, 20);
            this.txbContaCHV.TabIndex = 627;
            // 
            // txbNomeCHV
            // 
            this.txbNomeCHV.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeCHV.Location = new System.Drawing.Point(77, 101);
            this.txbNomeCHV.Name = "txbNomeCHV";
            this.txbNomeCHV.Size = new System.Drawing.Size(145, 20);
            this.txbNomeCHV.TabIndex = 628;
            // 
            // txbChequeCHV
            // 
            this.txbChequeCHV.CharacterCasing = CharacterCasing.Upper;
            this.txbChequeCHV.Location = new System.Drawing.Point(234, 48);
            this.txbChequeCHV.Name = "txbChequeCHV";
            this.txbChequeCHV.Size = new System.Drawing.Size(79, 20);
            this.txbChequeCHV.TabIndex = 626;
            // 
            // txbAgenciaCHV
            // 
            this.txbAgenciaCHV.CharacterCasing = CharacterCasing.Upper;
            this.txbAgenciaCHV.Location = new System.Drawing.Point(77, 48);
            this.txbAgenciaCHV.Name = "txbAgenciaCHV";
            this.txbAgenciaCHV.Size = new System.Drawing.Size(79, 20);
            this.txbAgenciaCHV.TabIndex = 625;
            // 
            // txbCPFCHV
            // 
            this.txbCPFCHV.CharacterCasing = CharacterCasing.Upper;
            this.txbCPFCHV.Location = new System.Drawing.Point(77, 22);
            this.txbCPFCHV.Name = "txbCPFCHV";
            this.txbCPFCHV.Size = new System.Drawing.Size(236, 20);
            this.txbCPFCHV.TabIndex = 624;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(36, 77);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 13);
            this.label15.TabIndex = 629;
            this.label15.Text = "Conta";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(35, 104);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 13);
            this.label19.TabIndex = 630;
            this.label19.Text = "Nome";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(169, 51);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(59, 13);
            this.label20.TabIndex = 631;
            this.label20.Text = "N° Cheque";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(25, 51);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 13);
            this.label21.TabIndex = 632;
            this.label21.Text = "Agência";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(12, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(62, 13);
            this.label22.TabIndex = 633;
            this.label22.Text = "CPF/CNPJ ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txbCPFCHV);
            this.groupBox1.Controls.Add(this.txbContaCHV);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txbNomeCHV);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.txbChequeCHV);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.txbAgenciaCHV);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Location = new System.Drawing.Point(412, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(327, 146);
            this.groupBox1.TabIndex = 634;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados do Cheque";
            // 
            // ContasReceber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(779, 361);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txbDataVencimento);
            this.Controls.Add(this.txbDataMovimento);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txbOS);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txbVenda);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbCodTipoConta);
            this.Controls.Add(this.txbNomeTipoConta);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbTipoPagamento);
            this.Controls.Add(this.txbNomeCliente);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.txbValor2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbTotalParcela);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txbObservacao);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txbParcela);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txbCodigo);
            this.Controls.Add(this.txbCodCliente);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ContasReceber";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Contas a Receber";
            this.Load += new EventHandler(this.ContasReceber_Load);
            this.KeyDown += new KeyEventHandler(this.ContasReceber_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.ContasReceber_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
