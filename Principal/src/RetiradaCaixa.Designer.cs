namespace Principal
{
    partial class RetiradaCaixa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetiradaCaixa));
            this.txbMotivo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAbrirCaixa = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbValorRetirar = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.btnCadFornecedor = new System.Windows.Forms.Button();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.btnCadPlanoContas = new System.Windows.Forms.Button();
            this.txbDescricaoPlanoContas = new System.Windows.Forms.TextBox();
            this.lblPlanoContas = new System.Windows.Forms.Label();
            this.txbCodPlanoContas = new System.Windows.Forms.TextBox();
            this.btnCadCentroCusto = new System.Windows.Forms.Button();
            this.txbDescricaoCentroCusto = new System.Windows.Forms.TextBox();
            this.lblCentroCusto = new System.Windows.Forms.Label();
            this.txbCodCentroCusto = new System.Windows.Forms.TextBox();
            this.txbDataAtual = new txtData();
            this.txbValorAbertura = new txtValor();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbMotivo
            // 
            this.txbMotivo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbMotivo.Location = new System.Drawing.Point(84, 140);
            this.txbMotivo.MaxLength = 25;
            this.txbMotivo.Name = "txbMotivo";
            this.txbMotivo.Size = new System.Drawing.Size(312, 20);
            this.txbMotivo.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(41, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Motivo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Valor Retirada";
            // 
            // btnAbrirCaixa
            // 
            this.btnAbrirCaixa.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnAbrirCaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbrirCaixa.ForeColor = System.Drawing.Color.White;
            this.btnAbrirCaixa.Location = new System.Drawing.Point(84, 166);
            this.btnAbrirCaixa.Name = "btnAbrirCaixa";
            this.btnAbrirCaixa.Size = new System.Drawing.Size(112, 32);
            this.btnAbrirCaixa.TabIndex = 6;
            this.btnAbrirCaixa.Text = "Gravar";
            this.btnAbrirCaixa.UseVisualStyleBackColor = false;
            this.btnAbrirCaixa.Click += new System.EventHandler(this.btnAbrirCaixa_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.txbValorRetirar);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblTerminal);
            this.panel1.Location = new System.Drawing.Point(-7, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 26);
            this.panel1.TabIndex = 18;
            // 
            // txbValorRetirar
            // 
            this.txbValorRetirar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbValorRetirar.Enabled = false;
            this.txbValorRetirar.Location = new System.Drawing.Point(286, 3);
            this.txbValorRetirar.Name = "txbValorRetirar";
            this.txbValorRetirar.Size = new System.Drawing.Size(120, 20);
            this.txbValorRetirar.TabIndex = 14;
            this.txbValorRetirar.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label3.Location = new System.Drawing.Point(12, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Retirada no terminal:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(193, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 16);
            this.label4.TabIndex = 16;
            this.label4.Text = "Retirada até:";
            this.label4.Visible = false;
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminal.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblTerminal.Location = new System.Drawing.Point(166, 4);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(11, 16);
            this.lblTerminal.TabIndex = 7;
            this.lblTerminal.Text = ".";
            // 
            // btnCadFornecedor
            // 
            this.btnCadFornecedor.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnCadFornecedor.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCadFornecedor.Location = new System.Drawing.Point(356, 36);
            this.btnCadFornecedor.Name = "btnCadFornecedor";
            this.btnCadFornecedor.Size = new System.Drawing.Size(40, 20);
            this.btnCadFornecedor.TabIndex = 179;
            this.btnCadFornecedor.Text = "CAD";
            this.btnCadFornecedor.UseVisualStyleBackColor = false;
            this.btnCadFornecedor.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFornecedor.Location = new System.Drawing.Point(19, 39);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(61, 13);
            this.lblFornecedor.TabIndex = 180;
            this.lblFornecedor.Text = "Fornecedor";
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(84, 36);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(53, 20);
            this.txbCodFornecedor.TabIndex = 177;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(137, 36);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(259, 20);
            this.txbFornecedor.TabIndex = 0;
            this.txbFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbFornecedor_KeyDown);
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(222, 117);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 203;
            this.label21.Text = "Data Atual";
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
            // btnCadPlanoContas
            // 
            this.btnCadPlanoContas.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnCadPlanoContas.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCadPlanoContas.Location = new System.Drawing.Point(355, 62);
            this.btnCadPlanoContas.Name = "btnCadPlanoContas";
            this.btnCadPlanoContas.Size = new System.Drawing.Size(40, 20);
            this.btnCadPlanoContas.TabIndex = 206;
            this.btnCadPlanoContas.Text = "CAD";
            this.btnCadPlanoContas.UseVisualStyleBackColor = false;
            this.btnCadPlanoContas.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // txbDescricaoPlanoContas
            // 
            this.txbDescricaoPlanoContas.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoPlanoContas.Location = new System.Drawing.Point(165, 62);
            this.txbDescricaoPlanoContas.Name = "txbDescricaoPlanoContas";
            this.txbDescricaoPlanoContas.Size = new System.Drawing.Size(230, 20);
            this.txbDescricaoPlanoContas.TabIndex = 1;
            this.txbDescricaoPlanoContas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbDescricaoPlanoContas_KeyDown);
            this.txbDescricaoPlanoContas.Leave += new System.EventHandler(this.txbDescricaoPlanoContas_Leave);
            // 
            // lblPlanoContas
            // 
            this.lblPlanoContas.AutoSize = true;
            this.lblPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPlanoContas.Location = new System.Drawing.Point(10, 67);
            this.lblPlanoContas.Name = "lblPlanoContas";
            this.lblPlanoContas.Size = new System.Drawing.Size(70, 13);
            this.lblPlanoContas.TabIndex = 208;
            this.lblPlanoContas.Text = "Plano Contas";
            // 
            // txbCodPlanoContas
            // 
            this.txbCodPlanoContas.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodPlanoContas.Enabled = false;
            this.txbCodPlanoContas.Location = new System.Drawing.Point(84, 62);
            this.txbCodPlanoContas.Name = "txbCodPlanoContas";
            this.txbCodPlanoContas.Size = new System.Drawing.Size(84, 20);
            this.txbCodPlanoContas.TabIndex = 207;
            // 
            // btnCadCentroCusto
            // 
            this.btnCadCentroCusto.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnCadCentroCusto.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCadCentroCusto.Location = new System.Drawing.Point(355, 88);
            this.btnCadCentroCusto.Name = "btnCadCentroCusto";
            this.btnCadCentroCusto.Size = new System.Drawing.Size(40, 20);
            this.btnCadCentroCusto.TabIndex = 216;
            this.btnCadCentroCusto.Text = "CAD";
            this.btnCadCentroCusto.UseVisualStyleBackColor = false;
            this.btnCadCentroCusto.Click += new System.EventHandler(this.button3_Click);
            // 
            // txbDescricaoCentroCusto
            // 
            this.txbDescricaoCentroCusto.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoCentroCusto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoCentroCusto.Location = new System.Drawing.Point(136, 88);
            this.txbDescricaoCentroCusto.Name = "txbDescricaoCentroCusto";
            this.txbDescricaoCentroCusto.Size = new System.Drawing.Size(259, 20);
            this.txbDescricaoCentroCusto.TabIndex = 2;
            this.txbDescricaoCentroCusto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbDescricaoCentroCusto_KeyDown);
            this.txbDescricaoCentroCusto.Leave += new System.EventHandler(this.txbDescricaoCentroCusto_Leave);
            // 
            // lblCentroCusto
            // 
            this.lblCentroCusto.AutoSize = true;
            this.lblCentroCusto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCentroCusto.Location = new System.Drawing.Point(12, 91);
            this.lblCentroCusto.Name = "lblCentroCusto";
            this.lblCentroCusto.Size = new System.Drawing.Size(68, 13);
            this.lblCentroCusto.TabIndex = 218;
            this.lblCentroCusto.Text = "Centro Custo";
            // 
            // txbCodCentroCusto
            // 
            this.txbCodCentroCusto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCentroCusto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCentroCusto.Enabled = false;
            this.txbCodCentroCusto.Location = new System.Drawing.Point(84, 88);
            this.txbCodCentroCusto.Name = "txbCodCentroCusto";
            this.txbCodCentroCusto.Size = new System.Drawing.Size(56, 20);
            this.txbCodCentroCusto.TabIndex = 217;
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.BackColor = System.Drawing.Color.White;
            this.txbDataAtual.Enabled = false;
            this.txbDataAtual.Location = new System.Drawing.Point(282, 114);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Size = new System.Drawing.Size(114, 20);
            this.txbDataAtual.TabIndex = 4;
            // 
            // txbValorAbertura
            // 
            this.txbValorAbertura.Location = new System.Drawing.Point(84, 114);
            this.txbValorAbertura.Name = "txbValorAbertura";
            this.txbValorAbertura.Size = new System.Drawing.Size(137, 20);
            this.txbValorAbertura.TabIndex = 3;
            // 
            // RetiradaCaixa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(409, 211);
            this.Controls.Add(this.btnCadCentroCusto);
            this.Controls.Add(this.txbDescricaoCentroCusto);
            this.Controls.Add(this.lblCentroCusto);
            this.Controls.Add(this.txbCodCentroCusto);
            this.Controls.Add(this.btnCadPlanoContas);
            this.Controls.Add(this.txbDescricaoPlanoContas);
            this.Controls.Add(this.lblPlanoContas);
            this.Controls.Add(this.txbCodPlanoContas);
            this.Controls.Add(this.txbDataAtual);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.btnCadFornecedor);
            this.Controls.Add(this.lblFornecedor);
            this.Controls.Add(this.txbCodFornecedor);
            this.Controls.Add(this.txbFornecedor);
            this.Controls.Add(this.txbMotivo);
            this.Controls.Add(this.txbValorAbertura);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAbrirCaixa);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetiradaCaixa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retirada no Caixa";
            this.Load += new System.EventHandler(this.RetiradaCaixa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RetiradaCaixa_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RetiradaCaixa_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txbMotivo;
        private txtValor txbValorAbertura;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAbrirCaixa;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.TextBox txbValorRetirar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCadFornecedor;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.TextBox txbFornecedor;
        private txtData txbDataAtual;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Windows.Forms.Button btnCadPlanoContas;
        private System.Windows.Forms.TextBox txbDescricaoPlanoContas;
        private System.Windows.Forms.Label lblPlanoContas;
        private System.Windows.Forms.TextBox txbCodPlanoContas;
        private System.Windows.Forms.Button btnCadCentroCusto;
        private System.Windows.Forms.TextBox txbDescricaoCentroCusto;
        private System.Windows.Forms.Label lblCentroCusto;
        private System.Windows.Forms.TextBox txbCodCentroCusto;
    }
}
