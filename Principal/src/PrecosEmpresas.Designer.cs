namespace Principal
{
    partial class PrecosEmpresas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrecosEmpresas));
            this.dgvPrecos = new System.Windows.Forms.DataGridView();
            this.CodEmp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fantasia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoCusto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Venda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prazo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Promocao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataInicio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FimPromocao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrecos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrecos
            // 
            this.dgvPrecos.AllowUserToAddRows = false;
            this.dgvPrecos.AllowUserToDeleteRows = false;
            this.dgvPrecos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPrecos.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPrecos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrecos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrecos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodEmp,
            this.Fantasia,
            this.PrecoCusto,
            this.Venda,
            this.Prazo,
            this.Promocao,
            this.DataInicio,
            this.FimPromocao});
            this.dgvPrecos.Location = new System.Drawing.Point(12, 23);
            this.dgvPrecos.Name = "dgvPrecos";
            this.dgvPrecos.ReadOnly = true;
            this.dgvPrecos.RowHeadersVisible = false;
            this.dgvPrecos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrecos.Size = new System.Drawing.Size(767, 251);
            this.dgvPrecos.TabIndex = 138;
            // 
            // CodEmp
            // 
            this.CodEmp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodEmp.HeaderText = "CodEmp";
            this.CodEmp.Name = "CodEmp";
            this.CodEmp.ReadOnly = true;
            this.CodEmp.Width = 72;
            // 
            // Fantasia
            // 
            this.Fantasia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Fantasia.HeaderText = "Fantasia";
            this.Fantasia.Name = "Fantasia";
            this.Fantasia.ReadOnly = true;
            // 
            // PrecoCusto
            // 
            this.PrecoCusto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoCusto.HeaderText = "Custo";
            this.PrecoCusto.Name = "PrecoCusto";
            this.PrecoCusto.ReadOnly = true;
            this.PrecoCusto.Width = 80;
            // 
            // Venda
            // 
            this.Venda.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Venda.HeaderText = "Venda";
            this.Venda.Name = "Venda";
            this.Venda.ReadOnly = true;
            this.Venda.Width = 80;
            // 
            // Prazo
            // 
            this.Prazo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Prazo.HeaderText = "Prazo";
            this.Prazo.Name = "Prazo";
            this.Prazo.ReadOnly = true;
            this.Prazo.Width = 80;
            // 
            // Promocao
            // 
            this.Promocao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Promocao.HeaderText = "Promoção";
            this.Promocao.Name = "Promocao";
            this.Promocao.ReadOnly = true;
            this.Promocao.Width = 80;
            // 
            // DataInicio
            // 
            this.DataInicio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataInicio.HeaderText = "Início Promoção";
            this.DataInicio.Name = "DataInicio";
            this.DataInicio.ReadOnly = true;
            this.DataInicio.Width = 130;
            // 
            // FimPromocao
            // 
            this.FimPromocao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FimPromocao.HeaderText = "Fim Promoção";
            this.FimPromocao.Name = "FimPromocao";
            this.FimPromocao.ReadOnly = true;
            this.FimPromocao.Width = 130;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 139;
            this.label4.Text = "Preços por Empresa";
            // 
            // PrecosEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Teal;
            this.ClientSize = new System.Drawing.Size(791, 286);
            this.Controls.Add(this.dgvPrecos);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrecosEmpresas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preços Empresas";
            this.Load += new System.EventHandler(this.PrecosEmpresas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PrecosEmpresas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrecos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPrecos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodEmp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fantasia;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoCusto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Venda;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prazo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Promocao;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataInicio;
        private System.Windows.Forms.DataGridViewTextBoxColumn FimPromocao;
    }
}
