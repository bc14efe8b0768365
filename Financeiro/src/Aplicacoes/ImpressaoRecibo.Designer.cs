namespace Financeiro.Aplicacoes
{
    partial class ImpressaoRecibo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpressaoRecibo));
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAnoVencimento = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGerar = new System.Windows.Forms.Button();
            this.cmbMesVencimento = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvCliente = new System.Windows.Forms.DataGridView();
            this.CodCli = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nomecliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnInserir = new System.Windows.Forms.Button();
            this.cmbFila = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliente)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(517, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(192, 379);
            this.panel3.TabIndex = 650;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(29, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 31);
            this.label1.TabIndex = 675;
            this.label1.Text = "Recibo";
            // 
            // cmbAnoVencimento
            // 
            this.cmbAnoVencimento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnoVencimento.FormattingEnabled = true;
            this.cmbAnoVencimento.Items.AddRange(new object[] {
            "2025",
            "2026",
            "2027",
            "2028",
            "2029",
            "2030",
            "2031",
            "2032"});
            this.cmbAnoVencimento.Location = new System.Drawing.Point(269, 23);
            this.cmbAnoVencimento.Name = "cmbAnoVencimento";
            this.cmbAnoVencimento.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbAnoVencimento.Size = new System.Drawing.Size(77, 21);
            this.cmbAnoVencimento.TabIndex = 654;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(181, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 655;
            this.label5.Text = "Ano Vencimento";
            // 
            // btnGerar
            // 
            this.btnGerar.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnGerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGerar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGerar.ForeColor = System.Drawing.Color.White;
            this.btnGerar.Location = new System.Drawing.Point(404, 325);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(258, 40);
            this.btnGerar.TabIndex = 647;
            this.btnGerar.Text = "Gerar Recibo";
            this.btnGerar.UseVisualStyleBackColor = false;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // cmbMesVencimento
            // 
            this.cmbMesVencimento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMesVencimento.FormattingEnabled = true;
            this.cmbMesVencimento.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbMesVencimento.Location = new System.Drawing.Point(118, 23);
            this.cmbMesVencimento.Name = "cmbMesVencimento";
            this.cmbMesVencimento.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbMesVencimento.Size = new System.Drawing.Size(53, 21);
            this.cmbMesVencimento.TabIndex = 645;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(30, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 653;
            this.label4.Text = "Mês Referência";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 352);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(215, 13);
            this.label3.TabIndex = 652;
            this.label3.Text = "Será gerado o recibo  para o mês escolhido.";
            // 
            // dgvCliente
            // 
            this.dgvCliente.AllowUserToAddRows = false;
            this.dgvCliente.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCliente.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCliente.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCliente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodCli,
            this.Nomecliente});
            this.dgvCliente.Location = new System.Drawing.Point(33, 132);
            this.dgvCliente.MultiSelect = false;
            this.dgvCliente.Name = "dgvCliente";
            this.dgvCliente.ReadOnly = true;
            this.dgvCliente.RowHeadersVisible = false;
            this.dgvCliente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCliente.Size = new System.Drawing.Size(629, 187);
            this.dgvCliente.TabIndex = 674;
            // 
            // CodCli
            // 
            this.CodCli.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodCli.HeaderText = "Codigo Cli";
            this.CodCli.Name = "CodCli";
            this.CodCli.ReadOnly = true;
            // 
            // Nomecliente
            // 
            this.Nomecliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Nomecliente.HeaderText = "Nome";
            this.Nomecliente.Name = "Nomecliente";
            this.Nomecliente.ReadOnly = true;
            this.Nomecliente.Width = 400;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.txbNomeCliente);
            this.panel1.Controls.Add(this.txbCodCliente);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.btnInserir);
            this.panel1.Location = new System.Drawing.Point(33, 86);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(629, 40);
            this.panel1.TabIndex = 673;
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new System.Drawing.Point(110, 10);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(291, 20);
            this.txbNomeCliente.TabIndex = 1;
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbNomeCliente_Leave_1);
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(58, 10);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 102;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.Control;
            this.label17.Location = new System.Drawing.Point(14, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 103;
            this.label17.Text = "Cliente";
            // 
            // btnInserir
            // 
            this.btnInserir.Location = new System.Drawing.Point(423, 7);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Size = new System.Drawing.Size(75, 23);
            this.btnInserir.TabIndex = 2;
            this.btnInserir.Text = "Inserir";
            this.btnInserir.UseVisualStyleBackColor = true;
            this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
            // 
            // cmbFila
            // 
            this.cmbFila.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFila.FormattingEnabled = true;
            this.cmbFila.Items.AddRange(new object[] {
            "2025",
            "2026",
            "2027",
            "2028",
            "2029",
            "2030",
            "2031",
            "2032"});
            this.cmbFila.Location = new System.Drawing.Point(64, 59);
            this.cmbFila.Name = "cmbFila";
            this.cmbFila.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbFila.Size = new System.Drawing.Size(282, 21);
            this.cmbFila.TabIndex = 678;
            this.cmbFila.SelectedIndexChanged += new System.EventHandler(this.cmbFila_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(36, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 679;
            this.label2.Text = "Fila";
            // 
            // ImpressaoRecibo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(709, 379);
            this.Controls.Add(this.cmbFila);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvCliente);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmbAnoVencimento);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.cmbMesVencimento);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImpressaoRecibo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressão de Recibo";
            this.Load += new System.EventHandler(this.ImpressaoRecibo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImpressaoRecibo_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ImpressaoRecibo_KeyPress);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliente)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbAnoVencimento;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnGerar;
        private System.Windows.Forms.ComboBox cmbMesVencimento;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgvCliente;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodCli;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nomecliente;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnInserir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbFila;
        private System.Windows.Forms.Label label2;
    }
}
