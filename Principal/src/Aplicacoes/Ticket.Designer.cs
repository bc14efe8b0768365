namespace Principal.Aplicacoes
{
    partial class Ticket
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ticket));
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dinheiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chequeAVistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chequeAPrazoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crediárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.novaCargaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extratoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.caixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharCaixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acréscimoCaixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retiradaCaixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel11 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel12 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel13 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel14 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel15 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel16 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolUsuariodata = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTicket = new System.Windows.Forms.Label();
            this.txbSaldoAtual = new System.Windows.Forms.TextBox();
            this.txbNovaCarga = new System.Windows.Forms.TextBox();
            this.txbSaldoTotal = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txbNomeClienteRetornado = new System.Windows.Forms.TextBox();
            this.txbCPFCliente = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txbTerminal = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCliente = new System.Windows.Forms.Label();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbTicket = new txtInteiro();
            this.panel3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1270, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(25, 618);
            this.panel3.TabIndex = 624;
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(5, 188);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(16, 96);
            this.label13.TabIndex = 1;
            this.label13.Text = "T\r\nI\r\nC\r\nK\r\nE\r\nT";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.caixaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1270, 24);
            this.menuStrip1.TabIndex = 626;
            this.menuStrip1.Text = "menuStrip1";
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dinheiroToolStripMenuItem,
            this.chequeAVistaToolStripMenuItem,
            this.chequeAPrazoToolStripMenuItem,
            this.cartãoToolStripMenuItem,
            this.crediárioToolStripMenuItem,
            this.pIXToolStripMenuItem,
            this.toolStripSeparator1,
            this.novaCargaToolStripMenuItem,
            this.fecharTicketToolStripMenuItem,
            this.extratoToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            this.dinheiroToolStripMenuItem.Name = "dinheiroToolStripMenuItem";
            this.dinheiroToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.dinheiroToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dinheiroToolStripMenuItem.Text = "Dinheiro";
            this.dinheiroToolStripMenuItem.Click += new System.EventHandler(this.dinheiroToolStripMenuItem_Click);
            this.chequeAVistaToolStripMenuItem.Name = "chequeAVistaToolStripMenuItem";
            this.chequeAVistaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.chequeAVistaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.chequeAVistaToolStripMenuItem.Text = "Cheque a Vista";
            this.chequeAVistaToolStripMenuItem.Click += new System.EventHandler(this.chequeAVistaToolStripMenuItem_Click);
            this.chequeAPrazoToolStripMenuItem.Name = "chequeAPrazoToolStripMenuItem";
            this.chequeAPrazoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.chequeAPrazoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.chequeAPrazoToolStripMenuItem.Text = "Cheque a Prazo";
            this.chequeAPrazoToolStripMenuItem.Click += new System.EventHandler(this.chequeAPrazoToolStripMenuItem_Click);
            this.cartãoToolStripMenuItem.Name = "cartãoToolStripMenuItem";
            this.cartãoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.cartãoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cartãoToolStripMenuItem.Text = "Cartão";
            this.cartãoToolStripMenuItem.Click += new System.EventHandler(this.cartãoToolStripMenuItem_Click);
            this.crediárioToolStripMenuItem.Name = "crediárioToolStripMenuItem";
            this.crediárioToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.crediárioToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.crediárioToolStripMenuItem.Text = "Crediário";
            this.crediárioToolStripMenuItem.Click += new System.EventHandler(this.crediárioToolStripMenuItem_Click);
            this.pIXToolStripMenuItem.Name = "pIXToolStripMenuItem";
            this.pIXToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.pIXToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pIXToolStripMenuItem.Text = "PIX";
            this.pIXToolStripMenuItem.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            this.novaCargaToolStripMenuItem.Name = "novaCargaToolStripMenuItem";
            this.novaCargaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.novaCargaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.novaCargaToolStripMenuItem.Text = "Nova Carga";
            this.novaCargaToolStripMenuItem.Click += new System.EventHandler(this.novaCargaToolStripMenuItem_Click);
            this.fecharTicketToolStripMenuItem.Name = "fecharTicketToolStripMenuItem";
            this.fecharTicketToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.fecharTicketToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fecharTicketToolStripMenuItem.Text = "Fechar Ticket";
            this.fecharTicketToolStripMenuItem.Click += new System.EventHandler(this.fecharTicketToolStripMenuItem_Click);
            this.extratoToolStripMenuItem.Name = "extratoToolStripMenuItem";
            this.extratoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.extratoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.extratoToolStripMenuItem.Text = "Extrato";
            this.extratoToolStripMenuItem.Click += new System.EventHandler(this.extratoToolStripMenuItem_Click);
            this.caixaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fecharCaixaToolStripMenuItem,
            this.acréscimoCaixaToolStripMenuItem,
            this.retiradaCaixaToolStripMenuItem});
            this.caixaToolStripMenuItem.Name = "caixaToolStripMenuItem";
            this.caixaToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.caixaToolStripMenuItem.Text = "Caixa";
            this.fecharCaixaToolStripMenuItem.Name = "fecharCaixaToolStripMenuItem";
            this.fecharCaixaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fecharCaixaToolStripMenuItem.Text = "Fechar Caixa";
            this.fecharCaixaToolStripMenuItem.Click += new System.EventHandler(this.fecharCaixaToolStripMenuItem_Click);
            this.acréscimoCaixaToolStripMenuItem.Name = "acréscimoCaixaToolStripMenuItem";
            this.acréscimoCaixaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.acréscimoCaixaToolStripMenuItem.Text = "Acréscimo Caixa";
            this.acréscimoCaixaToolStripMenuItem.Click += new System.EventHandler(this.acréscimoCaixaToolStripMenuItem_Click);
            this.retiradaCaixaToolStripMenuItem.Name = "retiradaCaixaToolStripMenuItem";
            this.retiradaCaixaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.retiradaCaixaToolStripMenuItem.Text = "Retirada Caixa";
            this.retiradaCaixaToolStripMenuItem.Click += new System.EventHandler(this.retiradaCaixaToolStripMenuItem_Click);
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel9,
            this.toolStripStatusLabel10,
            this.toolStripStatusLabel11,
            this.toolStripStatusLabel12,
            this.toolStripStatusLabel13,
            this.toolStripStatusLabel14,
            this.toolStripStatusLabel15,
            this.toolStripStatusLabel16,
            this.toolUsuariodata});
            this.statusStrip1.Location = new System.Drawing.Point(0, 596);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1270, 22);
            this.statusStrip1.TabIndex = 627;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabel1.Text = "F3 Nova Carga";
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(67, 17);
            this.toolStripStatusLabel2.Text = "F5 Dinheiro";
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            this.toolStripStatusLabel3.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(100, 17);
            this.toolStripStatusLabel3.Text = "F6 Cheque a Vista";
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            this.toolStripStatusLabel4.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(104, 17);
            this.toolStripStatusLabel4.Text = "F7 Cheque a Prazo";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel9.Text = "F8 Cartão";
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel10.Text = "I";
            this.toolStripStatusLabel11.Name = "toolStripStatusLabel11";
            this.toolStripStatusLabel11.Size = new System.Drawing.Size(70, 17);
            this.toolStripStatusLabel11.Text = "F9 Crediário";
            this.toolStripStatusLabel12.Name = "toolStripStatusLabel12";
            this.toolStripStatusLabel12.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel12.Text = "I";
            this.toolStripStatusLabel13.Name = "toolStripStatusLabel13";
            this.toolStripStatusLabel13.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabel13.Text = "F4 Fechar Ticket";
            this.toolStripStatusLabel14.Name = "toolStripStatusLabel14";
            this.toolStripStatusLabel14.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel14.Text = "I";
            this.toolStripStatusLabel15.Name = "toolStripStatusLabel15";
            this.toolStripStatusLabel15.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabel15.Text = "F12 Extrato";
            this.toolStripStatusLabel16.Name = "toolStripStatusLabel16";
            this.toolStripStatusLabel16.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel16.Text = "I";
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new System.Drawing.Size(10, 17);
            this.toolUsuariodata.Text = ".";
            this.lblTicket.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTicket.AutoSize = true;
            this.lblTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTicket.ForeColor = System.Drawing.Color.White;
            this.lblTicket.Location = new System.Drawing.Point(47, 99);
            this.lblTicket.Name = "lblTicket";
            this.lblTicket.Size = new System.Drawing.Size(71, 20);
            this.lblTicket.TabIndex = 629;
            this.lblTicket.Text = "N° Ticket";
            this.txbSaldoAtual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txbSaldoAtual.BackColor = System.Drawing.Color.White;
            this.txbSaldoAtual.Enabled = false;
            this.txbSaldoAtual.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.txbSaldoAtual.Location = new System.Drawing.Point(123, 138);
            this.txbSaldoAtual.Name = "txbSaldoAtual";
            this.txbSaldoAtual.Size = new System.Drawing.Size(177, 47);
            this.txbSaldoAtual.TabIndex = 630;
            this.txbNovaCarga.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txbNovaCarga.BackColor = System.Drawing.Color.White;
            this.txbNovaCarga.Enabled = false;
            this.txbNovaCarga.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.txbNovaCarga.Location = new System.Drawing.Point(123, 191);
            this.txbNovaCarga.Name = "txbNovaCarga";
            this.txbNovaCarga.Size = new System.Drawing.Size(177, 47);
            this.txbNovaCarga.TabIndex = 631;
            this.txbSaldoTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txbSaldoTotal.BackColor = System.Drawing.Color.White;
            this.txbSaldoTotal.Enabled = false;
            this.txbSaldoTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.txbSaldoTotal.Location = new System.Drawing.Point(123, 245);
            this.txbSaldoTotal.Name = "txbSaldoTotal";
            this.txbSaldoTotal.Size = new System.Drawing.Size(177, 47);
            this.txbSaldoTotal.TabIndex = 632;
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(27, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 20);
            this.label2.TabIndex = 633;
            this.label2.Text = "Saldo Atual";
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(26, 203);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 20);
            this.label3.TabIndex = 634;
            this.label3.Text = "Nova Carga";
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(29, 258);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 20);
            this.label4.TabIndex = 635;
            this.label4.Text = "Saldo Total";
            this.txbNomeClienteRetornado.BackColor = System.Drawing.Color.White;
            this.txbNomeClienteRetornado.Enabled = false;
            this.txbNomeClienteRetornado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbNomeClienteRetornado.Location = new System.Drawing.Point(123, 297);
            this.txbNomeClienteRetornado.Name = "txbNomeClienteRetornado";
            this.txbNomeClienteRetornado.Size = new System.Drawing.Size(360, 29);
            this.txbNomeClienteRetornado.TabIndex = 636;
            this.txbCPFCliente.BackColor = System.Drawing.Color.White;
            this.txbCPFCliente.Enabled = false;
            this.txbCPFCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbCPFCliente.Location = new System.Drawing.Point(123, 332);
            this.txbCPFCliente.Name = "txbCPFCliente";
            this.txbCPFCliente.Size = new System.Drawing.Size(360, 29);
            this.txbCPFCliente.TabIndex = 637;
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(60, 301);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 20);
            this.label5.TabIndex = 638;
            this.label5.Text = "Cliente";
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(78, 338);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 20);
            this.label6.TabIndex = 639;
            this.label6.Text = "CPF";
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(1187, 16);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(47, 13);
            this.label43.TabIndex = 641;
            this.label43.Text = "Terminal";
            this.txbTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txbTerminal.BackColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.txbTerminal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbTerminal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new System.Drawing.Point(1236, 12);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new System.Drawing.Size(28, 20);
            this.txbTerminal.TabIndex = 640;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.lblCliente);
            this.panel1.Controls.Add(this.txbCodCliente);
            this.panel1.Controls.Add(this.txbNomeCliente);
            this.panel1.Controls.Add(this.txbSaldoAtual);
            this.panel1.Controls.Add(this.txbTicket);
            this.panel1.Controls.Add(this.lblTicket);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txbNovaCarga);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txbSaldoTotal);
            this.panel1.Controls.Add(this.txbCPFCliente);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txbNomeClienteRetornado);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(373, 102);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(531, 416);
            this.panel1.TabIndex = 0;
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCliente.ForeColor = System.Drawing.Color.White;
            this.lblCliente.Location = new System.Drawing.Point(60, 53);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(58, 20);
            this.lblCliente.TabIndex = 642;
            this.lblCliente.Text = "Cliente";
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbCodCliente.Location = new System.Drawing.Point(123, 51);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 29);
            this.txbCodCliente.TabIndex = 640;
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbNomeCliente.Location = new System.Drawing.Point(176, 51);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(307, 29);
            this.txbNomeCliente.TabIndex = 0;
            this.txbNomeCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeCliente_KeyDown);
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbNomeCliente_Leave);
            this.txbTicket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txbTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbTicket.Location = new System.Drawing.Point(123, 85);
            this.txbTicket.Name = "txbTicket";
            this.txbTicket.Size = new System.Drawing.Size(360, 47);
            this.txbTicket.TabIndex = 1;
            this.txbTicket.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbTicket.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbTicket_KeyDown);
            this.txbTicket.Leave += new System.EventHandler(this.txbTicket_Leave);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(1295, 618);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.txbTerminal);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Ticket";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ticket";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Ticket_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Ticket_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Ticket_KeyPress);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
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
        private txtInteiro txbTicket;
        private System.Windows.Forms.Label lblTicket;
        private System.Windows.Forms.TextBox txbSaldoAtual;
        private System.Windows.Forms.TextBox txbNovaCarga;
        private System.Windows.Forms.TextBox txbSaldoTotal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbNomeClienteRetornado;
        private System.Windows.Forms.TextBox txbCPFCliente;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAVistaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAPrazoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crediárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pIXToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem novaCargaToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel10;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel11;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel12;
        private System.Windows.Forms.ToolStripMenuItem fecharTicketToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel13;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel14;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.ToolStripMenuItem caixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharCaixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acréscimoCaixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retiradaCaixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extratoToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel15;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel16;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.TextBox txbNomeCliente;
    }
}
