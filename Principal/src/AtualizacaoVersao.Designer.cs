using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    partial class AtualizacaoVersao
    {
        // One row of UsuarioPermissao as executa buffers it before rewriting the values.
        class usuarios
        {
            public string codigo;
            public string codigoUsuario;
            public string permissao;
            public string valor;
        }

        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelHeader.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelHeader.BackColor = Color.FromArgb(1, 150, 170);
            this.panelHeader.Controls.Add((Control)this.labelTitle);
            this.panelHeader.Controls.Add((Control)this.labelVersion);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(460, 50);
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Location = new Point(12, 14);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Atualização de Versão";
            this.labelVersion.AutoSize = true;
            this.labelVersion.ForeColor = Color.White;
            this.labelVersion.Location = new Point(330, 18);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "Versão " + parametros.versaoatual;
            this.panelBorder.BackColor = Color.Teal;
            this.panelBorder.Dock = DockStyle.Top;
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new Size(460, 2);
            this.panelContent.Controls.Add((Control)this.labelMessage);
            this.panelContent.Controls.Add((Control)this.progressBar);
            this.panelContent.Controls.Add((Control)this.labelStatus);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new Point(12, 14);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "Aguarde, o banco de dados está sendo atualizado.";
            this.progressBar.Location = new Point(15, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(430, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 70);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "Atualizando...";
            this.panelFooter.BackColor = Color.FromArgb(1, 150, 170);
            this.panelFooter.Dock = DockStyle.Bottom;
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new Size(460, 10);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(460, 160);
            this.Controls.Add((Control)this.panelContent);
            this.Controls.Add((Control)this.panelFooter);
            this.Controls.Add((Control)this.panelBorder);
            this.Controls.Add((Control)this.panelHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = nameof(AtualizacaoVersao);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Atualização de Versão";
            this.Load += new EventHandler(this.AtualizacaoVersao_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
