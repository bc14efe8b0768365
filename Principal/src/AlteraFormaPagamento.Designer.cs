namespace Principal
{
    partial class AlteraFormaPagamento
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlteraFormaPagamento));
            this.formaPagamento = new System.Windows.Forms.TabControl();
            this.formaDinheiro = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDin = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.txbTotalVendaDIN = new txtValor();
            this.txbValorPagoDIN = new txtValor();
            this.formaCartao = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txbVencCartaoPadrao = new System.Windows.Forms.TextBox();
            this.btnCRC = new System.Windows.Forms.Button();
            this.lblTipo = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txbCodCartao = new System.Windows.Forms.TextBox();
            this.txbNomeCartao = new System.Windows.Forms.TextBox();
            this.txbValorPagoCRC = new txtValor();
            this.txbVencimentoCartao = new txtData();
            this.formaCrediario = new System.Windows.Forms.TabPage();
            this.dateInicio = new txtData();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.btnCRD = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbValorPagoCRD = new txtValor();
            this.formaPIX = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.txbCodConta = new System.Windows.Forms.TextBox();
            this.txbNomeConta = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnPIX = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txbCodPix = new System.Windows.Forms.TextBox();
            this.txbNomePIX = new System.Windows.Forms.TextBox();
            this.txbValorPagoPIX = new txtValor();
            this.txbDataCreditoPIX = new txtData();
            this.label1 = new System.Windows.Forms.Label();
            this.txbTotalParcela = new txtValor();
            this.label2 = new System.Windows.Forms.Label();
            this.txbParcela = new txtValor();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.acessoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dinheiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crediárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.txbAutorizacaoCartao = new System.Windows.Forms.TextBox();
            this.lblAutorizacaoCartao = new System.Windows.Forms.Label();
            this.formaPagamento.SuspendLayout();
            this.formaDinheiro.SuspendLayout();
            this.formaCartao.SuspendLayout();
            this.formaCrediario.SuspendLayout();
            this.formaPIX.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formaPagamento
            // 
            this.formaPagamento.Controls.Add(this.formaDinheiro);
            this.formaPagamento.Controls.Add(this.formaCartao);
            this.formaPagamento.Controls.Add(this.formaCrediario);
            this.formaPagamento.Controls.Add(this.formaPIX);
            this.formaPagamento.Location = new System.Drawing.Point(2, 53);
            this.formaPagamento.Name = "formaPagamento";
            this.formaPagamento.SelectedIndex = 0;
            this.formaPagamento.Size = new System.Drawing.Size(534, 167);
            this.formaPagamento.TabIndex = 0;
            // 
            // formaDinheiro
            // 
            this.formaDinheiro.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.formaDinheiro.Controls.Add(this.label5);
            this.formaDinheiro.Controls.Add(this.panel1);
            this.formaDinheiro.Controls.Add(this.label4);
            this.formaDinheiro.Controls.Add(this.btnDin);
            this.formaDinheiro.Controls.Add(this.label39);
            this.formaDinheiro.Controls.Add(this.txbTotalVendaDIN);
            this.formaDinheiro.Controls.Add(this.txbValorPagoDIN);
            this.formaDinheiro.Location = new System.Drawing.Point(4, 22);
            this.formaDinheiro.Name = "formaDinheiro";
            this.formaDinheiro.Padding = new System.Windows.Forms.Padding(3);
            this.formaDinheiro.Size = new System.Drawing.Size(526, 141);
            this.formaDinheiro.TabIndex = 2;
            this.formaDinheiro.Text = "Dinheiro (F5)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(295, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 24);
            this.label5.TabIndex = 114;
            this.label5.Text = "DINHEIRO";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Location = new System.Drawing.Point(437, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(79, 52);
            this.panel1.TabIndex = 93;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(14, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 16);
            this.label4.TabIndex = 92;
            this.label4.Text = "Total da Venda";
            // 
            // btnDin
            // 
            this.btnDin.BackColor = System.Drawing.Color.Navy;
            this.btnDin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDin.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDin.ForeColor = System.Drawing.Color.White;
            this.btnDin.Location = new System.Drawing.Point(416, 75);
            this.btnDin.Name = "btnDin";
            this.btnDin.Size = new System.Drawing.Size(100, 23);
            this.btnDin.TabIndex = 2;
            this.btnDin.Text = "Gravar Venda";
            this.btnDin.UseVisualStyleBackColor = false;
            this.btnDin.Click += new System.EventHandler(this.btnDin_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(203, 35);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(60, 16);
            this.label39.TabIndex = 92;
            this.label39.Text = "Valor Pago";
            // 
            // txbTotalVendaDIN
            // 
            this.txbTotalVendaDIN.BackColor = System.Drawing.Color.White;
            this.txbTotalVendaDIN.Enabled = false;
            this.txbTotalVendaDIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbTotalVendaDIN.Location = new System.Drawing.Point(17, 54);
            this.txbTotalVendaDIN.Multiline = true;
            this.txbTotalVendaDIN.Name = "txbTotalVendaDIN";
            this.txbTotalVendaDIN.Size = new System.Drawing.Size(173, 44);
            this.txbTotalVendaDIN.TabIndex = 0;
            // 
            // txbValorPagoDIN
            // 
            this.txbValorPagoDIN.BackColor = System.Drawing.Color.White;
            this.txbValorPagoDIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbValorPagoDIN.Location = new System.Drawing.Point(206, 54);
            this.txbValorPagoDIN.Multiline = true;
            this.txbValorPagoDIN.Name = "txbValorPagoDIN";
            this.txbValorPagoDIN.Size = new System.Drawing.Size(173, 44);
            this.txbValorPagoDIN.TabIndex = 1;
            // 
            // formaCartao
            // 
            this.formaCartao.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.formaCartao.Controls.Add(this.txbAutorizacaoCartao);
            this.formaCartao.Controls.Add(this.lblAutorizacaoCartao);
            this.formaCartao.Controls.Add(this.panel4);
            this.formaCartao.Controls.Add(this.label27);
            this.formaCartao.Controls.Add(this.label23);
            this.formaCartao.Controls.Add(this.txbVencCartaoPadrao);
            this.formaCartao.Controls.Add(this.btnCRC);
            this.formaCartao.Controls.Add(this.lblTipo);
            this.formaCartao.Controls.Add(this.label18);
            this.formaCartao.Controls.Add(this.label16);
            this.formaCartao.Controls.Add(this.txbCodCartao);
            this.formaCartao.Controls.Add(this.txbNomeCartao);
            this.formaCartao.Controls.Add(this.txbValorPagoCRC);
            this.formaCartao.Controls.Add(this.txbVencimentoCartao);
            this.formaCartao.Location = new System.Drawing.Point(4, 22);
            this.formaCartao.Name = "formaCartao";
            this.formaCartao.Padding = new System.Windows.Forms.Padding(3);
            this.formaCartao.Size = new System.Drawing.Size(526, 141);
            this.formaCartao.TabIndex = 5;
            this.formaCartao.Text = "Cartão (F8)";
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel4.Location = new System.Drawing.Point(437, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(79, 52);
            this.panel4.TabIndex = 112;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(11, 15);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(87, 20);
            this.label27.TabIndex = 111;
            this.label27.Text = "Valor Pago";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(97, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(283, 24);
            this.label23.TabIndex = 93;
            this.label23.Text = "FECHAMENTO EM CARTÃO";
            // 
            // txbVencCartaoPadrao
            // 
            this.txbVencCartaoPadrao.Enabled = false;
            this.txbVencCartaoPadrao.Location = new System.Drawing.Point(294, 104);
            this.txbVencCartaoPadrao.Name = "txbVencCartaoPadrao";
            this.txbVencCartaoPadrao.Size = new System.Drawing.Size(53, 20);
            this.txbVencCartaoPadrao.TabIndex = 109;
            // 
            // btnCRC
            // 
            this.btnCRC.BackColor = System.Drawing.Color.Navy;
            this.btnCRC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCRC.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCRC.ForeColor = System.Drawing.Color.White;
            this.btnCRC.Location = new System.Drawing.Point(354, 101);
            this.btnCRC.Name = "btnCRC";
            this.btnCRC.Size = new System.Drawing.Size(162, 23);
            this.btnCRC.TabIndex = 4;
            this.btnCRC.Text = "Gravar Venda";
            this.btnCRC.UseVisualStyleBackColor = false;
            this.btnCRC.Click += new System.EventHandler(this.btnCRC_Click);
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTipo.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblTipo.Location = new System.Drawing.Point(193, 104);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(14, 20);
            this.lblTipo.TabIndex = 108;
            this.lblTipo.Text = ".";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.Control;
            this.label18.Location = new System.Drawing.Point(22, 108);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(63, 13);
            this.label18.TabIndex = 106;
            this.label18.Text = "Vencimento";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label16.Location = new System.Drawing.Point(24, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 13);
            this.label16.TabIndex = 99;
            this.label16.Text = "Operadora";
            // 
            // txbCodCartao
            // 
            this.txbCodCartao.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCartao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCartao.Enabled = false;
            this.txbCodCartao.Location = new System.Drawing.Point(87, 76);
            this.txbCodCartao.Name = "txbCodCartao";
            this.txbCodCartao.Size = new System.Drawing.Size(53, 20);
            this.txbCodCartao.TabIndex = 0;
            // 
            // txbNomeCartao
            // 
            this.txbNomeCartao.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCartao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCartao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCartao.Location = new System.Drawing.Point(140, 76);
            this.txbNomeCartao.Name = "txbNomeCartao";
            this.txbNomeCartao.Size = new System.Drawing.Size(207, 20);
            this.txbNomeCartao.TabIndex = 1;
            this.txbNomeCartao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeCartao_KeyDown);
            this.txbNomeCartao.Leave += new System.EventHandler(this.txbNomeCartao_Leave);
            // 
            // txbValorPagoCRC
            // 
            this.txbValorPagoCRC.BackColor = System.Drawing.Color.White;
            this.txbValorPagoCRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbValorPagoCRC.Location = new System.Drawing.Point(101, 10);
            this.txbValorPagoCRC.Multiline = true;
            this.txbValorPagoCRC.Name = "txbValorPagoCRC";
            this.txbValorPagoCRC.Size = new System.Drawing.Size(181, 33);
            this.txbValorPagoCRC.TabIndex = 0;
            // 
            // txbVencimentoCartao
            // 
            this.txbVencimentoCartao.Enabled = false;
            this.txbVencimentoCartao.Location = new System.Drawing.Point(87, 105);
            this.txbVencimentoCartao.Name = "txbVencimentoCartao";
            this.txbVencimentoCartao.Size = new System.Drawing.Size(100, 20);
            this.txbVencimentoCartao.TabIndex = 3;
            // 
            // formaCrediario
            // 
            this.formaCrediario.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.formaCrediario.Controls.Add(this.dateInicio);
            this.formaCrediario.Controls.Add(this.panel7);
            this.formaCrediario.Controls.Add(this.label34);
            this.formaCrediario.Controls.Add(this.label24);
            this.formaCrediario.Controls.Add(this.label19);
            this.formaCrediario.Controls.Add(this.btnCRD);
            this.formaCrediario.Controls.Add(this.label20);
            this.formaCrediario.Controls.Add(this.txbCodCliente);
            this.formaCrediario.Controls.Add(this.txbNomeCliente);
            this.formaCrediario.Controls.Add(this.txbValorPagoCRD);
            this.formaCrediario.Location = new System.Drawing.Point(4, 22);
            this.formaCrediario.Name = "formaCrediario";
            this.formaCrediario.Padding = new System.Windows.Forms.Padding(3);
            this.formaCrediario.Size = new System.Drawing.Size(526, 141);
            this.formaCrediario.TabIndex = 6;
            this.formaCrediario.Text = "Crediário (F9)";
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(85, 78);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 2;
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel7.BackgroundImage")));
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel7.Location = new System.Drawing.Point(437, 6);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(79, 52);
            this.panel7.TabIndex = 120;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label34.ForeColor = System.Drawing.Color.White;
            this.label34.Location = new System.Drawing.Point(6, 16);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(87, 20);
            this.label34.TabIndex = 115;
            this.label34.Text = "Valor Pago";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(291, 14);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(120, 24);
            this.label24.TabIndex = 113;
            this.label24.Text = "CREDIÁRIO";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label19.Location = new System.Drawing.Point(20, 83);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(63, 13);
            this.label19.TabIndex = 112;
            this.label19.Text = "Vencimento";
            // 
            // btnCRD
            // 
            this.btnCRD.BackColor = System.Drawing.Color.Navy;
            this.btnCRD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCRD.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCRD.ForeColor = System.Drawing.Color.White;
            this.btnCRD.Location = new System.Drawing.Point(197, 78);
            this.btnCRD.Name = "btnCRD";
            this.btnCRD.Size = new System.Drawing.Size(100, 23);
            this.btnCRD.TabIndex = 3;
            this.btnCRD.Text = "Gravar Venda";
            this.btnCRD.UseVisualStyleBackColor = false;
            this.btnCRD.Click += new System.EventHandler(this.btnCRD_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label20.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label20.Location = new System.Drawing.Point(43, 55);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(39, 13);
            this.label20.TabIndex = 111;
            this.label20.Text = "Cliente";
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(85, 51);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 0;
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Enabled = false;
            this.txbNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new System.Drawing.Point(138, 51);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(259, 20);
            this.txbNomeCliente.TabIndex = 1;
            this.txbNomeCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeCliente_KeyDown);
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbNomeCliente_Leave);
            // 
            // txbValorPagoCRD
            // 
            this.txbValorPagoCRD.BackColor = System.Drawing.Color.White;
            this.txbValorPagoCRD.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbValorPagoCRD.Location = new System.Drawing.Point(96, 11);
            this.txbValorPagoCRD.Multiline = true;
            this.txbValorPagoCRD.Name = "txbValorPagoCRD";
            this.txbValorPagoCRD.Size = new System.Drawing.Size(181, 33);
            this.txbValorPagoCRD.TabIndex = 0;
            // 
            // formaPIX
            // 
            this.formaPIX.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.formaPIX.Controls.Add(this.panel8);
            this.formaPIX.Controls.Add(this.label47);
            this.formaPIX.Controls.Add(this.txbCodConta);
            this.formaPIX.Controls.Add(this.txbNomeConta);
            this.formaPIX.Controls.Add(this.label32);
            this.formaPIX.Controls.Add(this.label33);
            this.formaPIX.Controls.Add(this.btnPIX);
            this.formaPIX.Controls.Add(this.label35);
            this.formaPIX.Controls.Add(this.label46);
            this.formaPIX.Controls.Add(this.txbCodPix);
            this.formaPIX.Controls.Add(this.txbNomePIX);
            this.formaPIX.Controls.Add(this.txbValorPagoPIX);
            this.formaPIX.Controls.Add(this.txbDataCreditoPIX);
            this.formaPIX.Location = new System.Drawing.Point(4, 22);
            this.formaPIX.Name = "formaPIX";
            this.formaPIX.Padding = new System.Windows.Forms.Padding(3);
            this.formaPIX.Size = new System.Drawing.Size(526, 141);
            this.formaPIX.TabIndex = 8;
            this.formaPIX.Text = "PIX (F10)";
            // 
            // panel8
            // 
            this.panel8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel8.BackgroundImage")));
            this.panel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel8.Location = new System.Drawing.Point(441, 6);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(79, 52);
            this.panel8.TabIndex = 126;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label47.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label47.Location = new System.Drawing.Point(46, 86);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(35, 13);
            this.label47.TabIndex = 125;
            this.label47.Text = "Conta";
            // 
            // txbCodConta
            // 
            this.txbCodConta.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodConta.Enabled = false;
            this.txbCodConta.Location = new System.Drawing.Point(84, 82);
            this.txbCodConta.Name = "txbCodConta";
            this.txbCodConta.Size = new System.Drawing.Size(53, 20);
            this.txbCodConta.TabIndex = 122;
            // 
            // txbNomeConta
            // 
            this.txbNomeConta.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeConta.Enabled = false;
            this.txbNomeConta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeConta.Location = new System.Drawing.Point(137, 82);
            this.txbNomeConta.Name = "txbNomeConta";
            this.txbNomeConta.Size = new System.Drawing.Size(259, 20);
            this.txbNomeConta.TabIndex = 123;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label32.ForeColor = System.Drawing.Color.White;
            this.label32.Location = new System.Drawing.Point(44, 18);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(87, 20);
            this.label32.TabIndex = 121;
            this.label32.Text = "Valor Pago";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label33.ForeColor = System.Drawing.Color.White;
            this.label33.Location = new System.Drawing.Point(325, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 24);
            this.label33.TabIndex = 117;
            this.label33.Text = "PIX";
            // 
            // btnPIX
            // 
            this.btnPIX.BackColor = System.Drawing.Color.Navy;
            this.btnPIX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPIX.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPIX.ForeColor = System.Drawing.Color.White;
            this.btnPIX.Location = new System.Drawing.Point(296, 105);
            this.btnPIX.Name = "btnPIX";
            this.btnPIX.Size = new System.Drawing.Size(100, 23);
            this.btnPIX.TabIndex = 116;
            this.btnPIX.Text = "Gravar Venda";
            this.btnPIX.UseVisualStyleBackColor = false;
            this.btnPIX.Click += new System.EventHandler(this.btnPIX_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.SystemColors.Control;
            this.label35.Location = new System.Drawing.Point(15, 111);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(66, 13);
            this.label35.TabIndex = 120;
            this.label35.Text = "Data Crédito";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label46.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label46.Location = new System.Drawing.Point(57, 60);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(24, 13);
            this.label46.TabIndex = 119;
            this.label46.Text = "PIX";
            // 
            // txbCodPix
            // 
            this.txbCodPix.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodPix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodPix.Enabled = false;
            this.txbCodPix.Location = new System.Drawing.Point(84, 56);
            this.txbCodPix.Name = "txbCodPix";
            this.txbCodPix.Size = new System.Drawing.Size(53, 20);
            this.txbCodPix.TabIndex = 112;
            // 
            // txbNomePIX
            // 
            this.txbNomePIX.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomePIX.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomePIX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomePIX.Location = new System.Drawing.Point(137, 56);
            this.txbNomePIX.Name = "txbNomePIX";
            this.txbNomePIX.Size = new System.Drawing.Size(259, 20);
            this.txbNomePIX.TabIndex = 114;
            this.txbNomePIX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomePIX_KeyDown);
            this.txbNomePIX.Leave += new System.EventHandler(this.txbNomePIX_Leave);
            // 
            // txbValorPagoPIX
            // 
            this.txbValorPagoPIX.BackColor = System.Drawing.Color.White;
            this.txbValorPagoPIX.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbValorPagoPIX.Location = new System.Drawing.Point(134, 13);
            this.txbValorPagoPIX.Multiline = true;
            this.txbValorPagoPIX.Name = "txbValorPagoPIX";
            this.txbValorPagoPIX.Size = new System.Drawing.Size(181, 33);
            this.txbValorPagoPIX.TabIndex = 113;
            // 
            // txbDataCreditoPIX
            // 
            this.txbDataCreditoPIX.Location = new System.Drawing.Point(85, 108);
            this.txbDataCreditoPIX.Name = "txbDataCreditoPIX";
            this.txbDataCreditoPIX.Size = new System.Drawing.Size(100, 20);
            this.txbDataCreditoPIX.TabIndex = 115;
            this.txbDataCreditoPIX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDataCreditoPIX_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(129, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 20);
            this.label1.TabIndex = 128;
            this.label1.Text = "Valor Parcela";
            // 
            // txbTotalParcela
            // 
            this.txbTotalParcela.BackColor = System.Drawing.Color.White;
            this.txbTotalParcela.Enabled = false;
            this.txbTotalParcela.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbTotalParcela.Location = new System.Drawing.Point(240, 6);
            this.txbTotalParcela.Multiline = true;
            this.txbTotalParcela.Name = "txbTotalParcela";
            this.txbTotalParcela.Size = new System.Drawing.Size(181, 33);
            this.txbTotalParcela.TabIndex = 127;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(13, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 20);
            this.label2.TabIndex = 130;
            this.label2.Text = "Parcela";
            // 
            // txbParcela
            // 
            this.txbParcela.BackColor = System.Drawing.Color.White;
            this.txbParcela.Enabled = false;
            this.txbParcela.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txbParcela.Location = new System.Drawing.Point(79, 6);
            this.txbParcela.Multiline = true;
            this.txbParcela.Name = "txbParcela";
            this.txbParcela.Size = new System.Drawing.Size(44, 33);
            this.txbParcela.TabIndex = 129;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acessoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(559, 24);
            this.menuStrip1.TabIndex = 131;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // acessoToolStripMenuItem
            // 
            this.acessoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dinheiroToolStripMenuItem,
            this.cartãoToolStripMenuItem,
            this.crediárioToolStripMenuItem,
            this.pIXToolStripMenuItem});
            this.acessoToolStripMenuItem.Name = "acessoToolStripMenuItem";
            this.acessoToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.acessoToolStripMenuItem.Text = "Acesso";
            // 
            // dinheiroToolStripMenuItem
            // 
            this.dinheiroToolStripMenuItem.Name = "dinheiroToolStripMenuItem";
            this.dinheiroToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.dinheiroToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.dinheiroToolStripMenuItem.Text = "Dinheiro";
            this.dinheiroToolStripMenuItem.Click += new System.EventHandler(this.dinheiroToolStripMenuItem_Click);
            // 
            // cartãoToolStripMenuItem
            // 
            this.cartãoToolStripMenuItem.Name = "cartãoToolStripMenuItem";
            this.cartãoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.cartãoToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.cartãoToolStripMenuItem.Text = "Cartão";
            this.cartãoToolStripMenuItem.Click += new System.EventHandler(this.cartãoToolStripMenuItem_Click);
            // 
            // crediárioToolStripMenuItem
            // 
            this.crediárioToolStripMenuItem.Name = "crediárioToolStripMenuItem";
            this.crediárioToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.crediárioToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.crediárioToolStripMenuItem.Text = "Crediário";
            this.crediárioToolStripMenuItem.Click += new System.EventHandler(this.crediárioToolStripMenuItem_Click);
            // 
            // pIXToolStripMenuItem
            // 
            this.pIXToolStripMenuItem.Name = "pIXToolStripMenuItem";
            this.pIXToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.pIXToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pIXToolStripMenuItem.Text = "PIX";
            this.pIXToolStripMenuItem.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 239);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(270, 13);
            this.label3.TabIndex = 132;
            this.label3.Text = "F5 = Dinheiro / F8 = Cartão / F9 = Crediário / F10 = PIX";
            // 
            // txbAutorizacaoCartao
            // 
            this.txbAutorizacaoCartao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbAutorizacaoCartao.Location = new System.Drawing.Point(416, 75);
            this.txbAutorizacaoCartao.MaxLength = 30;
            this.txbAutorizacaoCartao.Name = "txbAutorizacaoCartao";
            this.txbAutorizacaoCartao.Size = new System.Drawing.Size(100, 20);
            this.txbAutorizacaoCartao.TabIndex = 2;
            // 
            // lblAutorizacaoCartao
            // 
            this.lblAutorizacaoCartao.AutoSize = true;
            this.lblAutorizacaoCartao.ForeColor = System.Drawing.Color.White;
            this.lblAutorizacaoCartao.Location = new System.Drawing.Point(351, 79);
            this.lblAutorizacaoCartao.Name = "lblAutorizacaoCartao";
            this.lblAutorizacaoCartao.Size = new System.Drawing.Size(63, 13);
            this.lblAutorizacaoCartao.TabIndex = 138;
            this.lblAutorizacaoCartao.Text = "Autorização";
            // 
            // AlteraFormaPagamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(559, 261);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbParcela);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.formaPagamento);
            this.Controls.Add(this.txbTotalParcela);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlteraFormaPagamento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Altera Forma de Pagamento";
            this.Load += new System.EventHandler(this.AlteraFormaPagamento_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AlteraFormaPagamento_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlteraFormaPagamento_KeyPress);
            this.formaPagamento.ResumeLayout(false);
            this.formaDinheiro.ResumeLayout(false);
            this.formaDinheiro.PerformLayout();
            this.formaCartao.ResumeLayout(false);
            this.formaCartao.PerformLayout();
            this.formaCrediario.ResumeLayout(false);
            this.formaCrediario.PerformLayout();
            this.formaPIX.ResumeLayout(false);
            this.formaPIX.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl formaPagamento;
        private System.Windows.Forms.TabPage formaDinheiro;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnDin;
        private System.Windows.Forms.Label label39;
        private txtValor txbTotalVendaDIN;
        private txtValor txbValorPagoDIN;
        private System.Windows.Forms.TabPage formaCartao;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txbVencCartaoPadrao;
        private System.Windows.Forms.Button btnCRC;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbCodCartao;
        private System.Windows.Forms.TextBox txbNomeCartao;
        private txtValor txbValorPagoCRC;
        private txtData txbVencimentoCartao;
        private System.Windows.Forms.TabPage formaCrediario;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnCRD;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private txtValor txbValorPagoCRD;
        private System.Windows.Forms.TabPage formaPIX;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txbCodConta;
        private System.Windows.Forms.TextBox txbNomeConta;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnPIX;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txbCodPix;
        private System.Windows.Forms.TextBox txbNomePIX;
        private txtValor txbValorPagoPIX;
        private txtData txbDataCreditoPIX;
        private System.Windows.Forms.Label label1;
        private txtValor txbTotalParcela;
        private System.Windows.Forms.Label label2;
        private txtValor txbParcela;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem acessoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crediárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pIXToolStripMenuItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private txtData dateInicio;
        private System.Windows.Forms.TextBox txbAutorizacaoCartao;
        private System.Windows.Forms.Label lblAutorizacaoCartao;
    }
}
