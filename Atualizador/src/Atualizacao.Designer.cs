using System.Drawing;
using System.Windows.Forms;

namespace Atualizador
    {
    partial class Atualizacao : System.Windows.Forms.Form
        {
        private System.ComponentModel.IContainer components =null;

        protected override void Dispose(bool disposing)
            {
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose(disposing);
            }

        #region código gerado pelo Windows Forms Designer

        private void InitializeComponent()
            {
            components = new System.ComponentModel.Container();
            pnlLateral = new System.Windows.Forms.Panel();
            lblMarca = new System.Windows.Forms.Label();
            pnlDestaque = new System.Windows.Forms.Panel();
            lblChamada = new System.Windows.Forms.Label();
            lblLateral = new System.Windows.Forms.Label();
            lblRodapeLateral = new System.Windows.Forms.Label();
            pnlLinha = new System.Windows.Forms.Panel();
            lblTitulo = new System.Windows.Forms.Label();
            lblSubtitulo = new System.Windows.Forms.Label();
            lblVersao = new System.Windows.Forms.Label();
            lblEtapa1 = new System.Windows.Forms.Label();
            lblEtapa2 = new System.Windows.Forms.Label();
            lblEtapa3 = new System.Windows.Forms.Label();
            lblEtapa4 = new System.Windows.Forms.Label();
            lblStatus = new System.Windows.Forms.Label();
            lblDetalhe = new System.Windows.Forms.Label();
            lblTransferencia = new System.Windows.Forms.Label();
            lblPercent = new System.Windows.Forms.Label();
            lblRodape = new System.Windows.Forms.Label();
            progAtualizacao = new System.Windows.Forms.Panel();
            pnlPreenchimento = new System.Windows.Forms.Panel();
            btnAcao = new System.Windows.Forms.Button();
            btnFechar = new System.Windows.Forms.Button();
            lnkLog = new System.Windows.Forms.LinkLabel();
            timerProgresso = new System.Windows.Forms.Timer(components);
            pnlLateral.SuspendLayout();
            this.progAtualizacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLateral
            // 
            pnlLateral.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            pnlLateral.Controls.Add(lblMarca);
            pnlLateral.Controls.Add(pnlDestaque);
            pnlLateral.Controls.Add(lblChamada);
            pnlLateral.Controls.Add(lblLateral);
            pnlLateral.Controls.Add(lblRodapeLateral);
            pnlLateral.Location = new System.Drawing.Point(0, 0);
            pnlLateral.Name = "pnlLateral";
            pnlLateral.Size = new System.Drawing.Size(216, 437);
            pnlLateral.TabIndex = 0;
            // 
            // lblMarca
            // 
            lblMarca.Font = new System.Drawing.Font("Segoe UI", 21F,
                System.Drawing.FontStyle.Bold);
            lblMarca.ForeColor = System.Drawing.Color.White;
            lblMarca.Location = new System.Drawing.Point(21, 30);
            lblMarca.Name = "lblMarca";
            lblMarca.Size = new System.Drawing.Size(190, 47);
            lblMarca.TabIndex = 0;
            lblMarca.Text = "ObvaNo";
            // 
            // pnlDestaque
            // 
            pnlDestaque.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            pnlDestaque.Location = new System.Drawing.Point(25, 92);
            pnlDestaque.Name = "pnlDestaque";
            pnlDestaque.Size = new System.Drawing.Size(48, 5);
            pnlDestaque.TabIndex = 1;
            // 
            // lblChamada
            // 
            lblChamada.Font = new System.Drawing.Font("Segoe UI", 17F,
                System.Drawing.FontStyle.Bold);
            lblChamada.ForeColor = System.Drawing.Color.White;
            lblChamada.Location = new System.Drawing.Point(25, 142);
            lblChamada.Name = "lblChamada";
            lblChamada.Size = new System.Drawing.Size(174, 105);
            lblChamada.TabIndex = 2;
            lblChamada.Text = "Seu sistema,\r\nsempre atualizado.";
            // 
            // lblLateral
            // 
            lblLateral.Font = new System.Drawing.Font("Segoe UI", 10F);
            lblLateral.ForeColor = System.Drawing.Color.FromArgb(240, 254, 253);
            lblLateral.Location = new System.Drawing.Point(25, 264);
            lblLateral.Name = "lblLateral";
            lblLateral.Size = new System.Drawing.Size(174, 62);
            lblLateral.TabIndex = 3;
            lblLateral.Text = "Acompanhe cada etapa\r\nda atualização por aqui.";
            // 
            // lblRodapeLateral
            // 
            lblRodapeLateral.Font = new System.Drawing.Font("Segoe UI", 8F,
                System.Drawing.FontStyle.Bold);
            lblRodapeLateral.ForeColor = System.Drawing.Color.FromArgb(240, 254, 253);
            lblRodapeLateral.Location = new System.Drawing.Point(25, 395);
            lblRodapeLateral.Name = "lblRodapeLateral";
            lblRodapeLateral.Size = new System.Drawing.Size(185, 22);
            lblRodapeLateral.TabIndex = 4;
            lblRodapeLateral.Text = "CENTRAL DE ATUALIZAÇÕES";
            // 
            // pnlLinha
            // 
            pnlLinha.BackColor = System.Drawing.Color.FromArgb(215, 237, 237);
            pnlLinha.Location = new System.Drawing.Point(250, 377);
            pnlLinha.Name = "pnlLinha";
            pnlLinha.Size = new System.Drawing.Size(496, 1);
            pnlLinha.TabIndex = 12;
            // 
            // lblTitulo
            // 
            lblTitulo.Font = new System.Drawing.Font("Segoe UI", 19F,
                System.Drawing.FontStyle.Bold);
            lblTitulo.ForeColor = System.Drawing.Color.FromArgb(21, 100, 148);
            lblTitulo.Location = new System.Drawing.Point(247, 28);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new System.Drawing.Size(450, 43);
            lblTitulo.TabIndex = 1;
            lblTitulo.Text = "Atualização do sistema";
            // 
            // lblSubtitulo
            // 
            lblSubtitulo.ForeColor = System.Drawing.Color.FromArgb(72, 105, 115);
            lblSubtitulo.Location = new System.Drawing.Point(250, 77);
            lblSubtitulo.Name = "lblSubtitulo";
            lblSubtitulo.Size = new System.Drawing.Size(490, 24);
            lblSubtitulo.TabIndex = 2;
            lblSubtitulo.Text = "Uma nova versão, em poucos passos.";
            // 
            // lblVersao
            // 
            lblVersao.AutoEllipsis = true;
            lblVersao.Font = new System.Drawing.Font("Segoe UI", 14F,
                System.Drawing.FontStyle.Bold);
            lblVersao.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            lblVersao.Location = new System.Drawing.Point(250, 109);
            lblVersao.Name = "lblVersao";
            lblVersao.Size = new System.Drawing.Size(490, 32);
            lblVersao.TabIndex = 3;
            lblVersao.Text = "OBVANO  /  ATUALIZADOR";
            // 
            // lblEtapa1
            // 
            lblEtapa1.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            lblEtapa1.ForeColor = System.Drawing.Color.FromArgb(125, 145, 150);
            lblEtapa1.Location = new System.Drawing.Point(250, 148);
            lblEtapa1.Name = "lblEtapa1";
            lblEtapa1.Size = new System.Drawing.Size(119, 34);
            lblEtapa1.TabIndex = 4;
            lblEtapa1.Text = "1  Consultar";
            lblEtapa1.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEtapa2
            // 
            lblEtapa2.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            lblEtapa2.ForeColor = System.Drawing.Color.FromArgb(125, 145, 150);
            lblEtapa2.Location = new System.Drawing.Point(375, 148);
            lblEtapa2.Name = "lblEtapa2";
            lblEtapa2.Size = new System.Drawing.Size(119, 34);
            lblEtapa2.TabIndex = 5;
            lblEtapa2.Text = "2  Baixar";
            lblEtapa2.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEtapa3
            // 
            lblEtapa3.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            lblEtapa3.ForeColor = System.Drawing.Color.FromArgb(125, 145, 150);
            lblEtapa3.Location = new System.Drawing.Point(500, 148);
            lblEtapa3.Name = "lblEtapa3";
            lblEtapa3.Size = new System.Drawing.Size(119, 34);
            lblEtapa3.TabIndex = 6;
            lblEtapa3.Text = "3  Verificar";
            lblEtapa3.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEtapa4
            // 
            lblEtapa4.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            lblEtapa4.ForeColor = System.Drawing.Color.FromArgb(125, 145, 150);
            lblEtapa4.Location = new System.Drawing.Point(625, 148);
            lblEtapa4.Name = "lblEtapa4";
            lblEtapa4.Size = new System.Drawing.Size(119, 34);
            lblEtapa4.TabIndex = 7;
            lblEtapa4.Text = "4  Instalar";
            lblEtapa4.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            lblStatus.Font = new System.Drawing.Font("Segoe UI", 12F,
                System.Drawing.FontStyle.Bold);
            lblStatus.ForeColor = System.Drawing.Color.FromArgb(21, 100, 148);
            lblStatus.Location = new System.Drawing.Point(250, 207);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(496, 29);
            lblStatus.TabIndex = 8;
            lblStatus.Text = "Preparando atualização";
            // 
            // lblDetalhe
            // 
            lblDetalhe.AutoEllipsis = true;
            lblDetalhe.ForeColor = System.Drawing.Color.FromArgb(72, 105, 115);
            lblDetalhe.Location = new System.Drawing.Point(250, 243);
            lblDetalhe.Name = "lblDetalhe";
            lblDetalhe.Size = new System.Drawing.Size(496, 67);
            lblDetalhe.TabIndex = 9;
            lblDetalhe.Text = "Em instantes, vamos consultar a versão disponível.";
            // 
            // lblTransferencia
            // 
            lblTransferencia.AutoEllipsis = true;
            lblTransferencia.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblTransferencia.ForeColor = System.Drawing.Color.FromArgb(72, 105, 115);
            lblTransferencia.Location = new System.Drawing.Point(250, 318);
            lblTransferencia.Name = "lblTransferencia";
            lblTransferencia.Size = new System.Drawing.Size(365, 22);
            lblTransferencia.TabIndex = 10;
            lblTransferencia.Text = "Aguarde...";
            // 
            // lblPercent
            // 
            lblPercent.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            lblPercent.ForeColor = System.Drawing.Color.FromArgb(21, 100, 148);
            lblPercent.Location = new System.Drawing.Point(619, 318);
            lblPercent.Name = "lblPercent";
            lblPercent.Size = new System.Drawing.Size(127, 22);
            lblPercent.TabIndex = 11;
            lblPercent.Text = "Aguarde";
            lblPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRodape
            // 
            lblRodape.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblRodape.ForeColor = System.Drawing.Color.FromArgb(72, 105, 115);
            lblRodape.Location = new System.Drawing.Point(250, 395);
            lblRodape.Name = "lblRodape";
            lblRodape.Size = new System.Drawing.Size(180, 21);
            lblRodape.TabIndex = 13;
            lblRodape.Text = "Atualização automática";
            // 
            // progAtualizacao
            // 
            progAtualizacao.AccessibleName = "Progresso da atualização";
            progAtualizacao.AccessibleRole = System.Windows.Forms.AccessibleRole.ProgressBar;
            progAtualizacao.BackColor = System.Drawing.Color.FromArgb(222, 246, 245);
            progAtualizacao.Controls.Add(pnlPreenchimento);
            progAtualizacao.Location = new System.Drawing.Point(250, 345);
            progAtualizacao.Name = "progAtualizacao";
            progAtualizacao.Size = new System.Drawing.Size(496, 12);
            progAtualizacao.TabIndex = 4;
            // 
            // pnlPreenchimento
            // 
            pnlPreenchimento.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            pnlPreenchimento.Location = new System.Drawing.Point(0, 0);
            pnlPreenchimento.Name = "pnlPreenchimento";
            pnlPreenchimento.Size = new System.Drawing.Size(0, 12);
            pnlPreenchimento.TabIndex = 0;
            // 
            // btnAcao
            // 
            btnAcao.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            btnAcao.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAcao.FlatAppearance.BorderSize = 0;
            btnAcao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAcao.Font = new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);
            btnAcao.ForeColor = System.Drawing.Color.White;
            btnAcao.Location = new System.Drawing.Point(581, 387);
            btnAcao.Name = "btnAcao";
            btnAcao.Size = new System.Drawing.Size(165, 36);
            btnAcao.TabIndex = 0;
            btnAcao.Text = "Cancelar";
            btnAcao.UseVisualStyleBackColor = false;
            btnAcao.Click += new System.EventHandler(this.btnAcao_Click);
            // 
            // btnFechar
            // 
            btnFechar.AccessibleName = "Fechar atualizador";
            btnFechar.Cursor = System.Windows.Forms.Cursors.Hand;
            btnFechar.FlatAppearance.BorderSize = 0;
            btnFechar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnFechar.Font = new System.Drawing.Font("Segoe UI", 16F);
            btnFechar.ForeColor = System.Drawing.Color.FromArgb(21, 100, 148);
            btnFechar.Location = new System.Drawing.Point(747, 8);
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new System.Drawing.Size(34, 31);
            btnFechar.TabIndex = 1;
            btnFechar.Text = "×";
            btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // lnkLog
            // 
            lnkLog.LinkColor = System.Drawing.Color.FromArgb(21, 100, 148);
            lnkLog.Location = new System.Drawing.Point(446, 395);
            lnkLog.Name = "lnkLog";
            lnkLog.Size = new System.Drawing.Size(70, 22);
            lnkLog.TabIndex = 2;
            lnkLog.TabStop = true;
            lnkLog.Text = "Ver log";
            lnkLog.Visible = false;
            lnkLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLog_LinkClicked);
            // 
            // timerProgresso
            // 
            timerProgresso.Interval = 28;
            timerProgresso.Tick += new System.EventHandler(timerProgresso_Tick);
            // 
            // Atualizacao
            // 
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.None;
            this.BackColor=System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize=new System.Drawing.Size(790, 437);
            this.Controls.Add(pnlLateral);
            this.Controls.Add(lblTitulo);
            this.Controls.Add(lblSubtitulo);
            this.Controls.Add(lblVersao);
            this.Controls.Add(lblEtapa1);
            this.Controls.Add(lblEtapa2);
            this.Controls.Add(lblEtapa3);
            this.Controls.Add(lblEtapa4);
            this.Controls.Add(lblStatus);
            this.Controls.Add(lblDetalhe);
            this.Controls.Add(lblTransferencia);
            this.Controls.Add(lblPercent);
            this.Controls.Add(this.progAtualizacao);
            this.Controls.Add(pnlLinha);
            this.Controls.Add(lblRodape);
            this.Controls.Add(lnkLog);
            this.Controls.Add(btnAcao);
            this.Controls.Add(btnFechar);
            this.Font=new System.Drawing.Font("Segoe UI", 10F);
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox=false;
            this.MinimizeBox=false;
            this.Name="Atualizacao";
            this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text="ObvaNo | Atualização";
            this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.Atualizacao_FormClosing);
            this.Load+=new System.EventHandler(this.Form1_Load);
            pnlLateral.ResumeLayout(false);
            this.progAtualizacao.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlLateral;
        private Panel pnlDestaque;
        private Panel pnlLinha;
        private Panel progAtualizacao;
        private Panel pnlPreenchimento;
        private Label lblMarca;
        private Label lblChamada;
        private Label lblLateral;
        private Label lblRodapeLateral;
        private Label lblTitulo;
        private Label lblSubtitulo;
        private Label lblVersao;
        private Label lblEtapa1;
        private Label lblEtapa2;
        private Label lblEtapa3;
        private Label lblEtapa4;
        private Label lblStatus;
        private Label lblDetalhe;
        private Label lblTransferencia;
        private Label lblPercent;
        private Label lblRodape;
        private Button btnAcao;
        private Button btnFechar;
        private LinkLabel lnkLog;
        private Timer timerProgresso;
        }
    }
