namespace Painel
{
    partial class VendaFormaRecebimento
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendaFormaRecebimento));
            this.label3 = new System.Windows.Forms.Label();
            this.chkbAno = new System.Windows.Forms.CheckedListBox();
            this.toolInformacao = new System.Windows.Forms.ToolTip(this.components);
            this.chkTodosAnos = new System.Windows.Forms.CheckBox();
            this.dgvReceber = new System.Windows.Forms.DataGridView();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.imagemInterrogacao = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Totais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Um = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dois = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CHP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CRC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CRD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PIX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagemInterrogacao)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Navy;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(114, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 56;
            this.label3.Text = "Ano";
            // 
            // chkbAno
            // 
            this.chkbAno.BackColor = System.Drawing.Color.Navy;
            this.chkbAno.ForeColor = System.Drawing.Color.White;
            this.chkbAno.FormattingEnabled = true;
            this.chkbAno.Items.AddRange(new object[] {
            "2017",
            "2018",
            "2019",
            "2020",
            "2021",
            "2022",
            "2023",
            "2024",
            "2025",
            "2026",
            "2027",
            "2028"});
            this.chkbAno.Location = new System.Drawing.Point(114, 19);
            this.chkbAno.MultiColumn = true;
            this.chkbAno.Name = "chkbAno";
            this.chkbAno.Size = new System.Drawing.Size(384, 64);
            this.chkbAno.TabIndex = 55;
            // 
            // chkTodosAnos
            // 
            this.chkTodosAnos.AutoSize = true;
            this.chkTodosAnos.BackColor = System.Drawing.Color.Navy;
            this.chkTodosAnos.ForeColor = System.Drawing.Color.White;
            this.chkTodosAnos.Location = new System.Drawing.Point(119, 82);
            this.chkTodosAnos.Name = "chkTodosAnos";
            this.chkTodosAnos.Size = new System.Drawing.Size(56, 17);
            this.chkTodosAnos.TabIndex = 32;
            this.chkTodosAnos.Text = "Todos";
            this.chkTodosAnos.UseVisualStyleBackColor = false;
            this.chkTodosAnos.Click += new System.EventHandler(this.chkTodosAnos_Click);
            // 
            // dgvReceber
            // 
            this.dgvReceber.AllowUserToAddRows = false;
            this.dgvReceber.AllowUserToDeleteRows = false;
            this.dgvReceber.AllowUserToResizeColumns = false;
            this.dgvReceber.AllowUserToResizeRows = false;
            this.dgvReceber.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReceber.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvReceber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvReceber.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvReceber.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReceber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReceber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReceber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Totais,
            this.Um,
            this.Dois,
            this.CHP,
            this.CRC,
            this.CRD,
            this.PIX});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReceber.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReceber.EnableHeadersVisualStyles = false;
            this.dgvReceber.GridColor = System.Drawing.Color.Black;
            this.dgvReceber.Location = new System.Drawing.Point(11, 120);
            this.dgvReceber.Name = "dgvReceber";
            this.dgvReceber.ReadOnly = true;
            this.dgvReceber.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvReceber.RowHeadersVisible = false;
            this.dgvReceber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReceber.Size = new System.Drawing.Size(487, 347);
            this.dgvReceber.TabIndex = 58;
            // 
            // btnBuscar
            // 
            this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.ForeColor = System.Drawing.Color.White;
            this.btnBuscar.Location = new System.Drawing.Point(10, 17);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(86, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // imagemInterrogacao
            // 
            this.imagemInterrogacao.BackColor = System.Drawing.Color.Navy;
            this.imagemInterrogacao.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imagemInterrogacao.BackgroundImage")));
            this.imagemInterrogacao.Image = ((System.Drawing.Image)(resources.GetObject("imagemInterrogacao.Image")));
            this.imagemInterrogacao.Location = new System.Drawing.Point(14, 46);
            this.imagemInterrogacao.Name = "imagemInterrogacao";
            this.imagemInterrogacao.Size = new System.Drawing.Size(31, 29);
            this.imagemInterrogacao.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imagemInterrogacao.TabIndex = 53;
            this.imagemInterrogacao.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Navy;
            this.panel1.Controls.Add(this.chkTodosAnos);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.imagemInterrogacao);
            this.panel1.Location = new System.Drawing.Point(-2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 112);
            this.panel1.TabIndex = 57;
            // 
            // Totais
            // 
            this.Totais.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Totais.HeaderText = "Mês";
            this.Totais.Name = "Totais";
            this.Totais.ReadOnly = true;
            this.Totais.Width = 50;
            // 
            // Um
            // 
            this.Um.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Um.HeaderText = "DIN";
            this.Um.Name = "Um";
            this.Um.ReadOnly = true;
            this.Um.Width = 71;
            // 
            // Dois
            // 
            this.Dois.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Dois.HeaderText = "CHV";
            this.Dois.Name = "Dois";
            this.Dois.ReadOnly = true;
            this.Dois.Width = 71;
            // 
            // CHP
            // 
            this.CHP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CHP.HeaderText = "CHP";
            this.CHP.Name = "CHP";
            this.CHP.ReadOnly = true;
            this.CHP.Width = 71;
            // 
            // CRC
            // 
            this.CRC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CRC.HeaderText = "CRC";
            this.CRC.Name = "CRC";
            this.CRC.ReadOnly = true;
            this.CRC.Width = 71;
            // 
            // CRD
            // 
            this.CRD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CRD.HeaderText = "CRD";
            this.CRD.Name = "CRD";
            this.CRD.ReadOnly = true;
            this.CRD.Width = 71;
            // 
            // PIX
            // 
            this.PIX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PIX.HeaderText = "PIX";
            this.PIX.Name = "PIX";
            this.PIX.ReadOnly = true;
            this.PIX.Width = 71;
            // 
            // VendaFormaRecebimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(514, 479);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkbAno);
            this.Controls.Add(this.dgvReceber);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "VendaFormaRecebimento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Venda por Forma de Recebimento";
            this.Load += new System.EventHandler(this.VendaFormaRecebimento_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VendaFormaRecebimento_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VendaFormaRecebimento_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagemInterrogacao)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox chkbAno;
        private System.Windows.Forms.ToolTip toolInformacao;
        private System.Windows.Forms.CheckBox chkTodosAnos;
        private System.Windows.Forms.DataGridView dgvReceber;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.PictureBox imagemInterrogacao;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Totais;
        private System.Windows.Forms.DataGridViewTextBoxColumn Um;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dois;
        private System.Windows.Forms.DataGridViewTextBoxColumn CHP;
        private System.Windows.Forms.DataGridViewTextBoxColumn CRC;
        private System.Windows.Forms.DataGridViewTextBoxColumn CRD;
        private System.Windows.Forms.DataGridViewTextBoxColumn PIX;
    }
}
