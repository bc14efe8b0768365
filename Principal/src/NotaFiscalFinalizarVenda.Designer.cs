namespace Principal
{
    partial class NotaFiscalFinalizarVenda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotaFiscalFinalizarVenda));
            this.label37 = new System.Windows.Forms.Label();
            this.txbNomeTipoNotaFiscal = new System.Windows.Forms.TextBox();
            this.txbCodTipoNotaFiscal = new System.Windows.Forms.TextBox();
            this.btnGerarNFe = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.txbNomeCliente = new System.Windows.Forms.TextBox();
            this.txbCodCliente = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbDestinoOperacao = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.White;
            this.label37.Location = new System.Drawing.Point(22, 102);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(84, 13);
            this.label37.TabIndex = 210;
            this.label37.Text = "Tipo Nota Fiscal";
            // 
            // txbNomeTipoNotaFiscal
            // 
            this.txbNomeTipoNotaFiscal.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeTipoNotaFiscal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeTipoNotaFiscal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeTipoNotaFiscal.Location = new System.Drawing.Point(162, 99);
            this.txbNomeTipoNotaFiscal.Name = "txbNomeTipoNotaFiscal";
            this.txbNomeTipoNotaFiscal.Size = new System.Drawing.Size(203, 20);
            this.txbNomeTipoNotaFiscal.TabIndex = 0;
            this.txbNomeTipoNotaFiscal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeTipoNotaFiscal_KeyDown);
            this.txbNomeTipoNotaFiscal.Leave += new System.EventHandler(this.txbNomeTipoNotaFiscal_Leave);
            // 
            // txbCodTipoNotaFiscal
            // 
            this.txbCodTipoNotaFiscal.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodTipoNotaFiscal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodTipoNotaFiscal.Enabled = false;
            this.txbCodTipoNotaFiscal.Location = new System.Drawing.Point(109, 99);
            this.txbCodTipoNotaFiscal.Name = "txbCodTipoNotaFiscal";
            this.txbCodTipoNotaFiscal.Size = new System.Drawing.Size(53, 20);
            this.txbCodTipoNotaFiscal.TabIndex = 209;
            // 
            // btnGerarNFe
            // 
            this.btnGerarNFe.Location = new System.Drawing.Point(290, 152);
            this.btnGerarNFe.Name = "btnGerarNFe";
            this.btnGerarNFe.Size = new System.Drawing.Size(75, 23);
            this.btnGerarNFe.TabIndex = 3;
            this.btnGerarNFe.Text = "Gerar NFe";
            this.btnGerarNFe.UseVisualStyleBackColor = true;
            this.btnGerarNFe.Click += new System.EventHandler(this.btnGerarNFe_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(213, 152);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Enabled = false;
            this.txbNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new System.Drawing.Point(109, 73);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new System.Drawing.Size(256, 20);
            this.txbNomeCliente.TabIndex = 213;
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new System.Drawing.Point(56, 73);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 214;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.Control;
            this.label17.Location = new System.Drawing.Point(12, 76);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 215;
            this.label17.Text = "Cliente";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 25);
            this.label1.TabIndex = 216;
            this.label1.Text = "Emitir NFe";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Navy;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 58);
            this.panel1.TabIndex = 218;
            // 
            // cmbDestinoOperacao
            // 
            this.cmbDestinoOperacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestinoOperacao.FormattingEnabled = true;
            this.cmbDestinoOperacao.Items.AddRange(new object[] {
            "1 - Operação Interna",
            "2 - Operação Interestadual",
            "3 - Operação com o Exterior"});
            this.cmbDestinoOperacao.Location = new System.Drawing.Point(213, 125);
            this.cmbDestinoOperacao.Name = "cmbDestinoOperacao";
            this.cmbDestinoOperacao.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbDestinoOperacao.Size = new System.Drawing.Size(152, 21);
            this.cmbDestinoOperacao.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(99, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 222;
            this.label3.Text = "Destino da Operação";
            // 
            // NotaFiscalFinalizarVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Teal;
            this.ClientSize = new System.Drawing.Size(387, 192);
            this.Controls.Add(this.cmbDestinoOperacao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbNomeCliente);
            this.Controls.Add(this.txbCodCliente);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnGerarNFe);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txbNomeTipoNotaFiscal);
            this.Controls.Add(this.txbCodTipoNotaFiscal);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotaFiscalFinalizarVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Emitir NFE ao Finalizar o Pedido";
            this.Load += new System.EventHandler(this.NotaFiscalFinalizarVenda_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotaFiscalFinalizarVenda_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NotaFiscalFinalizarVenda_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txbNomeTipoNotaFiscal;
        private System.Windows.Forms.TextBox txbCodTipoNotaFiscal;
        private System.Windows.Forms.Button btnGerarNFe;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbDestinoOperacao;
        private System.Windows.Forms.Label label3;
    }
}
