namespace Principal.Relatorios
{
    partial class RelProdutosFornecedor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelProdutosFornecedor));
            this.label2 = new System.Windows.Forms.Label();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(61, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 17);
            this.label2.TabIndex = 645;
            this.label2.Text = "Fornecedor";
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(147, 66);
            this.txbCodFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(69, 22);
            this.txbCodFornecedor.TabIndex = 644;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(217, 66);
            this.txbFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(387, 23);
            this.txbFornecedor.TabIndex = 643;
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // btnImprimir
            // 
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Location = new System.Drawing.Point(268, 97);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(336, 28);
            this.btnImprimir.TabIndex = 646;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // RelProdutosFornecedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(254)))), ((int)(((byte)(253)))));
            this.ClientSize = new System.Drawing.Size(753, 234);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbCodFornecedor);
            this.Controls.Add(this.txbFornecedor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "RelProdutosFornecedor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Produtos por Fornecedor";
            this.Load += new System.EventHandler(this.RelProdutosFornecedor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelProdutosFornecedor_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelProdutosFornecedor_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.TextBox txbFornecedor;
        private System.Windows.Forms.Button btnImprimir;
    }
}
