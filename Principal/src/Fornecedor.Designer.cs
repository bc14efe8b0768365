namespace Principal
{
    partial class Fornecedor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fornecedor));
            this.Principal = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.txbNumeroEndereco = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbEndereco = new System.Windows.Forms.TextBox();
            this.txbComplemento = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbBairro = new System.Windows.Forms.TextBox();
            this.txbNomeCidade = new System.Windows.Forms.TextBox();
            this.txbCodCidade = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txbCEP = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbUF = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbCodPlanoContas = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txbCodCentroCusto = new System.Windows.Forms.TextBox();
            this.txbDescricaoCentroCusto = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txbDescricaoPlanoContas = new System.Windows.Forms.TextBox();
            this.btnConsultar = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.txbCodTipoContribuinte = new System.Windows.Forms.TextBox();
            this.btnCadTipoContribuinte = new System.Windows.Forms.Button();
            this.txbNomeTipoContribuinte = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbContribuinteICMS = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblRGIE = new System.Windows.Forms.Label();
            this.lblCPFCNPJ = new System.Windows.Forms.Label();
            this.txbRg = new txtInteiro();
            this.txbCpf = new System.Windows.Forms.MaskedTextBox();
            this.radioJuridica = new System.Windows.Forms.RadioButton();
            this.radioFisica = new System.Windows.Forms.RadioButton();
            this.txbEmail = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txbCelular = new System.Windows.Forms.MaskedTextBox();
            this.txbTelefone = new System.Windows.Forms.MaskedTextBox();
            this.txbNome = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txbApelido = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.menuCliente = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.chkInativo = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolGravar = new System.Windows.Forms.ToolStripButton();
            this.toolBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolExcluir = new System.Windows.Forms.ToolStripButton();
            this.toolLimpar = new System.Windows.Forms.ToolStripButton();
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
            this.panel4 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.Principal.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuCliente.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Principal
            // 
            this.Principal.Controls.Add(this.tabPage1);
            this.Principal.Location = new System.Drawing.Point(18, 76);
            this.Principal.Name = "Principal";
            this.Principal.SelectedIndex = 0;
            this.Principal.Size = new System.Drawing.Size(646, 459);
            this.Principal.TabIndex = 2;
            this.Principal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Principal_KeyDown);
            this.Principal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Principal_MouseClick);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.panel6);
            this.tabPage1.Controls.Add(this.txbCodPlanoContas);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txbCodCentroCusto);
            this.tabPage1.Controls.Add(this.txbDescricaoCentroCusto);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.txbDescricaoPlanoContas);
            this.tabPage1.Controls.Add(this.btnConsultar);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.txbEmail);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txbCelular);
            this.tabPage1.Controls.Add(this.txbTelefone);
            this.tabPage1.Controls.Add(this.txbNome);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txbApelido);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(638, 433);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Principal";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel6.Controls.Add(this.button1);
            this.panel6.Controls.Add(this.txbNumeroEndereco);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.txbEndereco);
            this.panel6.Controls.Add(this.txbComplemento);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.txbBairro);
            this.panel6.Controls.Add(this.txbNomeCidade);
            this.panel6.Controls.Add(this.txbCodCidade);
            this.panel6.Controls.Add(this.label16);
            this.panel6.Controls.Add(this.txbCEP);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Controls.Add(this.label21);
            this.panel6.Controls.Add(this.cmbUF);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Location = new System.Drawing.Point(15, 139);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(597, 108);
            this.panel6.TabIndex = 10;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.button1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button1.Location = new System.Drawing.Point(549, 29);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 20);
            this.button1.TabIndex = 142;
            this.button1.Text = "CAD";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // txbNumeroEndereco
            // 
            this.txbNumeroEndereco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNumeroEndereco.Location = new System.Drawing.Point(93, 78);
            this.txbNumeroEndereco.MaxLength = 30;
            this.txbNumeroEndereco.Name = "txbNumeroEndereco";
            this.txbNumeroEndereco.Size = new System.Drawing.Size(60, 20);
            this.txbNumeroEndereco.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(37, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 53;
            this.label5.Text = "Endereço";
            // 
            // txbEndereco
            // 
            this.txbEndereco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEndereco.Location = new System.Drawing.Point(93, 54);
            this.txbEndereco.MaxLength = 50;
            this.txbEndereco.Name = "txbEndereco";
            this.txbEndereco.Size = new System.Drawing.Size(312, 20);
            this.txbEndereco.TabIndex = 14;
            // 
            // txbComplemento
            // 
            this.txbComplemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbComplemento.Location = new System.Drawing.Point(227, 78);
            this.txbComplemento.MaxLength = 80;
            this.txbComplemento.Name = "txbComplemento";
            this.txbComplemento.Size = new System.Drawing.Size(359, 20);
            this.txbComplemento.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(409, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "Bairro";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(154, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 196;
            this.label1.Text = "Complemento";
            // 
            // txbBairro
            // 
            this.txbBairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBairro.Location = new System.Drawing.Point(446, 55);
            this.txbBairro.MaxLength = 60;
            this.txbBairro.Name = "txbBairro";
            this.txbBairro.Size = new System.Drawing.Size(141, 20);
            this.txbBairro.TabIndex = 15;
            // 
            // txbNomeCidade
            // 
            this.txbNomeCidade.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCidade.Location = new System.Drawing.Point(285, 30);
            this.txbNomeCidade.Name = "txbNomeCidade";
            this.txbNomeCidade.Size = new System.Drawing.Size(301, 20);
            this.txbNomeCidade.TabIndex = 13;
            this.txbNomeCidade.Leave += new System.EventHandler(this.txbNomeCidade_Leave_1);
            // 
            // txbCodCidade
            // 
            this.txbCodCidade.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCidade.Enabled = false;
            this.txbCodCidade.Location = new System.Drawing.Point(232, 30);
            this.txbCodCidade.Name = "txbCodCidade";
            this.txbCodCidade.Size = new System.Drawing.Size(53, 20);
            this.txbCodCidade.TabIndex = 140;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(191, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 143;
            this.label16.Text = "Cidade";
            // 
            // txbCEP
            // 
            this.txbCEP.Location = new System.Drawing.Point(93, 5);
            this.txbCEP.Mask = "99.999-999";
            this.txbCEP.Name = "txbCEP";
            this.txbCEP.Size = new System.Drawing.Size(90, 20);
            this.txbCEP.TabIndex = 11;
            this.txbCEP.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txbCEP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCEP_KeyDown);
            this.txbCEP.Leave += new System.EventHandler(this.txbCEP_Leave_1);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(62, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 194;
            this.label4.Text = "CEP";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(69, 33);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(21, 13);
            this.label21.TabIndex = 186;
            this.label21.Text = "UF";
            // 
            // cmbUF
            // 
            this.cmbUF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUF.FormattingEnabled = true;
            this.cmbUF.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AP",
            "AM",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MT",
            "MS",
            "MG",
            "PA",
            "PB",
            "PR",
            "PE",
            "PI",
            "RJ",
            "RN",
            "RS",
            "RO",
            "RR",
            "SC",
            "SP",
            "SE",
            "TO"});
            this.cmbUF.Location = new System.Drawing.Point(93, 29);
            this.cmbUF.Name = "cmbUF";
            this.cmbUF.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbUF.Size = new System.Drawing.Size(90, 21);
            this.cmbUF.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(46, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 192;
            this.label3.Text = "Número";
            // 
            // txbCodPlanoContas
            // 
            this.txbCodPlanoContas.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodPlanoContas.Enabled = false;
            this.txbCodPlanoContas.Location = new System.Drawing.Point(108, 363);
            this.txbCodPlanoContas.Name = "txbCodPlanoContas";
            this.txbCodPlanoContas.Size = new System.Drawing.Size(84, 20);
            this.txbCodPlanoContas.TabIndex = 215;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.HotTrack;
            this.button3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button3.Location = new System.Drawing.Point(425, 389);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 20);
            this.button3.TabIndex = 214;
            this.button3.Text = "CAD";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.Location = new System.Drawing.Point(33, 367);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 216;
            this.label12.Text = "Plano Contas";
            // 
            // txbCodCentroCusto
            // 
            this.txbCodCentroCusto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCentroCusto.Enabled = false;
            this.txbCodCentroCusto.Location = new System.Drawing.Point(108, 389);
            this.txbCodCentroCusto.Name = "txbCodCentroCusto";
            this.txbCodCentroCusto.Size = new System.Drawing.Size(56, 20);
            this.txbCodCentroCusto.TabIndex = 217;
            // 
            // txbDescricaoCentroCusto
            // 
            this.txbDescricaoCentroCusto.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoCentroCusto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoCentroCusto.Location = new System.Drawing.Point(164, 389);
            this.txbDescricaoCentroCusto.Name = "txbDescricaoCentroCusto";
            this.txbDescricaoCentroCusto.Size = new System.Drawing.Size(301, 20);
            this.txbDescricaoCentroCusto.TabIndex = 25;
            this.txbDescricaoCentroCusto.Leave += new System.EventHandler(this.txbDescricaoCentroCusto_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label14.Location = new System.Drawing.Point(35, 393);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 13);
            this.label14.TabIndex = 218;
            this.label14.Text = "Centro Custo";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.HotTrack;
            this.button2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button2.Location = new System.Drawing.Point(425, 363);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 20);
            this.button2.TabIndex = 213;
            this.button2.Text = "CAD";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // txbDescricaoPlanoContas
            // 
            this.txbDescricaoPlanoContas.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoPlanoContas.Location = new System.Drawing.Point(192, 363);
            this.txbDescricaoPlanoContas.Name = "txbDescricaoPlanoContas";
            this.txbDescricaoPlanoContas.Size = new System.Drawing.Size(273, 20);
            this.txbDescricaoPlanoContas.TabIndex = 24;
            this.txbDescricaoPlanoContas.Leave += new System.EventHandler(this.txbDescricaoPlanoContas_Leave);
            // 
            // btnConsultar
            // 
            this.btnConsultar.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnConsultar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsultar.ForeColor = System.Drawing.Color.White;
            this.btnConsultar.Location = new System.Drawing.Point(415, 71);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(75, 62);
            this.btnConsultar.TabIndex = 206;
            this.btnConsultar.Text = "Consultar CNPJ";
            this.btnConsultar.UseVisualStyleBackColor = false;
            this.btnConsultar.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.txbCodTipoContribuinte);
            this.panel3.Controls.Add(this.btnCadTipoContribuinte);
            this.panel3.Controls.Add(this.txbNomeTipoContribuinte);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.cmbContribuinteICMS);
            this.panel3.Location = new System.Drawing.Point(108, 308);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(504, 49);
            this.panel3.TabIndex = 21;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(153, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(87, 13);
            this.label11.TabIndex = 194;
            this.label11.Text = "Tipo Contribuinte";
            // 
            // txbCodTipoContribuinte
            // 
            this.txbCodTipoContribuinte.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodTipoContribuinte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodTipoContribuinte.Enabled = false;
            this.txbCodTipoContribuinte.Location = new System.Drawing.Point(156, 23);
            this.txbCodTipoContribuinte.Name = "txbCodTipoContribuinte";
            this.txbCodTipoContribuinte.Size = new System.Drawing.Size(53, 20);
            this.txbCodTipoContribuinte.TabIndex = 192;
            // 
            // btnCadTipoContribuinte
            // 
            this.btnCadTipoContribuinte.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnCadTipoContribuinte.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCadTipoContribuinte.Location = new System.Drawing.Point(386, 23);
            this.btnCadTipoContribuinte.Name = "btnCadTipoContribuinte";
            this.btnCadTipoContribuinte.Size = new System.Drawing.Size(40, 20);
            this.btnCadTipoContribuinte.TabIndex = 193;
            this.btnCadTipoContribuinte.Text = "CAD";
            this.btnCadTipoContribuinte.UseVisualStyleBackColor = false;
            this.btnCadTipoContribuinte.Click += new System.EventHandler(this.btnCadTipoContribuinte_Click);
            // 
            // txbNomeTipoContribuinte
            // 
            this.txbNomeTipoContribuinte.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeTipoContribuinte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeTipoContribuinte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeTipoContribuinte.Location = new System.Drawing.Point(209, 23);
            this.txbNomeTipoContribuinte.Name = "txbNomeTipoContribuinte";
            this.txbNomeTipoContribuinte.Size = new System.Drawing.Size(217, 20);
            this.txbNomeTipoContribuinte.TabIndex = 23;
            this.txbNomeTipoContribuinte.Leave += new System.EventHandler(this.txbNomeTipoContribuinte_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(11, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 13);
            this.label10.TabIndex = 53;
            this.label10.Text = "Contribuinte ICMS";
            // 
            // cmbContribuinteICMS
            // 
            this.cmbContribuinteICMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContribuinteICMS.FormattingEnabled = true;
            this.cmbContribuinteICMS.Items.AddRange(new object[] {
            "CONTRIBUINTE",
            "ISENTO",
            "NÃO CONTRIBUINTE"});
            this.cmbContribuinteICMS.Location = new System.Drawing.Point(12, 23);
            this.cmbContribuinteICMS.Name = "cmbContribuinteICMS";
            this.cmbContribuinteICMS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbContribuinteICMS.Size = new System.Drawing.Size(129, 21);
            this.cmbContribuinteICMS.TabIndex = 22;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.lblRGIE);
            this.panel2.Controls.Add(this.lblCPFCNPJ);
            this.panel2.Controls.Add(this.txbRg);
            this.panel2.Controls.Add(this.txbCpf);
            this.panel2.Controls.Add(this.radioJuridica);
            this.panel2.Controls.Add(this.radioFisica);
            this.panel2.Location = new System.Drawing.Point(103, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(301, 62);
            this.panel2.TabIndex = 5;
            // 
            // lblRGIE
            // 
            this.lblRGIE.AutoSize = true;
            this.lblRGIE.ForeColor = System.Drawing.SystemColors.Control;
            this.lblRGIE.Location = new System.Drawing.Point(103, 38);
            this.lblRGIE.Name = "lblRGIE";
            this.lblRGIE.Size = new System.Drawing.Size(23, 13);
            this.lblRGIE.TabIndex = 75;
            this.lblRGIE.Text = "RG";
            // 
            // lblCPFCNPJ
            // 
            this.lblCPFCNPJ.AutoSize = true;
            this.lblCPFCNPJ.ForeColor = System.Drawing.SystemColors.Control;
            this.lblCPFCNPJ.Location = new System.Drawing.Point(99, 11);
            this.lblCPFCNPJ.Name = "lblCPFCNPJ";
            this.lblCPFCNPJ.Size = new System.Drawing.Size(27, 13);
            this.lblCPFCNPJ.TabIndex = 74;
            this.lblCPFCNPJ.Text = "CPF";
            // 
            // txbRg
            // 
            this.txbRg.Location = new System.Drawing.Point(132, 34);
            this.txbRg.Name = "txbRg";
            this.txbRg.Size = new System.Drawing.Size(134, 20);
            this.txbRg.TabIndex = 9;
            this.txbRg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txbCpf
            // 
            this.txbCpf.Location = new System.Drawing.Point(132, 8);
            this.txbCpf.Mask = "000.000.000-00";
            this.txbCpf.Name = "txbCpf";
            this.txbCpf.Size = new System.Drawing.Size(134, 20);
            this.txbCpf.TabIndex = 8;
            this.txbCpf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCpf_KeyDown);
            this.txbCpf.Leave += new System.EventHandler(this.txbCpf_Leave);
            // 
            // radioJuridica
            // 
            this.radioJuridica.AutoSize = true;
            this.radioJuridica.ForeColor = System.Drawing.SystemColors.Control;
            this.radioJuridica.Location = new System.Drawing.Point(10, 35);
            this.radioJuridica.Name = "radioJuridica";
            this.radioJuridica.Size = new System.Drawing.Size(61, 17);
            this.radioJuridica.TabIndex = 7;
            this.radioJuridica.Text = "Juridica";
            this.radioJuridica.UseVisualStyleBackColor = true;
            this.radioJuridica.Click += new System.EventHandler(this.radioJuridica_Click);
            // 
            // radioFisica
            // 
            this.radioFisica.AutoSize = true;
            this.radioFisica.Checked = true;
            this.radioFisica.ForeColor = System.Drawing.SystemColors.Control;
            this.radioFisica.Location = new System.Drawing.Point(10, 10);
            this.radioFisica.Name = "radioFisica";
            this.radioFisica.Size = new System.Drawing.Size(54, 17);
            this.radioFisica.TabIndex = 6;
            this.radioFisica.TabStop = true;
            this.radioFisica.Text = "Física";
            this.radioFisica.UseVisualStyleBackColor = true;
            this.radioFisica.Click += new System.EventHandler(this.radioFisica_Click);
            // 
            // txbEmail
            // 
            this.txbEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txbEmail.Location = new System.Drawing.Point(108, 282);
            this.txbEmail.Name = "txbEmail";
            this.txbEmail.Size = new System.Drawing.Size(382, 20);
            this.txbEmail.TabIndex = 20;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(73, 285);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 13);
            this.label15.TabIndex = 80;
            this.label15.Text = "Email";
            // 
            // txbCelular
            // 
            this.txbCelular.Location = new System.Drawing.Point(301, 253);
            this.txbCelular.Name = "txbCelular";
            this.txbCelular.Size = new System.Drawing.Size(189, 20);
            this.txbCelular.TabIndex = 19;
            // 
            // txbTelefone
            // 
            this.txbTelefone.Location = new System.Drawing.Point(108, 253);
            this.txbTelefone.Name = "txbTelefone";
            this.txbTelefone.Size = new System.Drawing.Size(132, 20);
            this.txbTelefone.TabIndex = 18;
            // 
            // txbNome
            // 
            this.txbNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNome.Location = new System.Drawing.Point(103, 13);
            this.txbNome.Name = "txbNome";
            this.txbNome.Size = new System.Drawing.Size(382, 20);
            this.txbNome.TabIndex = 3;
            this.txbNome.Leave += new System.EventHandler(this.txbNome_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(23, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 13);
            this.label19.TabIndex = 75;
            this.label19.Text = "Nome / Razão";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(256, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 61;
            this.label8.Text = "Celular";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(56, 256);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 58;
            this.label7.Text = "Telefone";
            // 
            // txbApelido
            // 
            this.txbApelido.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbApelido.Location = new System.Drawing.Point(103, 46);
            this.txbApelido.Name = "txbApelido";
            this.txbApelido.Size = new System.Drawing.Size(382, 20);
            this.txbApelido.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Apelido / Fantasia";
            // 
            // menuCliente
            // 
            this.menuCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuCliente.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuCliente.Location = new System.Drawing.Point(0, 0);
            this.menuCliente.Name = "menuCliente";
            this.menuCliente.Size = new System.Drawing.Size(685, 24);
            this.menuCliente.TabIndex = 26;
            this.menuCliente.Text = "menuCliente";
            this.menuCliente.Visible = false;
            this.menuCliente.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuCliente_ItemClicked);
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.buscarToolStripMenuItem,
            this.excluirToolStripMenuItem,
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
            this.salvarToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new System.EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // buscarToolStripMenuItem
            // 
            this.buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
            this.buscarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.buscarToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.buscarToolStripMenuItem.Text = "Buscar";
            this.buscarToolStripMenuItem.Click += new System.EventHandler(this.buscarToolStripMenuItem_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            this.sairToolStripMenuItem.Click += new System.EventHandler(this.sairToolStripMenuItem_Click);
            // 
            // txbCodigo
            // 
            this.txbCodigo.Location = new System.Drawing.Point(62, 8);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new System.Drawing.Size(100, 20);
            this.txbCodigo.TabIndex = 1;
            this.txbCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new System.EventHandler(this.txbCodigo_Leave);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txbCodigo);
            this.panel1.Location = new System.Drawing.Point(18, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(646, 34);
            this.panel1.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.Control;
            this.label9.Location = new System.Drawing.Point(16, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 71;
            this.label9.Text = "Código";
            // 
            // chkInativo
            // 
            this.chkInativo.AutoSize = true;
            this.chkInativo.Location = new System.Drawing.Point(549, 14);
            this.chkInativo.Name = "chkInativo";
            this.chkInativo.Size = new System.Drawing.Size(115, 17);
            this.chkInativo.TabIndex = 300;
            this.chkInativo.Text = "Fornecedor Inativo";
            this.chkInativo.UseVisualStyleBackColor = true;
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
            this.toolStrip1.Location = new System.Drawing.Point(3, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(143, 25);
            this.toolStrip1.TabIndex = 189;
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
            this.toolBuscar.Click += new System.EventHandler(this.buscarToolStripMenuItem_Click);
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
            this.toolLimpar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLimpar.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new System.Drawing.Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new System.EventHandler(this.toolLimpar_Click);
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
            this.statusStrip1.Location = new System.Drawing.Point(2, 538);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(277, 22);
            this.statusStrip1.TabIndex = 190;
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
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(682, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(25, 559);
            this.panel4.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 144);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 160);
            this.label13.TabIndex = 1;
            this.label13.Text = "F\r\nO\r\nR\r\nN\r\nE\r\nC\r\nE\r\nD\r\nO\r\nR";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Fornecedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(707, 559);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.chkInativo);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.Principal);
            this.Controls.Add(this.menuCliente);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Fornecedor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fornecedor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Fornecedor_FormClosing);
            this.Load += new System.EventHandler(this.Fornecedor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fornecedor_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Fornecedor_KeyPress);
            this.Principal.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuCliente.ResumeLayout(false);
            this.menuCliente.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl Principal;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txbEmail;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.MaskedTextBox txbCelular;
        private System.Windows.Forms.MaskedTextBox txbTelefone;
        private System.Windows.Forms.TextBox txbNome;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton radioJuridica;
        private System.Windows.Forms.RadioButton radioFisica;
        private System.Windows.Forms.MaskedTextBox txbCpf;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbApelido;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuStrip menuCliente;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkInativo;
        private txtInteiro txbRg;
        private System.Windows.Forms.Label lblCPFCNPJ;
        private System.Windows.Forms.Label lblRGIE;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbContribuinteICMS;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txbCodTipoContribuinte;
        private System.Windows.Forms.Button btnCadTipoContribuinte;
        private System.Windows.Forms.TextBox txbNomeTipoContribuinte;
        private System.Windows.Forms.Button btnConsultar;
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
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txbCodPlanoContas;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txbCodCentroCusto;
        private System.Windows.Forms.TextBox txbDescricaoCentroCusto;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txbDescricaoPlanoContas;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txbNumeroEndereco;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbEndereco;
        private System.Windows.Forms.TextBox txbComplemento;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbBairro;
        private System.Windows.Forms.TextBox txbNomeCidade;
        private System.Windows.Forms.TextBox txbCodCidade;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MaskedTextBox txbCEP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbUF;
        private System.Windows.Forms.Label label3;
    }
}
