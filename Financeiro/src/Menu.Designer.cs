using Principal;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Financeiro
{
    partial class Menu
    {
        private System.ComponentModel.IContainer components = null;

        // Controles de impressora POS
        private ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private ToolStripMenuItem cadastrosToolStripMenuItem;
        private ToolStripMenuItem menuCliente;
        private ToolStripMenuItem financeiroToolStripMenuItem;
        private ToolStripMenuItem contasAReceberToolStripMenuItem;
        private ToolStripMenuItem baixaDeReceberToolStripMenuItem;
        private ToolStripMenuItem estornoBaixaReceberToolStripMenuItem;
        private ToolStripMenuItem relatóriosDeReceberToolStripMenuItem;
        private ToolStripMenuItem receberPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem receberPorClienteToolStripMenuItem;
        private ToolStripMenuItem baixasRealizadasToolStripMenuItem;
        private ToolStripMenuItem resumoDeFaturaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem cobrançaToolStripMenuItem;
        private Panel panelSidebar;
        private Button btnBaixaReceber;
        private Button btnLancamentoEventos;
        private Button btnCliente;
        private Panel panelLogo;
        private PanelPersonalizado panelPersonalizado19;
        private PictureBox picLogo;
        private TextBox lblEmpresaReduzido;
        private PanelPersonalizado panelPersonalizado21;
        private TextBox lblUsuario;
        private ToolStripMenuItem eventosToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoToolStripMenuItem;
        private ToolStripMenuItem lançamentoDeToolStripMenuItem;
        private ToolStripMenuItem efetuarLançamentosAutomáticosToolStripMenuItem;
        private ToolStripMenuItem impressãoDeRecibosToolStripMenuItem;
        private ToolStripMenuItem relatórioDeRecebimentoToolStripMenuItem;
        private Panel panelMenuButtons;
        private Panel panelCentral;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelEmpresa;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabelVersao;
        private Button btnLancamentoAutomatico;
        private Button btnEstornoBaixa;
        private ToolStripMenuItem filasToolStripMenuItem;
        private ToolStripMenuItem reciboAvulsoToolStripMenuItem;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Menu));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cadastrosToolStripMenuItem = new ToolStripMenuItem();
            this.menuCliente = new ToolStripMenuItem();
            this.eventosToolStripMenuItem = new ToolStripMenuItem();
            this.filasToolStripMenuItem = new ToolStripMenuItem();
            this.financeiroToolStripMenuItem = new ToolStripMenuItem();
            this.contasAReceberToolStripMenuItem = new ToolStripMenuItem();
            this.baixaDeReceberToolStripMenuItem = new ToolStripMenuItem();
            this.estornoBaixaReceberToolStripMenuItem = new ToolStripMenuItem();
            this.relatóriosDeReceberToolStripMenuItem = new ToolStripMenuItem();
            this.receberPorPeríodoToolStripMenuItem = new ToolStripMenuItem();
            this.receberPorClienteToolStripMenuItem = new ToolStripMenuItem();
            this.baixasRealizadasToolStripMenuItem = new ToolStripMenuItem();
            this.resumoDeFaturaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.cobrançaToolStripMenuItem = new ToolStripMenuItem();
            this.movimentaçãoToolStripMenuItem = new ToolStripMenuItem();
            this.lançamentoDeToolStripMenuItem = new ToolStripMenuItem();
            this.efetuarLançamentosAutomáticosToolStripMenuItem = new ToolStripMenuItem();
            this.impressãoDeRecibosToolStripMenuItem = new ToolStripMenuItem();
            this.relatórioDeRecebimentoToolStripMenuItem = new ToolStripMenuItem();
            // 
            // panelSidebar
            // 
            this.panelSidebar = new Panel();
            this.panelMenuButtons = new Panel();
            this.btnEstornoBaixa = new Button();
            this.btnLancamentoAutomatico = new Button();
            this.btnBaixaReceber = new Button();
            this.btnLancamentoEventos = new Button();
            this.btnCliente = new Button();
            this.panelLogo = new Panel();
            this.panelPersonalizado19 = new PanelPersonalizado();
            this.picLogo = new PictureBox();
            this.lblEmpresaReduzido = new TextBox();
            this.panelPersonalizado21 = new PanelPersonalizado();
            this.lblUsuario = new TextBox();
            // 
            // panelCentral
            // 
            this.panelCentral = new Panel();
            // 
            // statusStrip
            //
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabelEmpresa = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabelVersao = new ToolStripStatusLabel();
            //
            // reciboAvulsoToolStripMenuItem
            //
            this.reciboAvulsoToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            this.panelSidebar.SuspendLayout();
            this.panelMenuButtons.SuspendLayout();
            this.panelLogo.SuspendLayout();
            this.panelPersonalizado19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panelPersonalizado21.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrosToolStripMenuItem,
            this.financeiroToolStripMenuItem,
            this.movimentaçãoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(1364, 31);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCliente,
            this.eventosToolStripMenuItem,
            this.filasToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cadastrosToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.cadastrosToolStripMenuItem.Size = new System.Drawing.Size(117, 23);
            this.cadastrosToolStripMenuItem.Text = "📋 Cadastros";
            // 
            // menuCliente
            // 
            this.menuCliente.Name = "menuCliente";
            this.menuCliente.Size = new System.Drawing.Size(149, 24);
            this.menuCliente.Text = "👥 Clientes";
            this.menuCliente.Click += new System.EventHandler(this.menuCliente_Click);
            // 
            // eventosToolStripMenuItem
            // 
            this.eventosToolStripMenuItem.Name = "eventosToolStripMenuItem";
            this.eventosToolStripMenuItem.Size = new System.Drawing.Size(149, 24);
            this.eventosToolStripMenuItem.Text = "📅 Eventos";
            this.eventosToolStripMenuItem.Click += new System.EventHandler(this.eventosToolStripMenuItem_Click);
            // 
            // filasToolStripMenuItem
            // 
            this.filasToolStripMenuItem.Name = "filasToolStripMenuItem";
            this.filasToolStripMenuItem.Size = new System.Drawing.Size(149, 24);
            this.filasToolStripMenuItem.Text = "Filas";
            this.filasToolStripMenuItem.Click += new System.EventHandler(this.filasToolStripMenuItem_Click);
            // 
            // financeiroToolStripMenuItem
            // 
            this.financeiroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contasAReceberToolStripMenuItem,
            this.baixaDeReceberToolStripMenuItem,
            this.estornoBaixaReceberToolStripMenuItem,
            this.relatóriosDeReceberToolStripMenuItem,
            this.toolStripSeparator4,
            this.cobrançaToolStripMenuItem});
            this.financeiroToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.financeiroToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.financeiroToolStripMenuItem.Name = "financeiroToolStripMenuItem";
            this.financeiroToolStripMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.financeiroToolStripMenuItem.Size = new System.Drawing.Size(118, 23);
            this.financeiroToolStripMenuItem.Text = "💰 Financeiro";
            // 
            // contasAReceberToolStripMenuItem
            // 
            this.contasAReceberToolStripMenuItem.Name = "contasAReceberToolStripMenuItem";
            this.contasAReceberToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.contasAReceberToolStripMenuItem.Text = "📊 Contas a Receber";
            this.contasAReceberToolStripMenuItem.Click += new System.EventHandler(this.contasAReceberToolStripMenuItem_Click);
            // 
            // baixaDeReceberToolStripMenuItem
            // 
            this.baixaDeReceberToolStripMenuItem.Name = "baixaDeReceberToolStripMenuItem";
            this.baixaDeReceberToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.baixaDeReceberToolStripMenuItem.Text = "✅ Baixa de Receber";
            this.baixaDeReceberToolStripMenuItem.Click += new System.EventHandler(this.baixaDeReceberToolStripMenuItem_Click);
            // 
            // estornoBaixaReceberToolStripMenuItem
            // 
            this.estornoBaixaReceberToolStripMenuItem.Name = "estornoBaixaReceberToolStripMenuItem";
            this.estornoBaixaReceberToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.estornoBaixaReceberToolStripMenuItem.Text = "↩\uFE0F Estorno Baixa Receber";
            this.estornoBaixaReceberToolStripMenuItem.Click += new System.EventHandler(this.estornoBaixaReceberToolStripMenuItem_Click);
            // 
            // relatóriosDeReceberToolStripMenuItem
            // 
            this.relatóriosDeReceberToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.receberPorPeríodoToolStripMenuItem,
            this.receberPorClienteToolStripMenuItem,
            this.baixasRealizadasToolStripMenuItem,
            this.resumoDeFaturaToolStripMenuItem});
            this.relatóriosDeReceberToolStripMenuItem.Name = "relatóriosDeReceberToolStripMenuItem";
            this.relatóriosDeReceberToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.relatóriosDeReceberToolStripMenuItem.Text = "📈 Relatórios de Receber";
            this.receberPorPeríodoToolStripMenuItem.Name = "receberPorPeríodoToolStripMenuItem";
            this.receberPorPeríodoToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.receberPorPeríodoToolStripMenuItem.Text = "📅 Receber por Período";
            this.receberPorClienteToolStripMenuItem.Name = "receberPorClienteToolStripMenuItem";
            this.receberPorClienteToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.receberPorClienteToolStripMenuItem.Text = "👤 Receber por Cliente";
            this.baixasRealizadasToolStripMenuItem.Name = "baixasRealizadasToolStripMenuItem";
            this.baixasRealizadasToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.baixasRealizadasToolStripMenuItem.Text = "✔\uFE0F Baixas Realizadas";
            this.resumoDeFaturaToolStripMenuItem.Name = "resumoDeFaturaToolStripMenuItem";
            this.resumoDeFaturaToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.resumoDeFaturaToolStripMenuItem.Text = "📄 Resumo de Fatura";
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(229, 6);
            this.cobrançaToolStripMenuItem.Name = "cobrançaToolStripMenuItem";
            this.cobrançaToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.cobrançaToolStripMenuItem.Text = "🔔 Cobrança";
            this.cobrançaToolStripMenuItem.Click += new System.EventHandler(this.cobrançaToolStripMenuItem_Click);
            // 
            // movimentaçãoToolStripMenuItem
            // 
            this.movimentaçãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lançamentoDeToolStripMenuItem,
            this.efetuarLançamentosAutomáticosToolStripMenuItem,
            this.impressãoDeRecibosToolStripMenuItem,
            this.relatórioDeRecebimentoToolStripMenuItem,
            this.reciboAvulsoToolStripMenuItem});
            this.movimentaçãoToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.movimentaçãoToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.movimentaçãoToolStripMenuItem.Name = "movimentaçãoToolStripMenuItem";
            this.movimentaçãoToolStripMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.movimentaçãoToolStripMenuItem.Size = new System.Drawing.Size(147, 23);
            this.movimentaçãoToolStripMenuItem.Text = "🔄 Movimentação";
            // 
            // lançamentoDeToolStripMenuItem
            // 
            this.lançamentoDeToolStripMenuItem.Name = "lançamentoDeToolStripMenuItem";
            this.lançamentoDeToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.lançamentoDeToolStripMenuItem.Text = "📝 Lançamento de Eventos";
            this.lançamentoDeToolStripMenuItem.Click += new System.EventHandler(this.lançamentoDeToolStripMenuItem_Click);
            // 
            // efetuarLançamentosAutomáticosToolStripMenuItem
            // 
            this.efetuarLançamentosAutomáticosToolStripMenuItem.Name = "efetuarLançamentosAutomáticosToolStripMenuItem";
            this.efetuarLançamentosAutomáticosToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.efetuarLançamentosAutomáticosToolStripMenuItem.Text = "⚡ Lançamentos Automáticos";
            this.efetuarLançamentosAutomáticosToolStripMenuItem.Click += new System.EventHandler(this.efetuarLançamentosAutomáticosToolStripMenuItem_Click);
            // 
            // impressãoDeRecibosToolStripMenuItem
            // 
            this.impressãoDeRecibosToolStripMenuItem.Name = "impressãoDeRecibosToolStripMenuItem";
            this.impressãoDeRecibosToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.impressãoDeRecibosToolStripMenuItem.Text = "🖨\uFE0F Impressão de Recibos";
            this.impressãoDeRecibosToolStripMenuItem.Click += new System.EventHandler(this.impressãoDeRecibosToolStripMenuItem_Click);
            // 
            // relatórioDeRecebimentoToolStripMenuItem
            // 
            this.relatórioDeRecebimentoToolStripMenuItem.Name = "relatórioDeRecebimentoToolStripMenuItem";
            this.relatórioDeRecebimentoToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.relatórioDeRecebimentoToolStripMenuItem.Text = "📊 Relatório de Recebimento";
            this.relatórioDeRecebimentoToolStripMenuItem.Click += new System.EventHandler(this.relatórioDeRecebimentoToolStripMenuItem_Click);
            // 
            // panelSidebar
            // 
            this.panelSidebar.BackColor = System.Drawing.Color.FromArgb(45, 52, 67);
            this.panelSidebar.Controls.Add(this.panelMenuButtons);
            this.panelSidebar.Controls.Add(this.panelLogo);
            this.panelSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSidebar.Location = new System.Drawing.Point(0, 31);
            this.panelSidebar.Name = "panelSidebar";
            this.panelSidebar.Size = new System.Drawing.Size(220, 669);
            this.panelSidebar.TabIndex = 181;
            // 
            // panelMenuButtons
            // 
            this.panelMenuButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelMenuButtons.Controls.Add(this.btnEstornoBaixa);
            this.panelMenuButtons.Controls.Add(this.btnLancamentoAutomatico);
            this.panelMenuButtons.Controls.Add(this.btnBaixaReceber);
            this.panelMenuButtons.Controls.Add(this.btnLancamentoEventos);
            this.panelMenuButtons.Controls.Add(this.btnCliente);
            this.panelMenuButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenuButtons.Location = new System.Drawing.Point(0, 180);
            this.panelMenuButtons.Name = "panelMenuButtons";
            this.panelMenuButtons.Padding = new System.Windows.Forms.Padding(10);
            this.panelMenuButtons.Size = new System.Drawing.Size(220, 489);
            this.panelMenuButtons.TabIndex = 2;
            // 
            // btnEstornoBaixa
            // 
            this.btnEstornoBaixa.BackColor = System.Drawing.Color.Transparent;
            this.btnEstornoBaixa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEstornoBaixa.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEstornoBaixa.FlatAppearance.BorderSize = 0;
            this.btnEstornoBaixa.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(33, 150, 243);
            this.btnEstornoBaixa.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(25, 118, 210);
            this.btnEstornoBaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEstornoBaixa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnEstornoBaixa.ForeColor = System.Drawing.Color.White;
            this.btnEstornoBaixa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEstornoBaixa.Location = new System.Drawing.Point(10, 218);
            this.btnEstornoBaixa.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnEstornoBaixa.Name = "btnEstornoBaixa";
            this.btnEstornoBaixa.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnEstornoBaixa.Size = new System.Drawing.Size(200, 52);
            this.btnEstornoBaixa.TabIndex = 10;
            this.btnEstornoBaixa.Text = "Estorno de Baixa";
            this.btnEstornoBaixa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEstornoBaixa.UseVisualStyleBackColor = false;
            this.btnEstornoBaixa.Click += new System.EventHandler(this.btnEstornoBaixa_Click);
            // 
            // btnLancamentoAutomatico
            // 
            this.btnLancamentoAutomatico.BackColor = System.Drawing.Color.Transparent;
            this.btnLancamentoAutomatico.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLancamentoAutomatico.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLancamentoAutomatico.FlatAppearance.BorderSize = 0;
            this.btnLancamentoAutomatico.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(33, 150, 243);
            this.btnLancamentoAutomatico.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(25, 118, 210);
            this.btnLancamentoAutomatico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLancamentoAutomatico.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnLancamentoAutomatico.ForeColor = System.Drawing.Color.White;
            this.btnLancamentoAutomatico.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLancamentoAutomatico.Location = new System.Drawing.Point(10, 166);
            this.btnLancamentoAutomatico.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnLancamentoAutomatico.Name = "btnLancamentoAutomatico";
            this.btnLancamentoAutomatico.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnLancamentoAutomatico.Size = new System.Drawing.Size(200, 52);
            this.btnLancamentoAutomatico.TabIndex = 9;
            this.btnLancamentoAutomatico.Text = "Lançamento Automático";
            this.btnLancamentoAutomatico.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLancamentoAutomatico.UseVisualStyleBackColor = false;
            this.btnLancamentoAutomatico.Click += new System.EventHandler(this.btnLancamentoAutomatico_Click);
            // 
            // btnBaixaReceber
            // 
            this.btnBaixaReceber.BackColor = System.Drawing.Color.Transparent;
            this.btnBaixaReceber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBaixaReceber.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBaixaReceber.FlatAppearance.BorderSize = 0;
            this.btnBaixaReceber.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(33, 150, 243);
            this.btnBaixaReceber.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(25, 118, 210);
            this.btnBaixaReceber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaixaReceber.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBaixaReceber.ForeColor = System.Drawing.Color.White;
            this.btnBaixaReceber.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixaReceber.Location = new System.Drawing.Point(10, 114);
            this.btnBaixaReceber.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnBaixaReceber.Name = "btnBaixaReceber";
            this.btnBaixaReceber.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnBaixaReceber.Size = new System.Drawing.Size(200, 52);
            this.btnBaixaReceber.TabIndex = 8;
            this.btnBaixaReceber.Text = "✅  Baixa Receber";
            this.btnBaixaReceber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixaReceber.UseVisualStyleBackColor = false;
            this.btnBaixaReceber.Click += new System.EventHandler(this.btnBaixaReceber_Click);
            this.btnBaixaReceber.MouseEnter += new System.EventHandler(this.Botao_MouseEnter);
            this.btnBaixaReceber.MouseLeave += new System.EventHandler(this.Botao_MouseLeave);
            // 
            // btnLancamentoEventos
            // 
            this.btnLancamentoEventos.BackColor = System.Drawing.Color.Transparent;
            this.btnLancamentoEventos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLancamentoEventos.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLancamentoEventos.FlatAppearance.BorderSize = 0;
            this.btnLancamentoEventos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(33, 150, 243);
            this.btnLancamentoEventos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(25, 118, 210);
            this.btnLancamentoEventos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLancamentoEventos.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnLancamentoEventos.ForeColor = System.Drawing.Color.White;
            this.btnLancamentoEventos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLancamentoEventos.Location = new System.Drawing.Point(10, 62);
            this.btnLancamentoEventos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnLancamentoEventos.Name = "btnLancamentoEventos";
            this.btnLancamentoEventos.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnLancamentoEventos.Size = new System.Drawing.Size(200, 52);
            this.btnLancamentoEventos.TabIndex = 6;
            this.btnLancamentoEventos.Text = "📅  Lançamento Eventos";
            this.btnLancamentoEventos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLancamentoEventos.UseVisualStyleBackColor = false;
            this.btnLancamentoEventos.Click += new System.EventHandler(this.btnLancamentoEventos_Click);
            this.btnLancamentoEventos.MouseEnter += new System.EventHandler(this.Botao_MouseEnter);
            this.btnLancamentoEventos.MouseLeave += new System.EventHandler(this.Botao_MouseLeave);
            // 
            // btnCliente
            // 
            this.btnCliente.BackColor = System.Drawing.Color.Transparent;
            this.btnCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCliente.FlatAppearance.BorderSize = 0;
            this.btnCliente.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(33, 150, 243);
            this.btnCliente.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(25, 118, 210);
            this.btnCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCliente.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCliente.ForeColor = System.Drawing.Color.White;
            this.btnCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCliente.Location = new System.Drawing.Point(10, 10);
            this.btnCliente.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnCliente.Size = new System.Drawing.Size(200, 52);
            this.btnCliente.TabIndex = 2;
            this.btnCliente.Text = "👥  Clientes";
            this.btnCliente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCliente.UseVisualStyleBackColor = false;
            this.btnCliente.Click += new System.EventHandler(this.btnCliente_Click);
            this.btnCliente.MouseEnter += new System.EventHandler(this.Botao_MouseEnter);
            this.btnCliente.MouseLeave += new System.EventHandler(this.Botao_MouseLeave);
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.Transparent;
            this.panelLogo.Controls.Add(this.panelPersonalizado19);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLogo.Location = new System.Drawing.Point(0, 0);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Padding = new System.Windows.Forms.Padding(10);
            this.panelLogo.Size = new System.Drawing.Size(220, 180);
            this.panelLogo.TabIndex = 1;
            
            // panelPersonalizado19 
            this.panelPersonalizado19.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelPersonalizado19.BorderColor = System.Drawing.Color.FromArgb(21, 101, 192);
            this.panelPersonalizado19.BorderWidth = 2; // Borda mais grossa para contraste
            this.panelPersonalizado19.Controls.Add(this.picLogo);
            this.panelPersonalizado19.Controls.Add(this.lblEmpresaReduzido);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.CornerRadius = 25;
            this.panelPersonalizado19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPersonalizado19.Location = new System.Drawing.Point(10, 10);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new System.Drawing.Size(200, 160);
            this.panelPersonalizado19.TabIndex = 663;
            // 
            // picLogo - SEM bordas, sem padding
            // 
            this.picLogo.Anchor = AnchorStyles.Top;
            this.picLogo.BackColor = System.Drawing.Color.White;
            this.picLogo.Image = resources.GetObject("picLogo.Image") as Image;
            this.picLogo.Location = new System.Drawing.Point(-7, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(207, 93);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom; // Mantém proporção
            this.picLogo.TabIndex = 658;
            this.picLogo.TabStop = false;
            // 
            // lblEmpresaReduzido
            // 
            this.lblEmpresaReduzido.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.lblEmpresaReduzido.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblEmpresaReduzido.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblEmpresaReduzido.ForeColor = System.Drawing.Color.White;
            this.lblEmpresaReduzido.Location = new System.Drawing.Point(0, 99);
            this.lblEmpresaReduzido.Multiline = true;
            this.lblEmpresaReduzido.Name = "lblEmpresaReduzido";
            this.lblEmpresaReduzido.Size = new System.Drawing.Size(200, 30);
            this.lblEmpresaReduzido.TabIndex = 3;
            this.lblEmpresaReduzido.Text = "OBVANO";
            this.lblEmpresaReduzido.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.BackColor = System.Drawing.Color.FromArgb(21, 101, 192);
            this.panelPersonalizado21.BorderColor = System.Drawing.Color.Transparent;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.lblUsuario);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPersonalizado21.Location = new System.Drawing.Point(0, 123);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.panelPersonalizado21.Size = new System.Drawing.Size(200, 37);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // lblUsuario
            // 
            this.lblUsuario.BackColor = System.Drawing.Color.FromArgb(21, 101, 192);
            this.lblUsuario.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUsuario.ForeColor = System.Drawing.Color.White;
            this.lblUsuario.Location = new System.Drawing.Point(0, 8);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(200, 17);
            this.lblUsuario.TabIndex = 4;
            this.lblUsuario.Text = "👤 ADM";
            this.lblUsuario.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panelCentral
            // 
            this.panelCentral.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panelCentral.BackgroundImage = resources.GetObject("panelCentral.BackgroundImage") as Image;
            this.panelCentral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCentral.Location = new System.Drawing.Point(220, 31);
            this.panelCentral.Name = "panelCentral";
            this.panelCentral.Padding = new System.Windows.Forms.Padding(20);
            this.panelCentral.Size = new System.Drawing.Size(1144, 669);
            this.panelCentral.TabIndex = 183;
            // 
            // statusStrip1
            //
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelEmpresa,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabelVersao});
            this.statusStrip1.Location = new System.Drawing.Point(220, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1144, 22);
            this.statusStrip1.TabIndex = 184;
            this.statusStrip1.Text = "statusStrip1";
            //
            // toolStripStatusLabelEmpresa
            //
            this.toolStripStatusLabelEmpresa.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripStatusLabelEmpresa.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.toolStripStatusLabelEmpresa.Name = "toolStripStatusLabelEmpresa";
            this.toolStripStatusLabelEmpresa.Size = new System.Drawing.Size(115, 17);
            this.toolStripStatusLabelEmpresa.Text = "🏢 Empresa: MATRIZ";
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(950, 17);
            this.toolStripStatusLabel1.Spring = true;
            //
            // toolStripStatusLabelVersao
            //
            this.toolStripStatusLabelVersao.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripStatusLabelVersao.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.toolStripStatusLabelVersao.Name = "toolStripStatusLabelVersao";
            this.toolStripStatusLabelVersao.Size = new System.Drawing.Size(64, 17);
            this.toolStripStatusLabelVersao.Text = "v2.0.0.2026";
            //
            // reciboAvulsoToolStripMenuItem
            //
            this.reciboAvulsoToolStripMenuItem.Name = "reciboAvulsoToolStripMenuItem";
            this.reciboAvulsoToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.reciboAvulsoToolStripMenuItem.Text = "Recibo Avulso";
            this.reciboAvulsoToolStripMenuItem.Click += new System.EventHandler(this.reciboAvulsoToolStripMenuItem_Click);
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1364, 700);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelCentral);
            this.Controls.Add(this.panelSidebar);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1024, 600);
            this.Name = "Menu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Obvano - Módulo Financeiro";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Menu_FormClosed);
            this.Load += new System.EventHandler(this.Menu_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelSidebar.ResumeLayout(false);
            this.panelMenuButtons.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
