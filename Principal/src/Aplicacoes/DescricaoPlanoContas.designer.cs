using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    partial class DescricaoPlanoContas
    {
        private IContainer components = null;
        private Label label8;
        private TextBox txbDescricao;
        private Button btnGravar;
        private Panel panel3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = (System.ComponentModel.IContainer)null;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DescricaoPlanoContas));
            this.label8 = new System.Windows.Forms.Label();
            this.txbDescricao = new System.Windows.Forms.TextBox();
            this.btnGravar = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label8.Location = new Point(18, 36);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 13);
            this.label8.TabIndex = 190;
            this.label8.Text = "Descrição";
            this.txbDescricao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricao.Location = new Point(79, 33);
            this.txbDescricao.MaxLength = 80;
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new Size(367, 20);
            this.txbDescricao.TabIndex = 0;
            this.btnGravar.FlatStyle = FlatStyle.Flat;
            this.btnGravar.Location = new Point(461, 30);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new Size(97, 23);
            this.btnGravar.TabIndex = 1;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.UseVisualStyleBackColor = true;
            this.btnGravar.Click += new EventHandler(this.btnGravar_Click);
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(396, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(200, 87);
            this.panel3.TabIndex = 625;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(596, 87);
            this.Controls.Add((Control)this.btnGravar);
            this.Controls.Add((Control)this.label8);
            this.Controls.Add((Control)this.txbDescricao);
            this.Controls.Add((Control)this.panel3);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "DescricaoPlanoContas";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Descrição";
            this.Load += new EventHandler(this.DescricaoPlanoContas_Load);
            this.KeyDown += new KeyEventHandler(this.DescricaoPlanoContas_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.DescricaoPlanoContas_KeyPress);            
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
