namespace Principal.Relatorios
{
    partial class RelProdutosSecao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelProdutosSecao));
            this.btnImprimir = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txbCodSecao = new System.Windows.Forms.TextBox();
            this.txbSecao = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(167, 66);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(140, 23);
            this.btnImprimir.TabIndex = 1;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(73, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 608;
            this.label10.Text = "Seção";
            // 
            // txbCodSecao
            // 
            this.txbCodSecao.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodSecao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodSecao.Enabled = false;
            this.txbCodSecao.Location = new System.Drawing.Point(114, 40);
            this.txbCodSecao.Name = "txbCodSecao";
            this.txbCodSecao.Size = new System.Drawing.Size(53, 20);
            this.txbCodSecao.TabIndex = 607;
            // 
            // txbSecao
            // 
            this.txbSecao.BackColor = System.Drawing.SystemColors.Window;
            this.txbSecao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbSecao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbSecao.Location = new System.Drawing.Point(167, 40);
            this.txbSecao.Name = "txbSecao";
            this.txbSecao.Size = new System.Drawing.Size(291, 20);
            this.txbSecao.TabIndex = 0;
            this.txbSecao.Leave += new System.EventHandler(this.txbSecao_Leave);
            // 
            // RelProdutosSecao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(506, 163);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbCodSecao);
            this.Controls.Add(this.txbSecao);
            this.Controls.Add(this.btnImprimir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelProdutosSecao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Relatório de Produtos por Seção";
            this.Load += new System.EventHandler(this.RelProdutosSecao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelProdutosSecao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelProdutosSecao_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbCodSecao;
        private System.Windows.Forms.TextBox txbSecao;
    }
}
