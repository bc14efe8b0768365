namespace Principal
{
    partial class ImportarIBPT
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportarIBPT));
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnLocalbkp = new System.Windows.Forms.Button();
            this.txbPasta = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkAPI = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.lblNCM = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImportar
            // 
            this.btnImportar.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(59, 73);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(119, 23);
            this.btnImportar.TabIndex = 25;
            this.btnImportar.Text = "Importar IBPT";
            this.btnImportar.UseVisualStyleBackColor = false;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnLocalbkp
            // 
            this.btnLocalbkp.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnLocalbkp.ForeColor = System.Drawing.Color.White;
            this.btnLocalbkp.Location = new System.Drawing.Point(501, 37);
            this.btnLocalbkp.Name = "btnLocalbkp";
            this.btnLocalbkp.Size = new System.Drawing.Size(77, 23);
            this.btnLocalbkp.TabIndex = 24;
            this.btnLocalbkp.Text = "Local";
            this.btnLocalbkp.UseVisualStyleBackColor = false;
            this.btnLocalbkp.Click += new System.EventHandler(this.btnLocalbkp_Click);
            // 
            // txbPasta
            // 
            this.txbPasta.Location = new System.Drawing.Point(59, 39);
            this.txbPasta.Name = "txbPasta";
            this.txbPasta.Size = new System.Drawing.Size(450, 20);
            this.txbPasta.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(19, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Pasta";
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Black;
            this.progressBar1.Location = new System.Drawing.Point(22, 109);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(629, 21);
            this.progressBar1.TabIndex = 118;
            // 
            // chkAPI
            // 
            this.chkAPI.AutoSize = true;
            this.chkAPI.Location = new System.Drawing.Point(59, 12);
            this.chkAPI.Name = "chkAPI";
            this.chkAPI.Size = new System.Drawing.Size(102, 17);
            this.chkAPI.TabIndex = 119;
            this.chkAPI.Text = "Importar por API";
            this.chkAPI.UseVisualStyleBackColor = true;
            this.chkAPI.CheckedChanged += new System.EventHandler(this.chkAPI_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(657, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(25, 162);
            this.panel4.TabIndex = 624;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 163);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 112);
            this.label13.TabIndex = 1;
            this.label13.Text = "C\r\nL\r\nI\r\nE\r\nN\r\nT\r\nE";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNCM
            // 
            this.lblNCM.AutoSize = true;
            this.lblNCM.Location = new System.Drawing.Point(448, 90);
            this.lblNCM.Name = "lblNCM";
            this.lblNCM.Size = new System.Drawing.Size(10, 13);
            this.lblNCM.TabIndex = 625;
            this.lblNCM.Text = ".";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(408, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 626;
            this.label1.Text = "NCM:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(635, 13);
            this.label3.TabIndex = 627;
            this.label3.Text = "Esta atualização é muito importante para atualizar os campos de impostos que serã apresentandos no cupom fiscal / nota fiscal e sat.";
            // 
            // ImportarIBPT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(682, 162);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblNCM);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.chkAPI);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnLocalbkp);
            this.Controls.Add(this.txbPasta);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportarIBPT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar IBPT";
            this.Load += new System.EventHandler(this.ImportarIBPT_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnLocalbkp;
        private System.Windows.Forms.TextBox txbPasta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkAPI;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblNCM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
    }
}
