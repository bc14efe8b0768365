namespace Tarefas
{
    partial class Menu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Menu));
            this.notifyTarefas = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnFecharForm = new System.Windows.Forms.Button();
            this.btnMinimizar = new System.Windows.Forms.Button();
            this.lblSubtitulo = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.panelControls = new System.Windows.Forms.Panel();
            this.btnExportar = new System.Windows.Forms.Button();
            this.btnPausar = new System.Windows.Forms.Button();
            this.btnLimparLog = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.timerAnimacao = new System.Windows.Forms.Timer(this.components);
            this.panelTop.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyTarefas
            // 
            this.notifyTarefas.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyTarefas.BalloonTipText = "Monitor de Tarefas está em execução";
            this.notifyTarefas.BalloonTipTitle = "ObvaNo - Tarefas";
            this.notifyTarefas.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyTarefas.Icon")));
            this.notifyTarefas.Text = "ObvaNo - Monitor de Tarefas";
            this.notifyTarefas.Visible = true;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelTop.Controls.Add(this.btnFecharForm);
            this.panelTop.Controls.Add(this.btnMinimizar);
            this.panelTop.Controls.Add(this.lblSubtitulo);
            this.panelTop.Controls.Add(this.lblTitulo);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1200, 80);
            this.panelTop.TabIndex = 0;
            this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
            // 
            // btnFecharForm
            // 
            this.btnFecharForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFecharForm.BackColor = System.Drawing.Color.FromArgb(239, 68, 68);
            this.btnFecharForm.FlatAppearance.BorderSize = 0;
            this.btnFecharForm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(220, 38, 38);
            this.btnFecharForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFecharForm.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnFecharForm.ForeColor = System.Drawing.Color.White;
            this.btnFecharForm.Location = new System.Drawing.Point(1148, 20);
            this.btnFecharForm.Name = "btnFecharForm";
            this.btnFecharForm.Size = new System.Drawing.Size(40, 40);
            this.btnFecharForm.TabIndex = 4;
            this.btnFecharForm.Text = "×";
            this.toolTipInfo.SetToolTip(this.btnFecharForm, "Fechar aplicação");
            this.btnFecharForm.UseVisualStyleBackColor = false;
            this.btnFecharForm.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnMinimizar
            // 
            this.btnMinimizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimizar.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.btnMinimizar.FlatAppearance.BorderSize = 0;
            this.btnMinimizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(62, 62, 66);
            this.btnMinimizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinimizar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnMinimizar.ForeColor = System.Drawing.Color.White;
            this.btnMinimizar.Location = new System.Drawing.Point(1098, 20);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new System.Drawing.Size(40, 40);
            this.btnMinimizar.TabIndex = 3;
            this.btnMinimizar.Text = "−";
            this.toolTipInfo.SetToolTip(this.btnMinimizar, "Minimizar para bandeja");
            this.btnMinimizar.UseVisualStyleBackColor = false;
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            // 
            // lblSubtitulo
            // 
            this.lblSubtitulo.AutoSize = true;
            this.lblSubtitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblSubtitulo.ForeColor = System.Drawing.Color.White;
            this.lblSubtitulo.Location = new System.Drawing.Point(20, 51);
            this.lblSubtitulo.Name = "lblSubtitulo";
            this.lblSubtitulo.Size = new System.Drawing.Size(312, 17);
            this.lblSubtitulo.TabIndex = 1;
            this.lblSubtitulo.Text = "Sistema Inteligente de Automação e Monitoramento";
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(17, 16);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(296, 32);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "ObvaNo Monitor 360°";
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.Color.FromArgb(30, 30, 33);
            this.panelControls.Controls.Add(this.btnExportar);
            this.panelControls.Controls.Add(this.btnPausar);
            this.panelControls.Controls.Add(this.btnLimparLog);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControls.Location = new System.Drawing.Point(0, 80);
            this.panelControls.Name = "panelControls";
            this.panelControls.Padding = new System.Windows.Forms.Padding(20, 15, 20, 15);
            this.panelControls.Size = new System.Drawing.Size(1200, 70);
            this.panelControls.TabIndex = 1;
            this.panelControls.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControls_Paint);
            // 
            // btnExportar
            // 
            this.btnExportar.BackColor = System.Drawing.Color.FromArgb(16, 185, 129);
            this.btnExportar.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnExportar.FlatAppearance.BorderSize = 0;
            this.btnExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportar.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnExportar.ForeColor = System.Drawing.Color.White;
            this.btnExportar.Location = new System.Drawing.Point(320, 15);
            this.btnExportar.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(150, 40);
            this.btnExportar.TabIndex = 2;
            this.btnExportar.Text = "📥  Exportar";
            this.toolTipInfo.SetToolTip(this.btnExportar, "Exportar logs para arquivo");
            this.btnExportar.UseVisualStyleBackColor = false;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // btnPausar
            // 
            this.btnPausar.BackColor = System.Drawing.Color.FromArgb(245, 158, 11);
            this.btnPausar.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPausar.FlatAppearance.BorderSize = 0;
            this.btnPausar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPausar.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnPausar.ForeColor = System.Drawing.Color.White;
            this.btnPausar.Location = new System.Drawing.Point(170, 15);
            this.btnPausar.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Size = new System.Drawing.Size(150, 40);
            this.btnPausar.TabIndex = 1;
            this.btnPausar.Text = "⏸️  Pausar";
            this.toolTipInfo.SetToolTip(this.btnPausar, "Pausar/Retomar monitoramento");
            this.btnPausar.UseVisualStyleBackColor = false;
            this.btnPausar.Click += new System.EventHandler(this.btnPausar_Click);
            // 
            // btnLimparLog
            // 
            this.btnLimparLog.BackColor = System.Drawing.Color.FromArgb(79, 70, 229);
            this.btnLimparLog.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLimparLog.FlatAppearance.BorderSize = 0;
            this.btnLimparLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimparLog.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnLimparLog.ForeColor = System.Drawing.Color.White;
            this.btnLimparLog.Location = new System.Drawing.Point(20, 15);
            this.btnLimparLog.Name = "btnLimparLog";
            this.btnLimparLog.Size = new System.Drawing.Size(150, 40);
            this.btnLimparLog.TabIndex = 0;
            this.btnLimparLog.Text = "🗑️  Limpar Log";
            this.toolTipInfo.SetToolTip(this.btnLimparLog, "Limpar todos os registros do log");
            this.btnLimparLog.UseVisualStyleBackColor = false;
            this.btnLimparLog.Click += new System.EventHandler(this.btnLimparLog_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(22, 22, 25);
            this.panelMain.Controls.Add(this.txtLog);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 150);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(20);
            this.panelMain.Size = new System.Drawing.Size(1200, 520);
            this.panelMain.TabIndex = 2;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.FromArgb(17, 17, 20);
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Cascadia Code", 9.75F);
            this.txtLog.ForeColor = System.Drawing.Color.FromArgb(229, 231, 235);
            this.txtLog.Location = new System.Drawing.Point(20, 20);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(1160, 480);
            this.txtLog.TabIndex = 0;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelStatus.Controls.Add(this.progressBarStatus);
            this.panelStatus.Controls.Add(this.lblVersao);
            this.panelStatus.Controls.Add(this.lblStatus);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(0, 670);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(1200, 50);
            this.panelStatus.TabIndex = 3;
            this.panelStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.panelStatus_Paint);
            // 
            // progressBarStatus
            // 
            this.progressBarStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarStatus.Location = new System.Drawing.Point(200, 20);
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Size = new System.Drawing.Size(870, 10);
            this.progressBarStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarStatus.TabIndex = 2;
            this.progressBarStatus.Visible = false;
            // 
            // lblVersao
            // 
            this.lblVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersao.AutoSize = true;
            this.lblVersao.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblVersao.ForeColor = System.Drawing.Color.Cyan;
            this.lblVersao.Location = new System.Drawing.Point(1082, 18);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(99, 13);
            this.lblVersao.TabIndex = 1;
            this.lblVersao.Text = "v2.0.0 | Build 2026";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblStatus.ForeColor = System.Drawing.Color.Cyan;
            this.lblStatus.Location = new System.Drawing.Point(20, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(137, 15);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "● Sistema em Execução";
            // 
            // timerAnimacao
            // 
            this.timerAnimacao.Enabled = true;
            this.timerAnimacao.Interval = 50;
            this.timerAnimacao.Tick += new System.EventHandler(this.timerAnimacao_Tick);
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(17, 17, 20);
            this.ClientSize = new System.Drawing.Size(1200, 720);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelStatus);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "Menu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ObvaNo - Monitor de Tarefas 360°";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Menu_FormClosing);
            this.Load += new System.EventHandler(this.Menu_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelControls.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon notifyTarefas;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblSubtitulo;
        private System.Windows.Forms.Button btnMinimizar;
        private System.Windows.Forms.Button btnFecharForm;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Button btnLimparLog;
        private System.Windows.Forms.Button btnPausar;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblVersao;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private System.Windows.Forms.Timer timerAnimacao;
    }
}
