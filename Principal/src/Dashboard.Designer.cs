using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Principal
{
    partial class Dashboard
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelPainel;
        private Button btnAtualiza;
        private Button btnFechar;
        private Button btnProdutosFalta;
        private Label label1;
        private ComboBox cmbAnoBase;
        private TabControl tabPainel;
        private TabPage tabGeral;
        private TabPage tabLucro;
        private TabPage tbCompras;
        private TabPage tabPerdendoDinheiro;
        private Chart graficoVendas;
        private Panel pnlAvisos;
        private DataGridView dgvVendas;
        private DataGridView dgvVendasMes;
        private DataGridView dgvPagar;
        private DataGridView dgvBancos;
        private DataGridView dgvSaldoCaixas;
        private DataGridView dgvResultadoFinanceiro;
        private DataGridView dgvResultadoMensal;
        private DataGridView dgvProdutosMargem;
        private DataGridView dgvSecaoLucro;
        private DataGridView dgvSugestaoEstoque;
        private DataGridView dgvProdutos;
        private DataGridView dgvProdutosSemGiro;
        private DataGridView dgvProdutosRuptura;
        private DataGridViewTextBoxColumn SugestaoCompra;
        private TextBox lblTotalVendas;
        private TextBox lblVendasMes;
        private TextBox lblTotalVendasMes;
        private TextBox lblQuantidadeVendas;
        private TextBox lblTicketMedio;
        private TextBox lblPagarDia;
        private TextBox txbTotalConta;
        private TextBox txbTotalSaldoCaixa;
        private TextBox txbPrevisaoRecebimento;
        private TextBox txbPrevisaoPagamento;
        private TextBox txbPrevisaoResultado;
        private TextBox txbTotalEstoqueCompra;
        private Label lblValorPerdendoProdutosSemGiro;
        private Label lblTotalPerdendoDinheiroRuptura;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelPainel = new Panel();
            this.btnAtualiza = new Button();
            this.btnFechar = new Button();
            this.btnProdutosFalta = new Button();
            this.label1 = new Label();
            this.cmbAnoBase = new ComboBox();
            this.tabPainel = new TabControl();
            this.tabGeral = new TabPage();
            this.tabLucro = new TabPage();
            this.tbCompras = new TabPage();
            this.tabPerdendoDinheiro = new TabPage();
            this.graficoVendas = new Chart();
            this.pnlAvisos = new Panel();
            this.dgvVendas = grade("Pagamento", "Valor");
            this.dgvVendasMes = grade("Pagamento", "Valor");
            this.dgvPagar = grade("Código", "Documento", "Fornecedor", "Valor", "Vencimento");
            this.dgvBancos = grade("Código", "Conta", "Saldo");
            this.dgvSaldoCaixas = grade("Terminal", "Saldo", "Usuário", "Abertura");
            this.dgvResultadoFinanceiro = grade("Dia", "Média", "Venda", "Diferença");
            this.dgvResultadoMensal = grade("Descrição", "Jan", "Fev", "Mar", "Abr", "Mai", "Jun", "Jul", "Ago", "Set", "Out", "Nov", "Dez", "Total");
            this.dgvProdutosMargem = grade("Produto", "Margem %");
            this.dgvSecaoLucro = grade("Seção", "Margem média %");
            this.dgvSugestaoEstoque = grade("Código", "Produto", "Mínimo", "Máximo", "Atual", "Sugestão");
            this.dgvProdutos = grade("Código", "Produto", "Estoque", "Média de vendas", "Sugestão");
            this.dgvProdutosSemGiro = grade("Produto", "Custo", "Estoque", "Total");
            this.dgvProdutosRuptura = grade("Produto", "Custo", "Estoque", "Média diária", "Perda diária");
            this.SugestaoCompra = (DataGridViewTextBoxColumn)this.dgvProdutos.Columns[4];
            this.SugestaoCompra.Name = "SugestaoCompra";
            this.lblTotalVendas = total();
            this.lblVendasMes = total();
            this.lblTotalVendasMes = total();
            this.lblQuantidadeVendas = total();
            this.lblTicketMedio = total();
            this.lblPagarDia = total();
            this.txbTotalConta = total();
            this.txbTotalSaldoCaixa = total();
            this.txbPrevisaoRecebimento = total();
            this.txbPrevisaoPagamento = total();
            this.txbPrevisaoResultado = total();
            this.txbTotalEstoqueCompra = total();
            this.lblValorPerdendoProdutosSemGiro = new Label();
            this.lblTotalPerdendoDinheiroRuptura = new Label();
            this.lblQuantidadeVendas.Text = "0";
            this.lblTotalVendasMes.Text = "0,00";
            // 
            // panelPainel
            // 
            this.panelPainel.Dock = DockStyle.Top;
            this.panelPainel.Height = 36;
            this.panelPainel.Name = "panelPainel";
            this.label1.Text = "Ano base:";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 11);
            this.cmbAnoBase.Name = "cmbAnoBase";
            this.cmbAnoBase.Location = new Point(80, 7);
            this.cmbAnoBase.Size = new Size(80, 24);
            this.cmbAnoBase.Items.AddRange(new object[] { "2022", "2023", "2024", "2025", "2026", "2027", "2028", "2029", "2030" });
            this.btnAtualiza.Name = "btnAtualiza";
            this.btnAtualiza.Text = "Atualizar";
            this.btnAtualiza.Location = new Point(180, 5);
            this.btnAtualiza.Size = new Size(100, 26);
            this.btnProdutosFalta.Name = "btnProdutosFalta";
            this.btnProdutosFalta.Text = "Produtos em falta";
            this.btnProdutosFalta.Location = new Point(290, 5);
            this.btnProdutosFalta.Size = new Size(140, 26);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Location = new Point(440, 5);
            this.btnFechar.Size = new Size(100, 26);
            this.panelPainel.Controls.AddRange(new Control[] { this.label1, this.cmbAnoBase, this.btnAtualiza, this.btnProdutosFalta, this.btnFechar });
            // 
            // graficoVendas
            // 
            this.graficoVendas.Name = "graficoVendas";
            this.graficoVendas.Dock = DockStyle.Fill;
            this.graficoVendas.ChartAreas.Add(new ChartArea("ChartArea1"));
            // 
            // pnlAvisos
            // 
            this.pnlAvisos.Name = "pnlAvisos";
            this.pnlAvisos.Dock = DockStyle.Fill;
            this.pnlAvisos.AutoScroll = true;
            this.lblValorPerdendoProdutosSemGiro.Name = "lblValorPerdendoProdutosSemGiro";
            this.lblValorPerdendoProdutosSemGiro.Dock = DockStyle.Bottom;
            this.lblTotalPerdendoDinheiroRuptura.Name = "lblTotalPerdendoDinheiroRuptura";
            this.lblTotalPerdendoDinheiroRuptura.Dock = DockStyle.Bottom;
            // 
            // tabPainel
            // 
            this.tabPainel.Name = "tabPainel";
            this.tabPainel.Dock = DockStyle.Fill;
            this.tabPainel.TabPages.AddRange(new TabPage[] { this.tabGeral, this.tabLucro, this.tbCompras, this.tabPerdendoDinheiro });
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Text = "Geral";
            this.tabLucro.Name = "tabLucro";
            this.tabLucro.Text = "Lucro";
            this.tbCompras.Name = "tbCompras";
            this.tbCompras.Text = "Compras";
            this.tabPerdendoDinheiro.Name = "tabPerdendoDinheiro";
            this.tabPerdendoDinheiro.Text = "Perdendo dinheiro";
            pagina(this.tabGeral,
                quadro("Vendas do dia", 260, 180, this.dgvVendas, this.lblTotalVendas),
                quadro("Vendas do mês", 260, 180, this.dgvVendasMes, this.lblVendasMes),
                quadro("Total do mês", 170, 180, rotulo("Quantidade de vendas"), this.lblQuantidadeVendas, rotulo("Ticket médio"), this.lblTicketMedio, rotulo("Total"), this.lblTotalVendasMes),
                quadro("Contas a pagar vencidas e do dia", 480, 180, this.dgvPagar, this.lblPagarDia),
                quadro("Vendas no ano", 600, 260, this.graficoVendas),
                quadro("Avisos", 260, 260, this.pnlAvisos),
                quadro("Saldo bancário", 300, 260, this.dgvBancos, this.txbTotalConta),
                quadro("Saldo dos caixas abertos", 380, 200, this.dgvSaldoCaixas, this.txbTotalSaldoCaixa),
                quadro("Previsão do mês", 200, 200, rotulo("A receber"), this.txbPrevisaoRecebimento, rotulo("A pagar"), this.txbPrevisaoPagamento, rotulo("Resultado"), this.txbPrevisaoResultado),
                quadro("Vendas do mês contra a média de 3 meses", 400, 200, this.dgvResultadoFinanceiro),
                quadro("Resultado mensal", 1180, 300, this.dgvResultadoMensal));
            pagina(this.tabLucro,
                quadro("Produtos com margem abaixo de 15%", 500, 400, this.dgvProdutosMargem),
                quadro("Margem média por seção", 500, 400, this.dgvSecaoLucro));
            pagina(this.tbCompras,
                quadro("Estoque abaixo do mínimo", 700, 300, this.dgvSugestaoEstoque, this.txbTotalEstoqueCompra),
                quadro("Estoque abaixo da média de vendas", 700, 300, this.dgvProdutos));
            pagina(this.tabPerdendoDinheiro,
                quadro("Produtos sem giro há 90 dias", 560, 400, this.dgvProdutosSemGiro, this.lblValorPerdendoProdutosSemGiro),
                quadro("Produtos com risco de ruptura (até 7 dias)", 620, 400, this.dgvProdutosRuptura, this.lblTotalPerdendoDinheiroRuptura));
            // 
            // eventos
            // 
            this.btnAtualiza.Click += new System.EventHandler(this.btnAtualiza_Click);
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            this.btnProdutosFalta.Click += new System.EventHandler(this.btnProdutosFalta_Click);
            this.cmbAnoBase.SelectedIndexChanged += new System.EventHandler(this.cmbAnoBase_SelectedIndexChanged);
            this.tabPainel.Selecting += new TabControlCancelEventHandler(this.tabPainel_Selecting);
            this.dgvResultadoMensal.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvResultadoMensal_CellFormatting);
            this.dgvResultadoFinanceiro.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvResultadoFinanceiro_CellFormatting);
            this.dgvSaldoCaixas.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvSaldoCaixas_CellFormatting);
            this.dgvPagar.MouseDoubleClick += new MouseEventHandler(this.dgvPagar_MouseDoubleClick);
            this.dgvBancos.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dgvBancos_CellContentDoubleClick);
            this.dgvSugestaoEstoque.DoubleClick += new System.EventHandler(this.dgvSugestaoEstoque_DoubleClick);
            this.dgvProdutos.DoubleClick += new System.EventHandler(this.dgvProdutos_DoubleClick);
            // 
            // Dashboard
            // 
            this.ClientSize = new Size(1240, 760);
            this.Controls.Add(this.tabPainel);
            this.Controls.Add(this.panelPainel);
            this.Name = "Dashboard";
            this.Text = "Painel de Resultados";
            this.Load += new System.EventHandler(this.Dashboard_Load);
            this.FormClosing += new FormClosingEventHandler(this.Painel_FormClosing);
        }

        private static DataGridView grade(params string[] colunas)
        {
            DataGridView dgv = new DataGridView();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.Dock = DockStyle.Fill;
            foreach (string c in colunas)
                dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c });
            return dgv;
        }

        private static TextBox total()
        {
            return new TextBox { ReadOnly = true, Dock = DockStyle.Bottom, TextAlign = HorizontalAlignment.Right };
        }

        private static Label rotulo(string texto)
        {
            return new Label { Text = texto, Dock = DockStyle.Bottom, Height = 18 };
        }

        private static GroupBox quadro(string titulo, int largura, int altura, params Control[] itens)
        {
            GroupBox g = new GroupBox { Text = titulo, Size = new Size(largura, altura) };
            // The first control added is docked last, so a grid given first fills what the totals below it leave.
            g.Controls.AddRange(itens);
            return g;
        }

        private static void pagina(TabPage aba, params Control[] quadros)
        {
            FlowLayoutPanel fluxo = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            fluxo.Controls.AddRange(quadros);
            aba.Controls.Add(fluxo);
        }
    }
}
