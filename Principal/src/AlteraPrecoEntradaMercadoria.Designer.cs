namespace Principal
{
    partial class AlteraPrecoEntradaMercadoria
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlteraPrecoEntradaMercadoria));
            this.btnGravar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txbCodProdutoXML = new System.Windows.Forms.TextBox();
            this.txbNomeProdutoXML = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txbMargemVendaVista = new Principal.txtValor();
            this.label5 = new System.Windows.Forms.Label();
            this.txbPrecoVendaVista = new Principal.txtValor();
            this.txbPrecoCusto = new Principal.txtValor();
            this.lblPrecoVendaVista = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txbQuantidadeEntrada = new Principal.txtValor();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txbCodTributacao = new System.Windows.Forms.TextBox();
            this.txbNomeTributacao = new System.Windows.Forms.TextBox();
            this.txbDescricaoNCM = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txbNCM = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupValidade = new System.Windows.Forms.GroupBox();
            this.txbDataValidade = new Principal.Classes_TextBox.txtDataBranco();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txbLote = new System.Windows.Forms.TextBox();
            this.btnCancelarEntrada = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.txbMargemVendaPrazo = new Principal.txtValor();
            this.lblMargemVendaPrazo = new System.Windows.Forms.Label();
            this.txbPrecoVendaPrazo = new Principal.txtValor();
            this.lblPrecoVendaPrazo = new System.Windows.Forms.Label();
            this.txbMargemRealVendaPrazo = new Principal.txtValor();
            this.lblMargemRealPrazo = new System.Windows.Forms.Label();
            this.txbMargemRealVenda = new Principal.txtValor();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupValidade.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGravar
            // 
            this.btnGravar.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnGravar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGravar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGravar.ForeColor = System.Drawing.Color.White;
            this.btnGravar.Location = new System.Drawing.Point(303, 308);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(306, 38);
            this.btnGravar.TabIndex = 14;
            this.btnGravar.Text = "Gravar (F3)";
            this.btnGravar.UseVisualStyleBackColor = false;
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(13, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 115;
            this.label1.Text = "Produto";
            // 
            // txbCodProdutoXML
            // 
            this.txbCodProdutoXML.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProdutoXML.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProdutoXML.Enabled = false;
            this.txbCodProdutoXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txbCodProdutoXML.Location = new System.Drawing.Point(59, 55);
            this.txbCodProdutoXML.Name = "txbCodProdutoXML";
            this.txbCodProdutoXML.Size = new System.Drawing.Size(70, 29);
            this.txbCodProdutoXML.TabIndex = 113;
            // 
            // txbNomeProdutoXML
            // 
            this.txbNomeProdutoXML.BackColor = System.Drawing.Color.White;
            this.txbNomeProdutoXML.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProdutoXML.Enabled = false;
            this.txbNomeProdutoXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbNomeProdutoXML.Location = new System.Drawing.Point(129, 55);
            this.txbNomeProdutoXML.Name = "txbNomeProdutoXML";
            this.txbNomeProdutoXML.Size = new System.Drawing.Size(480, 29);
            this.txbNomeProdutoXML.TabIndex = 114;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.groupBox1.Controls.Add(this.txbMargemRealVendaPrazo);
            this.groupBox1.Controls.Add(this.lblMargemRealPrazo);
            this.groupBox1.Controls.Add(this.txbMargemRealVenda);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.txbMargemVendaPrazo);
            this.groupBox1.Controls.Add(this.lblMargemVendaPrazo);
            this.groupBox1.Controls.Add(this.txbPrecoVendaPrazo);
            this.groupBox1.Controls.Add(this.txbMargemVendaVista);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblPrecoVendaPrazo);
            this.groupBox1.Controls.Add(this.txbPrecoCusto);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txbPrecoVendaVista);
            this.groupBox1.Controls.Add(this.lblPrecoVendaVista);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(12, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(597, 81);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Precificação";
            // 
            // txbMargemVendaVista
            // 
            this.txbMargemVendaVista.BackColor = System.Drawing.Color.White;
            this.txbMargemVendaVista.Location = new System.Drawing.Point(230, 18);
            this.txbMargemVendaVista.Name = "txbMargemVendaVista";
            this.txbMargemVendaVista.Size = new System.Drawing.Size(62, 20);
            this.txbMargemVendaVista.TabIndex = 2;
            this.txbMargemVendaVista.Leave += new System.EventHandler(this.txbMargemVendaVista_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(137, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 100;
            this.label5.Text = "Margem (Markup)";
            // 
            // txbPrecoVendaVista
            // 
            this.txbPrecoVendaVista.Location = new System.Drawing.Point(372, 18);
            this.txbPrecoVendaVista.Name = "txbPrecoVendaVista";
            this.txbPrecoVendaVista.Size = new System.Drawing.Size(75, 20);
            this.txbPrecoVendaVista.TabIndex = 3;
            this.txbPrecoVendaVista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbPrecoVenda_KeyDown);
            this.txbPrecoVendaVista.Leave += new System.EventHandler(this.txbPrecoVenda_Leave);
            // 
            // txbPrecoCusto
            // 
            this.txbPrecoCusto.BackColor = System.Drawing.Color.White;
            this.txbPrecoCusto.Enabled = false;
            this.txbPrecoCusto.Location = new System.Drawing.Point(74, 18);
            this.txbPrecoCusto.Name = "txbPrecoCusto";
            this.txbPrecoCusto.Size = new System.Drawing.Size(61, 20);
            this.txbPrecoCusto.TabIndex = 1;
            // 
            // lblPrecoVendaVista
            // 
            this.lblPrecoVendaVista.AutoSize = true;
            this.lblPrecoVendaVista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPrecoVendaVista.Location = new System.Drawing.Point(301, 22);
            this.lblPrecoVendaVista.Name = "lblPrecoVendaVista";
            this.lblPrecoVendaVista.Size = new System.Drawing.Size(69, 13);
            this.lblPrecoVendaVista.TabIndex = 98;
            this.lblPrecoVendaVista.Text = "Preço Venda";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 98;
            this.label2.Text = "Preço Custo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(251, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 25);
            this.label4.TabIndex = 602;
            this.label4.Text = "Alterar Preço";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(10, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 103;
            this.label3.Text = "Quantidade ";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.groupBox2.Controls.Add(this.txbQuantidadeEntrada);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(12, 169);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(159, 40);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Entrada";
            // 
            // txbQuantidadeEntrada
            // 
            this.txbQuantidadeEntrada.BackColor = System.Drawing.Color.White;
            this.txbQuantidadeEntrada.Enabled = false;
            this.txbQuantidadeEntrada.Location = new System.Drawing.Point(73, 13);
            this.txbQuantidadeEntrada.Name = "txbQuantidadeEntrada";
            this.txbQuantidadeEntrada.Size = new System.Drawing.Size(62, 20);
            this.txbQuantidadeEntrada.TabIndex = 102;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.txbCodTributacao);
            this.groupBox3.Controls.Add(this.txbNomeTributacao);
            this.groupBox3.Controls.Add(this.txbDescricaoNCM);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.txbNCM);
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(12, 215);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(597, 87);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dados Fiscais";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(5, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 139;
            this.label15.Text = "Tributação";
            // 
            // txbCodTributacao
            // 
            this.txbCodTributacao.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodTributacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodTributacao.Enabled = false;
            this.txbCodTributacao.Location = new System.Drawing.Point(64, 49);
            this.txbCodTributacao.Name = "txbCodTributacao";
            this.txbCodTributacao.Size = new System.Drawing.Size(53, 20);
            this.txbCodTributacao.TabIndex = 136;
            // 
            // txbNomeTributacao
            // 
            this.txbNomeTributacao.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeTributacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeTributacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeTributacao.Location = new System.Drawing.Point(117, 49);
            this.txbNomeTributacao.Name = "txbNomeTributacao";
            this.txbNomeTributacao.Size = new System.Drawing.Size(313, 20);
            this.txbNomeTributacao.TabIndex = 13;
            this.txbNomeTributacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeTributacao_KeyDown);
            // 
            // txbDescricaoNCM
            // 
            this.txbDescricaoNCM.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbDescricaoNCM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoNCM.Enabled = false;
            this.txbDescricaoNCM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbDescricaoNCM.Location = new System.Drawing.Point(154, 23);
            this.txbDescricaoNCM.Name = "txbDescricaoNCM";
            this.txbDescricaoNCM.Size = new System.Drawing.Size(276, 20);
            this.txbDescricaoNCM.TabIndex = 133;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(27, 26);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(31, 13);
            this.label16.TabIndex = 135;
            this.label16.Text = "NCM";
            // 
            // txbNCM
            // 
            this.txbNCM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNCM.Location = new System.Drawing.Point(64, 23);
            this.txbNCM.Name = "txbNCM";
            this.txbNCM.Size = new System.Drawing.Size(92, 20);
            this.txbNCM.TabIndex = 12;
            this.txbNCM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNCM_KeyDown);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(469, 24);
            this.menuStrip1.TabIndex = 603;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salvarToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.salvarToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // groupValidade
            // 
            this.groupValidade.Controls.Add(this.txbDataValidade);
            this.groupValidade.Controls.Add(this.label7);
            this.groupValidade.Controls.Add(this.label6);
            this.groupValidade.Controls.Add(this.txbLote);
            this.groupValidade.Location = new System.Drawing.Point(177, 169);
            this.groupValidade.Name = "groupValidade";
            this.groupValidade.Size = new System.Drawing.Size(276, 40);
            this.groupValidade.TabIndex = 8;
            this.groupValidade.TabStop = false;
            this.groupValidade.Text = "Validade";
            // 
            // txbDataValidade
            // 
            this.txbDataValidade.Location = new System.Drawing.Point(170, 14);
            this.txbDataValidade.Name = "txbDataValidade";
            this.txbDataValidade.Size = new System.Drawing.Size(100, 20);
            this.txbDataValidade.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(97, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Data Validade";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Lote";
            // 
            // txbLote
            // 
            this.txbLote.Location = new System.Drawing.Point(32, 14);
            this.txbLote.MaxLength = 10;
            this.txbLote.Name = "txbLote";
            this.txbLote.Size = new System.Drawing.Size(62, 20);
            this.txbLote.TabIndex = 9;
            // 
            // btnCancelarEntrada
            // 
            this.btnCancelarEntrada.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancelarEntrada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarEntrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelarEntrada.ForeColor = System.Drawing.Color.White;
            this.btnCancelarEntrada.Location = new System.Drawing.Point(11, 308);
            this.btnCancelarEntrada.Name = "btnCancelarEntrada";
            this.btnCancelarEntrada.Size = new System.Drawing.Size(260, 38);
            this.btnCancelarEntrada.TabIndex = 605;
            this.btnCancelarEntrada.Text = "Cancelar Entrada";
            this.btnCancelarEntrada.UseVisualStyleBackColor = false;
            this.btnCancelarEntrada.Click += new System.EventHandler(this.btnCancelarEntrada_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(-6, -8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(635, 58);
            this.panel2.TabIndex = 606;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.label8);
            this.panel1.Location = new System.Drawing.Point(193, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(56, 47);
            this.panel1.TabIndex = 607;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(185, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 25);
            this.label8.TabIndex = 602;
            this.label8.Text = "Alterar Preço";
            // 
            // txbMargemVendaPrazo
            // 
            this.txbMargemVendaPrazo.BackColor = System.Drawing.Color.White;
            this.txbMargemVendaPrazo.Location = new System.Drawing.Point(230, 44);
            this.txbMargemVendaPrazo.Name = "txbMargemVendaPrazo";
            this.txbMargemVendaPrazo.Size = new System.Drawing.Size(62, 20);
            this.txbMargemVendaPrazo.TabIndex = 5;
            this.txbMargemVendaPrazo.Leave += new System.EventHandler(this.txbMargemVendaPrazo_Leave);
            // 
            // lblMargemVendaPrazo
            // 
            this.lblMargemVendaPrazo.AutoSize = true;
            this.lblMargemVendaPrazo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblMargemVendaPrazo.Location = new System.Drawing.Point(137, 48);
            this.lblMargemVendaPrazo.Name = "lblMargemVendaPrazo";
            this.lblMargemVendaPrazo.Size = new System.Drawing.Size(90, 13);
            this.lblMargemVendaPrazo.TabIndex = 105;
            this.lblMargemVendaPrazo.Text = "Margem (Markup)";
            // 
            // txbPrecoVendaPrazo
            // 
            this.txbPrecoVendaPrazo.Location = new System.Drawing.Point(372, 44);
            this.txbPrecoVendaPrazo.Name = "txbPrecoVendaPrazo";
            this.txbPrecoVendaPrazo.Size = new System.Drawing.Size(75, 20);
            this.txbPrecoVendaPrazo.TabIndex = 6;
            this.txbPrecoVendaPrazo.Leave += new System.EventHandler(this.txbPrecoVendaPrazo_Leave);
            // 
            // lblPrecoVendaPrazo
            // 
            this.lblPrecoVendaPrazo.AutoSize = true;
            this.lblPrecoVendaPrazo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPrecoVendaPrazo.Location = new System.Drawing.Point(301, 48);
            this.lblPrecoVendaPrazo.Name = "lblPrecoVendaPrazo";
            this.lblPrecoVendaPrazo.Size = new System.Drawing.Size(65, 13);
            this.lblPrecoVendaPrazo.TabIndex = 104;
            this.lblPrecoVendaPrazo.Text = "Preço Prazo";
            // 
            // txbMargemRealVendaPrazo
            // 
            this.txbMargemRealVendaPrazo.BackColor = System.Drawing.Color.White;
            this.txbMargemRealVendaPrazo.Enabled = false;
            this.txbMargemRealVendaPrazo.Location = new System.Drawing.Point(523, 44);
            this.txbMargemRealVendaPrazo.Name = "txbMargemRealVendaPrazo";
            this.txbMargemRealVendaPrazo.Size = new System.Drawing.Size(67, 20);
            this.txbMargemRealVendaPrazo.TabIndex = 7;
            // 
            // lblMargemRealPrazo
            // 
            this.lblMargemRealPrazo.AutoSize = true;
            this.lblMargemRealPrazo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblMargemRealPrazo.ForeColor = System.Drawing.Color.Black;
            this.lblMargemRealPrazo.Location = new System.Drawing.Point(453, 48);
            this.lblMargemRealPrazo.Name = "lblMargemRealPrazo";
            this.lblMargemRealPrazo.Size = new System.Drawing.Size(70, 13);
            this.lblMargemRealPrazo.TabIndex = 635;
            this.lblMargemRealPrazo.Text = "Margem Real";
            // 
            // txbMargemRealVenda
            // 
            this.txbMargemRealVenda.BackColor = System.Drawing.Color.White;
            this.txbMargemRealVenda.Enabled = false;
            this.txbMargemRealVenda.Location = new System.Drawing.Point(523, 18);
            this.txbMargemRealVenda.Name = "txbMargemRealVenda";
            this.txbMargemRealVenda.Size = new System.Drawing.Size(67, 20);
            this.txbMargemRealVenda.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(453, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 13);
            this.label24.TabIndex = 633;
            this.label24.Text = "Margem Real";
            // 
            // AlteraPrecoEntradaMercadoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(621, 358);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelarEntrada);
            this.Controls.Add(this.groupValidade);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbCodProdutoXML);
            this.Controls.Add(this.txbNomeProdutoXML);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlteraPrecoEntradaMercadoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Altera Preço Entrada de Mercadoria";
            this.Load += new System.EventHandler(this.AlteraPrecoEntradaMercadoria_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AlteraPrecoEntradaMercadoria_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlteraPrecoEntradaMercadoria_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupValidade.ResumeLayout(false);
            this.groupValidade.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbCodProdutoXML;
        private System.Windows.Forms.TextBox txbNomeProdutoXML;
        private System.Windows.Forms.GroupBox groupBox1;
        private Principal.txtValor txbMargemVendaVista;
        private System.Windows.Forms.Label label5;
        private Principal.txtValor txbPrecoVendaVista;
        private Principal.txtValor txbPrecoCusto;
        private System.Windows.Forms.Label lblPrecoVendaVista;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private Principal.txtValor txbQuantidadeEntrada;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txbCodTributacao;
        private System.Windows.Forms.TextBox txbNomeTributacao;
        private System.Windows.Forms.TextBox txbDescricaoNCM;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbNCM;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupValidade;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbLote;
        private System.Windows.Forms.Button btnCancelarEntrada;
        private Principal.Classes_TextBox.txtDataBranco txbDataValidade;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private Principal.txtValor txbMargemVendaPrazo;
        private System.Windows.Forms.Label lblMargemVendaPrazo;
        private Principal.txtValor txbPrecoVendaPrazo;
        private System.Windows.Forms.Label lblPrecoVendaPrazo;
        private Principal.txtValor txbMargemRealVendaPrazo;
        private System.Windows.Forms.Label lblMargemRealPrazo;
        private Principal.txtValor txbMargemRealVenda;
        private System.Windows.Forms.Label label24;
    }
}
