namespace Painel
{
    partial class CurvaABCCliente
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurvaABCCliente));
            this.dgvReceber = new System.Windows.Forms.DataGridView();
            this.Totais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Um = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dois = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quatro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cinco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Seis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Oito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nove = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dez = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Onze = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Doze = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Perc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Curva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkTodosAnos = new System.Windows.Forms.CheckBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.imagemInterrogacao = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkbAno = new System.Windows.Forms.CheckedListBox();
            this.toolInformacao = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceber)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagemInterrogacao)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvReceber
            // 
            this.dgvReceber.AllowUserToAddRows = false;
            this.dgvReceber.AllowUserToDeleteRows = false;
            this.dgvReceber.AllowUserToResizeColumns = false;
            this.dgvReceber.AllowUserToResizeRows = false;
            this.dgvReceber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReceber.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReceber.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvReceber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvReceber.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvReceber.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Teal;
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
            this.Tres,
            this.Quatro,
            this.Cinco,
            this.Seis,
            this.Sete,
            this.Oito,
            this.Nove,
            this.Dez,
            this.Onze,
            this.Doze,
            this.Total,
            this.Perc,
            this.Curva});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReceber.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReceber.EnableHeadersVisualStyles = false;
            this.dgvReceber.GridColor = System.Drawing.Color.Black;
            this.dgvReceber.Location = new System.Drawing.Point(12, 88);
            this.dgvReceber.Name = "dgvReceber";
            this.dgvReceber.ReadOnly = true;
            this.dgvReceber.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvReceber.RowHeadersVisible = false;
            this.dgvReceber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReceber.Size = new System.Drawing.Size(1260, 509);
            this.dgvReceber.TabIndex = 52;
            this.dgvReceber.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvReceber_CellFormatting);
            // 
            // Totais
            // 
            this.Totais.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Totais.HeaderText = "Cliente";
            this.Totais.Name = "Totais";
            this.Totais.ReadOnly = true;
            this.Totais.Width = 200;
            // 
            // Um
            // 
            this.Um.HeaderText = "1";
            this.Um.Name = "Um";
            this.Um.ReadOnly = true;
            // 
            // Dois
            // 
            this.Dois.HeaderText = "2";
            this.Dois.Name = "Dois";
            this.Dois.ReadOnly = true;
            // 
            // Tres
            // 
            this.Tres.HeaderText = "3";
            this.Tres.Name = "Tres";
            this.Tres.ReadOnly = true;
            // 
            // Quatro
            // 
            this.Quatro.HeaderText = "4";
            this.Quatro.Name = "Quatro";
            this.Quatro.ReadOnly = true;
            // 
            // Cinco
            // 
            this.Cinco.HeaderText = "5";
            this.Cinco.Name = "Cinco";
            this.Cinco.ReadOnly = true;
            // 
            // Seis
            // 
            this.Seis.HeaderText = "6";
            this.Seis.Name = "Seis";
            this.Seis.ReadOnly = true;
            // 
            // Sete
            // 
            this.Sete.HeaderText = "7";
            this.Sete.Name = "Sete";
            this.Sete.ReadOnly = true;
            // 
            // Oito
            // 
            this.Oito.HeaderText = "8";
            this.Oito.Name = "Oito";
            this.Oito.ReadOnly = true;
            // 
            // Nove
            // 
            this.Nove.HeaderText = "9";
            this.Nove.Name = "Nove";
            this.Nove.ReadOnly = true;
            // 
            // Dez
            // 
            this.Dez.HeaderText = "10";
            this.Dez.Name = "Dez";
            this.Dez.ReadOnly = true;
            // 
            // Onze
            // 
            this.Onze.HeaderText = "11";
            this.Onze.Name = "Onze";
            this.Onze.ReadOnly = true;
            // 
            // Doze
            // 
            this.Doze.HeaderText = "12";
            this.Doze.Name = "Doze";
            this.Doze.ReadOnly = true;
            // 
            // Total
            // 
            this.Total.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Total.HeaderText = "Total";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Width = 80;
            // 
            // Perc
            // 
            this.Perc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Perc.HeaderText = "%";
            this.Perc.Name = "Perc";
            this.Perc.ReadOnly = true;
            this.Perc.Width = 80;
            // 
            // Curva
            // 
            this.Curva.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Curva.HeaderText = "ABC";
            this.Curva.Name = "Curva";
            this.Curva.ReadOnly = true;
            this.Curva.Width = 50;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Navy;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkTodosAnos);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.imagemInterrogacao);
            this.panel1.Location = new System.Drawing.Point(-1, -3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1289, 85);
            this.panel1.TabIndex = 51;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(855, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "Curva A = até 60%, Curva B = de 61% até 90%, Curva C = de 91% até 100%";
            // 
            // chkTodosAnos
            // 
            this.chkTodosAnos.AutoSize = true;
            this.chkTodosAnos.BackColor = System.Drawing.Color.Navy;
            this.chkTodosAnos.ForeColor = System.Drawing.Color.White;
            this.chkTodosAnos.Location = new System.Drawing.Point(116, 57);
            this.chkTodosAnos.Name = "chkTodosAnos";
            this.chkTodosAnos.Size = new System.Drawing.Size(56, 17);
            this.chkTodosAnos.TabIndex = 32;
            this.chkTodosAnos.Text = "Todos";
            this.chkTodosAnos.UseVisualStyleBackColor = false;
            this.chkTodosAnos.Click += new System.EventHandler(this.chkTodosAnos_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.ForeColor = System.Drawing.Color.White;
            this.btnBuscar.Location = new System.Drawing.Point(10, 17);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(86, 57);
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
            this.imagemInterrogacao.Location = new System.Drawing.Point(1242, 13);
            this.imagemInterrogacao.Name = "imagemInterrogacao";
            this.imagemInterrogacao.Size = new System.Drawing.Size(31, 29);
            this.imagemInterrogacao.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imagemInterrogacao.TabIndex = 53;
            this.imagemInterrogacao.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Navy;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(115, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 32;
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
            this.chkbAno.Location = new System.Drawing.Point(115, 14);
            this.chkbAno.MultiColumn = true;
            this.chkbAno.Name = "chkbAno";
            this.chkbAno.Size = new System.Drawing.Size(733, 34);
            this.chkbAno.TabIndex = 31;
            // 
            // CurvaABCCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1285, 621);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dgvReceber);
            this.Controls.Add(this.chkbAno);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "CurvaABCCliente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Curva ABC de Cliente";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CurvaABCCliente_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CurvaABCCliente_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CurvaABCCliente_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceber)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagemInterrogacao)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView dgvReceber;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkTodosAnos;
        private System.Windows.Forms.CheckedListBox chkbAno;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.PictureBox imagemInterrogacao;
        private System.Windows.Forms.ToolTip toolInformacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Totais;
        private System.Windows.Forms.DataGridViewTextBoxColumn Um;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dois;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tres;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quatro;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cinco;
        private System.Windows.Forms.DataGridViewTextBoxColumn Seis;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sete;
        private System.Windows.Forms.DataGridViewTextBoxColumn Oito;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nove;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dez;
        private System.Windows.Forms.DataGridViewTextBoxColumn Onze;
        private System.Windows.Forms.DataGridViewTextBoxColumn Doze;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Perc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Curva;
        private System.Windows.Forms.Label label1;
    }
}
