namespace Principal
{
    partial class QrcodePixVendas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QrcodePixVendas));
            this.picPIX = new System.Windows.Forms.PictureBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.txbChave = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbValorVenda = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbDescricaoPIX = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPIX)).BeginInit();
            this.SuspendLayout();
            // 
            // picPIX
            // 
            this.picPIX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picPIX.BackgroundImage")));
            this.picPIX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPIX.Location = new System.Drawing.Point(12, 12);
            this.picPIX.Name = "picPIX";
            this.picPIX.Size = new System.Drawing.Size(265, 261);
            this.picPIX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPIX.TabIndex = 123;
            this.picPIX.TabStop = false;
            // 
            // btnSair
            // 
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(201, 357);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 124;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txbChave
            // 
            this.txbChave.Enabled = false;
            this.txbChave.Location = new System.Drawing.Point(56, 279);
            this.txbChave.Name = "txbChave";
            this.txbChave.Size = new System.Drawing.Size(220, 20);
            this.txbChave.TabIndex = 125;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(19, 280);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 126;
            this.label1.Text = "Chave";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(26, 332);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 128;
            this.label2.Text = "Valor";
            // 
            // txbValorVenda
            // 
            this.txbValorVenda.Enabled = false;
            this.txbValorVenda.Location = new System.Drawing.Point(56, 331);
            this.txbValorVenda.Name = "txbValorVenda";
            this.txbValorVenda.Size = new System.Drawing.Size(220, 20);
            this.txbValorVenda.TabIndex = 127;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(2, 306);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 130;
            this.label3.Text = "Descrição";
            // 
            // txbDescricaoPIX
            // 
            this.txbDescricaoPIX.Enabled = false;
            this.txbDescricaoPIX.Location = new System.Drawing.Point(56, 305);
            this.txbDescricaoPIX.Name = "txbDescricaoPIX";
            this.txbDescricaoPIX.Size = new System.Drawing.Size(220, 20);
            this.txbDescricaoPIX.TabIndex = 129;
            // 
            // QrcodePixVendas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Teal;
            this.ClientSize = new System.Drawing.Size(288, 394);
            this.Controls.Add(this.txbDescricaoPIX);
            this.Controls.Add(this.txbValorVenda);
            this.Controls.Add(this.txbChave);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.picPIX);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "QrcodePixVendas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Qrcode Pix Vendas";
            this.Load += new System.EventHandler(this.QrcodePixVendas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QrcodePixVendas_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.QrcodePixVendas_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.picPIX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picPIX;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.TextBox txbChave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbValorVenda;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbDescricaoPIX;
    }
}
