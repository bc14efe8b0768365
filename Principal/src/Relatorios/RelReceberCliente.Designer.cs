namespace Principal.Relatorios
{
    partial class RelReceberCliente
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelReceberCliente));
            this.btnImprimir = new System.Windows.Forms.Button();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbData = new MetroFramework.Controls.MetroComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDecrescente = new System.Windows.Forms.CheckBox();
            this.cmbOrdenar = new MetroFramework.Controls.MetroComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSituacao = new MetroFramework.Controls.MetroComboBox();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.txbCodFornecedor = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.chkResumidoCliente = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(434, 207);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(185, 28);
            this.btnImprimir.TabIndex = 224;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbData);
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(125, 121);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(496, 71);
            this.groupBox2.TabIndex = 222;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período";
            // 
            // cmbData
            // 
            this.cmbData.FormattingEnabled = true;
            this.cmbData.ItemHeight = 24;
            this.cmbData.Items.AddRange(new object[] {
            "Movimento",
            "Vencimento",
            "Pagamento"});
            this.cmbData.Location = new System.Drawing.Point(8, 21);
            this.cmbData.Margin = new System.Windows.Forms.Padding(4);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(160, 30);
            this.cmbData.TabIndex = 2;
            this.cmbData.UseSelectable = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(329, 31);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 16);
            this.label3.TabIndex = 89;
            this.label3.Text = "Até";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(173, 31);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 16);
            this.label4.TabIndex = 89;
            this.label4.Text = "De";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 208);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 227;
            this.label1.Text = "Situação";
            // 
            // chkDecrescente
            // 
            this.chkDecrescente.AutoSize = true;
            this.chkDecrescente.Location = new System.Drawing.Point(461, 25);
            this.chkDecrescente.Margin = new System.Windows.Forms.Padding(4);
            this.chkDecrescente.Name = "chkDecrescente";
            this.chkDecrescente.Size = new System.Drawing.Size(106, 20);
            this.chkDecrescente.TabIndex = 230;
            this.chkDecrescente.Text = "Decrescente";
            this.chkDecrescente.UseVisualStyleBackColor = true;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.ItemHeight = 24;
            this.cmbOrdenar.Items.AddRange(new object[] {
            "Cliente",
            "Valor",
            "Movimento",
            "Vencimento",
            "Pagamento",
            "Valor Pago"});
            this.cmbOrdenar.Location = new System.Drawing.Point(459, 46);
            this.cmbOrdenar.Margin = new System.Windows.Forms.Padding(4);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(160, 30);
            this.cmbOrdenar.TabIndex = 228;
            this.cmbOrdenar.UseSelectable = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(393, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 229;
            this.label2.Text = "Ordenar";
            // 
            // cmbSituacao
            // 
            this.cmbSituacao.FormattingEnabled = true;
            this.cmbSituacao.ItemHeight = 24;
            this.cmbSituacao.Items.AddRange(new object[] {
            "Pagos",
            "Não Pagos",
            "Todos"});
            this.cmbSituacao.Location = new System.Drawing.Point(125, 200);
            this.cmbSituacao.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSituacao.Name = "cmbSituacao";
            this.cmbSituacao.Size = new System.Drawing.Size(160, 30);
            this.cmbSituacao.TabIndex = 223;
            this.cmbSituacao.UseSelectable = true;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = System.Drawing.SystemColors.Window;
            this.txbFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new System.Drawing.Point(196, 91);
            this.txbFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(423, 23);
            this.txbFornecedor.TabIndex = 1;
            this.txbFornecedor.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new System.Drawing.Point(125, 91);
            this.txbCodFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new System.Drawing.Size(69, 22);
            this.txbCodFornecedor.TabIndex = 232;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(70, 94);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 16);
            this.label17.TabIndex = 233;
            this.label17.Text = "Cliente";
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(364, 26);
            this.dateFim.Margin = new System.Windows.Forms.Padding(4);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(111, 22);
            this.dateFim.TabIndex = 4;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(205, 26);
            this.dateInicio.Margin = new System.Windows.Forms.Padding(4);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(111, 22);
            this.dateInicio.TabIndex = 3;
            // 
            // chkResumidoCliente
            // 
            this.chkResumidoCliente.AutoSize = true;
            this.chkResumidoCliente.Location = new System.Drawing.Point(125, 237);
            this.chkResumidoCliente.Name = "chkResumidoCliente";
            this.chkResumidoCliente.Size = new System.Drawing.Size(158, 20);
            this.chkResumidoCliente.TabIndex = 234;
            this.chkResumidoCliente.Text = "Resumido por Cliente";
            this.chkResumidoCliente.UseVisualStyleBackColor = true;
            // 
            // RelReceberCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(707, 304);
            this.Controls.Add(this.chkResumidoCliente);
            this.Controls.Add(this.txbFornecedor);
            this.Controls.Add(this.txbCodFornecedor);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkDecrescente);
            this.Controls.Add(this.cmbOrdenar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSituacao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelReceberCliente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Receber por Cliente";
            this.Load += new System.EventHandler(this.RelReceberCliente_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelReceberCliente_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelReceberCliente_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Windows.Forms.GroupBox groupBox2;
        private MetroFramework.Controls.MetroComboBox cmbData;
        private txtData dateFim;
        private txtData dateInicio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkDecrescente;
        private MetroFramework.Controls.MetroComboBox cmbOrdenar;
        private System.Windows.Forms.Label label2;
        private MetroFramework.Controls.MetroComboBox cmbSituacao;
        private System.Windows.Forms.TextBox txbFornecedor;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkResumidoCliente;
    }
}
