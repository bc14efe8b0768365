/*
 * Loads and edits electronic invoices (NFe) in a Windows Forms screen backed by SQL Server and the
 * ACBrLib NFe component. The constructor builds the controls and the ACBrNFe instance, and it can
 * receive an invoice number to open. EmissaoNFE_Load then sets the default field values and reads
 * the dynamic parameters that change the layout. It also reads the company row into the emitter
 * fields, and it stops with a message when the company does not issue NFe. When issuing is
 * enabled, it opens the given invoice first and then checks for pending invoices to show the
 * warning button.
 */
using ACBrLib.NFe;
using Microsoft.Win32;
using Newtonsoft.Json;
using Principal.Classes;
using Centralizador.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Principal.Classes.DocumentosEletronicos;

namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Created in the constructor right after InitializeComponent, so it is null only while the
        /// controls are being built.
        /// </summary>
        ACBrNFe ACBrNFe;

        /// <summary>
        /// These controls, print documents and grid columns are used by the handlers after
        /// InitializeComponent runs in the constructor.
        /// </summary>
        private System.Drawing.Printing.PrintDocument ImpressaoChequeVista;
        private System.Drawing.Printing.PrintDocument ImpressaoVendaVista;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Drawing.Printing.PrintDocument ImpressaoChequePrazo;
        private System.Drawing.Printing.PrintDocument ImpressaoCrediario;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// Read-only here; the number shown comes from loading an invoice, not from the Empresa
        /// counter.
        /// </summary>
        private System.Windows.Forms.TextBox txbNumeroNota;
        /// <summary>
        /// Receives the invoice number passed to the constructor just before buscaNotaTudo runs, so
        /// that lookup can read it from this box.
        /// </summary>
        private System.Windows.Forms.TextBox txbCodigo;
        private txtData txbDataAtual;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Drawing.Printing.PrintDocument ImpressaoCartao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.Label lblCliFor;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabDadosNFE;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.TabPage tabDadosAdicionais;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnEnviar;
        /// <summary>
        /// Load sets its Text to "NORMAL", and when NFe is enabled it later forces SelectedIndex 0,
        /// so the item list decides the final default.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFinalidade;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// txtValor boxes hold comma-decimal text such as "0,00", the format Load uses for their
        /// defaults.
        /// </summary>
        private txtValor txbOutrasDespesas;
        private txtValor txbDesconto;
        private txtData txbContribuinteICMS;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbCSTPISCOFINS;
        private System.Windows.Forms.ComboBox cmbCSOSN;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.Button btnInserir;
        private txtValor txbPrecoVendaTotal;
        private txtValor txbICMSST;
        private txtValor txbIPI;
        private txtValor txbICMS;
        private txtValor txbPrecoVenda;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txbCFOP;
        private System.Windows.Forms.Label label4;
        private txtData txbNCM;
        private System.Windows.Forms.TextBox txbDescricaoCFOP;
        private System.Windows.Forms.Label label18;
        private txtQtd txbQuantidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbCodProduto;
        private System.Windows.Forms.DataGridView dgvProduto;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage tabPagamento;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txbNomeTipoNotaFiscal;
        private System.Windows.Forms.TextBox txbCodTipoNotaFiscal;
        /// <summary>
        /// Set to its first item in Load, and only when NFe issuing is enabled.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDestinoOperacao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbEstado;
        private System.Windows.Forms.TextBox txbBairro;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txbCidade;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txbEndereco;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txbRG;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txbCPF;
        private System.Windows.Forms.Label label46;
        private txtValor txbIVA;
        private System.Windows.Forms.Label label52;
        private txtValor txbRedICMSST;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbCSTIPI;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txbCodTipoContribuinte;
        private System.Windows.Forms.TextBox txbNomeTipoContribuinte;
        private System.Windows.Forms.ToolStripMenuItem abaDadosNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abaProdutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abaDadosAdicionaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abaPagamentoToolStripMenuItem;
        private System.Windows.Forms.Button btnGravarNota;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbNaturezaOperacao;
        private System.Windows.Forms.TextBox txbChaveNFE;
        private System.Windows.Forms.Label lblCodNotaFiscalC;
        private System.Windows.Forms.TextBox txbNumeroEndereco;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txbCEP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txbEmail;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblIBGE;
        private System.Windows.Forms.Label lblFisicaJuridica;
        private System.Windows.Forms.Label txbStatusNFe;
        private System.Windows.Forms.TextBox txbTotalTributosNacionais;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txbTotalTributosEstaduais;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ToolStripMenuItem enviarNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimirNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.DataGridView dgvPagamento;
        private System.Windows.Forms.Label lblDiferenca;
        private System.Windows.Forms.Label lblTotalPagamento;
        private System.Windows.Forms.Label lblTotalNotaPagamento;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Button btnInserirPagamento;
        private System.Windows.Forms.Label label44;
        private txtValor txbValorPagamento;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbIndPagamento;
        private System.Windows.Forms.Label label39;
        /// <summary>
        /// Load preselects an entry by setting Text to "Dinheiro"; this only matches if the list
        /// contains that exact text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMeioPagamento;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ToolStripMenuItem enviarEmailToolStripMenuItem;
        private System.Windows.Forms.Button btnEnviarEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cod;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeiodePagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn IndPagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataVencimento;
        private System.Windows.Forms.ToolStripMenuItem consultaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disponibilidadeSEFAZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultarChaveNFeToolStripMenuItem;
        /// <summary>
        /// Gets a link in Load covering the first 199 characters of its text, with the query
        /// address stored as the link data.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkConsultaChaveResumida;
        private System.Windows.Forms.LinkLabel linkConsultaDisponibilidadeSefaz;
        private System.Windows.Forms.TabPage tabReferencia;
        private System.Windows.Forms.DataGridView dgvChaveReferenciada;
        private System.Windows.Forms.Button btnInserirChave;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.DataGridViewTextBoxColumn Indice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Chave;
        private System.Windows.Forms.Label lblValorIPIDevolvido;
        private txtValor txbValorIPIDevolvido;
        private txtValor txbPercentualIPIDevolvido;
        private System.Windows.Forms.Label lblPercentualIPIDevolvido;
        private System.Windows.Forms.TextBox txbChaveReferenciada;
        private System.Windows.Forms.TextBox txbObervacao;
        private System.Windows.Forms.ToolStripMenuItem cartaDeCorreçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enviarCartaDeCorreçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inutilizarNFeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inutilizarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimirCartaDeCorreçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enviarEmailCartaDeCorreçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolExportarXML;
        private System.Windows.Forms.TabPage tabTransportadora;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioSEM;
        private System.Windows.Forms.RadioButton radioDES;
        private System.Windows.Forms.RadioButton radioREM;
        private System.Windows.Forms.RadioButton radioTER;
        private System.Windows.Forms.RadioButton radioFOB;
        private System.Windows.Forms.RadioButton radioCIF;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txbPlacaTranportadora;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txbNomeTransportadora;
        private System.Windows.Forms.TextBox txbCodTransportadora;
        private System.Windows.Forms.ComboBox cmbUFTransportadora;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txbEspecieTransportadora;
        /// <summary>
        /// The transport quantity, weights and volume count default to "0" in Load, and the freight
        /// value defaults to "0,00".
        /// </summary>
        private txtQtd txbQuantidadeTransportadora;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label63;
        private txtValor txbPesoLiquidoTransportadora;
        private System.Windows.Forms.Label label62;
        private txtValor txbPesoBrutoTransportadora;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox txbMarcaTransportadora;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txbCidadeTransportadora;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txbEnderecoTransportadora;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox txbRGTransportadora;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txbCPFTransportadora;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox txbUFTransportadora;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private txtInteiro txbNumeroVolumeTransportadora;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.ToolStripButton toolExcluirNfe;
        private System.Windows.Forms.RadioButton radioFornecedor;
        private System.Windows.Forms.RadioButton radioCliente;
        private System.Windows.Forms.Label lblClienteFornecedor;
        private System.Windows.Forms.ToolStripMenuItem imprimirModoEtiquetaToolStripMenuItem;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox lblTotalNota;
        private System.Windows.Forms.TextBox lblTotalProduto;
        private txtValor lblQuantidade;
        private txtValor lblBaseICMSST;
        private txtValor lblBaseICMS;
        private txtValor lblQntEntrada;
        private txtValor lblValorIPI;
        private txtValor lblValorICMSST;
        private txtValor lblValorICMS;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.Button btnPrevia;
        private System.Windows.Forms.MaskedTextBox txbHoraSaidaNFe;
        private System.Windows.Forms.ToolStripMenuItem importarXMLToolStripMenuItem;
        private System.Windows.Forms.TextBox txbBuscaProduto;
        /// <summary>
        /// Shown only when buscaNotasPendentes finds at least one pending invoice for the current
        /// company.
        /// </summary>
        private System.Windows.Forms.Button btnNFEPendente;
        private txtData txbDataSaida;
        private txtData datePagamento;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioEntrada;
        private System.Windows.Forms.RadioButton radioSaida;
        private System.Windows.Forms.Label lblPedidoXPed;
        /// <summary>
        /// Shown together with lblPedidoXPed only when the INFORMA_NUMERO_PEDIDO_XPED parameter is
        /// "S".
        /// </summary>
        private System.Windows.Forms.TextBox txbNumeroPedidoXPed;
        private System.Windows.Forms.ToolStripMenuItem informaçõesDoCertificadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportarXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private Principal.Classes_TextBox.txtValor3CasasDecimais txbRedICMS;
        private PanelPersonalizado panelPersonalizado19;
        private PanelPersonalizado panelPersonalizado21;
        private System.Windows.Forms.Label label28;
        private PanelPersonalizado panelPersonalizado1;
        private PanelPersonalizado panelPersonalizado2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ToolStripMenuItem selecionarCertificadoToolStripMenuItem;
        private PanelPersonalizado panelPersonalizado3;
        private PanelPersonalizado panelPersonalizado4;
        private System.Windows.Forms.Panel panel2;
        private PanelPersonalizado panelPersonalizado5;
        private PanelPersonalizado panelPersonalizado6;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnPDF;
        /// <summary>
        /// Bound in Load to a list of TipoOrigem with codes 0 to 8, where ValueMember gives the
        /// numeric code.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOrigem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Itens;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodProd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Un;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSOSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ICMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn red_ICMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ICMSST;
        private System.Windows.Forms.DataGridViewTextBoxColumn Red_ICMSST;
        private System.Windows.Forms.DataGridViewTextBoxColumn _IVA;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSTPisCofins;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSTIPI;
        private System.Windows.Forms.DataGridViewTextBoxColumn _IPI;
        private System.Windows.Forms.DataGridViewTextBoxColumn NCM;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFOP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescricaoCFOP;
        private System.Windows.Forms.DataGridViewTextBoxColumn BICMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn VLICMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn BICMSST;
        private System.Windows.Forms.DataGridViewTextBoxColumn VLICMSST;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImpEstadual;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImpNacional;
        private System.Windows.Forms.DataGridViewTextBoxColumn CEST;
        private System.Windows.Forms.DataGridViewTextBoxColumn EAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlIPIDEVOL;
        private System.Windows.Forms.DataGridViewTextBoxColumn PerIPIDevolvido;
        private System.Windows.Forms.DataGridViewTextBoxColumn VLIPI;
        private System.Windows.Forms.DataGridViewTextBoxColumn Origem;
        private System.Windows.Forms.DataGridViewTextBoxColumn BaseIPI;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSTIBSCBS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClassTributaria;
        private System.Windows.Forms.DataGridViewTextBoxColumn AliquotaDiferido;
        private System.Windows.Forms.GroupBox groupBox4;
        private Principal.Classes_TextBox.txtValor3CasasDecimais txbDiferido;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ToolStripMenuItem gerarXMLToolStripMenuItem;
        private txtValor txbValorFrete;
        private System.Windows.Forms.Label label27;

        /// <summary>
        /// Database helper that Load opens and closes around each query with conectar and
        /// desconectar.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Its Connection is assigned in Load only when the company issues NFe, so it stays
        /// unconnected on the path that closes the form.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Reads a named setting per company and group, and falls back to the default value passed
        /// as the last argument.
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        DocumentosEletronicos doc = new DocumentosEletronicos();

        /// <summary>
        /// Replaced on every buscaNotasPendentes call, and its Count drives the pending-invoice
        /// button.
        /// </summary>
        List<DocumentosEletronicos.listagemNota> listaNotas = new List<DocumentosEletronicos.listagemNota>();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        public int codigo = 0;
        int indice = 0;
        decimal valortotalnota = 0;
        decimal totalprodutos = 0;
        /// <summary>
        /// Filled from Empresa.ObservacaoNotaFiscal in Load and left empty when no company row is
        /// found.
        /// </summary>
        string observacaopadraonotafiscal = "";


        decimal quantidade = 0;
        decimal valorvenda = 0;
        int codigopagamento = 0;
        int iten = 1;
        decimal qtdentrada = 0;
        int itenrodape = 0;
        int codigonota = 0;
        int numeronota = 0;
        /// <summary>
        /// The emitter fields below keep these initial values if the Empresa query returns no row.
        /// </summary>
        string cnpjemitente = "";
        /// <summary>
        /// Comes from isnull(ProximaNFE,0), so a NULL column becomes 0 instead of failing
        /// Convert.ToInt32.
        /// </summary>
        int proximanfeemitente = 0;
        /// <summary>
        /// "N" or an empty value makes Load show a message and close the form; any other value lets
        /// setup continue.
        /// </summary>
        string emitenfeempresa = "";
        string telefoneemitente = "";
        string ambienteemitente = "";
        int serieemitente = 0;

        string estadoEmitente = "";
        /// <summary>
        /// Holds the ALTERA_DESCRICAO_PRODUTO value; "S" enables editing the product name and "N"
        /// disables it.
        /// </summary>
        string pdAlteraDescricaoProduto = "";
        /// <summary>
        /// A non-empty value means the constructor received an invoice number for Load to open.
        /// </summary>
        string carregoucomnota = "";
        /// <summary>
        /// Set from the Empresa.Logo column in Load; it ends up empty when the logo is NULL or
        /// empty.
        /// </summary>
        string caminhologo = "";

        /// <summary>
        /// Holds TIPO_IMPRESSAO_NFE, which is "U" or "A" according to the parameter's own
        /// description, with "A" as the default.
        /// </summary>
        string pdTipoImpessaoDanfe = "";

        /// <summary>
        /// Environment.CurrentDirectory is the process working directory, so the file is looked up
        /// there and not necessarily next to the executable.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The optional argument defaults to "", which means no invoice is opened on load.
        /// </summary>
        public EmissaoNFE(string numeronotafiscal = "")
        {
            // Must run first, because the controls are null until the generated initialisation
            // creates them.
            InitializeComponent();
            ACBrNFe = new ACBrNFe("", "");
            // Only keeps the number here; the lookup waits until Load, after emission is confirmed
            // as enabled.
            if (numeronotafiscal != "")
            {
                carregoucomnota = numeronotafiscal;
            }
        }


        /// <summary>
        /// Setup order matters: defaults and parameters first, then the company row, then the
        /// emission check, and only after that loading the given invoice and the pending list.
        /// </summary>
        private void EmissaoNFE_Load(object sender, EventArgs e)
        {
            txbQuantidadeTransportadora.Text = "0";
            txbPesoBrutoTransportadora.Text = "0";
            txbPesoLiquidoTransportadora.Text = "0";
            txbNumeroVolumeTransportadora.Text = "0";
            txbValorFrete.Text = "0,00";
            // The outgoing direction, the customer mode and CIF freight are the defaults each time
            // the form opens.
            radioSaida.Checked = true;
            // ToShortDateString follows the current culture, so the date text matches the
            // machine's regional format.
            datePagamento.Text = DateTime.Now.ToShortDateString();
            // Each description starts with its own code, so the text shown in the combo also tells
            // the stored ValueMember.
            List<TipoOrigem> sq = new List<TipoOrigem>()
            {
            new TipoOrigem{Codigo=0,Descricao="0 - Nacional"},
            new TipoOrigem{Codigo=1,Descricao="1 - Estrangeira"},
            new TipoOrigem{Codigo=2,Descricao="2 - Estrangeira 2"},
            new TipoOrigem{Codigo=3,Descricao="3 - Nacional 3"},
            new TipoOrigem{Codigo=4,Descricao="4 - Nacional 4"},
            new TipoOrigem{Codigo=5,Descricao="5 - Nacional 5"},
            new TipoOrigem{Codigo=6,Descricao="6 - Estrangeira 6"},
            new TipoOrigem{Codigo=7,Descricao="7 - Estrangeira 7"},
            new TipoOrigem{Codigo=8,Descricao="8 - Nacional 8"},
            };

            // DataSource is set before DisplayMember and ValueMember, then SelectedIndex 0 picks
            // the item whose Codigo is 0.
            cmbOrigem.DataSource = sq;
            cmbOrigem.DisplayMember = "Descricao";
            cmbOrigem.ValueMember = "Codigo";
            cmbOrigem.DropDownWidth = 150;
            cmbOrigem.SelectedIndex = 0;
            radioCliente.Checked = true;
            radioCIF.Checked = true;
            // LinkLabel.Links.Add(start, length, data) marks a clickable range and attaches the
            // address as its LinkData.
            linkConsultaChaveResumida.Links.Add(0, 199, "http://www.nfe.fazenda.gov.br/PORTal/consultaRecaptcha.aspx?tipoConsulta=resumo&tipoConteudo=7PhJ+gAVw2g=&AspxAutoDetectCookieSupport=1");
            linkConsultaDisponibilidadeSefaz.Links.Add(0, 199, "https://www.nfe.fazenda.gov.br/portal/disponibilidade.aspx");
            cmbMeioPagamento.Text = "Dinheiro";
            cmbIndPagamento.Text = "Vista";
            // These labels are cleared so that the values filled in by a later invoice or customer
            // lookup do not mix with design-time text.
            lblIBGE.Text = "";
            lblCodNotaFiscalC.Text = "";
            lblFisicaJuridica.Text = "";
            txbCodigo.Focus();
            txbDesconto.Text = "0,00";
            txbOutrasDespesas.Text = "0,00";
            txbPercentualIPIDevolvido.Text = "0,00";
            txbValorIPIDevolvido.Text = "0,00";

            cmbFinalidade.Text = "NORMAL";

            // The arguments are the parameter name, the company code, the group, a description and
            // the default used when no value exists.
            pdAlteraDescricaoProduto = pd.buscaParametroDinamico("ALTERA_DESCRICAO_PRODUTO", parametros.CodEmpresa, "NOTA_FISCAL", "PERMITE ALTERAR A DESCRIÇÃO DO PRODUTO NA EMISSÃO DA NOTA FISCAL. S = SIM, N = NÃO. PADRÃO = N", "N");
            string pdInformaPedido = pd.buscaParametroDinamico("INFORMA_NUMERO_PEDIDO_XPED", parametros.CodEmpresa, "NOTA_FISCAL", "INFORMA O NÚMERO DO PEDIDO PARA SER ENVIADO NA TAG XPED. S=SIM N=NÃO. PADRÃO=N", "N");
            if (pdInformaPedido == "S")
            {
                txbNumeroPedidoXPed.Visible = true;
                lblPedidoXPed.Visible = true;
            }
            else
            {
                txbNumeroPedidoXPed.Visible = false;
                lblPedidoXPed.Visible = false;
            }

            // This setting is read with company code 0 rather than parametros.CodEmpresa, unlike
            // the two lookups above.
            pdTipoImpessaoDanfe = pd.buscaParametroDinamico("TIPO_IMPRESSAO_NFE", 0, "NOTA_FISCAL", "TIPO DE IMPRESSÃO DO DANFE DA NFE. U = UNIMAKE, A = ACBR. PADRÃO = A", "A");

            // Any value other than "S" or "N" leaves txbNomeProduto.Enabled as it already was.
            if (pdAlteraDescricaoProduto == "S") txbNomeProduto.Enabled = true;
            else if (pdAlteraDescricaoProduto == "N") txbNomeProduto.Enabled = false;

            //INICIO BUSCA CAMINHO DA LOGO

            conn.desconectar();
            // Parameterized query for the current company's logo; the connection comes from
            // conn.conectar().
            string comandoSql = "select Logo from Empresa where Codigo = @Codigo";

            SqlCommand cmd = new SqlCommand(comandoSql, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader drcliente = cmd.ExecuteReader();


            // Every returned row is read, so caminhologo reflects the last row.
            if (drcliente.HasRows)
            {
                while (drcliente.Read())
                {
                    // A NULL column reads as DBNull, whose ToString() is "", so a missing logo
                    // goes to the else branch.
                    if (drcliente["Logo"].ToString() != "")
                    {
                        // The cast expects the column to be binary, and a non-binary value would
                        // throw InvalidCastException.
                        byte[] img = (byte[])(drcliente["Logo"]);

                        using (MemoryStream mstream = new MemoryStream(img))
                        {
                            using (var imagem = new Bitmap(Image.FromStream(mstream)))
                            {
                            }

                            caminhologo = @"C:\ObvaNo\LOGOEMP.png";
                        }

                    }
                    else
                        caminhologo = "";
                }
            }

            conn.desconectar();
            //FIM BUSCA CAMINHO DA LOGO
            string comandoSqlEmp = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFE, Estado FROM Empresa WHERE Codigo = @Codigo";
            SqlCommand cmdEmp = new SqlCommand(comandoSqlEmp, conn.conectar());
            cmdEmp.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader drEmp = cmdEmp.ExecuteReader();

            // Only the first row is read; with no row, every emitter field keeps its initial
            // value.
            if (drEmp.Read())
            {
                // Strips mask characters, e.g. "(11)1234-5678" becomes "1112345678". Spaces are
                // not removed.
                telefoneemitente = drEmp["Telefone"].ToString();
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace("_", "");

                // Strips CNPJ punctuation, e.g. "12.345.678/0001-95" becomes "12345678000195".
                cnpjemitente = drEmp["Cnpj"].ToString();
                cnpjemitente = cnpjemitente.Replace(".", "");
                cnpjemitente = cnpjemitente.Replace("-", "");
                cnpjemitente = cnpjemitente.Replace("/", "");



                // Convert.ToInt32 throws FormatException if the column holds non-numeric text.
                proximanfeemitente = Convert.ToInt32(drEmp["ProximaNFE"].ToString());
                emitenfeempresa = drEmp["EmiteNFE"].ToString();

                serieemitente = Convert.ToInt32(drEmp["SerieNFe"].ToString());
                observacaopadraonotafiscal = drEmp["ObservacaoNotaFiscal"].ToString();
                ambienteemitente = drEmp["AmbienteNFE"].ToString();

                estadoEmitente = drEmp["Estado"].ToString();

            }

            // An empty value also covers the case with no company row, since emitenfeempresa then
            // keeps its "" default.
            if (emitenfeempresa == "N" || emitenfeempresa == "")
            {
                MessageBox.Show("Sistema não configurado para emissão de NFe!");
                // Closes the form; the else branch is the only place where the rest of the setup
                // runs, so none of it happens here.
                this.Close();
            }
            else
            {
                // These defaults are applied only when issuing is enabled, and they override the
                // "NORMAL" text set earlier on cmbFinalidade.
                cmbDestinoOperacao.SelectedIndex = 0;
                cmbFinalidade.SelectedIndex = 0;
                txbICMS.Text = "0,00";
                txbICMSST.Text = "0,00";
                txbIPI.Text = "0,00";
                txbDiferido.Text = "0,00";
                comando.Connection = conn.conectar();
                // A SqlException here shows its full text and the load goes on.
                try
                {
                    conn.conectar();
                }
                catch (SqlException erro)
                {
                    MessageBox.Show("Falha ao efetuar a conexão. Erro: " + erro);
                }

                tabDados.SelectedTab = tabDadosNFE;
                txbCodigo.Focus();

                // The connection is released before buscaNotaTudo and buscaNotasPendentes, which
                // do their own data access.
                conn.desconectar();

                // The requested invoice is loaded before the pending check, so the pending button
                // reflects the state after that load.
                if (carregoucomnota != "")
                {
                    txbCodigo.Text = carregoucomnota;
                    buscaNotaTudo();
                }
                buscaNotasPendentes();

            }


        }
        /// <summary>
        /// Fetches pending invoices for the current company through doc and turns the count into
        /// the visibility and text of btnNFEPendente.
        /// </summary>
        private void buscaNotasPendentes()
        {
            // Empties the previous list object before the variable is pointed at the newly
            // returned list.
            listaNotas.Clear();
            listaNotas = doc.buscaNFEPendente(parametros.CodEmpresa);

            if (listaNotas.Count > 0)
            {                
                btnNFEPendente.Visible = true;
                // With 3 pending invoices the button reads "Existem 3  notas pendentes!" followed
                // by a line break and the click prompt.
                btnNFEPendente.Text = "Existem " + listaNotas.Count.ToString() + "  notas pendentes! \nClique aqui para listar!";
            }
            else
            {
                btnNFEPendente.Visible = false;
            }
        }

        /// <summary>
        /// Escape closes the form and Return runs BuscarCliente; the two checks are independent, so
        /// each key triggers only its own action.
        /// </summary>
        private void txbCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                BuscarCliente();
            }
        }
    }
}
