namespace Principal.Anuncios
{
    partial class Anuncio1Produto
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelImagem;
        private System.Windows.Forms.TextBox lblPreco1;
        private System.Windows.Forms.Label lblUnidade1;
        private iTalk_Label lblDescricaoLinha2;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.TextBox lblProduto1;
        private System.Windows.Forms.Label lblTelefone;
        private System.Windows.Forms.Label lblEndereco;
        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.Label lblDescricao;
        private System.Windows.Forms.PictureBox picProduto1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Anuncio1Produto));
            panelImagem = new System.Windows.Forms.Panel();
            lblPreco1 = new System.Windows.Forms.TextBox();
            lblUnidade1 = new System.Windows.Forms.Label();
            picLogo = new System.Windows.Forms.PictureBox();
            lblProduto1 = new System.Windows.Forms.TextBox();
            lblTelefone = new System.Windows.Forms.Label();
            lblEndereco = new System.Windows.Forms.Label();
            lblEmpresa = new System.Windows.Forms.Label();
            lblDescricao = new System.Windows.Forms.Label();
            picProduto1 = new System.Windows.Forms.PictureBox();
            lblDescricaoLinha2 = new iTalk_Label();
            panelImagem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picProduto1).BeginInit();
            SuspendLayout();
            // 
            // panelImagem
            // 
            panelImagem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            panelImagem.BackColor = System.Drawing.Color.Navy;
            panelImagem.BackgroundImage = (System.Drawing.Image)resources.GetObject("panelImagem.BackgroundImage");
            panelImagem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            panelImagem.Controls.Add(lblPreco1);
            panelImagem.Controls.Add(lblUnidade1);
            panelImagem.Controls.Add(lblDescricaoLinha2);
            panelImagem.Controls.Add(picLogo);
            panelImagem.Controls.Add(lblProduto1);
            panelImagem.Controls.Add(lblTelefone);
            panelImagem.Controls.Add(lblEndereco);
            panelImagem.Controls.Add(lblEmpresa);
            panelImagem.Controls.Add(lblDescricao);
            panelImagem.Controls.Add(picProduto1);
            panelImagem.Location = new System.Drawing.Point(43, -56);
            panelImagem.Name = "panelImagem";
            panelImagem.Size = new System.Drawing.Size(590, 829);
            panelImagem.TabIndex = 250;
            // 
            // lblPreco1
            // 
            lblPreco1.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            lblPreco1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblPreco1.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold);
            lblPreco1.Location = new System.Drawing.Point(282, 621);
            lblPreco1.Multiline = true;
            lblPreco1.Name = "lblPreco1";
            lblPreco1.Size = new System.Drawing.Size(183, 31);
            lblPreco1.TabIndex = 255;
            lblPreco1.Text = "10,90";
            lblPreco1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUnidade1
            // 
            lblUnidade1.AutoSize = true;
            lblUnidade1.BackColor = System.Drawing.Color.Transparent;
            lblUnidade1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            lblUnidade1.ForeColor = System.Drawing.Color.Black;
            lblUnidade1.Location = new System.Drawing.Point(251, 626);
            lblUnidade1.Name = "lblUnidade1";
            lblUnidade1.Size = new System.Drawing.Size(24, 15);
            lblUnidade1.TabIndex = 229;
            lblUnidade1.Text = "UN";
            // 
            // picLogo
            // 
            picLogo.BackColor = System.Drawing.Color.Transparent;
            picLogo.Location = new System.Drawing.Point(23, 12);
            picLogo.Name = "picLogo";
            picLogo.Size = new System.Drawing.Size(149, 103);
            picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picLogo.TabIndex = 301;
            picLogo.TabStop = false;
            // 
            // lblProduto1
            // 
            lblProduto1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblProduto1.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            lblProduto1.Location = new System.Drawing.Point(116, 317);
            lblProduto1.Multiline = true;
            lblProduto1.Name = "lblProduto1";
            lblProduto1.Size = new System.Drawing.Size(349, 53);
            lblProduto1.TabIndex = 254;
            lblProduto1.Text = "Produto 1";
            lblProduto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTelefone
            // 
            lblTelefone.AutoSize = true;
            lblTelefone.BackColor = System.Drawing.Color.Transparent;
            lblTelefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTelefone.ForeColor = System.Drawing.Color.White;
            lblTelefone.Location = new System.Drawing.Point(440, 793);
            lblTelefone.Name = "lblTelefone";
            lblTelefone.Size = new System.Drawing.Size(93, 16);
            lblTelefone.TabIndex = 251;
            lblTelefone.Text = "(00)555000000";
            // 
            // lblEndereco
            // 
            lblEndereco.AutoSize = true;
            lblEndereco.BackColor = System.Drawing.Color.Transparent;
            lblEndereco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            lblEndereco.ForeColor = System.Drawing.Color.White;
            lblEndereco.Location = new System.Drawing.Point(16, 803);
            lblEndereco.Name = "lblEndereco";
            lblEndereco.Size = new System.Drawing.Size(111, 13);
            lblEndereco.TabIndex = 250;
            lblEndereco.Text = "Endereço da empresa";
            // 
            // lblEmpresa
            // 
            lblEmpresa.AutoSize = true;
            lblEmpresa.BackColor = System.Drawing.Color.Transparent;
            lblEmpresa.Font = new System.Drawing.Font("Arial Rounded MT Bold", 10F);
            lblEmpresa.ForeColor = System.Drawing.Color.White;
            lblEmpresa.Location = new System.Drawing.Point(15, 786);
            lblEmpresa.Name = "lblEmpresa";
            lblEmpresa.Size = new System.Drawing.Size(68, 16);
            lblEmpresa.TabIndex = 249;
            lblEmpresa.Text = "Empresa";
            // 
            // lblDescricao
            // 
            lblDescricao.AutoSize = true;
            lblDescricao.BackColor = System.Drawing.Color.Transparent;
            lblDescricao.Font = new System.Drawing.Font("Dopestyle ", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDescricao.ForeColor = System.Drawing.Color.Black;
            lblDescricao.Location = new System.Drawing.Point(15, 148);
            lblDescricao.Name = "lblDescricao";
            lblDescricao.Size = new System.Drawing.Size(546, 50);
            lblDescricao.TabIndex = 248;
            lblDescricao.Text = "Produto Teste com tamanho padrão de dfhj";
            // 
            // picProduto1
            // 
            picProduto1.BackColor = System.Drawing.Color.White;
            picProduto1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            picProduto1.Location = new System.Drawing.Point(116, 376);
            picProduto1.Name = "picProduto1";
            picProduto1.Size = new System.Drawing.Size(349, 232);
            picProduto1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picProduto1.TabIndex = 256;
            picProduto1.TabStop = false;
            // 
            // lblDescricaoLinha2
            // 
            lblDescricaoLinha2.AutoSize = true;
            lblDescricaoLinha2.BackColor = System.Drawing.Color.Transparent;
            lblDescricaoLinha2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            lblDescricaoLinha2.ForeColor = System.Drawing.Color.Black;
            lblDescricaoLinha2.Location = new System.Drawing.Point(19, 234);
            lblDescricaoLinha2.Name = "lblDescricaoLinha2";
            lblDescricaoLinha2.Size = new System.Drawing.Size(173, 21);
            lblDescricaoLinha2.TabIndex = 303;
            lblDescricaoLinha2.Text = "Descrição completa 2";
            // 
            // Anuncio1Produto
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            ClientSize = new System.Drawing.Size(749, 749);
            Controls.Add(panelImagem);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Anuncio1Produto";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "1 Produto";
            Load += Anuncio1Produto_Load;
            panelImagem.ResumeLayout(false);
            panelImagem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            ((System.ComponentModel.ISupportInitialize)picProduto1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
