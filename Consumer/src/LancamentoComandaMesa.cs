/*
 * Handles item entry for a table or tab order, a delivery order or a counter order, stored in the
 * ComandaC (header) and ComandaD (item) tables. When the item grid is empty, insereProduto first
 * creates the header. It then looks up the product and may ask for an item note and for add-ons.
 * It writes one ComandaD row plus one ComandaComplemento row per add-on, refreshes the display
 * through buscaComanda, updates the header's Sequencia and Taxa, and clears the inputs.
 * CancelaIten deletes one ComandaD row by its item number and can send a cancellation to a print
 * point. Every database step shares the single conn and comando fields and reconnects around each
 * command.
 */
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.Core.PosPrinter;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using Consumer.Aplicacoes;
using Consumer.Formularios.Delivery;
using Consumer.Formularios.Whats;
using ConsumerFiscal;
using Principal;
using Principal.Anuncios;
using Principal.Classes;
using static Principal.parametros;
using System;
using Consumer.Classes;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using Consumer.Formularios.Cadastros;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
        ACBrLib.NFe.ACBrNFe ACBrNFe;

        int largura;
        int altura;
        Font fonte;
        SolidBrush cor;

        bool emitenfce = false;
        decimal totalcomdesconto = 0;
        string CodigoCaixa;
        string cnpjemitentesat;
        string ieemitentesat;
        string cnpjsoftwarehouse;
        string assinaturasoftwarehouse;
        decimal quantidade = 0;
        decimal valorvenda = 0;
        decimal valortotal = 0;
        decimal desconto = 0;
        int resultadoprodutos = 0;
        int resultadopagamentos = 0;
        string precovenda;
        string cpfcliente;
        string impressao;
        string satativo;
        bool emitesat;
        /// <summary>
        /// Supplied by the caller through the constructor along with posPrinter; nothing in this
        /// form creates either object.
        /// </summary>
        private ACBrBAL bal;
        private ACBrPosPrinter posPrinter;

        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txbDataHoraUltimaGravacao;
        private System.Windows.Forms.TextBox txbUsuarioUltimaGravacao;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private Principal.txtData txbDataAtual;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelaItenToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.Button btnInserir;
        private Principal.txtValor txbPrecoVendaTotal;
        private Principal.txtValor txbPrecoVenda;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private Principal.txtQtd txbQuantidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbCodProduto;
        private System.Windows.Forms.DataGridView dgvProduto;
        private System.Windows.Forms.Label lblPromocao;
        private System.Windows.Forms.Label lblPrecoCusto;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripMenuItem imprimirContaToolStripMenuItem;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Drawing.Printing.PrintDocument ImpressaoCrediario;
        private System.Windows.Forms.FlowLayoutPanel flowProdutos;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAVistaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAPrazoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crediárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pIXToolStripMenuItem;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.TextBox txbVenda;
        private System.Windows.Forms.ToolStripMenuItem menuEmiteSAT;
        private System.Windows.Forms.ToolStripMenuItem menuEmiteNFCe;
        private System.Windows.Forms.ToolStripMenuItem esToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaVendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Button btnAplicarCashback;
        private System.Windows.Forms.Panel panelCliente;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbCodClienteInicioVendas;
        private System.Windows.Forms.TextBox txbNomeClienteInivioVendas;
        private System.Windows.Forms.TextBox txbBuscaProduto;
        private System.Windows.Forms.FlowLayoutPanel flowSecao;
        private System.Windows.Forms.TextBox txbSecaoProduto;
        private System.Windows.Forms.Button btnVoltarSecao;
        private System.Windows.Forms.TextBox lblNomeCliente;
        private System.Windows.Forms.TextBox lblComandaMesa;
        private MetroFramework.Controls.MetroButton btnFechar;
        private System.Windows.Forms.ToolStripMenuItem alterarClienteDeliveryToolStripMenuItem;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txbSequencia;
        private System.Windows.Forms.TextBox lblSAT;
        private System.Windows.Forms.ToolStripMenuItem transferênciaDeMesaComandaToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripMenuItem reimprimirSequênciaToolStripMenuItem;
        private System.Windows.Forms.Button btnAgregarProduto;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripMenuItem retiraTaxaDeEntregaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acrescentarTaxaToolStripMenuItem;
        private System.Windows.Forms.ImageList imgListBotoes;
        private System.Windows.Forms.Label lblAcrescimo;
        private System.Windows.Forms.TextBox txbTaxaServicoEntrega;
        private System.Windows.Forms.Label lblDescricaoTotalVenda;
        private System.Windows.Forms.TextBox txbValorTotalVenda;
        private System.Windows.Forms.TextBox lblSubTotal;
        private System.Windows.Forms.Label lblDescricaoSubTotal;
        private System.Windows.Forms.Label lblDescricaoDesconto;
        private System.Windows.Forms.TextBox lblDesconto;
        private System.Windows.Forms.TextBox lblQuantidade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Itens;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodProd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Un;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoCusto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Promo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sequencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObsItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataHora;
        private System.Windows.Forms.DataGridViewTextBoxColumn Complemento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Garcom;
        private System.Windows.Forms.ToolStripMenuItem ticketToolStripMenuItem;
        private System.Windows.Forms.Button btnPagamentoParcial;
        private System.Windows.Forms.Button btnConsultarPagamentoParcial;

        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }

        /// <summary>
        /// Shared connection wrapper; each database step here calls desconectar then conectar
        /// before executing, so no step depends on a connection left open by another.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reused for every INSERT, UPDATE and DELETE in this form. Each use clears Parameters
        /// before adding its own values and again after executing, so values from one statement
        /// don't leak into the next.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        private CultureInfo CI = CultureInfo.InvariantCulture;
        private DocumentosEletronicos doc = new DocumentosEletronicos();
        private Comanda comanda = new Comanda();
        private BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        /// <summary>
        /// Payment entries for the sale.
        /// </summary>
        private List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();
        private VerificaComponentes componentes = new VerificaComponentes();
        private Receita receita = new Receita();
        private EditarAnuncio edit = new EditarAnuncio();
        /// <summary>
        /// Defaults to false, with acrescentaTaxa set to true, so unless something changes them,
        /// insereProduto writes the value of txbTaxaServicoEntrega into the header's Taxa column on
        /// every insert.
        /// </summary>
        private bool retiraTaxa = false;
        private bool acrescentaTaxa = true;
        private string pdUtilizaBalancaPDV = "";
        private int codigoVendedorGarcom = 0;
        string impressaocentralizador = "";
        private List<Principal.parametros.AgregaProdutos> listaAgregaProdutos = new List<Principal.parametros.AgregaProdutos>();
        private Whatsapp WhatsApp = new Whatsapp();
        /// <summary>
        /// Add-ons picked for the item being inserted. It is cleared at the start of every
        /// insereProduto call and replaced when the add-on dialog returns, so it only ever holds
        /// the current item's add-ons.
        /// </summary>
        List<ComplementoProdutos> listaComplementos = new List<ComplementoProdutos>();
        private string tipocomanda = "";
        private decimal pdConversorCashBack = 0;
        private string pdResumoPedidoWhats = "";
        private string pdImpressaoFinalServidor = "";
        private string pdConsumidorBalcao = "";
        int y = 50;
        int num_frase = 1;
        int pagina = 0;
        int paginas_criadas = 0;
        string emiteNFCECartao = "";
        string emiteNFCEPIX = "";
        string imprimepontoipressaoautomatico = "";
        string mensagemPadraoWhats = "";
        string pedirobsrvacaoitem = "";
        private List<produtosPontoImpressao> lista = new List<produtosPontoImpressao>();
        string imprimecancelamentopontoimpressao = "";
        string enderecocliente = "";
        string bairrocliente = "";
        string numeroenderecocliente = "";
        string telefonecliente = "";
        string observacaocliente = "";
        string emitesatcartao = "";
        string emitesatpix = "";
        string utilizaautorizacaocartao = "";
        string apresentacartoes = "";
        string apresentapix = "";
        private BuscaCampoTabela campo = new BuscaCampoTabela();
        private BuscaParametroDinamico pd = new BuscaParametroDinamico();
        private Cashback cash = new Cashback();
        private ConsultaTributacaoProduto tributacao = new ConsultaTributacaoProduto();
        private BuscaParametros parametro = new BuscaParametros();
        /// <summary>
        /// Initialised to "N"; while it is "N", the customer-name prompt in insereProduto can
        /// appear when the NomeConsumidorComanda parameter is on.
        /// </summary>
        string pedirclientepdv = "N";
        string codvendedor = "";
        string nomevendedor = "";
        string complementoendereco = "";
        string utilizacashback = "";
        decimal percentualtaxaservico = 0;
        decimal taxaentrega = 0;
        string promocao = "N";
        public int codigo = 0;
        decimal valortotalvenda = 0;
        string inserepixmovimentacaobancaria = "";
        int nfce = 1;
        decimal totaltributacaonacional = 0;
        decimal totaltributacaoestadual = 0;
        int iten = 1;
        int itenrodape = 0;
        decimal tributacaototalnota = 0;
        string estoquenegativo = "";
        string razaoemitente = "";
        string fantasiaemitente = "";
        string cnpjemitentenfce = "";
        string ieemitentenfce = "";
        int proximanfeemitente = 0;
        string emitenfeempresa = "";
        string regimeemitente = "";
        string enderecoemitente = "";
        string telefoneemitente = "";
        string numeroenderecoemitente = "";
        string ibgeemitente = "";
        string cepemitente = "";
        string bairroemitente = "";
        string cidadeemitente = "";
        string cnaemitente = "";
        string ambienteemitente = "";
        string cscnfce = "";
        int idtokennfce = 0;
        string utilizapontoimpressao = "";
        string pdUtilizaQuantidadeEmbalabem = "";
        int codigonota = 0;
        string inserequantidadebotao = "";

        string ncm = "";
        string cfop = "";
        string cest = "";
        decimal alinacional = 0;
        decimal aliestadual = 0;
        string csosn = "";

        string impressaonfce = "";
        string impressaosat = "";
        string versaoxmlsat = "";
        /// <summary>
        /// Running sum of every quantity inserted through insereProduto; cancelling an item does
        /// not subtract from it.
        /// </summary>
        decimal qtdentrada = 0;
        public int sat = 1;
        string Servidor = "";
        string baixacartaoautomatico = "N";
        string valorCashBack = "";
        string pdQuantidadeCasasDecimaisProdutos = "";
        BuscaParametrosEmpresa parametroempresa = new BuscaParametrosEmpresa();

        /// <summary>
        /// Path is built from the process's current directory, so the file read depends on where
        /// the program is started from.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

        /// <summary>
        /// codigocomanda is the header key and itencomanda is the item number, both written into
        /// each new ComandaD and ComandaComplemento row. insereProduto calls BuscaCodigoComanda and
        /// buscaIten before those inserts read them.
        /// </summary>
        int codigocomanda = 0;
        int itencomanda = 0;
        int codigovenda = 0;

        /// <summary>
        /// Set once by the constructor. They pick the order type: D for delivery, B for counter, C
        /// when neither is set. They also decide whether the header is flagged to carry the service
        /// charge.
        /// </summary>
        bool delivery = false;
        bool balcao = false;

        /// <summary>
        /// Public so another form can read or set the details of an item being cancelled; none of
        /// them is used by the code shown here.
        /// </summary>
        public string codigoprodutocancelamento = "";
        public string descricaoprodutocancelamento = "";
        public string descricaopontoprodutocancelamento = "";
        public string impressoraprodutocancelamento = "";
        public string quantidadeprodutocancelamento = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form and stores the fiscal flag and devices. For delivery and counter orders
        /// it replaces the customer label and hides both partial-payment buttons. If both flags are
        /// true, the counter block runs second, so the label ends up as "BALCÃO".
        /// </summary>
        public LancamentoComandaMesa(bool emitesat, ACBrBAL bal, ACBrPosPrinter posPrinter, bool delivery = false, bool balcao = false)
        {
            InitializeComponent();
            this.emitesat = emitesat;
            this.delivery = delivery;
            this.balcao = balcao;

            this.bal = bal;
            this.posPrinter = posPrinter;

            if (delivery)//retorna o nome e bloqueia o pagamento parcial
            {
                lblNomeCliente.Text = "DELIVERY";
                this.btnPagamentoParcial.Visible = false;
                this.btnConsultarPagamentoParcial.Visible = false;
            }

            if (balcao)
            {
                lblNomeCliente.Text = "BALCÃO";
                this.btnPagamentoParcial.Visible = false;
                this.btnConsultarPagamentoParcial.Visible = false;
            }
        }

        /// <summary>
        /// Empty key handler on the product-name box; pressing keys there triggers nothing.
        /// </summary>
        private void txbNomeProduto_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Multiplies quantity by unit price and shows the result with two decimals. For example, 2
        /// × 4,50 shows 9,00. decimal.Parse uses the current culture, so with a comma-decimal
        /// culture "4,50" means four and a half. Any parse failure, such as an empty price, ends in
        /// the "Sem produto" notice instead of an exception.
        /// </summary>
        private void calculaPrecoUnitario()
        {
            try
            {
                decimal qtd = decimal.Parse(txbQuantidade.Text);
                decimal prcvenda = decimal.Parse(txbPrecoVenda.Text);
                decimal prctotal = qtd * prcvenda;
                txbPrecoVendaTotal.Text = prctotal.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Manual entry path: passes botao = false, so insereProduto also requires txbCodProduto to
        /// be filled in.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            insereProduto(txbCodProduto.Text, txbQuantidade.Text, false, txbPrecoVenda.Text, txbPrecoVendaTotal.Text);
        }

        /// <summary>
        /// Adds one item to the open order. The checks come first: empty code, empty or
        /// non-positive total, and empty or zero quantity each stop it with a message. It then
        /// creates the header if the grid is empty, reads the product, and optionally collects a
        /// note and add-ons. Next it inserts the item and its add-ons and updates the header.
        /// Unless the add-on dialog is cancelled, the code, quantity and price boxes are reset to
        /// their defaults afterwards, even when an error occurred.
        /// </summary>
        void insereProduto(string codigoproduto, string quantidadeproduto, bool botao, string precovendacomanda, string precovendatotalcomanda, bool produtoagregado = false)
        {
            // Clearing first prevents add-ons from the previous item being written again with this
            // one when this product has no add-on dialog.
            listaComplementos.Clear();

            if (codigoproduto == "")
            {
                MessageBox.Show("Produto não pode ficar em branco");
                txbBuscaProduto.Focus();
                return;
            }

            if (precovendatotalcomanda == "")
            {
                MessageBox.Show("Preço não pode ficar em branco");
                txbPrecoVenda.Focus();
                return;
            }

            // decimal.Parse throws on non-numeric text here, before the try block, so it ends the
            // click with an exception instead of a message.
            if (decimal.Parse(precovendatotalcomanda) <= 0)
            {
                MessageBox.Show("Preço não pode ser menor ou igual a zero");
                txbPrecoVenda.Focus();
                return;
            }

            // Button-driven inserts pass botao = true and skip this check, because their product
            // code arrives as a parameter instead of through txbCodProduto.
            if (botao == false)
            {
                if (txbCodProduto.Text == "")
                {
                    MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbBuscaProduto.Focus();
                    return;
                }
            }

            if (txbQuantidade.Text == "")
            {
                MessageBox.Show("Quantidade não pode ser zero!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbQuantidade.Focus();
                return;
            }

            // The zero check reads the quantity text box, not the quantidadeproduto argument; the
            // argument is what gets stored.
            if (decimal.Parse(txbQuantidade.Text) == 0)
            {
                MessageBox.Show("Quantidade não pode ser zero!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbQuantidade.Focus();
                return;
            }

            // Single-letter order type stored on the header: C when neither flag is set, D for
            // delivery, B for counter. The delivery check comes first, so it takes precedence.
            string TipoComanda = "C";
            if (delivery)
                TipoComanda = "D";
            else if (balcao)
                TipoComanda = "B";

            // Only table or tab orders (type C) are marked "S"; delivery and counter headers get
            // "N".
            string taxa = "S";
            if (delivery)
                taxa = "N";
            else if (balcao)
                taxa = "N";

            // An empty grid is treated as "no header yet", so the ComandaC row is created only
            // before the first item of an order.
            if (dgvProduto.RowCount == 0)
            {
                string nomeconsumidor = "";
                // For table or tab orders, the name dialog appears only when the
                // NomeConsumidorComanda parameter is on and pedirclientepdv is "N". Otherwise the
                // name stays empty.
                if ((delivery == false) && (balcao == false))
                {
                    if (parametro.buscaParamentros("NomeConsumidorComanda") && pedirclientepdv == "N")
                    {
                        NomeCliente nc = new NomeCliente();
                        nc.ShowDialog();
                        nomeconsumidor = nc.nomecliente;
                    }
                }
                else if (delivery)
                    nomeconsumidor = "DELIVERY";


                // Counter orders get "BALCÃO" unless pdConsumidorBalcao is "S". In that case the
                // name comes from the same dialog, or stays empty if the parameter conditions are
                // not met.
                if (balcao)
                {
                    if (pdConsumidorBalcao == "S")
                    {
                        if (parametro.buscaParamentros("NomeConsumidorComanda") && pedirclientepdv == "N")
                        {
                            NomeCliente nc = new NomeCliente();
                            nc.ShowDialog();
                            nomeconsumidor = nc.nomecliente;
                        }
                    }
                    else
                        nomeconsumidor = "BALCÃO";
                }

                // Creates the header with status "O", the same status that the later UPDATE and
                // DELETE statements filter on. A false return aborts the insert before any item
                // row is written.
                if (comanda.insereComandaC(lblComandaMesa.Text, "O", Principal.parametros.usuarioConsumer, Principal.parametros.usuarioConsumer, nomeconsumidor, Principal.parametros.CodEmpresaConsumer, txbCodClienteInicioVendas.Text, txbNomeClienteInivioVendas.Text, TipoComanda, taxa, codvendedor, nomevendedor, enderecocliente, numeroenderecocliente, bairrocliente, telefonecliente, observacaocliente, txbSequencia.Text, complementoendereco, txbTerminal.Text) == false)
                {
                    MessageBox.Show("Não inseriu o cabeçalho da comanda!");
                    return;
                }
            }

            try
            {
                string PermiteDecimal = "";
                // Disconnecting first gives the lookup a fresh connection even if a previous step
                // left one open.
                conn.desconectar();

                // REPLACE turns the stored dot decimal into a comma, for example 4.50 into 4,50.
                // That lets decimal.Parse read PrecoCusto with a comma-decimal current culture. A
                // missing QuantidadeEmbalagem comes back as 0, so the add-on dialog is skipped.
                string selCodigo = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, PermiteDecimal, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, isnull(prd.QuantidadeEmbalagem,0) QuantidadeEmbalagem FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @CodProduto and pre.CodEmp = @CodEmp";
                SqlCommand comandoCodigo = new SqlCommand(selCodigo, conn.conectar());
                comandoCodigo.Parameters.AddWithValue("@CodProduto", codigoproduto);
                comandoCodigo.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                conn.conectar();
                SqlDataReader dr1 = comandoCodigo.ExecuteReader();
                // A product code with no price row for this company inserts nothing. The header
                // UPDATE and the input reset below still run, and no message is shown.
                if (dr1.Read())
                {
                    PermiteDecimal = dr1["PermiteDecimal"].ToString();

                    // Whole-number check: 1,5 % 1 is 0,5, so it is rejected, while 2,000 % 1 is 0
                    // and passes. Products added as part of another product (produtoagregado)
                    // bypass it.
                    if (PermiteDecimal == "N")
                    {
                        decimal resto = decimal.Parse(quantidadeproduto);

                        if (resto % 1 != 0 && produtoagregado == false)
                        {
                            MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                            txbNomeProduto.Focus();
                            conn.desconectar();
                            return;
                        }
                    }

                    // The quantity and unit price come from the arguments, not the text boxes, so
                    // button and agregate callers can supply their own values.
                    decimal quantidadeitem = decimal.Parse(quantidadeproduto);

                    decimal precoUnit = decimal.Parse(precovendacomanda);

                    decimal precototal = 0;

                    decimal precoCusto = decimal.Parse(dr1["PrecoCusto"].ToString());

                    decimal quantidadeembalagem = decimal.Parse(dr1["QuantidadeEmbalagem"].ToString());

                    // This local total is not what gets stored; the INSERT below writes
                    // precovendatotalcomanda as passed in, plus any add-ons.
                    precototal = precoUnit * quantidadeitem;
                    // Zeroed before buscaComanda runs at the end of the insert; CancelaIten does
                    // the same before its own buscaComanda call.
                    valortotalvenda = 0;

                    qtdentrada = qtdentrada + quantidadeitem;

                    string unidadeproduto = dr1["Unidade"].ToString();

                    // Run before the INSERT because the statement uses codigocomanda and
                    // itencomanda.
                    BuscaCodigoComanda(TipoComanda);

                    buscaIten();

                    string observacaoitem = "";
                    // When the parameter is "S", the note dialog is shown for every item, and
                    // whatever it returns, possibly empty, is stored in ObservacaoItem.
                    if (pedirobsrvacaoitem == "S")
                    {
                        ObservacaoProduto f = new ObservacaoProduto(campo.buscaCampoTabela("Descricao", "Produto", codigoproduto), "");
                        f.ShowDialog();
                        observacaoitem = f.observacao;
                    }

                    string complementos = "";
                    decimal valorcomplementos = 0;
                    // The add-on dialog opens only when the parameter is "S" and the product has a
                    // positive QuantidadeEmbalagem.
                    if (pdUtilizaQuantidadeEmbalabem == "S")
                    {
                        if (quantidadeembalagem > 0)
                        {
                            Complemento f = new Complemento(codigoproduto, campo.buscaCampoTabela("Descricao", "Produto", codigoproduto), "");
                            f.ShowDialog();

                            // Cancelling the add-on dialog leaves without inserting the item and
                            // without resetting the inputs. A header created above for an empty
                            // grid remains in place.
                            if (f.cancelou)
                                return;

                            listaComplementos = f.listaComplementos;

                            // The display text is built by appending, for example " | Bacon(2 X) |
                            // Queijo(1 X)". The add-on totals are summed with decimal.Parse in the
                            // current culture.
                            if (listaComplementos.Count > 0)
                            {
                                for (int i = 0; i < listaComplementos.Count; i++)
                                {
                                    complementos = complementos + " | " + listaComplementos[i].nomecomplemento + "(" + listaComplementos[i].quantidade + " X)";

                                    valorcomplementos = valorcomplementos + decimal.Parse(listaComplementos[i].precototal);
                                }

                                decimal valoradidional = 0;

                                valoradidional = valoradidional + valorcomplementos;

                                // The add-on sum is added once to both the unit price and the line
                                // total, not multiplied by quantity. For example, a unit price of
                                // 10,00, a quantity of 2 and a total of 20,00, with add-ons worth
                                // 3,00, become 13 and 23.
                                precovendatotalcomanda = (decimal.Parse(precovendatotalcomanda) + valoradidional).ToString();
                                precovendacomanda = (decimal.Parse(precovendacomanda) + valoradidional).ToString();

                            }
                        }
                    }

                    // SQL text form: thousands dots are removed, then the comma becomes a dot. For
                    // example, "1.234,56" becomes "1234.56" and "23,00" becomes "23.00". A value
                    // already written with a dot as its decimal point loses that point, so these
                    // inputs are expected in comma-decimal form.
                    string precototalTratado = Convert.ToString(precovendatotalcomanda);
                    precototalTratado = precototalTratado.Replace(".", "");
                    precototalTratado = precototalTratado.Replace(',', '.');

                    string quantidadetratado = Convert.ToString(quantidadeproduto);
                    quantidadetratado = quantidadetratado.Replace(".", "");
                    quantidadetratado = quantidadetratado.Replace(',', '.');

                    string precovendaitemtratado = Convert.ToString(precovendacomanda);
                    precovendaitemtratado = precovendaitemtratado.Replace(".", "");
                    precovendaitemtratado = precovendaitemtratado.Replace(',', '.');

                    // precoCusto is first turned back into text with the current culture, so under
                    // a comma-decimal culture 4,50 becomes "4,50" and then "4.50".
                    string precocustotratado = Convert.ToString(precoCusto);
                    precocustotratado = precocustotratado.Replace(".", "");
                    precocustotratado = precocustotratado.Replace(',', '.');

                    // Convert.ToDecimal uses the current culture; the invariant F4 form used in
                    // the INSERT always has a dot and four places, for example 2,5 becomes
                    // "2.5000".
                    decimal qtd = Convert.ToDecimal(quantidadeproduto);
                    qtd.ToString("F4", CultureInfo.CurrentCulture);
                    qtd.ToString("F4", CultureInfo.InvariantCulture);

                    conn.desconectar();
                    conn.conectar();
                    // Each item row carries the header key, the item number, the current sequence,
                    // the note, the add-on text and the waiter code. The database sets
                    // DataHoraLancamento to its own clock.
                    comando.CommandText = "INSERT INTO ComandaD(CodComandaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, Promocao, PrecoCusto, Sequencia, ObservacaoItem, DataHoraLancamento, Complemento, CodVendedor) VALUES ( @CodComandaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @Promocao, @PrecoCusto, @Sequencia, @ObservacaoItem, getdate(), @Complemento, @CodVendedor)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodComandaC", codigocomanda.ToString());
                    comando.Parameters.AddWithValue("@CodProduto", codigoproduto);
                    comando.Parameters.AddWithValue("@NomeProduto", campo.buscaCampoTabela("Descricao", "Produto", codigoproduto));
                    comando.Parameters.AddWithValue("@Quantidade", qtd.ToString("F4", CultureInfo.InvariantCulture));
                    comando.Parameters.AddWithValue("@PrecoVenda", precovendaitemtratado);
                    comando.Parameters.AddWithValue("@Unidade", unidadeproduto);
                    comando.Parameters.AddWithValue("@Iten", itencomanda.ToString());
                    comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                    comando.Parameters.AddWithValue("@PrecoTotal", precototalTratado);
                    // lblPromocao.Text is stored as-is, so the promotion flag is whatever the
                    // label shows at insert time.
                    comando.Parameters.AddWithValue("@Promocao", lblPromocao.Text);
                    comando.Parameters.AddWithValue("@PrecoCusto", precocustotratado);
                    comando.Parameters.AddWithValue("@Sequencia", txbSequencia.Text);
                    comando.Parameters.AddWithValue("@ObservacaoItem", observacaoitem);
                    comando.Parameters.AddWithValue("@Complemento", complementos);
                    comando.Parameters.AddWithValue("@CodVendedor", codigoVendedorGarcom.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                    // One ComandaComplemento row per chosen add-on, linked to the same header key,
                    // product and item number as the ComandaD row. Quantities and totals go
                    // through the same dot-strip, comma-to-dot conversion, for example "1,000"
                    // becomes "1.000".
                    for (int i = 0; i < listaComplementos.Count; i++)
                    {
                        string qtdcomplemento = listaComplementos[i].quantidade;
                        qtdcomplemento = qtdcomplemento.Replace(".", "");
                        qtdcomplemento = qtdcomplemento.Replace(',', '.');

                        string valorcomplemento = listaComplementos[i].precototal;
                        valorcomplemento = valorcomplemento.Replace(".", "");
                        valorcomplemento = valorcomplemento.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "insert into ComandaComplemento (CodComandaC, CodComplementoProduto, NomeComplemento, Quantidade, PrecoTotal, CodProduto, Item) values (@CodComandaC, @CodComplementoProduto, @NomeComplemento, @Quantidade, @PrecoTotal, @CodProduto, @Item)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda.ToString());
                        comando.Parameters.AddWithValue("@CodComplementoProduto", listaComplementos[i].codcomplemento);
                        comando.Parameters.AddWithValue("@NomeComplemento", listaComplementos[i].nomecomplemento);
                        comando.Parameters.AddWithValue("@Quantidade", qtdcomplemento);
                        comando.Parameters.AddWithValue("@PrecoTotal", valorcomplemento);
                        comando.Parameters.AddWithValue("@CodProduto", codigoproduto);
                        comando.Parameters.AddWithValue("@Item", itencomanda.ToString());
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                    }

                    // itenrodape counts items inserted in this form session and is shown as the
                    // item count; CancelaIten does not decrease it.
                    itenrodape = itenrodape + 1;

                    lblQuantidade.Text = Convert.ToString(itenrodape);
                    iten = iten + 1;

                    // The refresh follows the inserts so that the grid, which CancelaIten and the
                    // empty-grid check depend on, includes the new item.
                    buscaComanda();

                }

                // Sends "0" when acrescentaTaxa is false; otherwise it sends the charge box text,
                // converted as above, for example "5,00" becomes "5.00".
                string taxaservico = "0";
                if (acrescentaTaxa == true)
                {
                    taxaservico = txbTaxaServicoEntrega.Text;
                    taxaservico = taxaservico.Replace(".", "");
                    taxaservico = taxaservico.Replace(',', '.');
                }

                conn.desconectar();
                conn.conectar();
                // The header is found by order number, status O and company, not by codigocomanda,
                // so this runs on every call that gets past the checks, even when the product
                // lookup found nothing.
                comando.CommandText = "update ComandaC set Sequencia = @Sequencia, Taxa = @Taxa where NumeroComanda = @NumeroComanda and Situacao = 'O' and CodEmp = @CodEmp";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Sequencia", txbSequencia.Text);
                comando.Parameters.AddWithValue("@Taxa", taxaservico);
                comando.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
                comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                comando.ExecuteNonQuery();
                comando.Parameters.Clear();
                conn.desconectar();

            }
            catch (Exception ex)
            {
                // Any database or parse error inside the try block is only shown as a message, and
                // execution continues into the reset below.
                MessageBox.Show(ex.Message);
            }

            conn.desconectar();

            txbCodProduto.Text = "";
            // Resets to a quantity of one in the three-decimal comma format that the quantity box
            // uses. The price box is disabled again until a product is picked.
            txbQuantidade.Text = "1,000";
            txbPrecoVenda.Text = "";
            txbPrecoVenda.Enabled = false;
            txbNomeProduto.Text = "";
            txbPrecoVendaTotal.Text = "";
            txbBuscaProduto.Focus();
        }

        /// <summary>
        /// Enter in the quantity box recalculates the line total; leaving the box does the same
        /// through txbQuantidade_Leave.
        /// </summary>
        private void txbQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Quantidade();
            }
        }

        /// <summary>
        /// Recalculates the line total from the quantity and unit price. An empty quantity just
        /// moves the focus, and a quantity of zero or less is refused. An empty price is filled
        /// with "0,00", so the total becomes 0,00. For example, 3 × 4,50 shows 13,50. Non-numeric
        /// text makes decimal.Parse throw here, since nothing in this method catches it.
        /// </summary>
        void Quantidade()
        {
            if (txbQuantidade.Text == "")
            {
                txbNomeProduto.Focus();
                return;
            }

            if (decimal.Parse(txbQuantidade.Text) <= 0)
            {
                MessageBox.Show("Quantidade não pode ser igual a zero!");
                txbQuantidade.Focus();
                return;
            }

            if (txbPrecoVenda.Text == "")
            {
                txbPrecoVenda.Text = "0,00";
            }

            decimal quantidade = decimal.Parse(txbQuantidade.Text);
            decimal preco = decimal.Parse(txbPrecoVenda.Text);
            decimal total = quantidade * preco;
            txbPrecoVendaTotal.Text = total.ToString("N2");
        }

        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            Quantidade();
        }

        /// <summary>
        /// Removes one item from the open order, chosen by its item number. It refuses when the
        /// grid holds a single row, so an order can't be emptied this way, and shows a message when
        /// the grid is empty.
        /// </summary>
        void CancelaIten()
        {
            if (dgvProduto.Rows.Count > 0)
            {
                if (dgvProduto.Rows.Count == 1)
                {
                    MessageBox.Show("Não pode cancelar o iten, caso necessário, deve ser excluido para liberar a comanda/mesa");
                    return;
                }
                // The dialog's answer is read back from Principal.parametros.itencancelar after it
                // closes, and Convert.ToInt32 requires it to be numeric.
                Principal.CancelaIten c = new Principal.CancelaIten();
                c.ShowDialog();

                int itemCancelar = Convert.ToInt32(Principal.parametros.itencancelar);

                string preco = "";
                string codpro = "";
                string sequencia = "";

                // Reads columns 0, 1, 5 and 9 of the row whose first column equals the chosen
                // number. If several rows match, the last one wins. If none match, codpro stays
                // empty and nothing is deleted.
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {
                    if (dgvProduto.Rows[i].Cells[0].Value.ToString() == itemCancelar.ToString())
                    {
                        preco = dgvProduto.Rows[i].Cells[5].Value.ToString();
                        codpro = dgvProduto.Rows[i].Cells[1].Value.ToString();
                        sequencia = dgvProduto.Rows[i].Cells[9].Value.ToString();
                    }
                }

                if (codpro != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    // Deletes by header number, status O, item number and company. The subquery
                    // uses "=", so it has to return at most one row; with more than one, SQL
                    // Server raises an error.
                    comando.CommandText = "delete from comandad where Codigo = (SELECT d.Codigo " +
                        " FROM ComandaD as D inner join ComandaC as C on d.CodComandaC = c.codigo WHERE c.numerocomanda  = @NumeroComanda and c.Situacao = 'O' and d.Iten = @Iten and c.CodEmp = @CodEmp)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
                    comando.Parameters.AddWithValue("@Iten", itemCancelar.ToString());
                    comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                    valortotalvenda = 0;

                    // A cancellation is sent to the print point only when that parameter is "S"
                    // and the row's sequence differs from the sequence currently in txbSequencia.
                    if (imprimecancelamentopontoimpressao == "S")
                    {
                        if (sequencia != txbSequencia.Text)
                            pontoImpressaoCancelamento(codpro, preco, sequencia);
                    }

                    // The grid is reloaded after the delete so its row count, used by the
                    // single-row check and by insereProduto's empty-grid test, matches the
                    // database.
                    buscaComanda();
                }
            }
            else
            {
                MessageBox.Show("Deve ter pelo menos um item para ser excluido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbNomeProduto.Focus();
                return;
            }
        }
    }
}
