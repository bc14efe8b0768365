using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    partial class DesejaAtualizarVersao
    {
        private IContainer components = null;
        private Panel panel3;
        private Label label13;
        private Label label1;
        private Label lblVersão;
        private Label label2;
        private Button button1;
        private Button button2;
        private Label label3;
        private iTalk_ProgressIndicator iTalk_ProgressIndicator1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = (System.ComponentModel.IContainer)null;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DesejaAtualizarVersao));
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersão = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.iTalk_ProgressIndicator1 = new iTalk_ProgressIndicator();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add((Control)this.label13);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(722, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(25, 184);
            this.panel3.TabIndex = 624;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(4, 39);
            this.label13.Name = "label13";
            this.label13.Size = new Size(18, 96);
            this.label13.TabIndex = 1;
            this.label13.Text = "V\r\nE\r\nR\r\nS\r\nÃ\r\nO";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label1.Location = new Point(247, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(348, 18);
            this.label1.TabIndex = 625;
            this.label1.Text = "Foi encontrado uma nova versão do sistema!";
            this.lblVersão.AutoSize = true;
            this.lblVersão.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblVersão.ForeColor = Color.Teal;
            this.lblVersão.Location = new Point(366, 53);
            this.lblVersão.Name = "lblVersão";
            this.lblVersão.Size = new Size(111, 29);
            this.lblVersão.TabIndex = 626;
            this.lblVersão.Text = "23.01.05";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label2.Location = new Point(284, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(274, 18);
            this.label2.TabIndex = 627;
            this.label2.Text = "Deseja realizar a atulização agora?";
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(238, 138);
            this.button1.Name = "button1";
            this.button1.Size = new Size(205, 23);
            this.button1.TabIndex = 628;
            this.button1.Text = "SIM - Atualizar agora!";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(449, 138);
            this.button2.Name = "button2";
            this.button2.Size = new Size(192, 23);
            this.button2.TabIndex = 629;
            this.button2.Text = "Não - Atualizar depois!";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 102);
            this.label3.Name = "label3";
            this.label3.Size = new Size(161, 52);
            this.label3.TabIndex = 630;
            this.label3.Text = "A atualização do sistema é muito\r\nimportante para manter a\r\nfuncionalidade e instalação \r\nde novos recursos!";
            this.iTalk_ProgressIndicator1.Location = new Point(29, 12);
            this.iTalk_ProgressIndicator1.MinimumSize = new Size(80, 80);
            this.iTalk_ProgressIndicator1.Name = "iTalk_ProgressIndicator1";
            this.iTalk_ProgressIndicator1.P_AnimationColor = Color.Teal;
            this.iTalk_ProgressIndicator1.P_AnimationSpeed = 100;
            this.iTalk_ProgressIndicator1.P_BaseColor = Color.Turquoise;
            this.iTalk_ProgressIndicator1.Size = new Size(80, 80);
            this.iTalk_ProgressIndicator1.TabIndex = 631;
            this.iTalk_ProgressIndicator1.Text = "iTalk_ProgressIndicator1";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(747, 184);
            this.Controls.Add((Control)this.iTalk_ProgressIndicator1);
            this.Controls.Add((Control)this.label3);
            this.Controls.Add((Control)this.button2);
            this.Controls.Add((Control)this.button1);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.lblVersão);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.panel3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "DesejaAtualizarVersao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DesejaAtualizarVersao";
            this.Load += new EventHandler(this.DesejaAtualizarVersao_Load);            
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
