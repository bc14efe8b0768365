namespace Principal.Aplicacoes {
    partial class CobrancaReceber {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CobrancaReceber));
            panel4 = new System.Windows.Forms.Panel();
            label13 = new System.Windows.Forms.Label();
            dgvReceberNovos = new System.Windows.Forms.DataGridView();
            dgvReceber = new System.Windows.Forms.DataGridView();
            CodReceber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ValorReceber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DataMovimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DataVencimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            btnAtualizar = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            txbTotalReceberGrid = new System.Windows.Forms.TextBox();
            txbTotalReceberAberto = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            groupCobranca = new iTalk_GroupBox();
            label11 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnLembreteVencimento = new System.Windows.Forms.Button();
            dateAgendamento = new txtData();
            btnGruposWhatsApp = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            txbContato = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txbObservacao = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txbHoraAgendamento = new System.Windows.Forms.MaskedTextBox();
            label5 = new System.Windows.Forms.Label();
            btnGravar = new System.Windows.Forms.Button();
            CodCliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cli = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Cel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DataAgendamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Contato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Observacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Fantasia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Boleto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvReceberNovos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvReceber).BeginInit();
            panel1.SuspendLayout();
            groupCobranca.SuspendLayout();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            panel4.Controls.Add(label13);
            panel4.Dock = System.Windows.Forms.DockStyle.Right;
            panel4.Location = new System.Drawing.Point(1166, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(25, 632);
            panel4.TabIndex = 626;
            // 
            // label13
            // 
            label13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label13.ForeColor = System.Drawing.Color.White;
            label13.Location = new System.Drawing.Point(4, 184);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(17, 128);
            label13.TabIndex = 1;
            label13.Text = "C\r\nO\r\nB\r\nR\r\nA\r\nN\r\nÇ\r\nA";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvReceberNovos
            // 
            dgvReceberNovos.AllowUserToAddRows = false;
            dgvReceberNovos.AllowUserToDeleteRows = false;
            dgvReceberNovos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvReceberNovos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dgvReceberNovos.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvReceberNovos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvReceberNovos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvReceberNovos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { CodCliente, cli, Valor, Cel, DataAgendamento, Contato, Observacao, Fantasia, Boleto });
            dgvReceberNovos.Location = new System.Drawing.Point(26, 12);
            dgvReceberNovos.Name = "dgvReceberNovos";
            dgvReceberNovos.ReadOnly = true;
            dgvReceberNovos.RowHeadersVisible = false;
            dgvReceberNovos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvReceberNovos.Size = new System.Drawing.Size(1134, 410);
            dgvReceberNovos.TabIndex = 627;
            dgvReceberNovos.CellClick += dgvClientes_CellClick;
            dgvReceberNovos.CellFormatting += dgvClientes_CellFormatting;
            dgvReceberNovos.KeyUp += dgvClientes_KeyUp;
            // 
            // dgvReceber
            // 
            dgvReceber.AllowUserToAddRows = false;
            dgvReceber.AllowUserToDeleteRows = false;
            dgvReceber.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvReceber.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dgvReceber.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvReceber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvReceber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvReceber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { CodReceber, ValorReceber, DataMovimento, DataVencimento });
            dgvReceber.Location = new System.Drawing.Point(26, 441);
            dgvReceber.Name = "dgvReceber";
            dgvReceber.ReadOnly = true;
            dgvReceber.RowHeadersVisible = false;
            dgvReceber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvReceber.Size = new System.Drawing.Size(432, 161);
            dgvReceber.TabIndex = 628;
            dgvReceber.DoubleClick += dgvReceber_DoubleClick;
            // 
            // CodReceber
            // 
            CodReceber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            CodReceber.HeaderText = "Cod Receb";
            CodReceber.Name = "CodReceber";
            CodReceber.ReadOnly = true;
            // 
            // ValorReceber
            // 
            ValorReceber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            ValorReceber.HeaderText = "Valor Rec";
            ValorReceber.Name = "ValorReceber";
            ValorReceber.ReadOnly = true;
            // 
            // DataMovimento
            // 
            DataMovimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            DataMovimento.HeaderText = "DataMovimento";
            DataMovimento.Name = "DataMovimento";
            DataMovimento.ReadOnly = true;
            // 
            // DataVencimento
            // 
            DataVencimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            DataVencimento.HeaderText = "Data Vencimento";
            DataVencimento.Name = "DataVencimento";
            DataVencimento.ReadOnly = true;
            DataVencimento.Width = 120;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(26, 425);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 13);
            label1.TabIndex = 629;
            label1.Text = "Receber";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(23, 605);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(231, 13);
            label3.TabIndex = 633;
            label3.Text = "Duplo clique no título para maiores informações";
            // 
            // btnAtualizar
            // 
            btnAtualizar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnAtualizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAtualizar.Location = new System.Drawing.Point(464, 441);
            btnAtualizar.Name = "btnAtualizar";
            btnAtualizar.Size = new System.Drawing.Size(100, 23);
            btnAtualizar.TabIndex = 635;
            btnAtualizar.Text = "Atualizar";
            btnAtualizar.UseVisualStyleBackColor = true;
            btnAtualizar.Click += btnAtualizar_Click;
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label8);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(20, 632);
            panel1.TabIndex = 627;
            panel1.Paint += panel1_Paint;
            // 
            // label10
            // 
            label10.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label10.ForeColor = System.Drawing.Color.White;
            label10.Location = new System.Drawing.Point(2, 460);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(17, 112);
            label10.TabIndex = 3;
            label10.Text = "T\r\nÍ\r\nT\r\nU\r\nL\r\nO\r\nS";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label9.ForeColor = System.Drawing.Color.White;
            label9.Location = new System.Drawing.Point(1, 56);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(17, 80);
            label9.TabIndex = 2;
            label9.Text = "N\r\nO\r\nV\r\nO\r\nS";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label8.ForeColor = System.Drawing.Color.White;
            label8.Location = new System.Drawing.Point(1, 281);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(18, 144);
            label8.TabIndex = 1;
            label8.Text = "A\r\nN\r\nD\r\nA\r\nM\r\nE\r\nN\r\nT\r\nO";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txbTotalReceberGrid
            // 
            txbTotalReceberGrid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txbTotalReceberGrid.BackColor = System.Drawing.Color.White;
            txbTotalReceberGrid.Enabled = false;
            txbTotalReceberGrid.Location = new System.Drawing.Point(358, 604);
            txbTotalReceberGrid.Name = "txbTotalReceberGrid";
            txbTotalReceberGrid.Size = new System.Drawing.Size(100, 20);
            txbTotalReceberGrid.TabIndex = 636;
            // 
            // txbTotalReceberAberto
            // 
            txbTotalReceberAberto.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txbTotalReceberAberto.BackColor = System.Drawing.Color.White;
            txbTotalReceberAberto.Enabled = false;
            txbTotalReceberAberto.Location = new System.Drawing.Point(464, 487);
            txbTotalReceberAberto.Name = "txbTotalReceberAberto";
            txbTotalReceberAberto.Size = new System.Drawing.Size(100, 20);
            txbTotalReceberAberto.TabIndex = 637;
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(461, 468);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(75, 13);
            label12.TabIndex = 638;
            label12.Text = "Total Receber";
            // 
            // groupCobranca
            // 
            groupCobranca.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            groupCobranca.BackColor = System.Drawing.Color.Transparent;
            groupCobranca.Controls.Add(label11);
            groupCobranca.Controls.Add(label2);
            groupCobranca.Controls.Add(btnLembreteVencimento);
            groupCobranca.Controls.Add(dateAgendamento);
            groupCobranca.Controls.Add(btnGruposWhatsApp);
            groupCobranca.Controls.Add(label7);
            groupCobranca.Controls.Add(txbContato);
            groupCobranca.Controls.Add(label6);
            groupCobranca.Controls.Add(txbObservacao);
            groupCobranca.Controls.Add(label4);
            groupCobranca.Controls.Add(txbHoraAgendamento);
            groupCobranca.Controls.Add(label5);
            groupCobranca.Controls.Add(btnGravar);
            groupCobranca.Location = new System.Drawing.Point(577, 436);
            groupCobranca.MinimumSize = new System.Drawing.Size(136, 50);
            groupCobranca.Name = "groupCobranca";
            groupCobranca.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            groupCobranca.Size = new System.Drawing.Size(569, 163);
            groupCobranca.TabIndex = 630;
            groupCobranca.Text = "Cobrança";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(463, 39);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(51, 13);
            label11.TabIndex = 199;
            label11.Text = "Lembrete";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(387, 39);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 13);
            label2.TabIndex = 198;
            label2.Text = "Cobrança";
            // 
            // btnLembreteVencimento
            // 
            btnLembreteVencimento.BackColor = System.Drawing.Color.Transparent;
            btnLembreteVencimento.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnLembreteVencimento.BackgroundImage");
            btnLembreteVencimento.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnLembreteVencimento.FlatAppearance.BorderSize = 0;
            btnLembreteVencimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLembreteVencimento.Location = new System.Drawing.Point(466, 55);
            btnLembreteVencimento.Name = "btnLembreteVencimento";
            btnLembreteVencimento.Size = new System.Drawing.Size(44, 43);
            btnLembreteVencimento.TabIndex = 197;
            btnLembreteVencimento.UseVisualStyleBackColor = false;
            btnLembreteVencimento.Click += btnLembreteVencimento_Click;
            // 
            // dateAgendamento
            // 
            dateAgendamento.Location = new System.Drawing.Point(98, 31);
            dateAgendamento.Name = "dateAgendamento";
            dateAgendamento.Size = new System.Drawing.Size(84, 20);
            dateAgendamento.TabIndex = 0;
            // 
            // btnGruposWhatsApp
            // 
            btnGruposWhatsApp.BackColor = System.Drawing.Color.Transparent;
            btnGruposWhatsApp.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnGruposWhatsApp.BackgroundImage");
            btnGruposWhatsApp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnGruposWhatsApp.FlatAppearance.BorderSize = 0;
            btnGruposWhatsApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnGruposWhatsApp.Location = new System.Drawing.Point(391, 55);
            btnGruposWhatsApp.Name = "btnGruposWhatsApp";
            btnGruposWhatsApp.Size = new System.Drawing.Size(44, 43);
            btnGruposWhatsApp.TabIndex = 196;
            btnGruposWhatsApp.UseVisualStyleBackColor = false;
            btnGruposWhatsApp.Click += btnGruposWhatsApp_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label7.Location = new System.Drawing.Point(51, 58);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(44, 13);
            label7.TabIndex = 195;
            label7.Text = "Contato";
            // 
            // txbContato
            // 
            txbContato.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txbContato.Location = new System.Drawing.Point(98, 55);
            txbContato.MaxLength = 50;
            txbContato.Name = "txbContato";
            txbContato.Size = new System.Drawing.Size(267, 20);
            txbContato.TabIndex = 2;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label6.Location = new System.Drawing.Point(30, 81);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(65, 13);
            label6.TabIndex = 193;
            label6.Text = "Observação";
            // 
            // txbObservacao
            // 
            txbObservacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txbObservacao.Location = new System.Drawing.Point(98, 78);
            txbObservacao.MaxLength = 300;
            txbObservacao.Multiline = true;
            txbObservacao.Name = "txbObservacao";
            txbObservacao.Size = new System.Drawing.Size(267, 77);
            txbObservacao.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label4.Location = new System.Drawing.Point(201, 35);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(64, 13);
            label4.TabIndex = 191;
            label4.Text = "Hora Agend";
            // 
            // txbHoraAgendamento
            // 
            txbHoraAgendamento.Location = new System.Drawing.Point(268, 32);
            txbHoraAgendamento.Mask = "00:00";
            txbHoraAgendamento.Name = "txbHoraAgendamento";
            txbHoraAgendamento.Size = new System.Drawing.Size(35, 20);
            txbHoraAgendamento.TabIndex = 1;
            txbHoraAgendamento.ValidatingType = typeof(System.DateTime);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label5.Location = new System.Drawing.Point(31, 35);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(64, 13);
            label5.TabIndex = 190;
            label5.Text = "Data Agend";
            // 
            // btnGravar
            // 
            btnGravar.Location = new System.Drawing.Point(486, 132);
            btnGravar.Name = "btnGravar";
            btnGravar.Size = new System.Drawing.Size(75, 23);
            btnGravar.TabIndex = 4;
            btnGravar.Text = "Gravar";
            btnGravar.UseVisualStyleBackColor = true;
            btnGravar.Click += btnGravar_Click;
            // 
            // CodCliente
            // 
            CodCliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            CodCliente.HeaderText = "Cod Cli";
            CodCliente.Name = "CodCliente";
            CodCliente.ReadOnly = true;
            CodCliente.Width = 80;
            // 
            // cli
            // 
            cli.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            cli.HeaderText = "Cliente";
            cli.Name = "cli";
            cli.ReadOnly = true;
            cli.Width = 180;
            // 
            // Valor
            // 
            Valor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Valor.HeaderText = "Valor em Aberto";
            Valor.Name = "Valor";
            Valor.ReadOnly = true;
            Valor.Width = 150;
            // 
            // Cel
            // 
            Cel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Cel.HeaderText = "Celular";
            Cel.Name = "Cel";
            Cel.ReadOnly = true;
            Cel.Width = 130;
            // 
            // DataAgendamento
            // 
            DataAgendamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            DataAgendamento.HeaderText = "Data Agendamento";
            DataAgendamento.Name = "DataAgendamento";
            DataAgendamento.ReadOnly = true;
            DataAgendamento.Width = 150;
            // 
            // Contato
            // 
            Contato.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Contato.HeaderText = "Contato";
            Contato.Name = "Contato";
            Contato.ReadOnly = true;
            Contato.Width = 150;
            // 
            // Observacao
            // 
            Observacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Observacao.HeaderText = "Observação";
            Observacao.Name = "Observacao";
            Observacao.ReadOnly = true;
            Observacao.Width = 200;
            // 
            // Fantasia
            // 
            Fantasia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Fantasia.HeaderText = "Fantasia";
            Fantasia.Name = "Fantasia";
            Fantasia.ReadOnly = true;
            Fantasia.Width = 200;
            // 
            // Boleto
            // 
            Boleto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Boleto.HeaderText = "Boleto";
            Boleto.Name = "Boleto";
            Boleto.ReadOnly = true;
            Boleto.Width = 50;
            // 
            // CobrancaReceber
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            ClientSize = new System.Drawing.Size(1191, 632);
            Controls.Add(label12);
            Controls.Add(txbTotalReceberAberto);
            Controls.Add(txbTotalReceberGrid);
            Controls.Add(panel1);
            Controls.Add(btnAtualizar);
            Controls.Add(label3);
            Controls.Add(groupCobranca);
            Controls.Add(label1);
            Controls.Add(dgvReceber);
            Controls.Add(dgvReceberNovos);
            Controls.Add(panel4);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "CobrancaReceber";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Cobrança";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += Cobranca_Load;
            KeyDown += Cobranca_KeyDown;
            KeyPress += Cobranca_KeyPress;
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvReceberNovos).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvReceber).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupCobranca.ResumeLayout(false);
            groupCobranca.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridView dgvReceberNovos;
        private System.Windows.Forms.DataGridView dgvReceber;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodReceber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValorReceber;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataMovimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataVencimento;
        private System.Windows.Forms.Label label1;
        private iTalk_GroupBox groupCobranca;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbObservacao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txbHoraAgendamento;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbContato;
        private System.Windows.Forms.Button btnGruposWhatsApp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txbTotalReceberGrid;
        private txtData dateAgendamento;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLembreteVencimento;
        private System.Windows.Forms.TextBox txbTotalReceberAberto;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodCliente;
        private System.Windows.Forms.DataGridViewTextBoxColumn cli;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataAgendamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Contato;
        private System.Windows.Forms.DataGridViewTextBoxColumn Observacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fantasia;
        private System.Windows.Forms.DataGridViewTextBoxColumn Boleto;
    }
}
