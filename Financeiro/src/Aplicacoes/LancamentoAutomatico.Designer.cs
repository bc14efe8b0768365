using Principal;
namespace Financeiro.Aplicacoes
{
    partial class LancamentoAutomatico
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LancamentoAutomatico));
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelPersonalizado19 = new PanelPersonalizado();
            this.btnTodosMeses = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkDezembro = new System.Windows.Forms.CheckBox();
            this.chkNovembro = new System.Windows.Forms.CheckBox();
            this.chkOutubro = new System.Windows.Forms.CheckBox();
            this.chkSetembro = new System.Windows.Forms.CheckBox();
            this.chkAgosto = new System.Windows.Forms.CheckBox();
            this.chkJulho = new System.Windows.Forms.CheckBox();
            this.chkJunho = new System.Windows.Forms.CheckBox();
            this.chkMaio = new System.Windows.Forms.CheckBox();
            this.chkAbril = new System.Windows.Forms.CheckBox();
            this.chkMarco = new System.Windows.Forms.CheckBox();
            this.chkFevereiro = new System.Windows.Forms.CheckBox();
            this.chkJaneiro = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txbDiaMes = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbFimPeriodo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txbInicioPeriodo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txbPrecoTotalServico = new Principal.txtValor();
            this.txbQuantidadeServico = new Principal.txtQtd();
            this.label6 = new System.Windows.Forms.Label();
            this.txbPrecoUnitarioServico = new Principal.txtValor();
            this.label3 = new System.Windows.Forms.Label();
            this.txbComplemento = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvServico = new System.Windows.Forms.DataGridView();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Complemento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PecoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPersonalizado21 = new PanelPersonalizado();
            this.label29 = new System.Windows.Forms.Label();
            this.txbBuscaServico = new System.Windows.Forms.TextBox();
            this.txbNomeServico = new System.Windows.Forms.TextBox();
            this.txbCodServico = new System.Windows.Forms.TextBox();
            this.btnInserirServico = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelPersonalizado19.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServico)).BeginInit();
            this.panelPersonalizado21.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Location = new System.Drawing.Point(110, 37);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(209, 20);
            this.txbNomeCliente.TabIndex = 0;
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbNomeCliente_Leave);
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(61, 37);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 126;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(17, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 127;
            this.label2.Text = "Cliente";
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado19.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panelPersonalizado19.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado19.BorderWidth = 1;
            this.panelPersonalizado19.Controls.Add(this.label8);
            this.panelPersonalizado19.Controls.Add(this.btnTodosMeses);
            this.panelPersonalizado19.Controls.Add(this.groupBox2);
            this.panelPersonalizado19.Controls.Add(this.groupBox1);
            this.panelPersonalizado19.Controls.Add(this.label10);
            this.panelPersonalizado19.Controls.Add(this.txbPrecoTotalServico);
            this.panelPersonalizado19.Controls.Add(this.txbQuantidadeServico);
            this.panelPersonalizado19.Controls.Add(this.label6);
            this.panelPersonalizado19.Controls.Add(this.txbPrecoUnitarioServico);
            this.panelPersonalizado19.Controls.Add(this.label3);
            this.panelPersonalizado19.Controls.Add(this.txbComplemento);
            this.panelPersonalizado19.Controls.Add(this.label1);
            this.panelPersonalizado19.Controls.Add(this.dgvServico);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.Controls.Add(this.txbBuscaServico);
            this.panelPersonalizado19.Controls.Add(this.txbNomeServico);
            this.panelPersonalizado19.Controls.Add(this.txbCodServico);
            this.panelPersonalizado19.Controls.Add(this.btnInserirServico);
            this.panelPersonalizado19.Controls.Add(this.label11);
            this.panelPersonalizado19.CornerRadius = 20;
            this.panelPersonalizado19.Location = new System.Drawing.Point(12, 83);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new System.Drawing.Size(776, 355);
            this.panelPersonalizado19.TabIndex = 1;
            // 
            // btnTodosMeses
            // 
            this.btnTodosMeses.Location = new System.Drawing.Point(13, 156);
            this.btnTodosMeses.Name = "btnTodosMeses";
            this.btnTodosMeses.Size = new System.Drawing.Size(62, 64);
            this.btnTodosMeses.TabIndex = 150;
            this.btnTodosMeses.Text = "Todos";
            this.btnTodosMeses.UseVisualStyleBackColor = true;
            this.btnTodosMeses.Click += new System.EventHandler(this.btnTodosMeses_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkDezembro);
            this.groupBox2.Controls.Add(this.chkNovembro);
            this.groupBox2.Controls.Add(this.chkOutubro);
            this.groupBox2.Controls.Add(this.chkSetembro);
            this.groupBox2.Controls.Add(this.chkAgosto);
            this.groupBox2.Controls.Add(this.chkJulho);
            this.groupBox2.Controls.Add(this.chkJunho);
            this.groupBox2.Controls.Add(this.chkMaio);
            this.groupBox2.Controls.Add(this.chkAbril);
            this.groupBox2.Controls.Add(this.chkMarco);
            this.groupBox2.Controls.Add(this.chkFevereiro);
            this.groupBox2.Controls.Add(this.chkJaneiro);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(81, 156);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(584, 65);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Em que mêses efetuar o lançamento?";
            // 
            // chkDezembro
            // 
            this.chkDezembro.AutoSize = true;
            this.chkDezembro.Location = new System.Drawing.Point(146, 40);
            this.chkDezembro.Name = "chkDezembro";
            this.chkDezembro.Size = new System.Drawing.Size(74, 17);
            this.chkDezembro.TabIndex = 11;
            this.chkDezembro.Text = "Dezembro";
            this.chkDezembro.UseVisualStyleBackColor = true;
            // 
            // chkNovembro
            // 
            this.chkNovembro.AutoSize = true;
            this.chkNovembro.Location = new System.Drawing.Point(72, 40);
            this.chkNovembro.Name = "chkNovembro";
            this.chkNovembro.Size = new System.Drawing.Size(75, 17);
            this.chkNovembro.TabIndex = 10;
            this.chkNovembro.Text = "Novembro";
            this.chkNovembro.UseVisualStyleBackColor = true;
            // 
            // chkOutubro
            // 
            this.chkOutubro.AutoSize = true;
            this.chkOutubro.Location = new System.Drawing.Point(6, 40);
            this.chkOutubro.Name = "chkOutubro";
            this.chkOutubro.Size = new System.Drawing.Size(64, 17);
            this.chkOutubro.TabIndex = 9;
            this.chkOutubro.Text = "Outubro";
            this.chkOutubro.UseVisualStyleBackColor = true;
            // 
            // chkSetembro
            // 
            this.chkSetembro.AutoSize = true;
            this.chkSetembro.Location = new System.Drawing.Point(488, 17);
            this.chkSetembro.Name = "chkSetembro";
            this.chkSetembro.Size = new System.Drawing.Size(71, 17);
            this.chkSetembro.TabIndex = 8;
            this.chkSetembro.Text = "Setembro";
            this.chkSetembro.UseVisualStyleBackColor = true;
            // 
            // chkAgosto
            // 
            this.chkAgosto.AutoSize = true;
            this.chkAgosto.Location = new System.Drawing.Point(423, 17);
            this.chkAgosto.Name = "chkAgosto";
            this.chkAgosto.Size = new System.Drawing.Size(59, 17);
            this.chkAgosto.TabIndex = 7;
            this.chkAgosto.Text = "Agosto";
            this.chkAgosto.UseVisualStyleBackColor = true;
            // 
            // chkJulho
            // 
            this.chkJulho.AutoSize = true;
            this.chkJulho.Location = new System.Drawing.Point(369, 17);
            this.chkJulho.Name = "chkJulho";
            this.chkJulho.Size = new System.Drawing.Size(51, 17);
            this.chkJulho.TabIndex = 6;
            this.chkJulho.Text = "Julho";
            this.chkJulho.UseVisualStyleBackColor = true;
            // 
            // chkJunho
            // 
            this.chkJunho.AutoSize = true;
            this.chkJunho.Location = new System.Drawing.Point(312, 17);
            this.chkJunho.Name = "chkJunho";
            this.chkJunho.Size = new System.Drawing.Size(55, 17);
            this.chkJunho.TabIndex = 5;
            this.chkJunho.Text = "Junho";
            this.chkJunho.UseVisualStyleBackColor = true;
            // 
            // chkMaio
            // 
            this.chkMaio.AutoSize = true;
            this.chkMaio.Location = new System.Drawing.Point(260, 17);
            this.chkMaio.Name = "chkMaio";
            this.chkMaio.Size = new System.Drawing.Size(49, 17);
            this.chkMaio.TabIndex = 4;
            this.chkMaio.Text = "Maio";
            this.chkMaio.UseVisualStyleBackColor = true;
            // 
            // chkAbril
            // 
            this.chkAbril.AutoSize = true;
            this.chkAbril.Location = new System.Drawing.Point(208, 17);
            this.chkAbril.Name = "chkAbril";
            this.chkAbril.Size = new System.Drawing.Size(46, 17);
            this.chkAbril.TabIndex = 3;
            this.chkAbril.Text = "Abril";
            this.chkAbril.UseVisualStyleBackColor = true;
            // 
            // chkMarco
            // 
            this.chkMarco.AutoSize = true;
            this.chkMarco.Location = new System.Drawing.Point(146, 17);
            this.chkMarco.Name = "chkMarco";
            this.chkMarco.Size = new System.Drawing.Size(56, 17);
            this.chkMarco.TabIndex = 2;
            this.chkMarco.Text = "Março";
            this.chkMarco.UseVisualStyleBackColor = true;
            // 
            // chkFevereiro
            // 
            this.chkFevereiro.AutoSize = true;
            this.chkFevereiro.Location = new System.Drawing.Point(72, 17);
            this.chkFevereiro.Name = "chkFevereiro";
            this.chkFevereiro.Size = new System.Drawing.Size(70, 17);
            this.chkFevereiro.TabIndex = 1;
            this.chkFevereiro.Text = "Fevereiro";
            this.chkFevereiro.UseVisualStyleBackColor = true;
            // 
            // chkJaneiro
            // 
            this.chkJaneiro.AutoSize = true;
            this.chkJaneiro.Location = new System.Drawing.Point(6, 17);
            this.chkJaneiro.Name = "chkJaneiro";
            this.chkJaneiro.Size = new System.Drawing.Size(60, 17);
            this.chkJaneiro.TabIndex = 0;
            this.chkJaneiro.Text = "Janeiro";
            this.chkJaneiro.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txbDiaMes);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txbFimPeriodo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txbInicioPeriodo);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(81, 109);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(584, 41);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(300, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 670;
            this.label7.Text = "Dia do Mês";
            // 
            // txbDiaMes
            // 
            this.txbDiaMes.BackColor = System.Drawing.SystemColors.Window;
            this.txbDiaMes.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDiaMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDiaMes.Location = new System.Drawing.Point(367, 14);
            this.txbDiaMes.Name = "txbDiaMes";
            this.txbDiaMes.Size = new System.Drawing.Size(90, 20);
            this.txbDiaMes.TabIndex = 11;
            this.txbDiaMes.Leave += new System.EventHandler(this.txbDiaMes_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(163, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 668;
            this.label5.Text = "Fim";
            // 
            // txbFimPeriodo
            // 
            this.txbFimPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.txbFimPeriodo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFimPeriodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFimPeriodo.Location = new System.Drawing.Point(202, 14);
            this.txbFimPeriodo.Name = "txbFimPeriodo";
            this.txbFimPeriodo.Size = new System.Drawing.Size(90, 20);
            this.txbFimPeriodo.TabIndex = 10;
            this.txbFimPeriodo.Leave += new System.EventHandler(this.txbFimPeriodo_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(14, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 667;
            this.label4.Text = "Início";
            // 
            // txbInicioPeriodo
            // 
            this.txbInicioPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.txbInicioPeriodo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbInicioPeriodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbInicioPeriodo.Location = new System.Drawing.Point(53, 14);
            this.txbInicioPeriodo.Name = "txbInicioPeriodo";
            this.txbInicioPeriodo.Size = new System.Drawing.Size(90, 20);
            this.txbInicioPeriodo.TabIndex = 9;
            this.txbInicioPeriodo.Leave += new System.EventHandler(this.txbInicioPeriodo_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(54, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 663;
            this.label10.Text = "Qtd";
            // 
            // txbPrecoTotalServico
            // 
            this.txbPrecoTotalServico.BackColor = System.Drawing.Color.White;
            this.txbPrecoTotalServico.Enabled = false;
            this.txbPrecoTotalServico.Location = new System.Drawing.Point(394, 83);
            this.txbPrecoTotalServico.Name = "txbPrecoTotalServico";
            this.txbPrecoTotalServico.Size = new System.Drawing.Size(100, 20);
            this.txbPrecoTotalServico.TabIndex = 7;
            // 
            // txbQuantidadeServico
            // 
            this.txbQuantidadeServico.Location = new System.Drawing.Point(81, 83);
            this.txbQuantidadeServico.Name = "txbQuantidadeServico";
            this.txbQuantidadeServico.Size = new System.Drawing.Size(73, 20);
            this.txbQuantidadeServico.TabIndex = 5;
            this.txbQuantidadeServico.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txbQuantidadeServico.Leave += new System.EventHandler(this.txbQuantidadeServico_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(167, 86);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 664;
            this.label6.Text = "Preço Unit";
            // 
            // txbPrecoUnitarioServico
            // 
            this.txbPrecoUnitarioServico.Location = new System.Drawing.Point(225, 83);
            this.txbPrecoUnitarioServico.Name = "txbPrecoUnitarioServico";
            this.txbPrecoUnitarioServico.Size = new System.Drawing.Size(100, 20);
            this.txbPrecoUnitarioServico.TabIndex = 6;
            this.txbPrecoUnitarioServico.Leave += new System.EventHandler(this.txbPrecoUnitarioServico_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(330, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 665;
            this.label3.Text = "Preço Total";
            // 
            // txbComplemento
            // 
            this.txbComplemento.BackColor = System.Drawing.SystemColors.Window;
            this.txbComplemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbComplemento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbComplemento.Location = new System.Drawing.Point(81, 57);
            this.txbComplemento.MaxLength = 100;
            this.txbComplemento.Name = "txbComplemento";
            this.txbComplemento.Size = new System.Drawing.Size(207, 20);
            this.txbComplemento.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 659;
            this.label1.Text = "Complemento";
            // 
            // dgvServico
            // 
            this.dgvServico.AllowUserToAddRows = false;
            this.dgvServico.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvServico.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvServico.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvServico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvServico.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Codigo,
            this.Descricao,
            this.Complemento,
            this.Quantidade,
            this.PrecoUnitario,
            this.PecoTotal});
            this.dgvServico.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgvServico.Location = new System.Drawing.Point(13, 224);
            this.dgvServico.MultiSelect = false;
            this.dgvServico.Name = "dgvServico";
            this.dgvServico.ReadOnly = true;
            this.dgvServico.RowHeadersVisible = false;
            this.dgvServico.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvServico.Size = new System.Drawing.Size(744, 115);
            this.dgvServico.TabIndex = 230;
            this.dgvServico.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvServico_CellDoubleClick);
            this.dgvServico.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvServico_KeyDown);
            // 
            // Codigo
            // 
            this.Codigo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.Visible = false;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            this.Descricao.Width = 150;
            // 
            // Complemento
            // 
            this.Complemento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Complemento.HeaderText = "Complemento";
            this.Complemento.Name = "Complemento";
            this.Complemento.ReadOnly = true;
            this.Complemento.Width = 200;
            // 
            // Quantidade
            // 
            this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.HeaderText = "Qtd";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.Quantidade.Width = 50;
            // 
            // PrecoUnitario
            // 
            this.PrecoUnitario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoUnitario.HeaderText = "Preço Unitário";
            this.PrecoUnitario.Name = "PrecoUnitario";
            this.PrecoUnitario.ReadOnly = true;
            // 
            // PecoTotal
            // 
            this.PecoTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PecoTotal.HeaderText = "Preço Total";
            this.PecoTotal.Name = "PecoTotal";
            this.PecoTotal.ReadOnly = true;
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado21.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelPersonalizado21.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.label29);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Location = new System.Drawing.Point(0, -7);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Size = new System.Drawing.Size(777, 32);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.White;
            this.label29.Location = new System.Drawing.Point(16, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(64, 20);
            this.label29.TabIndex = 656;
            this.label29.Text = "Eventos";
            // 
            // txbBuscaServico
            // 
            this.txbBuscaServico.BackColor = System.Drawing.SystemColors.Window;
            this.txbBuscaServico.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBuscaServico.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbBuscaServico.Location = new System.Drawing.Point(81, 31);
            this.txbBuscaServico.Name = "txbBuscaServico";
            this.txbBuscaServico.Size = new System.Drawing.Size(207, 20);
            this.txbBuscaServico.TabIndex = 2;
            this.txbBuscaServico.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaServico_KeyDown);
            // 
            // txbNomeServico
            // 
            this.txbNomeServico.BackColor = System.Drawing.Color.White;
            this.txbNomeServico.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeServico.Enabled = false;
            this.txbNomeServico.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeServico.Location = new System.Drawing.Point(350, 31);
            this.txbNomeServico.MaxLength = 149;
            this.txbNomeServico.Name = "txbNomeServico";
            this.txbNomeServico.Size = new System.Drawing.Size(262, 20);
            this.txbNomeServico.TabIndex = 3;
            // 
            // txbCodServico
            // 
            this.txbCodServico.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodServico.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodServico.Enabled = false;
            this.txbCodServico.Location = new System.Drawing.Point(293, 31);
            this.txbCodServico.Name = "txbCodServico";
            this.txbCodServico.Size = new System.Drawing.Size(58, 20);
            this.txbCodServico.TabIndex = 5;
            // 
            // btnInserirServico
            // 
            this.btnInserirServico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInserirServico.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInserirServico.ForeColor = System.Drawing.Color.White;
            this.btnInserirServico.Location = new System.Drawing.Point(671, 113);
            this.btnInserirServico.Name = "btnInserirServico";
            this.btnInserirServico.Size = new System.Drawing.Size(86, 107);
            this.btnInserirServico.TabIndex = 13;
            this.btnInserirServico.Text = "Inserir";
            this.btnInserirServico.UseVisualStyleBackColor = true;
            this.btnInserirServico.Click += new System.EventHandler(this.btnInserirServico_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(36, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 100;
            this.label11.Text = "Evento";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(11, 339);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(173, 13);
            this.label8.TabIndex = 671;
            this.label8.Text = "Duplo clique no evento para editar.";
            // 
            // LancamentoAutomatico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.panelPersonalizado19);
            this.Controls.Add(this.txbNomeCliente);
            this.Controls.Add(this.txbCodCliente);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LancamentoAutomatico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lançamento Automático";
            this.Load += new System.EventHandler(this.LancamentoAutomatico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LancamentoAutomatico_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LancamentoAutomatico_KeyPress);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServico)).EndInit();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.Label label2;
        private PanelPersonalizado panelPersonalizado19;
        private System.Windows.Forms.DataGridView dgvServico;
        private PanelPersonalizado panelPersonalizado21;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txbBuscaServico;
        private System.Windows.Forms.TextBox txbNomeServico;
        private System.Windows.Forms.TextBox txbCodServico;
        private System.Windows.Forms.Button btnInserirServico;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txbComplemento;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private Principal.txtValor txbPrecoTotalServico;
        private Principal.txtQtd txbQuantidadeServico;
        private System.Windows.Forms.Label label6;
        private Principal.txtValor txbPrecoUnitarioServico;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbFimPeriodo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbInicioPeriodo;
        private System.Windows.Forms.Button btnTodosMeses;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbDiaMes;
        private System.Windows.Forms.CheckBox chkDezembro;
        private System.Windows.Forms.CheckBox chkNovembro;
        private System.Windows.Forms.CheckBox chkOutubro;
        private System.Windows.Forms.CheckBox chkSetembro;
        private System.Windows.Forms.CheckBox chkAgosto;
        private System.Windows.Forms.CheckBox chkJulho;
        private System.Windows.Forms.CheckBox chkJunho;
        private System.Windows.Forms.CheckBox chkMaio;
        private System.Windows.Forms.CheckBox chkAbril;
        private System.Windows.Forms.CheckBox chkMarco;
        private System.Windows.Forms.CheckBox chkFevereiro;
        private System.Windows.Forms.CheckBox chkJaneiro;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Complemento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn PecoTotal;
        private System.Windows.Forms.Label label8;
    }
}
