namespace Principal.Relatorios
{
    partial class RelEntradaMercadoria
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelEntradaMercadoria));
            this.chkResumidoFornecedor = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.dateFim = new txtData();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateInicio = new txtData();
            this.chkDecrescente = new System.Windows.Forms.CheckBox();
            this.cmbOrdenar = new MetroFramework.Controls.MetroComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.label10 = new System.Windows.Forms.Label();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkResumidoFornecedor
            // 
            this.chkResumidoFornecedor.AutoSize = true;
            this.chkResumidoFornecedor.Location = new System.Drawing.Point(91, 181);
            this.chkResumidoFornecedor.Margin = new System.Windows.Forms.Padding(2);
            this.chkResumidoFornecedor.Name = "chkResumidoFornecedor";
            this.chkResumidoFornecedor.Size = new System.Drawing.Size(148, 17);
            this.chkResumidoFornecedor.TabIndex = 245;
            this.chkResumidoFornecedor.Text = "Resumido por Fornecedor";
            this.chkResumidoFornecedor.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(136, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 89;
            this.label3.Text = "Até";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 89;
            this.label4.Text = "De";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(308, 181);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(139, 23);
            this.btnImprimir.TabIndex = 5;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(162, 24);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(91, 111);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 58);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Entrada";
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(43, 24);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 3;
            // 
            // chkDecrescente
            // 
            this.chkDecrescente.AutoSize = true;
            this.chkDecrescente.Location = new System.Drawing.Point(328, 33);
            this.chkDecrescente.Name = "chkDecrescente";
            this.chkDecrescente.Size = new System.Drawing.Size(87, 17);
            this.chkDecrescente.TabIndex = 242;
            this.chkDecrescente.Text = "Decrescente";
            this.chkDecrescente.UseVisualStyleBackColor = true;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.ItemHeight = 23;
            this.cmbOrdenar.Items.AddRange(new object[] {
            "Fornecedor",
            "Valor"});
            this.cmbOrdenar.Location = new System.Drawing.Point(326, 50);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(121, 29);
            this.cmbOrdenar.TabIndex = 240;
            this.cmbOrdenar.UseSelectable = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(277, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 241;
            this.label2.Text = "Ordenar";
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.previaImpressao.ClientSize = new System.Drawing.Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((System.Drawing.Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(25, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.TabIndex = 248;
            this.label10.Text = "Fornecedor";
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(91, 85);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(53, 20);
            this.txbCodFornecedor.TabIndex = 246;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(144, 85);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(304, 20);
            this.txbFornecedor.TabIndex = 0;
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // RelEntradaMercadoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(486, 253);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbCodFornecedor);
            this.Controls.Add(this.txbFornecedor);
            this.Controls.Add(this.chkResumidoFornecedor);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkDecrescente);
            this.Controls.Add(this.cmbOrdenar);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelEntradaMercadoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Relatório de Entrada de Mercadoria";
            this.Load += new System.EventHandler(this.RelEntradaMercadoria_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelEntradaMercadoria_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelEntradaMercadoria_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkResumidoFornecedor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnImprimir;
        private txtData dateFim;
        private System.Windows.Forms.GroupBox groupBox2;
        private txtData dateInicio;
        private System.Windows.Forms.CheckBox chkDecrescente;
        private MetroFramework.Controls.MetroComboBox cmbOrdenar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.TextBox txbFornecedor;
    }
}
