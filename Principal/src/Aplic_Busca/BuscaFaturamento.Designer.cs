namespace Principal.Aplic_Busca
{
    partial class BuscaFaturamento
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaFaturamento));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.dgvFaturas = new System.Windows.Forms.DataGridView();
            this.Fatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Usuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NotaFiscal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pedidos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDesfaturar = new System.Windows.Forms.Button();
            this.dateInicio = new txtData();
            this.dateFim = new txtData();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaturas)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.txbNomeCliente);
            this.panel1.Controls.Add(this.txbCodCliente);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(765, 51);
            this.panel1.TabIndex = 155;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox2.Location = new System.Drawing.Point(339, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(268, 36);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Movimento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(129, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label17.Location = new System.Drawing.Point(12, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 132;
            this.label17.Text = "Cliente";
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.Color.White;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Enabled = false;
            this.txbNomeCliente.Location = new System.Drawing.Point(102, 17);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(229, 20);
            this.txbNomeCliente.TabIndex = 1;
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(53, 17);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 1;
            // 
            // dgvFaturas
            // 
            this.dgvFaturas.AllowUserToAddRows = false;
            this.dgvFaturas.AllowUserToDeleteRows = false;
            this.dgvFaturas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFaturas.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFaturas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvFaturas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFaturas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Fatura,
            this.Total,
            this.DataHora,
            this.Usuario,
            this.Status,
            this.NotaFiscal,
            this.Pedidos});
            this.dgvFaturas.Location = new System.Drawing.Point(12, 59);
            this.dgvFaturas.Name = "dgvFaturas";
            this.dgvFaturas.ReadOnly = true;
            this.dgvFaturas.RowHeadersVisible = false;
            this.dgvFaturas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFaturas.Size = new System.Drawing.Size(726, 362);
            this.dgvFaturas.TabIndex = 156;
            this.dgvFaturas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFaturas_CellClick);
            this.dgvFaturas.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFaturas_CellFormatting);
            this.dgvFaturas.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvFaturas_KeyUp);
            // 
            // Fatura
            // 
            this.Fatura.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Fatura.HeaderText = "Fatura";
            this.Fatura.Name = "Fatura";
            this.Fatura.ReadOnly = true;
            this.Fatura.Width = 60;
            // 
            // Total
            // 
            this.Total.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Total.HeaderText = "Total";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            // 
            // DataHora
            // 
            this.DataHora.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataHora.HeaderText = "Data Faturamento";
            this.DataHora.Name = "DataHora";
            this.DataHora.ReadOnly = true;
            this.DataHora.Width = 130;
            // 
            // Usuario
            // 
            this.Usuario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Usuario.HeaderText = "Usuario";
            this.Usuario.Name = "Usuario";
            this.Usuario.ReadOnly = true;
            this.Usuario.Width = 120;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // NotaFiscal
            // 
            this.NotaFiscal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NotaFiscal.HeaderText = "Nota Fiscal";
            this.NotaFiscal.Name = "NotaFiscal";
            this.NotaFiscal.ReadOnly = true;
            // 
            // Pedidos
            // 
            this.Pedidos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Pedidos.HeaderText = "Pedidos";
            this.Pedidos.Name = "Pedidos";
            this.Pedidos.ReadOnly = true;
            this.Pedidos.Width = 250;
            // 
            // btnDesfaturar
            // 
            this.btnDesfaturar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesfaturar.BackColor = System.Drawing.Color.Navy;
            this.btnDesfaturar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesfaturar.ForeColor = System.Drawing.Color.White;
            this.btnDesfaturar.Location = new System.Drawing.Point(591, 427);
            this.btnDesfaturar.Name = "btnDesfaturar";
            this.btnDesfaturar.Size = new System.Drawing.Size(141, 23);
            this.btnDesfaturar.TabIndex = 176;
            this.btnDesfaturar.Text = "Desfaturar";
            this.btnDesfaturar.UseVisualStyleBackColor = false;
            this.btnDesfaturar.Click += new System.EventHandler(this.btnDesfaturar_Click);
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(33, 12);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 3;
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(158, 12);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 4;
            // 
            // BuscaFaturamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(750, 470);
            this.Controls.Add(this.btnDesfaturar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvFaturas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuscaFaturamento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Busca Faturamentos";
            this.Load += new System.EventHandler(this.BuscaFaturamento_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaturas)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.DataGridView dgvFaturas;
        private System.Windows.Forms.Button btnDesfaturar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fatura;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataHora;
        private System.Windows.Forms.DataGridViewTextBoxColumn Usuario;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn NotaFiscal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pedidos;
        private txtData dateFim;
        private txtData dateInicio;
    }
}
