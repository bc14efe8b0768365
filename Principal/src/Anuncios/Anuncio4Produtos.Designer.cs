namespace Principal.Anuncios
{
    partial class Anuncio4Produtos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Anuncio4Produtos));
            this.panelImagem = new System.Windows.Forms.Panel();
            this.lblPreco4 = new System.Windows.Forms.TextBox();
            this.lblUnidade4 = new System.Windows.Forms.Label();
            this.lblPreco3 = new System.Windows.Forms.TextBox();
            this.lblUnidade3 = new System.Windows.Forms.Label();
            this.lblPreco2 = new System.Windows.Forms.TextBox();
            this.lblUnidade2 = new System.Windows.Forms.Label();
            this.lblPreco1 = new System.Windows.Forms.TextBox();
            this.lblUnidade1 = new System.Windows.Forms.Label();
            this.lblDescricaoLinha2 = new iTalk_Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblProduto4 = new System.Windows.Forms.TextBox();
            this.picProduto4 = new System.Windows.Forms.PictureBox();
            this.lblProduto3 = new System.Windows.Forms.TextBox();
            this.picProduto3 = new System.Windows.Forms.PictureBox();
            this.lblProduto2 = new System.Windows.Forms.TextBox();
            this.picProduto2 = new System.Windows.Forms.PictureBox();
            this.lblProduto1 = new System.Windows.Forms.TextBox();
            this.lblTelefone = new System.Windows.Forms.Label();
            this.lblEndereco = new System.Windows.Forms.Label();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.lblDescricao = new System.Windows.Forms.Label();
            this.picProduto1 = new System.Windows.Forms.PictureBox();
            this.panelImagem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelImagem
            // 
            this.panelImagem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImagem.BackColor = System.Drawing.Color.Navy;
            this.panelImagem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelImagem.BackgroundImage")));
            this.panelImagem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelImagem.Controls.Add(this.lblPreco4);
            this.panelImagem.Controls.Add(this.lblUnidade4);
            this.panelImagem.Controls.Add(this.lblPreco3);
            this.panelImagem.Controls.Add(this.lblUnidade3);
            this.panelImagem.Controls.Add(this.lblPreco2);
            this.panelImagem.Controls.Add(this.lblUnidade2);
            this.panelImagem.Controls.Add(this.lblPreco1);
            this.panelImagem.Controls.Add(this.lblUnidade1);
            this.panelImagem.Controls.Add(this.lblDescricaoLinha2);
            this.panelImagem.Controls.Add(this.picLogo);
            this.panelImagem.Controls.Add(this.lblProduto4);
            this.panelImagem.Controls.Add(this.picProduto4);
            this.panelImagem.Controls.Add(this.lblProduto3);
            this.panelImagem.Controls.Add(this.picProduto3);
            this.panelImagem.Controls.Add(this.lblProduto2);
            this.panelImagem.Controls.Add(this.picProduto2);
            this.panelImagem.Controls.Add(this.lblProduto1);
            this.panelImagem.Controls.Add(this.lblTelefone);
            this.panelImagem.Controls.Add(this.lblEndereco);
            this.panelImagem.Controls.Add(this.lblEmpresa);
            this.panelImagem.Controls.Add(this.lblDescricao);
            this.panelImagem.Controls.Add(this.picProduto1);
            this.panelImagem.Location = new System.Drawing.Point(16, -87);
            this.panelImagem.Name = "panelImagem";
            this.panelImagem.Size = new System.Drawing.Size(590, 829);
            this.panelImagem.TabIndex = 264;
            // 
            // lblPreco4
            // 
            this.lblPreco4.BackColor = System.Drawing.Color.FromArgb(255, 255, 1);
            this.lblPreco4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPreco4.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblPreco4.Location = new System.Drawing.Point(413, 705);
            this.lblPreco4.Name = "lblPreco4";
            this.lblPreco4.Size = new System.Drawing.Size(73, 22);
            this.lblPreco4.TabIndex = 272;
            this.lblPreco4.Text = "10,90";
            this.lblPreco4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUnidade4
            // 
            this.lblUnidade4.AutoSize = true;
            this.lblUnidade4.BackColor = System.Drawing.Color.Transparent;
            this.lblUnidade4.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.lblUnidade4.ForeColor = System.Drawing.Color.Black;
            this.lblUnidade4.Location = new System.Drawing.Point(386, 711);
            this.lblUnidade4.Name = "lblUnidade4";
            this.lblUnidade4.Size = new System.Drawing.Size(23, 13);
            this.lblUnidade4.TabIndex = 271;
            this.lblUnidade4.Text = "UN";
            // 
            // lblPreco3
            // 
            this.lblPreco3.BackColor = System.Drawing.Color.FromArgb(255, 255, 1);
            this.lblPreco3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPreco3.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblPreco3.Location = new System.Drawing.Point(192, 706);
            this.lblPreco3.Name = "lblPreco3";
            this.lblPreco3.Size = new System.Drawing.Size(73, 22);
            this.lblPreco3.TabIndex = 270;
            this.lblPreco3.Text = "10,90";
            this.lblPreco3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUnidade3
            // 
            this.lblUnidade3.AutoSize = true;
            this.lblUnidade3.BackColor = System.Drawing.Color.Transparent;
            this.lblUnidade3.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.lblUnidade3.ForeColor = System.Drawing.Color.Black;
            this.lblUnidade3.Location = new System.Drawing.Point(165, 711);
            this.lblUnidade3.Name = "lblUnidade3";
            this.lblUnidade3.Size = new System.Drawing.Size(23, 13);
            this.lblUnidade3.TabIndex = 269;
            this.lblUnidade3.Text = "UN";
            // 
            // lblPreco2
            // 
            this.lblPreco2.BackColor = System.Drawing.Color.FromArgb(255, 255, 1);
            this.lblPreco2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPreco2.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblPreco2.Location = new System.Drawing.Point(413, 473);
            this.lblPreco2.Name = "lblPreco2";
            this.lblPreco2.Size = new System.Drawing.Size(73, 22);
            this.lblPreco2.TabIndex = 268;
            this.lblPreco2.Text = "10,90";
            this.lblPreco2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUnidade2
            // 
            this.lblUnidade2.AutoSize = true;
            this.lblUnidade2.BackColor = System.Drawing.Color.Transparent;
            this.lblUnidade2.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.lblUnidade2.ForeColor = System.Drawing.Color.Black;
            this.lblUnidade2.Location = new System.Drawing.Point(387, 475);
            this.lblUnidade2.Name = "lblUnidade2";
            this.lblUnidade2.Size = new System.Drawing.Size(23, 13);
            this.lblUnidade2.TabIndex = 267;
            this.lblUnidade2.Text = "UN";
            // 
            // lblPreco1
            // 
            this.lblPreco1.BackColor = System.Drawing.Color.FromArgb(255, 255, 1);
            this.lblPreco1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPreco1.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblPreco1.Location = new System.Drawing.Point(192, 473);
            this.lblPreco1.Name = "lblPreco1";
            this.lblPreco1.Size = new System.Drawing.Size(73, 22);
            this.lblPreco1.TabIndex = 255;
            this.lblPreco1.Text = "10,90";
            this.lblPreco1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUnidade1
            // 
            this.lblUnidade1.AutoSize = true;
            this.lblUnidade1.BackColor = System.Drawing.Color.Transparent;
            this.lblUnidade1.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.lblUnidade1.ForeColor = System.Drawing.Color.Black;
            this.lblUnidade1.Location = new System.Drawing.Point(166, 475);
            this.lblUnidade1.Name = "lblUnidade1";
            this.lblUnidade1.Size = new System.Drawing.Size(23, 13);
            this.lblUnidade1.TabIndex = 229;
            this.lblUnidade1.Text = "UN";
            // 
            // lblDescricaoLinha2
            // 
            this.lblDescricaoLinha2.AutoSize = true;
            this.lblDescricaoLinha2.BackColor = System.Drawing.Color.Transparent;
            this.lblDescricaoLinha2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblDescricaoLinha2.ForeColor = System.Drawing.Color.Black;
            this.lblDescricaoLinha2.Location = new System.Drawing.Point(26, 231);
            this.lblDescricaoLinha2.Name = "lblDescricaoLinha2";
            this.lblDescricaoLinha2.Size = new System.Drawing.Size(173, 21);
            this.lblDescricaoLinha2.TabIndex = 303;
            this.lblDescricaoLinha2.Text = "Descrição completa 2";
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Location = new System.Drawing.Point(23, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(142, 109);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 301;
            this.picLogo.TabStop = false;
            // 
            // lblProduto4
            // 
            this.lblProduto4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProduto4.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblProduto4.Location = new System.Drawing.Point(312, 520);
            this.lblProduto4.Multiline = true;
            this.lblProduto4.Name = "lblProduto4";
            this.lblProduto4.Size = new System.Drawing.Size(174, 29);
            this.lblProduto4.TabIndex = 261;
            this.lblProduto4.Text = "Produto 4";
            this.lblProduto4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picProduto4
            // 
            this.picProduto4.BackColor = System.Drawing.Color.White;
            this.picProduto4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduto4.Location = new System.Drawing.Point(312, 552);
            this.picProduto4.Name = "picProduto4";
            this.picProduto4.Size = new System.Drawing.Size(174, 148);
            this.picProduto4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProduto4.TabIndex = 262;
            this.picProduto4.TabStop = false;
            // 
            // lblProduto3
            // 
            this.lblProduto3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProduto3.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblProduto3.Location = new System.Drawing.Point(91, 520);
            this.lblProduto3.Multiline = true;
            this.lblProduto3.Name = "lblProduto3";
            this.lblProduto3.Size = new System.Drawing.Size(174, 29);
            this.lblProduto3.TabIndex = 259;
            this.lblProduto3.Text = "Produto 3";
            this.lblProduto3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picProduto3
            // 
            this.picProduto3.BackColor = System.Drawing.Color.White;
            this.picProduto3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduto3.Location = new System.Drawing.Point(91, 552);
            this.picProduto3.Name = "picProduto3";
            this.picProduto3.Size = new System.Drawing.Size(174, 148);
            this.picProduto3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProduto3.TabIndex = 260;
            this.picProduto3.TabStop = false;
            // 
            // lblProduto2
            // 
            this.lblProduto2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProduto2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblProduto2.Location = new System.Drawing.Point(312, 288);
            this.lblProduto2.Multiline = true;
            this.lblProduto2.Name = "lblProduto2";
            this.lblProduto2.Size = new System.Drawing.Size(174, 29);
            this.lblProduto2.TabIndex = 257;
            this.lblProduto2.Text = "Produto 2";
            this.lblProduto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picProduto2
            // 
            this.picProduto2.BackColor = System.Drawing.Color.White;
            this.picProduto2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduto2.Location = new System.Drawing.Point(312, 323);
            this.picProduto2.Name = "picProduto2";
            this.picProduto2.Size = new System.Drawing.Size(174, 148);
            this.picProduto2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProduto2.TabIndex = 258;
            this.picProduto2.TabStop = false;
            // 
            // lblProduto1
            // 
            this.lblProduto1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProduto1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblProduto1.Location = new System.Drawing.Point(91, 288);
            this.lblProduto1.Multiline = true;
            this.lblProduto1.Name = "lblProduto1";
            this.lblProduto1.Size = new System.Drawing.Size(174, 29);
            this.lblProduto1.TabIndex = 254;
            this.lblProduto1.Text = "Produto 1";
            this.lblProduto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTelefone
            // 
            this.lblTelefone.AutoSize = true;
            this.lblTelefone.BackColor = System.Drawing.Color.Transparent;
            this.lblTelefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelefone.ForeColor = System.Drawing.Color.White;
            this.lblTelefone.Location = new System.Drawing.Point(452, 795);
            this.lblTelefone.Name = "lblTelefone";
            this.lblTelefone.Size = new System.Drawing.Size(93, 16);
            this.lblTelefone.TabIndex = 251;
            this.lblTelefone.Text = "(00)000000000";
            // 
            // lblEndereco
            // 
            this.lblEndereco.AutoSize = true;
            this.lblEndereco.BackColor = System.Drawing.Color.Transparent;
            this.lblEndereco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblEndereco.ForeColor = System.Drawing.Color.White;
            this.lblEndereco.Location = new System.Drawing.Point(25, 805);
            this.lblEndereco.Name = "lblEndereco";
            this.lblEndereco.Size = new System.Drawing.Size(111, 13);
            this.lblEndereco.TabIndex = 250;
            this.lblEndereco.Text = "Endereço da empresa";
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.BackColor = System.Drawing.Color.Transparent;
            this.lblEmpresa.Font = new System.Drawing.Font("Arial Rounded MT Bold", 10F);
            this.lblEmpresa.ForeColor = System.Drawing.Color.White;
            this.lblEmpresa.Location = new System.Drawing.Point(24, 788);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(68, 16);
            this.lblEmpresa.TabIndex = 249;
            this.lblEmpresa.Text = "Empresa";
            // 
            // lblDescricao
            // 
            this.lblDescricao.AutoSize = true;
            this.lblDescricao.BackColor = System.Drawing.Color.Transparent;
            this.lblDescricao.Font = new System.Drawing.Font("Dopestyle ", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescricao.ForeColor = System.Drawing.Color.Black;
            this.lblDescricao.Location = new System.Drawing.Point(15, 152);
            this.lblDescricao.Name = "lblDescricao";
            this.lblDescricao.Size = new System.Drawing.Size(546, 50);
            this.lblDescricao.TabIndex = 248;
            this.lblDescricao.Text = "Produto Teste com tamanho padrão de dfhj";
            // 
            // picProduto1
            // 
            this.picProduto1.BackColor = System.Drawing.Color.White;
            this.picProduto1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduto1.Location = new System.Drawing.Point(91, 323);
            this.picProduto1.Name = "picProduto1";
            this.picProduto1.Size = new System.Drawing.Size(174, 148);
            this.picProduto1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProduto1.TabIndex = 256;
            this.picProduto1.TabStop = false;
            // 
            // Anuncio4Produtos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(634, 749);
            this.Controls.Add(this.panelImagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Anuncio4Produtos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "4 Produtos";
            this.Load += new System.EventHandler(this.Anuncio4Produtos_Load);
            this.panelImagem.ResumeLayout(false);
            this.panelImagem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduto1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelImagem;
        private System.Windows.Forms.TextBox lblPreco4;
        private System.Windows.Forms.Label lblUnidade4;
        private System.Windows.Forms.TextBox lblPreco3;
        private System.Windows.Forms.Label lblUnidade3;
        private System.Windows.Forms.TextBox lblPreco2;
        private System.Windows.Forms.Label lblUnidade2;
        private System.Windows.Forms.TextBox lblPreco1;
        private System.Windows.Forms.Label lblUnidade1;
        private iTalk_Label lblDescricaoLinha2;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.TextBox lblProduto4;
        private System.Windows.Forms.PictureBox picProduto4;
        private System.Windows.Forms.TextBox lblProduto3;
        private System.Windows.Forms.PictureBox picProduto3;
        private System.Windows.Forms.TextBox lblProduto2;
        private System.Windows.Forms.PictureBox picProduto2;
        private System.Windows.Forms.TextBox lblProduto1;
        private System.Windows.Forms.Label lblTelefone;
        private System.Windows.Forms.Label lblEndereco;
        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.Label lblDescricao;
        private System.Windows.Forms.PictureBox picProduto1;
    }
}
