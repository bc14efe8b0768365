namespace ZaldeNo.Aplicacoes
{
    partial class Dashboard
    {
        private void InitializeComponent()
        {
            this.tabPainel = new Principal.TabControlPersonanlizado();
            this.tabGeral = new System.Windows.Forms.TabPage();
            this.tabLucro = new System.Windows.Forms.TabPage();
            this.tbCompras = new System.Windows.Forms.TabPage();
            this.tabPerdendoDinheiro = new System.Windows.Forms.TabPage();
            this.panelPainel = new System.Windows.Forms.Panel();
            this.btnAtualiza = new ServicosWin.RJButton();
            this.cmbAnoBase = new System.Windows.Forms.ComboBox();
            this.btnFechar = new ServicosWin.RJButton();
            this.panelPersonalizado5 = new Principal.PanelPersonalizado();
            this.panelPersonalizado6 = new Principal.PanelPersonalizado();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTotalVendasMes = new System.Windows.Forms.TextBox();
            this.panelPersonalizado3 = new Principal.PanelPersonalizado();
            this.panelPersonalizado4 = new Principal.PanelPersonalizado();
            this.label4 = new System.Windows.Forms.Label();
            this.lblQuantidadeVendas = new System.Windows.Forms.TextBox();
            this.panelPersonalizado1 = new Principal.PanelPersonalizado();
            this.panelPersonalizado2 = new Principal.PanelPersonalizado();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTicketMedio = new System.Windows.Forms.TextBox();
            this.thermo = new ThermometerControl();
            this.dgvResultadoMensal = new System.Windows.Forms.DataGridView();
            this.TIPO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Janeiro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fevereiro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Marco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Abril = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Maio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Junho = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Julho = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Agosto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Setembro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Outubro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Novembro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dezembro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvVendas = new System.Windows.Forms.DataGridView();
            this.PGT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalVend = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblTotalVendas = new System.Windows.Forms.TextBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.dgvVendasMes = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblVendasMes = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.dgvPagar = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Documento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPagarDia = new System.Windows.Forms.TextBox();
            this.iTalk_GroupBox2 = new Principal.iTalk_GroupBox();
            this.graficoVendas = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelPersonalizado18 = new Principal.PanelPersonalizado();
            this.label27 = new System.Windows.Forms.Label();
            this.dgvSaldoCaixas = new System.Windows.Forms.DataGridView();
            this.Term = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Saldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Usuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataAbertura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPersonalizado17 = new Principal.PanelPersonalizado();
            this.label24 = new System.Windows.Forms.Label();
            this.txbTotalSaldoCaixa = new System.Windows.Forms.TextBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.dgvBancos = new System.Windows.Forms.DataGridView();
            this.CodConta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Conta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txbTotalConta = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvResultadoFinanceiro = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Venda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Resultado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPersonalizado21 = new Principal.PanelPersonalizado();
            this.label26 = new System.Windows.Forms.Label();
            this.panelPersonalizado19 = new Principal.PanelPersonalizado();
            this.txbPrevisaoRecebimento = new System.Windows.Forms.TextBox();
            this.txbPrevisaoPagamento = new System.Windows.Forms.TextBox();
            this.txbPrevisaoResultado = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.dgvOrdemAberto = new System.Windows.Forms.DataGridView();
            this.CodigoOS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataAberturaOS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlAvisos = new System.Windows.Forms.UserControl();
            this.panelPersonalizado7 = new Principal.PanelPersonalizado();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvProdutosMargem = new System.Windows.Forms.DataGridView();
            this.Produtoa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Margem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPersonalizado8 = new Principal.PanelPersonalizado();
            this.label12 = new System.Windows.Forms.Label();
            this.dgvSecaoLucro = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label32 = new System.Windows.Forms.Label();
            this.panelPersonalizado16 = new Principal.PanelPersonalizado();
            this.label23 = new System.Windows.Forms.Label();
            this.dgvProdutos = new System.Windows.Forms.DataGridView();
            this.CodProdutoa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MediaVendas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SugestaoCompra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPersonalizado15 = new Principal.PanelPersonalizado();
            this.label22 = new System.Windows.Forms.Label();
            this.dgvSugestaoEstoque = new System.Windows.Forms.DataGridView();
            this.CodProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstoqueMinimo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstoqueMaximo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstoqueAtual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sugestao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txbTotalEstoqueCompra = new System.Windows.Forms.TextBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.dgvProdutosSemGiro = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoUni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Estoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label30 = new System.Windows.Forms.Label();
            this.lblValorPerdendoProdutosSemGiro = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.dgvProdutosRuptura = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MediaVendasDiaria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label31 = new System.Windows.Forms.Label();
            this.lblTotalPerdendoDinheiroRuptura = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultadoMensal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendasMes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaldoCaixas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBancos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultadoFinanceiro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrdemAberto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosMargem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecaoLucro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSugestaoEstoque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosSemGiro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosRuptura)).BeginInit();
            this.tabPainel.SuspendLayout();
            this.tabGeral.SuspendLayout();
            this.panelPainel.SuspendLayout();
            this.panelPersonalizado5.SuspendLayout();
            this.panelPersonalizado6.SuspendLayout();
            this.panelPersonalizado3.SuspendLayout();
            this.panelPersonalizado4.SuspendLayout();
            this.panelPersonalizado1.SuspendLayout();
            this.panelPersonalizado2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.iTalk_GroupBox2.SuspendLayout();
            this.panelPersonalizado18.SuspendLayout();
            this.panelPersonalizado17.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelPersonalizado21.SuspendLayout();
            this.panelPersonalizado19.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabLucro.SuspendLayout();
            this.panelPersonalizado7.SuspendLayout();
            this.panelPersonalizado8.SuspendLayout();
            this.tbCompras.SuspendLayout();
            this.panelPersonalizado16.SuspendLayout();
            this.panelPersonalizado15.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPerdendoDinheiro.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPainel
            // 
            this.tabPainel.Controls.Add(this.tabGeral);
            this.tabPainel.Controls.Add(this.tabLucro);
            this.tabPainel.Controls.Add(this.tbCompras);
            this.tabPainel.Controls.Add(this.tabPerdendoDinheiro);
            this.tabPainel.Name = "tabPainel";
            this.tabPainel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPainel.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabPainel_Selecting_1);
            // 
            // tabGeral
            // 
            this.tabGeral.Controls.Add(this.panelPainel);
            this.tabGeral.Controls.Add(this.panelPersonalizado5);
            this.tabGeral.Controls.Add(this.panelPersonalizado3);
            this.tabGeral.Controls.Add(this.panelPersonalizado1);
            this.tabGeral.Controls.Add(this.thermo);
            this.tabGeral.Controls.Add(this.dgvResultadoMensal);
            this.tabGeral.Controls.Add(this.panel8);
            this.tabGeral.Controls.Add(this.dgvVendas);
            this.tabGeral.Controls.Add(this.panel9);
            this.tabGeral.Controls.Add(this.panel10);
            this.tabGeral.Controls.Add(this.dgvVendasMes);
            this.tabGeral.Controls.Add(this.lblVendasMes);
            this.tabGeral.Controls.Add(this.label28);
            this.tabGeral.Controls.Add(this.dgvPagar);
            this.tabGeral.Controls.Add(this.lblPagarDia);
            this.tabGeral.Controls.Add(this.iTalk_GroupBox2);
            this.tabGeral.Controls.Add(this.panelPersonalizado18);
            this.tabGeral.Controls.Add(this.dgvSaldoCaixas);
            this.tabGeral.Controls.Add(this.panelPersonalizado17);
            this.tabGeral.Controls.Add(this.panel11);
            this.tabGeral.Controls.Add(this.dgvBancos);
            this.tabGeral.Controls.Add(this.panel2);
            this.tabGeral.Controls.Add(this.panel6);
            this.tabGeral.Controls.Add(this.dgvResultadoFinanceiro);
            this.tabGeral.Controls.Add(this.panelPersonalizado21);
            this.tabGeral.Controls.Add(this.panelPersonalizado19);
            this.tabGeral.Controls.Add(this.panel3);
            this.tabGeral.Controls.Add(this.dgvOrdemAberto);
            this.tabGeral.Controls.Add(this.pnlAvisos);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Text = "Geral";
            this.tabGeral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabGeral.UseVisualStyleBackColor = false;
            // 
            // tabLucro
            // 
            this.tabLucro.Controls.Add(this.panelPersonalizado7);
            this.tabLucro.Controls.Add(this.dgvProdutosMargem);
            this.tabLucro.Controls.Add(this.panelPersonalizado8);
            this.tabLucro.Controls.Add(this.dgvSecaoLucro);
            this.tabLucro.Name = "tabLucro";
            this.tabLucro.Text = "Lucro";
            this.tabLucro.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabLucro.UseVisualStyleBackColor = false;
            // 
            // tbCompras
            // 
            this.tbCompras.Controls.Add(this.label32);
            this.tbCompras.Controls.Add(this.panelPersonalizado16);
            this.tbCompras.Controls.Add(this.dgvProdutos);
            this.tbCompras.Controls.Add(this.panelPersonalizado15);
            this.tbCompras.Controls.Add(this.dgvSugestaoEstoque);
            this.tbCompras.Controls.Add(this.panel1);
            this.tbCompras.Name = "tbCompras";
            this.tbCompras.Text = "Compras";
            this.tbCompras.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbCompras.UseVisualStyleBackColor = false;
            // 
            // tabPerdendoDinheiro
            // 
            this.tabPerdendoDinheiro.Controls.Add(this.panel12);
            this.tabPerdendoDinheiro.Controls.Add(this.dgvProdutosSemGiro);
            this.tabPerdendoDinheiro.Controls.Add(this.label30);
            this.tabPerdendoDinheiro.Controls.Add(this.lblValorPerdendoProdutosSemGiro);
            this.tabPerdendoDinheiro.Controls.Add(this.panel13);
            this.tabPerdendoDinheiro.Controls.Add(this.dgvProdutosRuptura);
            this.tabPerdendoDinheiro.Controls.Add(this.label31);
            this.tabPerdendoDinheiro.Controls.Add(this.lblTotalPerdendoDinheiroRuptura);
            this.tabPerdendoDinheiro.Name = "tabPerdendoDinheiro";
            this.tabPerdendoDinheiro.Text = "Perdendo dinheiro";
            this.tabPerdendoDinheiro.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPerdendoDinheiro.UseVisualStyleBackColor = false;
            // 
            // panelPainel
            // 
            this.panelPainel.Controls.Add(this.btnAtualiza);
            this.panelPainel.Controls.Add(this.cmbAnoBase);
            this.panelPainel.Controls.Add(this.btnFechar);
            this.panelPainel.Name = "panelPainel";
            this.panelPainel.Location = new System.Drawing.Point(0, 0);
            this.panelPainel.Size = new System.Drawing.Size(0, 0);
            this.panelPainel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPainel.Height = 40;
            // 
            // btnAtualiza
            // 
            this.btnAtualiza.Name = "btnAtualiza";
            this.btnAtualiza.Location = new System.Drawing.Point(8, 6);
            this.btnAtualiza.Size = new System.Drawing.Size(100, 28);
            this.btnAtualiza.Text = "Atualizar";
            this.btnAtualiza.Click += new System.EventHandler(this.btnAtualiza_Click);
            // 
            // cmbAnoBase
            // 
            this.cmbAnoBase.Name = "cmbAnoBase";
            this.cmbAnoBase.Location = new System.Drawing.Point(116, 9);
            this.cmbAnoBase.Size = new System.Drawing.Size(80, 24);
            this.cmbAnoBase.Items.AddRange(new object[] { "2022", "2023", "2024", "2025", "2026", "2027", "2028" });
            this.cmbAnoBase.SelectedIndexChanged += new System.EventHandler(this.cmbAnoBase_SelectedIndexChanged_1);
            // 
            // btnFechar
            // 
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Location = new System.Drawing.Point(204, 6);
            this.btnFechar.Size = new System.Drawing.Size(100, 28);
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click_2);
            // 
            // panelPersonalizado5
            // 
            this.panelPersonalizado5.Controls.Add(this.panelPersonalizado6);
            this.panelPersonalizado5.Controls.Add(this.lblTotalVendasMes);
            this.panelPersonalizado5.Name = "panelPersonalizado5";
            this.panelPersonalizado5.Location = new System.Drawing.Point(5, 45);
            this.panelPersonalizado5.Size = new System.Drawing.Size(255, 75);
            this.panelPersonalizado5.BackColor = System.Drawing.Color.White;
            // 
            // panelPersonalizado6
            // 
            this.panelPersonalizado6.Controls.Add(this.label11);
            this.panelPersonalizado6.Name = "panelPersonalizado6";
            this.panelPersonalizado6.Location = new System.Drawing.Point(0, 0);
            this.panelPersonalizado6.Size = new System.Drawing.Size(255, 24);
            this.panelPersonalizado6.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Text = "Vendas do mês";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.ForeColor = System.Drawing.Color.White;
            // 
            // lblTotalVendasMes
            // 
            this.lblTotalVendasMes.Name = "lblTotalVendasMes";
            this.lblTotalVendasMes.Location = new System.Drawing.Point(10, 35);
            this.lblTotalVendasMes.Size = new System.Drawing.Size(235, 30);
            this.lblTotalVendasMes.ReadOnly = true;
            this.lblTotalVendasMes.Text = "0,00";
            this.lblTotalVendasMes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTotalVendasMes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTotalVendasMes.BackColor = System.Drawing.Color.White;
            this.lblTotalVendasMes.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            // 
            // panelPersonalizado3
            // 
            this.panelPersonalizado3.Controls.Add(this.panelPersonalizado4);
            this.panelPersonalizado3.Controls.Add(this.lblQuantidadeVendas);
            this.panelPersonalizado3.Name = "panelPersonalizado3";
            this.panelPersonalizado3.Location = new System.Drawing.Point(270, 45);
            this.panelPersonalizado3.Size = new System.Drawing.Size(255, 75);
            this.panelPersonalizado3.BackColor = System.Drawing.Color.White;
            // 
            // panelPersonalizado4
            // 
            this.panelPersonalizado4.Controls.Add(this.label4);
            this.panelPersonalizado4.Name = "panelPersonalizado4";
            this.panelPersonalizado4.Location = new System.Drawing.Point(0, 0);
            this.panelPersonalizado4.Size = new System.Drawing.Size(255, 24);
            this.panelPersonalizado4.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Quantidade de vendas";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.ForeColor = System.Drawing.Color.White;
            // 
            // lblQuantidadeVendas
            // 
            this.lblQuantidadeVendas.Name = "lblQuantidadeVendas";
            this.lblQuantidadeVendas.Location = new System.Drawing.Point(10, 35);
            this.lblQuantidadeVendas.Size = new System.Drawing.Size(235, 30);
            this.lblQuantidadeVendas.ReadOnly = true;
            this.lblQuantidadeVendas.Text = "0,00";
            this.lblQuantidadeVendas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblQuantidadeVendas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblQuantidadeVendas.BackColor = System.Drawing.Color.White;
            this.lblQuantidadeVendas.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            // 
            // panelPersonalizado1
            // 
            this.panelPersonalizado1.Controls.Add(this.panelPersonalizado2);
            this.panelPersonalizado1.Controls.Add(this.lblTicketMedio);
            this.panelPersonalizado1.Name = "panelPersonalizado1";
            this.panelPersonalizado1.Location = new System.Drawing.Point(535, 45);
            this.panelPersonalizado1.Size = new System.Drawing.Size(255, 75);
            this.panelPersonalizado1.BackColor = System.Drawing.Color.White;
            // 
            // panelPersonalizado2
            // 
            this.panelPersonalizado2.Controls.Add(this.label10);
            this.panelPersonalizado2.Name = "panelPersonalizado2";
            this.panelPersonalizado2.Location = new System.Drawing.Point(0, 0);
            this.panelPersonalizado2.Size = new System.Drawing.Size(255, 24);
            this.panelPersonalizado2.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Ticket médio";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.ForeColor = System.Drawing.Color.White;
            // 
            // lblTicketMedio
            // 
            this.lblTicketMedio.Name = "lblTicketMedio";
            this.lblTicketMedio.Location = new System.Drawing.Point(10, 35);
            this.lblTicketMedio.Size = new System.Drawing.Size(235, 30);
            this.lblTicketMedio.ReadOnly = true;
            this.lblTicketMedio.Text = "0,00";
            this.lblTicketMedio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTicketMedio.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTicketMedio.BackColor = System.Drawing.Color.White;
            this.lblTicketMedio.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            // 
            // thermo
            // 
            this.thermo.Name = "thermo";
            this.thermo.Location = new System.Drawing.Point(805, 45);
            this.thermo.Size = new System.Drawing.Size(80, 270);
            // 
            // dgvResultadoMensal
            // 
            this.dgvResultadoMensal.Name = "dgvResultadoMensal";
            this.dgvResultadoMensal.Location = new System.Drawing.Point(5, 125);
            this.dgvResultadoMensal.Size = new System.Drawing.Size(795, 190);
            this.dgvResultadoMensal.AllowUserToAddRows = false;
            this.dgvResultadoMensal.AllowUserToDeleteRows = false;
            this.dgvResultadoMensal.ReadOnly = true;
            this.dgvResultadoMensal.RowHeadersVisible = false;
            this.dgvResultadoMensal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultadoMensal.MultiSelect = false;
            this.dgvResultadoMensal.BackgroundColor = System.Drawing.Color.White;
            this.dgvResultadoMensal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.TIPO, this.Janeiro, this.Fevereiro, this.Marco, this.Abril, this.Maio, this.Junho, this.Julho, this.Agosto, this.Setembro, this.Outubro, this.Novembro, this.Dezembro, this.Total });
            this.dgvResultadoMensal.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvResultadoMensal_CellFormatting_1);
            // 
            // TIPO
            // 
            this.TIPO.HeaderText = "Descrição";
            this.TIPO.Name = "TIPO";
            this.TIPO.Width = 120;
            this.TIPO.ReadOnly = true;
            // 
            // Janeiro
            // 
            this.Janeiro.HeaderText = "Jan";
            this.Janeiro.Name = "Janeiro";
            this.Janeiro.Width = 62;
            this.Janeiro.ReadOnly = true;
            // 
            // Fevereiro
            // 
            this.Fevereiro.HeaderText = "Fev";
            this.Fevereiro.Name = "Fevereiro";
            this.Fevereiro.Width = 62;
            this.Fevereiro.ReadOnly = true;
            // 
            // Marco
            // 
            this.Marco.HeaderText = "Mar";
            this.Marco.Name = "Marco";
            this.Marco.Width = 62;
            this.Marco.ReadOnly = true;
            // 
            // Abril
            // 
            this.Abril.HeaderText = "Abr";
            this.Abril.Name = "Abril";
            this.Abril.Width = 62;
            this.Abril.ReadOnly = true;
            // 
            // Maio
            // 
            this.Maio.HeaderText = "Mai";
            this.Maio.Name = "Maio";
            this.Maio.Width = 62;
            this.Maio.ReadOnly = true;
            // 
            // Junho
            // 
            this.Junho.HeaderText = "Jun";
            this.Junho.Name = "Junho";
            this.Junho.Width = 62;
            this.Junho.ReadOnly = true;
            // 
            // Julho
            // 
            this.Julho.HeaderText = "Jul";
            this.Julho.Name = "Julho";
            this.Julho.Width = 62;
            this.Julho.ReadOnly = true;
            // 
            // Agosto
            // 
            this.Agosto.HeaderText = "Ago";
            this.Agosto.Name = "Agosto";
            this.Agosto.Width = 62;
            this.Agosto.ReadOnly = true;
            // 
            // Setembro
            // 
            this.Setembro.HeaderText = "Set";
            this.Setembro.Name = "Setembro";
            this.Setembro.Width = 62;
            this.Setembro.ReadOnly = true;
            // 
            // Outubro
            // 
            this.Outubro.HeaderText = "Out";
            this.Outubro.Name = "Outubro";
            this.Outubro.Width = 62;
            this.Outubro.ReadOnly = true;
            // 
            // Novembro
            // 
            this.Novembro.HeaderText = "Nov";
            this.Novembro.Name = "Novembro";
            this.Novembro.Width = 62;
            this.Novembro.ReadOnly = true;
            // 
            // Dezembro
            // 
            this.Dezembro.HeaderText = "Dez";
            this.Dezembro.Name = "Dezembro";
            this.Dezembro.Width = 62;
            this.Dezembro.ReadOnly = true;
            // 
            // Total
            // 
            this.Total.HeaderText = "Total";
            this.Total.Name = "Total";
            this.Total.Width = 80;
            this.Total.ReadOnly = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label3);
            this.panel8.Name = "panel8";
            this.panel8.Location = new System.Drawing.Point(5, 320);
            this.panel8.Size = new System.Drawing.Size(200, 24);
            this.panel8.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Vendas do dia";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ForeColor = System.Drawing.Color.White;
            // 
            // dgvVendas
            // 
            this.dgvVendas.Name = "dgvVendas";
            this.dgvVendas.Location = new System.Drawing.Point(5, 344);
            this.dgvVendas.Size = new System.Drawing.Size(200, 130);
            this.dgvVendas.AllowUserToAddRows = false;
            this.dgvVendas.AllowUserToDeleteRows = false;
            this.dgvVendas.ReadOnly = true;
            this.dgvVendas.RowHeadersVisible = false;
            this.dgvVendas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendas.MultiSelect = false;
            this.dgvVendas.BackgroundColor = System.Drawing.Color.White;
            this.dgvVendas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.PGT, this.TotalVend });
            // 
            // PGT
            // 
            this.PGT.HeaderText = "Pagamento";
            this.PGT.Name = "PGT";
            this.PGT.Width = 110;
            this.PGT.ReadOnly = true;
            // 
            // TotalVend
            // 
            this.TotalVend.HeaderText = "Valor";
            this.TotalVend.Name = "TotalVend";
            this.TotalVend.Width = 90;
            this.TotalVend.ReadOnly = true;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblTotalVendas);
            this.panel9.Name = "panel9";
            this.panel9.Location = new System.Drawing.Point(5, 474);
            this.panel9.Size = new System.Drawing.Size(200, 26);
            this.panel9.BackColor = System.Drawing.Color.White;
            // 
            // lblTotalVendas
            // 
            this.lblTotalVendas.Name = "lblTotalVendas";
            this.lblTotalVendas.Location = new System.Drawing.Point(5, 4);
            this.lblTotalVendas.Size = new System.Drawing.Size(190, 20);
            this.lblTotalVendas.ReadOnly = true;
            this.lblTotalVendas.Text = "0,00";
            this.lblTotalVendas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTotalVendas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTotalVendas.BackColor = System.Drawing.Color.White;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label6);
            this.panel10.Name = "panel10";
            this.panel10.Location = new System.Drawing.Point(210, 320);
            this.panel10.Size = new System.Drawing.Size(200, 24);
            this.panel10.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Text = "Vendas do mês";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.ForeColor = System.Drawing.Color.White;
            // 
            // dgvVendasMes
            // 
            this.dgvVendasMes.Name = "dgvVendasMes";
            this.dgvVendasMes.Location = new System.Drawing.Point(210, 344);
            this.dgvVendasMes.Size = new System.Drawing.Size(200, 130);
            this.dgvVendasMes.AllowUserToAddRows = false;
            this.dgvVendasMes.AllowUserToDeleteRows = false;
            this.dgvVendasMes.ReadOnly = true;
            this.dgvVendasMes.RowHeadersVisible = false;
            this.dgvVendasMes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendasMes.MultiSelect = false;
            this.dgvVendasMes.BackgroundColor = System.Drawing.Color.White;
            this.dgvVendasMes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6 });
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Pagamento";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 110;
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Valor";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 90;
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // lblVendasMes
            // 
            this.lblVendasMes.Name = "lblVendasMes";
            this.lblVendasMes.Location = new System.Drawing.Point(215, 478);
            this.lblVendasMes.Size = new System.Drawing.Size(190, 20);
            this.lblVendasMes.ReadOnly = true;
            this.lblVendasMes.Text = "0,00";
            this.lblVendasMes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblVendasMes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblVendasMes.BackColor = System.Drawing.Color.White;
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Text = "Contas a pagar hoje";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label28.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label28.Location = new System.Drawing.Point(415, 320);
            this.label28.Size = new System.Drawing.Size(385, 24);
            // 
            // dgvPagar
            // 
            this.dgvPagar.Name = "dgvPagar";
            this.dgvPagar.Location = new System.Drawing.Point(415, 344);
            this.dgvPagar.Size = new System.Drawing.Size(385, 130);
            this.dgvPagar.AllowUserToAddRows = false;
            this.dgvPagar.AllowUserToDeleteRows = false;
            this.dgvPagar.ReadOnly = true;
            this.dgvPagar.RowHeadersVisible = false;
            this.dgvPagar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagar.MultiSelect = false;
            this.dgvPagar.BackgroundColor = System.Drawing.Color.White;
            this.dgvPagar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.Documento, this.dataGridViewTextBoxColumn2, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4 });
            this.dgvPagar.DoubleClick += new System.EventHandler(this.dgvPagar_DoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Código";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 50;
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Documento
            // 
            this.Documento.HeaderText = "Documento";
            this.Documento.Name = "Documento";
            this.Documento.Width = 70;
            this.Documento.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Fornecedor";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 110;
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Valor";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 70;
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Vencimento";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 80;
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // lblPagarDia
            // 
            this.lblPagarDia.Name = "lblPagarDia";
            this.lblPagarDia.Location = new System.Drawing.Point(420, 478);
            this.lblPagarDia.Size = new System.Drawing.Size(375, 20);
            this.lblPagarDia.ReadOnly = true;
            this.lblPagarDia.Text = "0,00";
            this.lblPagarDia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblPagarDia.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPagarDia.BackColor = System.Drawing.Color.White;
            // 
            // iTalk_GroupBox2
            // 
            this.iTalk_GroupBox2.Controls.Add(this.graficoVendas);
            this.iTalk_GroupBox2.Name = "iTalk_GroupBox2";
            this.iTalk_GroupBox2.Location = new System.Drawing.Point(805, 320);
            this.iTalk_GroupBox2.Size = new System.Drawing.Size(285, 185);
            this.iTalk_GroupBox2.Text = "Vendas do ano";
            // 
            // graficoVendas
            // 
            this.graficoVendas.Name = "graficoVendas";
            this.graficoVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graficoVendas.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            // 
            // panelPersonalizado18
            // 
            this.panelPersonalizado18.Controls.Add(this.label27);
            this.panelPersonalizado18.Name = "panelPersonalizado18";
            this.panelPersonalizado18.Location = new System.Drawing.Point(5, 510);
            this.panelPersonalizado18.Size = new System.Drawing.Size(260, 24);
            this.panelPersonalizado18.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Text = "Saldo dos caixas";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label27.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.ForeColor = System.Drawing.Color.White;
            // 
            // dgvSaldoCaixas
            // 
            this.dgvSaldoCaixas.Name = "dgvSaldoCaixas";
            this.dgvSaldoCaixas.Location = new System.Drawing.Point(5, 534);
            this.dgvSaldoCaixas.Size = new System.Drawing.Size(260, 120);
            this.dgvSaldoCaixas.AllowUserToAddRows = false;
            this.dgvSaldoCaixas.AllowUserToDeleteRows = false;
            this.dgvSaldoCaixas.ReadOnly = true;
            this.dgvSaldoCaixas.RowHeadersVisible = false;
            this.dgvSaldoCaixas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaldoCaixas.MultiSelect = false;
            this.dgvSaldoCaixas.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaldoCaixas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Term, this.Saldo, this.Usuario, this.DataAbertura });
            this.dgvSaldoCaixas.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvSaldoCaixas_CellFormatting_1);
            // 
            // Term
            // 
            this.Term.HeaderText = "Terminal";
            this.Term.Name = "Term";
            this.Term.Width = 70;
            this.Term.ReadOnly = true;
            // 
            // Saldo
            // 
            this.Saldo.HeaderText = "Saldo";
            this.Saldo.Name = "Saldo";
            this.Saldo.Width = 90;
            this.Saldo.ReadOnly = true;
            // 
            // Usuario
            // 
            this.Usuario.HeaderText = "Usuário";
            this.Usuario.Name = "Usuario";
            this.Usuario.Width = 90;
            this.Usuario.ReadOnly = true;
            // 
            // DataAbertura
            // 
            this.DataAbertura.HeaderText = "Abertura";
            this.DataAbertura.Name = "DataAbertura";
            this.DataAbertura.Width = 80;
            this.DataAbertura.ReadOnly = true;
            // 
            // panelPersonalizado17
            // 
            this.panelPersonalizado17.Controls.Add(this.label24);
            this.panelPersonalizado17.Controls.Add(this.txbTotalSaldoCaixa);
            this.panelPersonalizado17.Name = "panelPersonalizado17";
            this.panelPersonalizado17.Location = new System.Drawing.Point(5, 654);
            this.panelPersonalizado17.Size = new System.Drawing.Size(260, 26);
            this.panelPersonalizado17.BackColor = System.Drawing.Color.White;
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "Total";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(5, 3);
            this.label24.Size = new System.Drawing.Size(60, 20);
            // 
            // txbTotalSaldoCaixa
            // 
            this.txbTotalSaldoCaixa.Name = "txbTotalSaldoCaixa";
            this.txbTotalSaldoCaixa.Location = new System.Drawing.Point(70, 4);
            this.txbTotalSaldoCaixa.Size = new System.Drawing.Size(185, 20);
            this.txbTotalSaldoCaixa.ReadOnly = true;
            this.txbTotalSaldoCaixa.Text = "0,00";
            this.txbTotalSaldoCaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbTotalSaldoCaixa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbTotalSaldoCaixa.BackColor = System.Drawing.Color.White;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label9);
            this.panel11.Name = "panel11";
            this.panel11.Location = new System.Drawing.Point(270, 510);
            this.panel11.Size = new System.Drawing.Size(260, 24);
            this.panel11.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Saldo bancário";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.ForeColor = System.Drawing.Color.White;
            // 
            // dgvBancos
            // 
            this.dgvBancos.Name = "dgvBancos";
            this.dgvBancos.Location = new System.Drawing.Point(270, 534);
            this.dgvBancos.Size = new System.Drawing.Size(260, 120);
            this.dgvBancos.AllowUserToAddRows = false;
            this.dgvBancos.AllowUserToDeleteRows = false;
            this.dgvBancos.ReadOnly = true;
            this.dgvBancos.RowHeadersVisible = false;
            this.dgvBancos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBancos.MultiSelect = false;
            this.dgvBancos.BackgroundColor = System.Drawing.Color.White;
            this.dgvBancos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CodConta, this.Conta, this.Valor });
            this.dgvBancos.DoubleClick += new System.EventHandler(this.dgvBancos_DoubleClick);
            // 
            // CodConta
            // 
            this.CodConta.HeaderText = "Código";
            this.CodConta.Name = "CodConta";
            this.CodConta.Width = 50;
            this.CodConta.ReadOnly = true;
            // 
            // Conta
            // 
            this.Conta.HeaderText = "Conta";
            this.Conta.Name = "Conta";
            this.Conta.Width = 150;
            this.Conta.ReadOnly = true;
            // 
            // Valor
            // 
            this.Valor.HeaderText = "Saldo";
            this.Valor.Name = "Valor";
            this.Valor.Width = 90;
            this.Valor.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txbTotalConta);
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(270, 654);
            this.panel2.Size = new System.Drawing.Size(260, 26);
            this.panel2.BackColor = System.Drawing.Color.White;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Total";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(5, 3);
            this.label2.Size = new System.Drawing.Size(60, 20);
            // 
            // txbTotalConta
            // 
            this.txbTotalConta.Name = "txbTotalConta";
            this.txbTotalConta.Location = new System.Drawing.Point(70, 4);
            this.txbTotalConta.Size = new System.Drawing.Size(185, 20);
            this.txbTotalConta.ReadOnly = true;
            this.txbTotalConta.Text = "0,00";
            this.txbTotalConta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbTotalConta.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbTotalConta.BackColor = System.Drawing.Color.White;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label8);
            this.panel6.Name = "panel6";
            this.panel6.Location = new System.Drawing.Point(535, 510);
            this.panel6.Size = new System.Drawing.Size(265, 24);
            this.panel6.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Text = "Resultado dos últimos dias";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.ForeColor = System.Drawing.Color.White;
            // 
            // dgvResultadoFinanceiro
            // 
            this.dgvResultadoFinanceiro.Name = "dgvResultadoFinanceiro";
            this.dgvResultadoFinanceiro.Location = new System.Drawing.Point(535, 534);
            this.dgvResultadoFinanceiro.Size = new System.Drawing.Size(265, 146);
            this.dgvResultadoFinanceiro.AllowUserToAddRows = false;
            this.dgvResultadoFinanceiro.AllowUserToDeleteRows = false;
            this.dgvResultadoFinanceiro.ReadOnly = true;
            this.dgvResultadoFinanceiro.RowHeadersVisible = false;
            this.dgvResultadoFinanceiro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultadoFinanceiro.MultiSelect = false;
            this.dgvResultadoFinanceiro.BackgroundColor = System.Drawing.Color.White;
            this.dgvResultadoFinanceiro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8, this.Venda, this.Resultado });
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Dia";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 60;
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Média";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 80;
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // Venda
            // 
            this.Venda.HeaderText = "Venda";
            this.Venda.Name = "Venda";
            this.Venda.Width = 80;
            this.Venda.ReadOnly = true;
            // 
            // Resultado
            // 
            this.Resultado.HeaderText = "Diferença";
            this.Resultado.Name = "Resultado";
            this.Resultado.Width = 80;
            this.Resultado.ReadOnly = true;
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Controls.Add(this.label26);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Location = new System.Drawing.Point(805, 510);
            this.panelPersonalizado21.Size = new System.Drawing.Size(285, 24);
            this.panelPersonalizado21.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Text = "Previsão do dia";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label26.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.ForeColor = System.Drawing.Color.White;
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Controls.Add(this.txbPrevisaoRecebimento);
            this.panelPersonalizado19.Controls.Add(this.txbPrevisaoPagamento);
            this.panelPersonalizado19.Controls.Add(this.txbPrevisaoResultado);
            this.panelPersonalizado19.Controls.Add(this.panel4);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Location = new System.Drawing.Point(805, 534);
            this.panelPersonalizado19.Size = new System.Drawing.Size(285, 80);
            this.panelPersonalizado19.BackColor = System.Drawing.Color.White;
            // 
            // txbPrevisaoRecebimento
            // 
            this.txbPrevisaoRecebimento.Name = "txbPrevisaoRecebimento";
            this.txbPrevisaoRecebimento.Location = new System.Drawing.Point(100, 5);
            this.txbPrevisaoRecebimento.Size = new System.Drawing.Size(175, 20);
            this.txbPrevisaoRecebimento.ReadOnly = true;
            this.txbPrevisaoRecebimento.Text = "0,00";
            this.txbPrevisaoRecebimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPrevisaoRecebimento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbPrevisaoRecebimento.BackColor = System.Drawing.Color.White;
            // 
            // txbPrevisaoPagamento
            // 
            this.txbPrevisaoPagamento.Name = "txbPrevisaoPagamento";
            this.txbPrevisaoPagamento.Location = new System.Drawing.Point(100, 30);
            this.txbPrevisaoPagamento.Size = new System.Drawing.Size(175, 20);
            this.txbPrevisaoPagamento.ReadOnly = true;
            this.txbPrevisaoPagamento.Text = "0,00";
            this.txbPrevisaoPagamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPrevisaoPagamento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbPrevisaoPagamento.BackColor = System.Drawing.Color.White;
            // 
            // txbPrevisaoResultado
            // 
            this.txbPrevisaoResultado.Name = "txbPrevisaoResultado";
            this.txbPrevisaoResultado.Location = new System.Drawing.Point(100, 55);
            this.txbPrevisaoResultado.Size = new System.Drawing.Size(175, 20);
            this.txbPrevisaoResultado.ReadOnly = true;
            this.txbPrevisaoResultado.Text = "0,00";
            this.txbPrevisaoResultado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPrevisaoResultado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbPrevisaoResultado.BackColor = System.Drawing.Color.White;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label5);
            this.panel4.Name = "panel4";
            this.panel4.Location = new System.Drawing.Point(5, 5);
            this.panel4.Size = new System.Drawing.Size(90, 70);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Receber\nPagar\nResultado";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label13);
            this.panel3.Name = "panel3";
            this.panel3.Location = new System.Drawing.Point(805, 618);
            this.panel3.Size = new System.Drawing.Size(285, 24);
            this.panel3.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Text = "Ordens de serviço em aberto";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.ForeColor = System.Drawing.Color.White;
            // 
            // dgvOrdemAberto
            // 
            this.dgvOrdemAberto.Name = "dgvOrdemAberto";
            this.dgvOrdemAberto.Location = new System.Drawing.Point(805, 642);
            this.dgvOrdemAberto.Size = new System.Drawing.Size(285, 60);
            this.dgvOrdemAberto.AllowUserToAddRows = false;
            this.dgvOrdemAberto.AllowUserToDeleteRows = false;
            this.dgvOrdemAberto.ReadOnly = true;
            this.dgvOrdemAberto.RowHeadersVisible = false;
            this.dgvOrdemAberto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrdemAberto.MultiSelect = false;
            this.dgvOrdemAberto.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrdemAberto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CodigoOS, this.DataAberturaOS });
            this.dgvOrdemAberto.DoubleClick += new System.EventHandler(this.dgvOrdemAberto_DoubleClick);
            // 
            // CodigoOS
            // 
            this.CodigoOS.HeaderText = "OS";
            this.CodigoOS.Name = "CodigoOS";
            this.CodigoOS.Width = 60;
            this.CodigoOS.ReadOnly = true;
            // 
            // DataAberturaOS
            // 
            this.DataAberturaOS.HeaderText = "Abertura";
            this.DataAberturaOS.Name = "DataAberturaOS";
            this.DataAberturaOS.Width = 130;
            this.DataAberturaOS.ReadOnly = true;
            // 
            // pnlAvisos
            // 
            this.pnlAvisos.Name = "pnlAvisos";
            this.pnlAvisos.Location = new System.Drawing.Point(890, 45);
            this.pnlAvisos.Size = new System.Drawing.Size(200, 270);
            this.pnlAvisos.AutoScroll = true;
            // 
            // panelPersonalizado7
            // 
            this.panelPersonalizado7.Controls.Add(this.label1);
            this.panelPersonalizado7.Name = "panelPersonalizado7";
            this.panelPersonalizado7.Location = new System.Drawing.Point(5, 5);
            this.panelPersonalizado7.Size = new System.Drawing.Size(540, 24);
            this.panelPersonalizado7.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Produtos com margem abaixo de 15%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.White;
            // 
            // dgvProdutosMargem
            // 
            this.dgvProdutosMargem.Name = "dgvProdutosMargem";
            this.dgvProdutosMargem.Location = new System.Drawing.Point(5, 29);
            this.dgvProdutosMargem.Size = new System.Drawing.Size(540, 600);
            this.dgvProdutosMargem.AllowUserToAddRows = false;
            this.dgvProdutosMargem.AllowUserToDeleteRows = false;
            this.dgvProdutosMargem.ReadOnly = true;
            this.dgvProdutosMargem.RowHeadersVisible = false;
            this.dgvProdutosMargem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutosMargem.MultiSelect = false;
            this.dgvProdutosMargem.BackgroundColor = System.Drawing.Color.White;
            this.dgvProdutosMargem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Produtoa, this.Margem });
            // 
            // Produtoa
            // 
            this.Produtoa.HeaderText = "Produto";
            this.Produtoa.Name = "Produtoa";
            this.Produtoa.Width = 400;
            this.Produtoa.ReadOnly = true;
            // 
            // Margem
            // 
            this.Margem.HeaderText = "Margem %";
            this.Margem.Name = "Margem";
            this.Margem.Width = 90;
            this.Margem.ReadOnly = true;
            // 
            // panelPersonalizado8
            // 
            this.panelPersonalizado8.Controls.Add(this.label12);
            this.panelPersonalizado8.Name = "panelPersonalizado8";
            this.panelPersonalizado8.Location = new System.Drawing.Point(550, 5);
            this.panelPersonalizado8.Size = new System.Drawing.Size(440, 24);
            this.panelPersonalizado8.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Margem média por seção";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.ForeColor = System.Drawing.Color.White;
            // 
            // dgvSecaoLucro
            // 
            this.dgvSecaoLucro.Name = "dgvSecaoLucro";
            this.dgvSecaoLucro.Location = new System.Drawing.Point(550, 29);
            this.dgvSecaoLucro.Size = new System.Drawing.Size(440, 600);
            this.dgvSecaoLucro.AllowUserToAddRows = false;
            this.dgvSecaoLucro.AllowUserToDeleteRows = false;
            this.dgvSecaoLucro.ReadOnly = true;
            this.dgvSecaoLucro.RowHeadersVisible = false;
            this.dgvSecaoLucro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSecaoLucro.MultiSelect = false;
            this.dgvSecaoLucro.BackgroundColor = System.Drawing.Color.White;
            this.dgvSecaoLucro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn9, this.dataGridViewTextBoxColumn10 });
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Seção";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 300;
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Margem média %";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 110;
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Text = "Compras";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label32.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label32.Location = new System.Drawing.Point(5, 5);
            this.label32.Size = new System.Drawing.Size(400, 24);
            // 
            // panelPersonalizado16
            // 
            this.panelPersonalizado16.Controls.Add(this.label23);
            this.panelPersonalizado16.Name = "panelPersonalizado16";
            this.panelPersonalizado16.Location = new System.Drawing.Point(5, 35);
            this.panelPersonalizado16.Size = new System.Drawing.Size(600, 24);
            this.panelPersonalizado16.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Text = "Produtos com estoque abaixo da média de vendas";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label23.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.ForeColor = System.Drawing.Color.White;
            // 
            // dgvProdutos
            // 
            this.dgvProdutos.Name = "dgvProdutos";
            this.dgvProdutos.Location = new System.Drawing.Point(5, 59);
            this.dgvProdutos.Size = new System.Drawing.Size(600, 560);
            this.dgvProdutos.AllowUserToAddRows = false;
            this.dgvProdutos.AllowUserToDeleteRows = false;
            this.dgvProdutos.ReadOnly = true;
            this.dgvProdutos.RowHeadersVisible = false;
            this.dgvProdutos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutos.MultiSelect = false;
            this.dgvProdutos.BackgroundColor = System.Drawing.Color.White;
            this.dgvProdutos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CodProdutoa, this.dataGridViewTextBoxColumn11, this.dataGridViewTextBoxColumn12, this.MediaVendas, this.SugestaoCompra });
            this.dgvProdutos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProdutos_CellDoubleClick);
            // 
            // CodProdutoa
            // 
            this.CodProdutoa.HeaderText = "Código";
            this.CodProdutoa.Name = "CodProdutoa";
            this.CodProdutoa.Width = 60;
            this.CodProdutoa.ReadOnly = true;
            this.CodProdutoa.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Width = 260;
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "Estoque";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Width = 80;
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // MediaVendas
            // 
            this.MediaVendas.HeaderText = "Média de vendas";
            this.MediaVendas.Name = "MediaVendas";
            this.MediaVendas.Width = 100;
            this.MediaVendas.ReadOnly = true;
            // 
            // SugestaoCompra
            // 
            this.SugestaoCompra.HeaderText = "Sugestão";
            this.SugestaoCompra.Name = "SugestaoCompra";
            this.SugestaoCompra.Width = 80;
            this.SugestaoCompra.ReadOnly = true;
            // 
            // panelPersonalizado15
            // 
            this.panelPersonalizado15.Controls.Add(this.label22);
            this.panelPersonalizado15.Name = "panelPersonalizado15";
            this.panelPersonalizado15.Location = new System.Drawing.Point(610, 35);
            this.panelPersonalizado15.Size = new System.Drawing.Size(680, 24);
            this.panelPersonalizado15.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Text = "Sugestão de estoque";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.ForeColor = System.Drawing.Color.White;
            // 
            // dgvSugestaoEstoque
            // 
            this.dgvSugestaoEstoque.Name = "dgvSugestaoEstoque";
            this.dgvSugestaoEstoque.Location = new System.Drawing.Point(610, 59);
            this.dgvSugestaoEstoque.Size = new System.Drawing.Size(680, 530);
            this.dgvSugestaoEstoque.AllowUserToAddRows = false;
            this.dgvSugestaoEstoque.AllowUserToDeleteRows = false;
            this.dgvSugestaoEstoque.ReadOnly = true;
            this.dgvSugestaoEstoque.RowHeadersVisible = false;
            this.dgvSugestaoEstoque.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSugestaoEstoque.MultiSelect = false;
            this.dgvSugestaoEstoque.BackgroundColor = System.Drawing.Color.White;
            this.dgvSugestaoEstoque.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CodProduto, this.Produto, this.EstoqueMinimo, this.EstoqueMaximo, this.EstoqueAtual, this.Sugestao });
            this.dgvSugestaoEstoque.DoubleClick += new System.EventHandler(this.dgvSugestaoEstoque_DoubleClick_1);
            // 
            // CodProduto
            // 
            this.CodProduto.HeaderText = "Código";
            this.CodProduto.Name = "CodProduto";
            this.CodProduto.Width = 60;
            this.CodProduto.ReadOnly = true;
            // 
            // Produto
            // 
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.Width = 260;
            this.Produto.ReadOnly = true;
            // 
            // EstoqueMinimo
            // 
            this.EstoqueMinimo.HeaderText = "Mínimo";
            this.EstoqueMinimo.Name = "EstoqueMinimo";
            this.EstoqueMinimo.Width = 80;
            this.EstoqueMinimo.ReadOnly = true;
            // 
            // EstoqueMaximo
            // 
            this.EstoqueMaximo.HeaderText = "Máximo";
            this.EstoqueMaximo.Name = "EstoqueMaximo";
            this.EstoqueMaximo.Width = 80;
            this.EstoqueMaximo.ReadOnly = true;
            // 
            // EstoqueAtual
            // 
            this.EstoqueAtual.HeaderText = "Atual";
            this.EstoqueAtual.Name = "EstoqueAtual";
            this.EstoqueAtual.Width = 80;
            this.EstoqueAtual.ReadOnly = true;
            // 
            // Sugestao
            // 
            this.Sugestao.HeaderText = "Sugestão";
            this.Sugestao.Name = "Sugestao";
            this.Sugestao.Width = 80;
            this.Sugestao.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txbTotalEstoqueCompra);
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(610, 592);
            this.panel1.Size = new System.Drawing.Size(680, 26);
            this.panel1.BackColor = System.Drawing.Color.White;
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Text = "Total da sugestão";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(5, 3);
            this.label7.Size = new System.Drawing.Size(150, 20);
            // 
            // txbTotalEstoqueCompra
            // 
            this.txbTotalEstoqueCompra.Name = "txbTotalEstoqueCompra";
            this.txbTotalEstoqueCompra.Location = new System.Drawing.Point(160, 4);
            this.txbTotalEstoqueCompra.Size = new System.Drawing.Size(510, 20);
            this.txbTotalEstoqueCompra.ReadOnly = true;
            this.txbTotalEstoqueCompra.Text = "0,00";
            this.txbTotalEstoqueCompra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbTotalEstoqueCompra.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbTotalEstoqueCompra.BackColor = System.Drawing.Color.White;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label25);
            this.panel12.Name = "panel12";
            this.panel12.Location = new System.Drawing.Point(5, 5);
            this.panel12.Size = new System.Drawing.Size(620, 30);
            this.panel12.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "Produtos sem giro";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label25.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.ForeColor = System.Drawing.Color.White;
            // 
            // dgvProdutosSemGiro
            // 
            this.dgvProdutosSemGiro.Name = "dgvProdutosSemGiro";
            this.dgvProdutosSemGiro.Location = new System.Drawing.Point(5, 35);
            this.dgvProdutosSemGiro.Size = new System.Drawing.Size(620, 560);
            this.dgvProdutosSemGiro.AllowUserToAddRows = false;
            this.dgvProdutosSemGiro.AllowUserToDeleteRows = false;
            this.dgvProdutosSemGiro.ReadOnly = true;
            this.dgvProdutosSemGiro.RowHeadersVisible = false;
            this.dgvProdutosSemGiro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutosSemGiro.MultiSelect = false;
            this.dgvProdutosSemGiro.BackgroundColor = System.Drawing.Color.White;
            this.dgvProdutosSemGiro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn13, this.CustoUni, this.Estoque, this.CustoTotal });
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.Width = 300;
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // CustoUni
            // 
            this.CustoUni.HeaderText = "Custo";
            this.CustoUni.Name = "CustoUni";
            this.CustoUni.Width = 90;
            this.CustoUni.ReadOnly = true;
            // 
            // Estoque
            // 
            this.Estoque.HeaderText = "Estoque";
            this.Estoque.Name = "Estoque";
            this.Estoque.Width = 90;
            this.Estoque.ReadOnly = true;
            // 
            // CustoTotal
            // 
            this.CustoTotal.HeaderText = "Total";
            this.CustoTotal.Name = "CustoTotal";
            this.CustoTotal.Width = 100;
            this.CustoTotal.ReadOnly = true;
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Text = "Valor parado";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label30.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label30.Location = new System.Drawing.Point(5, 600);
            this.label30.Size = new System.Drawing.Size(150, 24);
            // 
            // lblValorPerdendoProdutosSemGiro
            // 
            this.lblValorPerdendoProdutosSemGiro.Name = "lblValorPerdendoProdutosSemGiro";
            this.lblValorPerdendoProdutosSemGiro.Location = new System.Drawing.Point(160, 600);
            this.lblValorPerdendoProdutosSemGiro.Size = new System.Drawing.Size(200, 24);
            this.lblValorPerdendoProdutosSemGiro.Text = "0,00";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label29);
            this.panel13.Name = "panel13";
            this.panel13.Location = new System.Drawing.Point(630, 5);
            this.panel13.Size = new System.Drawing.Size(650, 30);
            this.panel13.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Text = "Produtos em ruptura";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label29.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.ForeColor = System.Drawing.Color.White;
            // 
            // dgvProdutosRuptura
            // 
            this.dgvProdutosRuptura.Name = "dgvProdutosRuptura";
            this.dgvProdutosRuptura.Location = new System.Drawing.Point(630, 35);
            this.dgvProdutosRuptura.Size = new System.Drawing.Size(650, 560);
            this.dgvProdutosRuptura.AllowUserToAddRows = false;
            this.dgvProdutosRuptura.AllowUserToDeleteRows = false;
            this.dgvProdutosRuptura.ReadOnly = true;
            this.dgvProdutosRuptura.RowHeadersVisible = false;
            this.dgvProdutosRuptura.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutosRuptura.MultiSelect = false;
            this.dgvProdutosRuptura.BackgroundColor = System.Drawing.Color.White;
            this.dgvProdutosRuptura.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn14, this.dataGridViewTextBoxColumn15, this.dataGridViewTextBoxColumn16, this.MediaVendasDiaria, this.dataGridViewTextBoxColumn17 });
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.Width = 260;
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "Custo";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.Width = 80;
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "Estoque";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.Width = 80;
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            // 
            // MediaVendasDiaria
            // 
            this.MediaVendasDiaria.HeaderText = "Média diária";
            this.MediaVendasDiaria.Name = "MediaVendasDiaria";
            this.MediaVendasDiaria.Width = 90;
            this.MediaVendasDiaria.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "Preço";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.Width = 80;
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Text = "Venda perdida por dia";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label31.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label31.Location = new System.Drawing.Point(630, 600);
            this.label31.Size = new System.Drawing.Size(150, 24);
            // 
            // lblTotalPerdendoDinheiroRuptura
            // 
            this.lblTotalPerdendoDinheiroRuptura.Name = "lblTotalPerdendoDinheiroRuptura";
            this.lblTotalPerdendoDinheiroRuptura.Location = new System.Drawing.Point(785, 600);
            this.lblTotalPerdendoDinheiroRuptura.Size = new System.Drawing.Size(200, 24);
            this.lblTotalPerdendoDinheiroRuptura.Text = "0,00";
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 740);
            this.Controls.Add(this.tabPainel);
            this.Name = "Dashboard";
            this.Text = "Painel de Resultados";
            this.Load += new System.EventHandler(this.Dashboard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultadoMensal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendasMes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaldoCaixas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBancos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultadoFinanceiro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrdemAberto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosMargem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecaoLucro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSugestaoEstoque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosSemGiro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutosRuptura)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.tabPerdendoDinheiro.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelPersonalizado15.ResumeLayout(false);
            this.panelPersonalizado16.ResumeLayout(false);
            this.tbCompras.ResumeLayout(false);
            this.panelPersonalizado8.ResumeLayout(false);
            this.panelPersonalizado7.ResumeLayout(false);
            this.tabLucro.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado21.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panelPersonalizado17.ResumeLayout(false);
            this.panelPersonalizado18.ResumeLayout(false);
            this.iTalk_GroupBox2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panelPersonalizado2.ResumeLayout(false);
            this.panelPersonalizado1.ResumeLayout(false);
            this.panelPersonalizado4.ResumeLayout(false);
            this.panelPersonalizado3.ResumeLayout(false);
            this.panelPersonalizado6.ResumeLayout(false);
            this.panelPersonalizado5.ResumeLayout(false);
            this.panelPainel.ResumeLayout(false);
            this.tabGeral.ResumeLayout(false);
            this.tabPainel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
