using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    partial class TrocaPDV
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txbProduto = new TextBox();
            this.lblDescricaoTotal = new Label();
            this.lblDescricaoUnitario = new Label();
            this.txbValorTotal = new txtQtd();
            this.txbQuantidade = new txtQtd();
            this.lblDescricaoProdutoLancamento = new Label();
            this.lblDescricaoQuantidade = new Label();
            this.txbValorUnitario = new txtQtd();
            this.menuStrip2 = new MenuStrip();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripMenuItem();
            this.pIXToolStripMenuItem = new ToolStripMenuItem();
            this.ticketToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.abrirGavetaToolStripMenuItem = new ToolStripMenuItem();
            this.alterarTabelaDePreçoToolStripMenuItem = new ToolStripMenuItem();
            this.produtoGeladoToolStripMenuItem = new ToolStripMenuItem();
            this.label2 = new Label();
            this.txbOperador = new TextBox();
            this.btnMaximizar = new MetroFramework.Controls.MetroButton();
            this.btnMinimizar = new MetroFramework.Controls.MetroButton();
            this.btnFechar = new MetroFramework.Controls.MetroButton();
            this.label43 = new Label();
            this.txbTerminal = new TextBox();
            this.dgvDevolucao = new MetroFramework.Controls.MetroGrid();
            this.Iten1 = new DataGridViewTextBoxColumn();
            this.Cod1 = new DataGridViewTextBoxColumn();
            this.prod = new DataGridViewTextBoxColumn();
            this.UNcd = new DataGridViewTextBoxColumn();
            this.PraUnit = new DataGridViewTextBoxColumn();
            this.Qtdds = new DataGridViewTextBoxColumn();
            this.Totalc = new DataGridViewTextBoxColumn();
            this.Cs = new DataGridViewTextBoxColumn();
            this.proma = new DataGridViewTextBoxColumn();
            this.Com = new DataGridViewTextBoxColumn();
            this.En = new DataGridViewTextBoxColumn();
            this.CodVa = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.label3 = new Label();
            this.dgvVenda = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.lblResultado = new Label();
            this.txbTotal = new TextBox();
            this.txbTotalDevolucao = new TextBox();
            this.lblDescricaoSubTotal = new Label();
            this.lblDescricaoDesconto = new Label();
            this.txbTotalVenda = new TextBox();
            this.lblInserindoProduto = new Label();
            this.groupBox1 = new GroupBox();
            this.radioNovaVenda = new RadioButton();
            this.radioDevolucao = new RadioButton();
            this.txbPrecoPraticado = new TextBox();
            this.label25 = new Label();
            this.cmbPorta = new ComboBox();
            this.label4 = new Label();
            this.cmbImpressora = new ComboBox();
            this.lblTrocoFinal = new TextBox();
            this.lblLendoPeso = new Label();
            this.previaImpressao = new PrintPreviewDialog();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.toolStripStatusLabel11 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.label22 = new Label();
            this.txbVenda = new TextBox();
            this.txbTroca = new TextBox();
            this.label26 = new Label();
            this.panelTotal = new Panel();
            FlowLayoutPanel fluxo = new FlowLayoutPanel();
            // 
            // menuStrip2
            // 
            this.menuStrip2.Name = "menuStrip2";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Finalizar";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "F2 - Dinheiro";
            this.toolStripMenuItem2.ShortcutKeys = Keys.F2;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "F3 - Cheque à Vista";
            this.toolStripMenuItem3.ShortcutKeys = Keys.F3;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "F4 - Cheque a Prazo";
            this.toolStripMenuItem4.ShortcutKeys = Keys.F4;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "F5 - Cartão";
            this.toolStripMenuItem5.ShortcutKeys = Keys.F5;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "F6 - Crediário";
            this.toolStripMenuItem6.ShortcutKeys = Keys.F6;
            this.pIXToolStripMenuItem.Name = "pIXToolStripMenuItem";
            this.pIXToolStripMenuItem.Text = "F7 - PIX";
            this.pIXToolStripMenuItem.ShortcutKeys = Keys.F7;
            this.ticketToolStripMenuItem.Name = "ticketToolStripMenuItem";
            this.ticketToolStripMenuItem.Text = "Ticket";
            this.toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem2, this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6, this.pIXToolStripMenuItem, this.ticketToolStripMenuItem });
            this.abrirGavetaToolStripMenuItem.Name = "abrirGavetaToolStripMenuItem";
            this.abrirGavetaToolStripMenuItem.Text = "Abrir Gaveta";
            this.alterarTabelaDePreçoToolStripMenuItem.Name = "alterarTabelaDePreçoToolStripMenuItem";
            this.alterarTabelaDePreçoToolStripMenuItem.Text = "Alterar Tabela de Preço";
            this.produtoGeladoToolStripMenuItem.Name = "produtoGeladoToolStripMenuItem";
            this.produtoGeladoToolStripMenuItem.Text = "Produto Gelado";
            this.menuStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.toolStripSeparator1, this.abrirGavetaToolStripMenuItem, this.alterarTabelaDePreçoToolStripMenuItem, this.produtoGeladoToolStripMenuItem });
            // 
            // statusStrip1
            // 
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripStatusLabel1.Text = "F2..F7 - Finalizar";
            this.toolStripStatusLabel2.Text = "ENTER - Inserir produto";
            this.toolStripStatusLabel3.Text = "";
            this.toolStripStatusLabel4.Text = "";
            this.toolStripStatusLabel5.Text = "";
            this.toolStripStatusLabel6.Text = "";
            this.toolStripStatusLabel11.Text = "";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2, this.toolStripStatusLabel3, this.toolStripStatusLabel4, this.toolStripStatusLabel5, this.toolStripStatusLabel6, this.toolStripStatusLabel11 });
            // 
            // dgvDevolucao
            // 
            this.dgvDevolucao.Name = "dgvDevolucao";
            this.dgvDevolucao.AllowUserToAddRows = false;
            this.dgvDevolucao.ReadOnly = true;
            this.dgvDevolucao.RowHeadersVisible = false;
            this.dgvDevolucao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevolucao.Dock = DockStyle.Fill;
            this.Iten1.Name = "Iten1";
            this.Iten1.HeaderText = "Item";
            this.Cod1.Name = "Cod1";
            this.Cod1.HeaderText = "Código";
            this.prod.Name = "prod";
            this.prod.HeaderText = "Produto";
            this.UNcd.Name = "UNcd";
            this.UNcd.HeaderText = "UN";
            this.PraUnit.Name = "PraUnit";
            this.PraUnit.HeaderText = "Preço Unit.";
            this.Qtdds.Name = "Qtdds";
            this.Qtdds.HeaderText = "Qtde";
            this.Totalc.Name = "Totalc";
            this.Totalc.HeaderText = "Total";
            this.Cs.Name = "Cs";
            this.Cs.HeaderText = "Custo";
            this.proma.Name = "proma";
            this.proma.HeaderText = "Promoção";
            this.Com.Name = "Com";
            this.Com.HeaderText = "Comanda";
            this.En.Name = "En";
            this.En.HeaderText = "EAN";
            this.CodVa.Name = "CodVa";
            this.CodVa.HeaderText = "Vasilhame";
            this.dgvDevolucao.Columns.AddRange(new DataGridViewColumn[] { this.Iten1, this.Cod1, this.prod, this.UNcd, this.PraUnit, this.Qtdds, this.Totalc, this.Cs, this.proma, this.Com, this.En, this.CodVa });
            // 
            // dgvVenda
            // 
            this.dgvVenda.Name = "dgvVenda";
            this.dgvVenda.AllowUserToAddRows = false;
            this.dgvVenda.ReadOnly = true;
            this.dgvVenda.RowHeadersVisible = false;
            this.dgvVenda.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvVenda.Dock = DockStyle.Fill;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.HeaderText = "Item";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.HeaderText = "Código";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.HeaderText = "UN";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.HeaderText = "Preço Unit.";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.HeaderText = "Qtde";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.HeaderText = "Total";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.HeaderText = "Custo";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.HeaderText = "Promoção";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.HeaderText = "Comanda";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.HeaderText = "EAN";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.HeaderText = "Vasilhame";
            this.dgvVenda.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4, this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8, this.dataGridViewTextBoxColumn9, this.dataGridViewTextBoxColumn10, this.dataGridViewTextBoxColumn11, this.dataGridViewTextBoxColumn12 });
            // 
            // panel1 / panel2: the return grid and the new-sale grid under their titles
            // 
            this.label1.Text = "Produtos devolvidos";
            this.label1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(600, 280);
            this.panel1.Controls.Add(this.dgvDevolucao);
            this.panel1.Controls.Add(this.label1);
            this.label3.Text = "Nova venda";
            this.label3.Dock = DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(600, 280);
            this.panel2.Controls.Add(this.dgvVenda);
            this.panel2.Controls.Add(this.label3);
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Inserindo";
            this.groupBox1.Size = new Size(260, 50);
            this.radioDevolucao.Name = "radioDevolucao";
            this.radioDevolucao.Text = "Devolução";
            this.radioDevolucao.Location = new Point(10, 20);
            this.radioDevolucao.AutoSize = true;
            this.radioNovaVenda.Name = "radioNovaVenda";
            this.radioNovaVenda.Text = "Nova venda";
            this.radioNovaVenda.Location = new Point(130, 20);
            this.radioNovaVenda.AutoSize = true;
            this.groupBox1.Controls.Add(this.radioDevolucao);
            this.groupBox1.Controls.Add(this.radioNovaVenda);
            // 
            // panelTotal: the balance of the exchange
            // 
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Size = new Size(260, 60);
            this.panelTotal.BackColor = Color.Yellow;
            this.lblResultado.Name = "lblResultado";
            this.lblResultado.Text = "Resultado";
            this.lblResultado.Dock = DockStyle.Top;
            this.txbTotal.Name = "txbTotal";
            this.txbTotal.ReadOnly = true;
            this.txbTotal.Dock = DockStyle.Bottom;
            this.txbTotal.TextAlign = HorizontalAlignment.Right;
            this.panelTotal.Controls.Add(this.lblResultado);
            this.panelTotal.Controls.Add(this.txbTotal);
            // 
            // fields
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Operador";
            this.label2.AutoSize = true;
            this.label43.Name = "label43";
            this.label43.Text = "Terminal";
            this.label43.AutoSize = true;
            this.label22.Name = "label22";
            this.label22.Text = "Venda";
            this.label22.AutoSize = true;
            this.label26.Name = "label26";
            this.label26.Text = "Troca";
            this.label26.AutoSize = true;
            this.lblDescricaoProdutoLancamento.Name = "lblDescricaoProdutoLancamento";
            this.lblDescricaoProdutoLancamento.Text = "Produto";
            this.lblDescricaoProdutoLancamento.AutoSize = true;
            this.lblDescricaoQuantidade.Name = "lblDescricaoQuantidade";
            this.lblDescricaoQuantidade.Text = "Quantidade";
            this.lblDescricaoQuantidade.AutoSize = true;
            this.lblDescricaoUnitario.Name = "lblDescricaoUnitario";
            this.lblDescricaoUnitario.Text = "Unitário";
            this.lblDescricaoUnitario.AutoSize = true;
            this.lblDescricaoTotal.Name = "lblDescricaoTotal";
            this.lblDescricaoTotal.Text = "Total";
            this.lblDescricaoTotal.AutoSize = true;
            this.label25.Name = "label25";
            this.label25.Text = "Preço praticado";
            this.label25.AutoSize = true;
            this.lblDescricaoSubTotal.Name = "lblDescricaoSubTotal";
            this.lblDescricaoSubTotal.Text = "Total devolvido";
            this.lblDescricaoSubTotal.AutoSize = true;
            this.lblDescricaoDesconto.Name = "lblDescricaoDesconto";
            this.lblDescricaoDesconto.Text = "Total nova venda";
            this.lblDescricaoDesconto.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Impressora";
            this.label4.AutoSize = true;
            this.lblInserindoProduto.Name = "lblInserindoProduto";
            this.lblInserindoProduto.Text = "DEVOLUÇÃO";
            this.lblInserindoProduto.AutoSize = true;
            this.lblLendoPeso.Name = "lblLendoPeso";
            this.lblLendoPeso.Text = "Lendo peso...";
            this.lblLendoPeso.AutoSize = true;
            this.lblLendoPeso.Visible = false;
            this.lblInserindoProduto.Font = new Font(this.Font.FontFamily, 14, FontStyle.Bold);
            this.txbOperador.Name = "txbOperador";
            this.txbOperador.ReadOnly = true;
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.ReadOnly = true;
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.ReadOnly = true;
            this.txbTroca.Name = "txbTroca";
            this.txbTroca.ReadOnly = true;
            this.txbProduto.Name = "txbProduto";
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbValorUnitario.Name = "txbValorUnitario";
            this.txbValorUnitario.ReadOnly = true;
            this.txbValorTotal.Name = "txbValorTotal";
            this.txbValorTotal.ReadOnly = true;
            this.txbPrecoPraticado.Name = "txbPrecoPraticado";
            this.txbPrecoPraticado.ReadOnly = true;
            this.txbTotalDevolucao.Name = "txbTotalDevolucao";
            this.txbTotalDevolucao.ReadOnly = true;
            this.txbTotalVenda.Name = "txbTotalVenda";
            this.txbTotalVenda.ReadOnly = true;
            this.lblTrocoFinal.Name = "lblTrocoFinal";
            this.lblTrocoFinal.ReadOnly = true;
            this.txbProduto.Width = 260;
            this.txbQuantidade.Text = "1,000";
            this.lblTrocoFinal.Visible = false;
            this.txbPrecoPraticado.Visible = false;
            this.cmbPorta.Name = "cmbPorta";
            this.cmbImpressora.Name = "cmbImpressora";
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Text = "Maximizar";
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Text = "Minimizar";
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Text = "Fechar";
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.KeyPreview = true;
            // 
            // fluxo
            // 
            fluxo.Dock = DockStyle.Fill;
            fluxo.AutoScroll = true;
            fluxo.Controls.AddRange(new Control[] { this.label2, this.txbOperador, this.label43, this.txbTerminal, this.label22, this.txbVenda, this.label26, this.txbTroca,
                this.btnMinimizar, this.btnMaximizar, this.btnFechar });
            fluxo.SetFlowBreak(this.btnFechar, true);
            fluxo.Controls.AddRange(new Control[] { this.lblInserindoProduto, this.groupBox1, this.lblLendoPeso });
            fluxo.SetFlowBreak(this.lblLendoPeso, true);
            fluxo.Controls.AddRange(new Control[] { this.lblDescricaoProdutoLancamento, this.txbProduto, this.lblDescricaoQuantidade, this.txbQuantidade,
                this.lblDescricaoUnitario, this.txbValorUnitario, this.lblDescricaoTotal, this.txbValorTotal, this.label25, this.txbPrecoPraticado });
            fluxo.SetFlowBreak(this.txbPrecoPraticado, true);
            fluxo.Controls.AddRange(new Control[] { this.panel1, this.panel2 });
            fluxo.SetFlowBreak(this.panel2, true);
            fluxo.Controls.AddRange(new Control[] { this.lblDescricaoSubTotal, this.txbTotalDevolucao, this.lblDescricaoDesconto, this.txbTotalVenda, this.panelTotal, this.lblTrocoFinal,
                this.label4, this.cmbImpressora, this.cmbPorta });
            // 
            // handlers
            // 
            this.txbProduto.KeyDown += new KeyEventHandler(this.txbProduto_KeyDown);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            this.pIXToolStripMenuItem.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            this.ticketToolStripMenuItem.Click += new System.EventHandler(this.ticketToolStripMenuItem_Click);
            this.abrirGavetaToolStripMenuItem.Click += new System.EventHandler(this.abrirGavetaToolStripMenuItem_Click);
            this.alterarTabelaDePreçoToolStripMenuItem.Click += new System.EventHandler(this.alterarTabelaDePreçoToolStripMenuItem_Click);
            this.produtoGeladoToolStripMenuItem.Click += new System.EventHandler(this.produtoGeladoToolStripMenuItem_Click);
            this.previaImpressao.KeyDown += new KeyEventHandler(this.previaImpressao_KeyDown);
            this.dgvVenda.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvVenda_RowsAdded);
            this.dgvVenda.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvVenda_RowsRemoved);
            this.dgvDevolucao.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvDevolucao_RowsRemoved);
            this.radioDevolucao.CheckedChanged += new System.EventHandler(this.radioDevolucao_CheckedChanged);
            this.radioNovaVenda.CheckedChanged += new System.EventHandler(this.radioNovaVenda_CheckedChanged);
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // TrocaPDV
            // 
            this.ClientSize = new Size(1280, 760);
            this.Controls.Add(fluxo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip2);
            this.MainMenuStrip = this.menuStrip2;
            this.KeyPreview = true;
            this.Name = "TrocaPDV";
            this.Text = "Troca";
            this.KeyPress += new KeyPressEventHandler(this.TrocaPDV_KeyPress);
            this.KeyDown += new KeyEventHandler(this.TrocaPDV_KeyDown);
            this.FormClosing += new FormClosingEventHandler(this.TrocaPDV_FormClosing);
            this.Load += new System.EventHandler(this.TrocaPDV_Load);
        }
    }
}
