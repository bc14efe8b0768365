using System.Windows.Forms;

namespace Consumer
{
    public partial class LancamentoComandaMesa
    {
        /// <summary>
        /// The comanda screen's controls: entry row, items grid, totals, section and product
        /// buttons, the menu of payments and actions, and the status line.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label50 = new System.Windows.Forms.Label();
            this.lblComandaMesa = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.lblNomeCliente = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txbSequencia = new System.Windows.Forms.TextBox();
            this.lblSAT = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txbDataAtual = new Principal.txtData();
            this.label52 = new System.Windows.Forms.Label();
            this.txbTerminal = new System.Windows.Forms.TextBox();
            this.txbVenda = new System.Windows.Forms.TextBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txbDataHoraUltimaGravacao = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txbUsuarioUltimaGravacao = new System.Windows.Forms.TextBox();
            this.panelCliente = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txbCodClienteInicioVendas = new System.Windows.Forms.TextBox();
            this.txbNomeClienteInivioVendas = new System.Windows.Forms.TextBox();
            this.btnAplicarCashback = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txbQuantidade = new Principal.txtQtd();
            this.label9 = new System.Windows.Forms.Label();
            this.txbPrecoVenda = new Principal.txtValor();
            this.label3 = new System.Windows.Forms.Label();
            this.txbPrecoVendaTotal = new Principal.txtValor();
            this.btnInserir = new System.Windows.Forms.Button();
            this.lblPromocao = new System.Windows.Forms.Label();
            this.lblPrecoCusto = new System.Windows.Forms.Label();
            this.btnPagamentoParcial = new System.Windows.Forms.Button();
            this.btnConsultarPagamentoParcial = new System.Windows.Forms.Button();
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDescricaoSubTotal = new System.Windows.Forms.Label();
            this.lblSubTotal = new System.Windows.Forms.TextBox();
            this.lblAcrescimo = new System.Windows.Forms.Label();
            this.txbTaxaServicoEntrega = new System.Windows.Forms.TextBox();
            this.lblDescricaoDesconto = new System.Windows.Forms.Label();
            this.lblDesconto = new System.Windows.Forms.TextBox();
            this.lblQuantidade = new System.Windows.Forms.TextBox();
            this.lblDescricaoTotalVenda = new System.Windows.Forms.Label();
            this.txbValorTotalVenda = new System.Windows.Forms.TextBox();
            this.btnFechar = new MetroFramework.Controls.MetroButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txbSecaoProduto = new System.Windows.Forms.TextBox();
            this.btnVoltarSecao = new System.Windows.Forms.Button();
            this.btnAgregarProduto = new System.Windows.Forms.Button();
            this.flowSecao = new System.Windows.Forms.FlowLayoutPanel();
            this.flowProdutos = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirContaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.dinheiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chequeAVistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chequeAPrazoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crediárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ticketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.esToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelaItenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferênciaDeMesaComandaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarClienteDeliveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reimprimirSequênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retiraTaxaDeEntregaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acrescentarTaxaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEmiteSAT = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmiteNFCe = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Itens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodProd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Un = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoCusto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Promo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sequencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObsItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Complemento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Garcom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imgListBotoes = new System.Windows.Forms.ImageList(this.components);
            this.ImpressaoCrediario = new System.Drawing.Printing.PrintDocument();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // panel11
            // 
            this.panel11.Location = new System.Drawing.Point(0, 24);
            this.panel11.Size = new System.Drawing.Size(1276, 58);
            this.panel11.Name = "panel11";
            this.panel11.BackColor = System.Drawing.Color.FromArgb(21, 52, 92);
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(8, 4);
            this.label50.Size = new System.Drawing.Size(110, 16);
            this.label50.Name = "label50";
            this.label50.Text = "Mesa / Comanda";
            this.label50.ForeColor = System.Drawing.Color.White;
            // 
            // lblComandaMesa
            // 
            this.lblComandaMesa.Location = new System.Drawing.Point(8, 22);
            this.lblComandaMesa.Size = new System.Drawing.Size(110, 29);
            this.lblComandaMesa.Name = "lblComandaMesa";
            this.lblComandaMesa.ReadOnly = true;
            this.lblComandaMesa.TabStop = false;
            this.lblComandaMesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(128, 4);
            this.label51.Size = new System.Drawing.Size(80, 16);
            this.label51.Name = "label51";
            this.label51.Text = "Cliente";
            this.label51.ForeColor = System.Drawing.Color.White;
            // 
            // lblNomeCliente
            // 
            this.lblNomeCliente.Location = new System.Drawing.Point(128, 22);
            this.lblNomeCliente.Size = new System.Drawing.Size(260, 29);
            this.lblNomeCliente.Name = "lblNomeCliente";
            this.lblNomeCliente.ReadOnly = true;
            this.lblNomeCliente.TabStop = false;
            this.lblNomeCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(398, 4);
            this.label28.Size = new System.Drawing.Size(70, 16);
            this.label28.Name = "label28";
            this.label28.Text = "Sequência";
            this.label28.ForeColor = System.Drawing.Color.White;
            // 
            // txbSequencia
            // 
            this.txbSequencia.Location = new System.Drawing.Point(398, 22);
            this.txbSequencia.Size = new System.Drawing.Size(70, 29);
            this.txbSequencia.Name = "txbSequencia";
            this.txbSequencia.ReadOnly = true;
            this.txbSequencia.TabStop = false;
            this.txbSequencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // lblSAT
            // 
            this.lblSAT.Location = new System.Drawing.Point(478, 22);
            this.lblSAT.Size = new System.Drawing.Size(70, 29);
            this.lblSAT.Name = "lblSAT";
            this.lblSAT.ReadOnly = true;
            this.lblSAT.TabStop = false;
            this.lblSAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(558, 4);
            this.label21.Size = new System.Drawing.Size(90, 16);
            this.label21.Name = "label21";
            this.label21.Text = "Data";
            this.label21.ForeColor = System.Drawing.Color.White;
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.Location = new System.Drawing.Point(558, 22);
            this.txbDataAtual.Size = new System.Drawing.Size(90, 23);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Enabled = false;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(658, 4);
            this.label52.Size = new System.Drawing.Size(80, 16);
            this.label52.Name = "label52";
            this.label52.Text = "Terminal";
            this.label52.ForeColor = System.Drawing.Color.White;
            // 
            // txbTerminal
            // 
            this.txbTerminal.Location = new System.Drawing.Point(658, 22);
            this.txbTerminal.Size = new System.Drawing.Size(60, 23);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.ReadOnly = true;
            this.txbTerminal.TabStop = false;
            // 
            // txbVenda
            // 
            this.txbVenda.Location = new System.Drawing.Point(728, 22);
            this.txbVenda.Size = new System.Drawing.Size(60, 23);
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.ReadOnly = true;
            this.txbVenda.TabStop = false;
            this.txbVenda.Visible = false;
            // 
            // lblUsuario
            // 
            this.lblUsuario.Location = new System.Drawing.Point(798, 26);
            this.lblUsuario.Size = new System.Drawing.Size(140, 18);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Text = "";
            this.lblUsuario.ForeColor = System.Drawing.Color.White;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(948, 4);
            this.label33.Size = new System.Drawing.Size(130, 16);
            this.label33.Name = "label33";
            this.label33.Text = "Última gravação";
            this.label33.ForeColor = System.Drawing.Color.White;
            // 
            // txbDataHoraUltimaGravacao
            // 
            this.txbDataHoraUltimaGravacao.Location = new System.Drawing.Point(948, 22);
            this.txbDataHoraUltimaGravacao.Size = new System.Drawing.Size(130, 23);
            this.txbDataHoraUltimaGravacao.Name = "txbDataHoraUltimaGravacao";
            this.txbDataHoraUltimaGravacao.ReadOnly = true;
            this.txbDataHoraUltimaGravacao.TabStop = false;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(1088, 4);
            this.label35.Size = new System.Drawing.Size(120, 16);
            this.label35.Name = "label35";
            this.label35.Text = "Usuário gravação";
            this.label35.ForeColor = System.Drawing.Color.White;
            // 
            // txbUsuarioUltimaGravacao
            // 
            this.txbUsuarioUltimaGravacao.Location = new System.Drawing.Point(1088, 22);
            this.txbUsuarioUltimaGravacao.Size = new System.Drawing.Size(120, 23);
            this.txbUsuarioUltimaGravacao.Name = "txbUsuarioUltimaGravacao";
            this.txbUsuarioUltimaGravacao.ReadOnly = true;
            this.txbUsuarioUltimaGravacao.TabStop = false;
            // 
            // panelCliente
            // 
            this.panelCliente.Location = new System.Drawing.Point(0, 84);
            this.panelCliente.Size = new System.Drawing.Size(740, 34);
            this.panelCliente.Name = "panelCliente";
            this.panelCliente.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 9);
            this.label7.Size = new System.Drawing.Size(50, 16);
            this.label7.Name = "label7";
            this.label7.Text = "Cliente";
            // 
            // txbCodClienteInicioVendas
            // 
            this.txbCodClienteInicioVendas.Location = new System.Drawing.Point(62, 6);
            this.txbCodClienteInicioVendas.Size = new System.Drawing.Size(70, 23);
            this.txbCodClienteInicioVendas.Name = "txbCodClienteInicioVendas";
            this.txbCodClienteInicioVendas.ReadOnly = true;
            this.txbCodClienteInicioVendas.TabStop = false;
            // 
            // txbNomeClienteInivioVendas
            // 
            this.txbNomeClienteInivioVendas.Location = new System.Drawing.Point(138, 6);
            this.txbNomeClienteInivioVendas.Size = new System.Drawing.Size(380, 23);
            this.txbNomeClienteInivioVendas.Name = "txbNomeClienteInivioVendas";
            this.txbNomeClienteInivioVendas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeClienteInivioVendas_KeyDown);
            this.txbNomeClienteInivioVendas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbNomeClienteInivioVendas_KeyPress);
            this.txbNomeClienteInivioVendas.Leave += new System.EventHandler(this.txbNomeClienteInivioVendas_Leave);
            // 
            // btnAplicarCashback
            // 
            this.btnAplicarCashback.Location = new System.Drawing.Point(528, 4);
            this.btnAplicarCashback.Size = new System.Drawing.Size(120, 27);
            this.btnAplicarCashback.Name = "btnAplicarCashback";
            this.btnAplicarCashback.Text = "Cashback";
            this.btnAplicarCashback.Visible = false;
            this.btnAplicarCashback.Click += new System.EventHandler(this.btnAplicarCashback_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 120);
            this.panel1.Size = new System.Drawing.Size(740, 96);
            this.panel1.Name = "panel1";
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 4);
            this.label8.Size = new System.Drawing.Size(300, 16);
            this.label8.Name = "label8";
            this.label8.Text = "Código, EAN ou nome do produto (Enter)";
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.Location = new System.Drawing.Point(8, 22);
            this.txbBuscaProduto.Size = new System.Drawing.Size(300, 26);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txbBuscaProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(318, 4);
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.Name = "label1";
            this.label1.Text = "Código";
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.Location = new System.Drawing.Point(318, 22);
            this.txbCodProduto.Size = new System.Drawing.Size(70, 26);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.ReadOnly = true;
            this.txbCodProduto.TabStop = false;
            this.txbCodProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txbCodProduto.Enabled = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(398, 4);
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.Name = "label2";
            this.label2.Text = "Produto";
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.Location = new System.Drawing.Point(398, 22);
            this.txbNomeProduto.Size = new System.Drawing.Size(330, 26);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.ReadOnly = true;
            this.txbNomeProduto.TabStop = false;
            this.txbNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbNomeProduto_KeyDown);
            this.txbNomeProduto.Leave += new System.EventHandler(this.txbNomeProduto_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 50);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.Name = "label4";
            this.label4.Text = "Quantidade";
            // 
            // txbQuantidade
            // 
            this.txbQuantidade.Location = new System.Drawing.Point(8, 66);
            this.txbQuantidade.Size = new System.Drawing.Size(80, 23);
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbQuantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbQuantidade_KeyDown);
            this.txbQuantidade.Leave += new System.EventHandler(this.txbQuantidade_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(98, 50);
            this.label9.Size = new System.Drawing.Size(90, 16);
            this.label9.Name = "label9";
            this.label9.Text = "Preço unitário";
            // 
            // txbPrecoVenda
            // 
            this.txbPrecoVenda.Location = new System.Drawing.Point(98, 66);
            this.txbPrecoVenda.Size = new System.Drawing.Size(90, 23);
            this.txbPrecoVenda.Name = "txbPrecoVenda";
            this.txbPrecoVenda.Enabled = false;
            this.txbPrecoVenda.Leave += new System.EventHandler(this.txbPrecoVenda_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(198, 50);
            this.label3.Size = new System.Drawing.Size(90, 16);
            this.label3.Name = "label3";
            this.label3.Text = "Preço total";
            // 
            // txbPrecoVendaTotal
            // 
            this.txbPrecoVendaTotal.Location = new System.Drawing.Point(198, 66);
            this.txbPrecoVendaTotal.Size = new System.Drawing.Size(90, 23);
            this.txbPrecoVendaTotal.Name = "txbPrecoVendaTotal";
            this.txbPrecoVendaTotal.Enabled = false;
            // 
            // btnInserir
            // 
            this.btnInserir.Location = new System.Drawing.Point(298, 62);
            this.btnInserir.Size = new System.Drawing.Size(100, 28);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Text = "Inserir";
            this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
            // 
            // lblPromocao
            // 
            this.lblPromocao.Location = new System.Drawing.Point(408, 68);
            this.lblPromocao.Size = new System.Drawing.Size(20, 16);
            this.lblPromocao.Name = "lblPromocao";
            this.lblPromocao.Text = "N";
            this.lblPromocao.Visible = false;
            // 
            // lblPrecoCusto
            // 
            this.lblPrecoCusto.Location = new System.Drawing.Point(438, 68);
            this.lblPrecoCusto.Size = new System.Drawing.Size(60, 16);
            this.lblPrecoCusto.Name = "lblPrecoCusto";
            this.lblPrecoCusto.Text = "0,00";
            this.lblPrecoCusto.Visible = false;
            // 
            // btnPagamentoParcial
            // 
            this.btnPagamentoParcial.Location = new System.Drawing.Point(508, 62);
            this.btnPagamentoParcial.Size = new System.Drawing.Size(110, 28);
            this.btnPagamentoParcial.Name = "btnPagamentoParcial";
            this.btnPagamentoParcial.Text = "Pagto. parcial";
            this.btnPagamentoParcial.Click += new System.EventHandler(this.btnPagamentoParcial_Click);
            // 
            // btnConsultarPagamentoParcial
            // 
            this.btnConsultarPagamentoParcial.Location = new System.Drawing.Point(622, 62);
            this.btnConsultarPagamentoParcial.Size = new System.Drawing.Size(110, 28);
            this.btnConsultarPagamentoParcial.Name = "btnConsultarPagamentoParcial";
            this.btnConsultarPagamentoParcial.Text = "Ver parciais";
            this.btnConsultarPagamentoParcial.Click += new System.EventHandler(this.btnConsultarPagamentoParcial_Click);
            // 
            // dgvProduto
            // 
            this.dgvProduto.Location = new System.Drawing.Point(0, 220);
            this.dgvProduto.Size = new System.Drawing.Size(740, 360);
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AllowUserToDeleteRows = false;
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.BackgroundColor = System.Drawing.Color.White;
            this.dgvProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Itens, this.CodProd, this.Produto, this.Un, this.PrecoUnit, this.Qtd, this.PrecoTotal, this.PrecoCusto, this.Promo, this.Sequencia, this.ObsItem, this.DataHora, this.Complemento, this.Garcom });
            this.dgvProduto.DoubleClick += new System.EventHandler(this.dgvProduto_DoubleClick);
            this.dgvProduto.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduto_CellFormatting);
            this.dgvProduto.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvProduto_RowsRemoved);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 584);
            this.panel2.Size = new System.Drawing.Size(740, 84);
            this.panel2.Name = "panel2";
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // lblDescricaoSubTotal
            // 
            this.lblDescricaoSubTotal.Location = new System.Drawing.Point(8, 4);
            this.lblDescricaoSubTotal.Size = new System.Drawing.Size(110, 16);
            this.lblDescricaoSubTotal.Name = "lblDescricaoSubTotal";
            this.lblDescricaoSubTotal.Text = "Subtotal";
            // 
            // lblSubTotal
            // 
            this.lblSubTotal.Location = new System.Drawing.Point(8, 22);
            this.lblSubTotal.Size = new System.Drawing.Size(110, 29);
            this.lblSubTotal.Name = "lblSubTotal";
            this.lblSubTotal.ReadOnly = true;
            this.lblSubTotal.TabStop = false;
            this.lblSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblSubTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAcrescimo
            // 
            this.lblAcrescimo.Location = new System.Drawing.Point(128, 4);
            this.lblAcrescimo.Size = new System.Drawing.Size(110, 16);
            this.lblAcrescimo.Name = "lblAcrescimo";
            this.lblAcrescimo.Text = "Taxa";
            // 
            // txbTaxaServicoEntrega
            // 
            this.txbTaxaServicoEntrega.Location = new System.Drawing.Point(128, 22);
            this.txbTaxaServicoEntrega.Size = new System.Drawing.Size(110, 29);
            this.txbTaxaServicoEntrega.Name = "txbTaxaServicoEntrega";
            this.txbTaxaServicoEntrega.ReadOnly = true;
            this.txbTaxaServicoEntrega.TabStop = false;
            this.txbTaxaServicoEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.txbTaxaServicoEntrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDescricaoDesconto
            // 
            this.lblDescricaoDesconto.Location = new System.Drawing.Point(248, 4);
            this.lblDescricaoDesconto.Size = new System.Drawing.Size(110, 16);
            this.lblDescricaoDesconto.Name = "lblDescricaoDesconto";
            this.lblDescricaoDesconto.Text = "Desconto";
            // 
            // lblDesconto
            // 
            this.lblDesconto.Location = new System.Drawing.Point(248, 22);
            this.lblDesconto.Size = new System.Drawing.Size(110, 29);
            this.lblDesconto.Name = "lblDesconto";
            this.lblDesconto.ReadOnly = true;
            this.lblDesconto.TabStop = false;
            this.lblDesconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblQuantidade
            // 
            this.lblQuantidade.Location = new System.Drawing.Point(368, 22);
            this.lblQuantidade.Size = new System.Drawing.Size(80, 29);
            this.lblQuantidade.Name = "lblQuantidade";
            this.lblQuantidade.ReadOnly = true;
            this.lblQuantidade.TabStop = false;
            this.lblQuantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDescricaoTotalVenda
            // 
            this.lblDescricaoTotalVenda.Location = new System.Drawing.Point(458, 4);
            this.lblDescricaoTotalVenda.Size = new System.Drawing.Size(150, 16);
            this.lblDescricaoTotalVenda.Name = "lblDescricaoTotalVenda";
            this.lblDescricaoTotalVenda.Text = "Total";
            // 
            // txbValorTotalVenda
            // 
            this.txbValorTotalVenda.Location = new System.Drawing.Point(458, 22);
            this.txbValorTotalVenda.Size = new System.Drawing.Size(150, 29);
            this.txbValorTotalVenda.Name = "txbValorTotalVenda";
            this.txbValorTotalVenda.ReadOnly = true;
            this.txbValorTotalVenda.TabStop = false;
            this.txbValorTotalVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.txbValorTotalVenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(618, 18);
            this.btnFechar.Size = new System.Drawing.Size(114, 36);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Text = "Fechar (ESC)";
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(748, 84);
            this.panel3.Size = new System.Drawing.Size(520, 584);
            this.panel3.Name = "panel3";
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // txbSecaoProduto
            // 
            this.txbSecaoProduto.Location = new System.Drawing.Point(6, 6);
            this.txbSecaoProduto.Size = new System.Drawing.Size(250, 26);
            this.txbSecaoProduto.Name = "txbSecaoProduto";
            this.txbSecaoProduto.ReadOnly = true;
            this.txbSecaoProduto.TabStop = false;
            this.txbSecaoProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            // 
            // btnVoltarSecao
            // 
            this.btnVoltarSecao.Location = new System.Drawing.Point(262, 4);
            this.btnVoltarSecao.Size = new System.Drawing.Size(110, 30);
            this.btnVoltarSecao.Name = "btnVoltarSecao";
            this.btnVoltarSecao.Text = "Seções";
            this.btnVoltarSecao.Click += new System.EventHandler(this.btnVoltarSecao_Click);
            // 
            // btnAgregarProduto
            // 
            this.btnAgregarProduto.Location = new System.Drawing.Point(378, 4);
            this.btnAgregarProduto.Size = new System.Drawing.Size(130, 30);
            this.btnAgregarProduto.Name = "btnAgregarProduto";
            this.btnAgregarProduto.Text = "Agregar produtos";
            this.btnAgregarProduto.Visible = false;
            this.btnAgregarProduto.Click += new System.EventHandler(this.btnAgregarProduto_Click);
            // 
            // flowSecao
            // 
            this.flowSecao.Location = new System.Drawing.Point(6, 40);
            this.flowSecao.Size = new System.Drawing.Size(506, 536);
            this.flowSecao.Name = "flowSecao";
            this.flowSecao.AutoScroll = true;
            // 
            // flowProdutos
            // 
            this.flowProdutos.Location = new System.Drawing.Point(6, 40);
            this.flowProdutos.Size = new System.Drawing.Size(506, 536);
            this.flowProdutos.Name = "flowProdutos";
            this.flowProdutos.AutoScroll = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2, this.toolStripStatusLabel3, this.toolStripStatusLabel4, this.toolStripStatusLabel5, this.toolStripStatusLabel6, this.toolStripStatusLabel7, this.toolStripStatusLabel8, this.toolStripStatusLabel9 });
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "ESC - Enviar e sair";
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "Enter - Próximo campo";
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "F2 - Dinheiro";
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Text = "F3 - Cartão";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Text = "F4 - PIX";
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Text = "F7 - Pedir conta";
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Text = "F8 - Desconto";
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Text = "F9 - Cancelar item";
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Text = "Duplo clique - Complemento";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuToolStripMenuItem });
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Text = "Menu";
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.imprimirContaToolStripMenuItem, this.toolStripSeparator1, this.dinheiroToolStripMenuItem, this.cartãoToolStripMenuItem, this.pIXToolStripMenuItem, this.chequeAVistaToolStripMenuItem, this.chequeAPrazoToolStripMenuItem, this.crediárioToolStripMenuItem, this.ticketToolStripMenuItem, this.toolStripSeparator2, this.esToolStripMenuItem, this.cancelaItenToolStripMenuItem, this.excluirToolStripMenuItem, this.transferênciaDeMesaComandaToolStripMenuItem, this.alterarClienteDeliveryToolStripMenuItem, this.reimprimirSequênciaToolStripMenuItem, this.retiraTaxaDeEntregaToolStripMenuItem, this.acrescentarTaxaToolStripMenuItem, this.toolStripSeparator3, this.menuEmiteSAT, this.menuEmiteNFCe, this.consultaVendasToolStripMenuItem });
            this.imprimirContaToolStripMenuItem.Name = "imprimirContaToolStripMenuItem";
            this.imprimirContaToolStripMenuItem.Text = "Pedir / imprimir conta";
            this.imprimirContaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.imprimirContaToolStripMenuItem.Click += new System.EventHandler(this.imprimirContaToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.dinheiroToolStripMenuItem.Name = "dinheiroToolStripMenuItem";
            this.dinheiroToolStripMenuItem.Text = "Dinheiro";
            this.dinheiroToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.dinheiroToolStripMenuItem.Click += new System.EventHandler(this.dinheiroToolStripMenuItem_Click);
            this.cartãoToolStripMenuItem.Name = "cartãoToolStripMenuItem";
            this.cartãoToolStripMenuItem.Text = "Cartão";
            this.cartãoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.cartãoToolStripMenuItem.Click += new System.EventHandler(this.cartãoToolStripMenuItem_Click);
            this.pIXToolStripMenuItem.Name = "pIXToolStripMenuItem";
            this.pIXToolStripMenuItem.Text = "PIX";
            this.pIXToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.pIXToolStripMenuItem.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            this.chequeAVistaToolStripMenuItem.Name = "chequeAVistaToolStripMenuItem";
            this.chequeAVistaToolStripMenuItem.Text = "Cheque à vista";
            this.chequeAVistaToolStripMenuItem.Click += new System.EventHandler(this.chequeAVistaToolStripMenuItem_Click);
            this.chequeAPrazoToolStripMenuItem.Name = "chequeAPrazoToolStripMenuItem";
            this.chequeAPrazoToolStripMenuItem.Text = "Cheque a prazo";
            this.chequeAPrazoToolStripMenuItem.Click += new System.EventHandler(this.chequeAPrazoToolStripMenuItem_Click);
            this.crediárioToolStripMenuItem.Name = "crediárioToolStripMenuItem";
            this.crediárioToolStripMenuItem.Text = "Crediário";
            this.ticketToolStripMenuItem.Name = "ticketToolStripMenuItem";
            this.ticketToolStripMenuItem.Text = "Ticket";
            this.ticketToolStripMenuItem.Click += new System.EventHandler(this.ticketToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.esToolStripMenuItem.Name = "esToolStripMenuItem";
            this.esToolStripMenuItem.Text = "Desconto";
            this.esToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.esToolStripMenuItem.Click += new System.EventHandler(this.esToolStripMenuItem_Click);
            this.cancelaItenToolStripMenuItem.Name = "cancelaItenToolStripMenuItem";
            this.cancelaItenToolStripMenuItem.Text = "Cancelar item";
            this.cancelaItenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.cancelaItenToolStripMenuItem.Click += new System.EventHandler(this.cancelaItenToolStripMenuItem_Click);
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Text = "Excluir comanda";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            this.transferênciaDeMesaComandaToolStripMenuItem.Name = "transferênciaDeMesaComandaToolStripMenuItem";
            this.transferênciaDeMesaComandaToolStripMenuItem.Text = "Transferência de mesa/comanda";
            this.transferênciaDeMesaComandaToolStripMenuItem.Click += new System.EventHandler(this.transferênciaDeMesaComandaToolStripMenuItem_Click);
            this.alterarClienteDeliveryToolStripMenuItem.Name = "alterarClienteDeliveryToolStripMenuItem";
            this.alterarClienteDeliveryToolStripMenuItem.Text = "Alterar cliente do delivery";
            this.alterarClienteDeliveryToolStripMenuItem.Click += new System.EventHandler(this.alterarClienteDeliveryToolStripMenuItem_Click);
            this.reimprimirSequênciaToolStripMenuItem.Name = "reimprimirSequênciaToolStripMenuItem";
            this.reimprimirSequênciaToolStripMenuItem.Text = "Reimprimir sequência";
            this.reimprimirSequênciaToolStripMenuItem.Click += new System.EventHandler(this.reimprimirSequênciaToolStripMenuItem_Click);
            this.retiraTaxaDeEntregaToolStripMenuItem.Name = "retiraTaxaDeEntregaToolStripMenuItem";
            this.retiraTaxaDeEntregaToolStripMenuItem.Text = "Retirar taxa";
            this.retiraTaxaDeEntregaToolStripMenuItem.Click += new System.EventHandler(this.retiraTaxaDeEntregaToolStripMenuItem_Click);
            this.acrescentarTaxaToolStripMenuItem.Name = "acrescentarTaxaToolStripMenuItem";
            this.acrescentarTaxaToolStripMenuItem.Text = "Acrescentar taxa";
            this.acrescentarTaxaToolStripMenuItem.Click += new System.EventHandler(this.acrescentarTaxaToolStripMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.menuEmiteSAT.Name = "menuEmiteSAT";
            this.menuEmiteSAT.Text = "Emitir SAT";
            this.menuEmiteSAT.Click += new System.EventHandler(this.menuEmiteSAT_Click);
            this.menuEmiteNFCe.Name = "menuEmiteNFCe";
            this.menuEmiteNFCe.Text = "Emitir NFC-e";
            this.menuEmiteNFCe.Click += new System.EventHandler(this.menuEmiteNFCe_Click);
            this.consultaVendasToolStripMenuItem.Name = "consultaVendasToolStripMenuItem";
            this.consultaVendasToolStripMenuItem.Text = "Consultar vendas";
            this.consultaVendasToolStripMenuItem.Click += new System.EventHandler(this.consultaVendasToolStripMenuItem_Click);
            this.Itens.HeaderText = "Item";
            this.Itens.Name = "Itens";
            this.Itens.Width = 40;
            this.CodProd.HeaderText = "Código";
            this.CodProd.Name = "CodProd";
            this.CodProd.Width = 60;
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.Width = 200;
            this.Un.HeaderText = "Un";
            this.Un.Name = "Un";
            this.Un.Width = 35;
            this.PrecoUnit.HeaderText = "Preço unit.";
            this.PrecoUnit.Name = "PrecoUnit";
            this.PrecoUnit.Width = 75;
            this.Qtd.HeaderText = "Qtd";
            this.Qtd.Name = "Qtd";
            this.Qtd.Width = 55;
            this.PrecoTotal.HeaderText = "Total";
            this.PrecoTotal.Name = "PrecoTotal";
            this.PrecoTotal.Width = 75;
            this.PrecoCusto.HeaderText = "Custo";
            this.PrecoCusto.Name = "PrecoCusto";
            this.PrecoCusto.Width = 60;
            this.Promo.HeaderText = "Promo";
            this.Promo.Name = "Promo";
            this.Promo.Width = 45;
            this.Sequencia.HeaderText = "Seq.";
            this.Sequencia.Name = "Sequencia";
            this.Sequencia.Width = 40;
            this.ObsItem.HeaderText = "Observação";
            this.ObsItem.Name = "ObsItem";
            this.ObsItem.Width = 120;
            this.DataHora.HeaderText = "Data/hora";
            this.DataHora.Name = "DataHora";
            this.DataHora.Width = 110;
            this.Complemento.HeaderText = "Complemento";
            this.Complemento.Name = "Complemento";
            this.Complemento.Width = 150;
            this.Garcom.HeaderText = "Garçom";
            this.Garcom.Name = "Garcom";
            this.Garcom.Width = 80;
            this.PrecoCusto.Visible = false;
            this.Promo.Visible = false;
            this.imgListBotoes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgListBotoes.ImageSize = new System.Drawing.Size(48, 48);
            this.previaImpressao.Document = this.ImpressaoCrediario;
            this.previaImpressao.Name = "previaImpressao";
            this.panel11.Controls.Add(this.label50);
            this.panel11.Controls.Add(this.lblComandaMesa);
            this.panel11.Controls.Add(this.label51);
            this.panel11.Controls.Add(this.lblNomeCliente);
            this.panel11.Controls.Add(this.label28);
            this.panel11.Controls.Add(this.txbSequencia);
            this.panel11.Controls.Add(this.lblSAT);
            this.panel11.Controls.Add(this.label21);
            this.panel11.Controls.Add(this.txbDataAtual);
            this.panel11.Controls.Add(this.label52);
            this.panel11.Controls.Add(this.txbTerminal);
            this.panel11.Controls.Add(this.txbVenda);
            this.panel11.Controls.Add(this.lblUsuario);
            this.panel11.Controls.Add(this.label33);
            this.panel11.Controls.Add(this.txbDataHoraUltimaGravacao);
            this.panel11.Controls.Add(this.label35);
            this.panel11.Controls.Add(this.txbUsuarioUltimaGravacao);
            this.panelCliente.Controls.Add(this.label7);
            this.panelCliente.Controls.Add(this.txbCodClienteInicioVendas);
            this.panelCliente.Controls.Add(this.txbNomeClienteInivioVendas);
            this.panelCliente.Controls.Add(this.btnAplicarCashback);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txbBuscaProduto);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txbCodProduto);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txbNomeProduto);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txbQuantidade);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txbPrecoVenda);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txbPrecoVendaTotal);
            this.panel1.Controls.Add(this.btnInserir);
            this.panel1.Controls.Add(this.lblPromocao);
            this.panel1.Controls.Add(this.lblPrecoCusto);
            this.panel1.Controls.Add(this.btnPagamentoParcial);
            this.panel1.Controls.Add(this.btnConsultarPagamentoParcial);
            this.panel2.Controls.Add(this.lblDescricaoSubTotal);
            this.panel2.Controls.Add(this.lblSubTotal);
            this.panel2.Controls.Add(this.lblAcrescimo);
            this.panel2.Controls.Add(this.txbTaxaServicoEntrega);
            this.panel2.Controls.Add(this.lblDescricaoDesconto);
            this.panel2.Controls.Add(this.lblDesconto);
            this.panel2.Controls.Add(this.lblQuantidade);
            this.panel2.Controls.Add(this.lblDescricaoTotalVenda);
            this.panel2.Controls.Add(this.txbValorTotalVenda);
            this.panel2.Controls.Add(this.btnFechar);
            this.panel3.Controls.Add(this.txbSecaoProduto);
            this.panel3.Controls.Add(this.btnVoltarSecao);
            this.panel3.Controls.Add(this.btnAgregarProduto);
            this.panel3.Controls.Add(this.flowSecao);
            this.panel3.Controls.Add(this.flowProdutos);
            // 
            // LancamentoComandaMesa
            // 
            this.ClientSize = new System.Drawing.Size(1276, 700);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCliente);
            this.Controls.Add(this.panel11);
            this.ActiveControl = this.txbBuscaProduto;
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = true;
            this.Name = "LancamentoComandaMesa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lançamento de comanda / mesa";
            this.Load += new System.EventHandler(this.LancamentoComandaMesa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LancamentoComandaMesa_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LancamentoComandaMesa_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LancamentoComandaMesa_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LancamentoComandaMesa_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
