namespace Principal.Relatorios
{
    partial class RelExtratoBancario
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelExtratoBancario));
            this.txbCodConta = new System.Windows.Forms.TextBox();
            this.txbNomeConta = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbCodConta
            // 
            this.txbCodConta.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodConta.Enabled = false;
            this.txbCodConta.Location = new System.Drawing.Point(72, 30);
            this.txbCodConta.Name = "txbCodConta";
            this.txbCodConta.Size = new System.Drawing.Size(53, 20);
            this.txbCodConta.TabIndex = 210;
            // 
            // txbNomeConta
            // 
            this.txbNomeConta.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeConta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeConta.Location = new System.Drawing.Point(125, 30);
            this.txbNomeConta.Name = "txbNomeConta";
            this.txbNomeConta.Size = new System.Drawing.Size(259, 20);
            this.txbNomeConta.TabIndex = 0;
            this.txbNomeConta.Leave += new System.EventHandler(this.txbNomeConta_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(32, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 211;
            this.label3.Text = "Conta";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(72, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 36);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período";
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(155, 13);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 3;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(33, 13);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // btnImprimir
            // 
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Location = new System.Drawing.Point(72, 103);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(117, 23);
            this.btnImprimir.TabIndex = 4;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // RelExtratoBancario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(449, 173);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txbCodConta);
            this.Controls.Add(this.txbNomeConta);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelExtratoBancario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extrato Bancário";
            this.Load += new System.EventHandler(this.RelExtratoBancario_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelExtratoBancario_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelExtratoBancario_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txbCodConta;
        private System.Windows.Forms.TextBox txbNomeConta;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private txtData dateFim;
        private txtData dateInicio;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImprimir;
    }
}
