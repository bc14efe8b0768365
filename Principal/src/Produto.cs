/*
 * Backs a product registration form that can open pre-filled from an incoming goods line. The
 * constructor copies the barcode, description, NCM, unit, unit value and supplier CFOP into the
 * form. From the first two digits of the CFOP it looks up a matching row in TributacaoC.
 * Produto_Load runs after the constructor and reads global and per-company parameters to set
 * defaults and show or hide whole groups of controls. It also reads the company's fiscal flags and
 * state from Empresa. Both methods share one Conexao instance and call desconectar, conectar and
 * desconectar again around each query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;
using Centralizador;
using Validações.Classes;
using System.Linq;
using Principal.Classes_TextBox;
using Principal.Classes.FamiliaProduto;
using Newtonsoft.Json;
using Principal.Cupom;
using System.Diagnostics;
using Principal.ADM;
using System.Net.Http;
using Principal.Classes.Formatar;
using System.Text.Json.Nodes;
using Debug = System.Diagnostics.Debug;
using Principal.Classes.Email;

namespace Principal
{
    public partial class Produto : Form
    {
        #region CONTROLES
        /// <summary>
        /// Form controls. The constructor and Produto_Load read and write them only after
        /// InitializeComponent has run.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.CheckBox chkInativo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.TabControl tabProduto;
        private System.Windows.Forms.TabPage tabGerais;
        private System.Windows.Forms.GroupBox groupDiferencaGelado;
        private System.Windows.Forms.CheckBox chkDiferenciaGelado;
        /// <summary>
        /// Produto_Load always clears the cold-price option, so this box starts disabled and
        /// holding "0,00" until the checkbox is used.
        /// </summary>
        private txtValor txbPrecoDiferenciaGelado;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txbDescricaoResumida;
        private System.Windows.Forms.GroupBox panelPromocao;
        private txtValor txbPrecoPromocao;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkPermiteDecimal;
        /// <summary>
        /// Despite the txb prefix this is a ComboBox. Its Text holds the unit passed to the
        /// constructor, or "UN" when none was passed.
        /// </summary>
        private System.Windows.Forms.ComboBox txbUnidade;
        private System.Windows.Forms.TextBox txbDescricao;
        private System.Windows.Forms.GroupBox groupBox1;
        private txtValor txbMargemPrazo;
        private System.Windows.Forms.Label lblMargemPrazo;
        private txtValor txbPrecoPrazo;
        private System.Windows.Forms.Label lblPrecoPrazo;
        private txtValor txbMargem;
        private System.Windows.Forms.Label label5;
        private txtValor txbPrecoVenda;
        private txtValor txbPrecoCusto;
        private System.Windows.Forms.Label lblPrecoVenda;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbCodSecao;
        private System.Windows.Forms.TextBox txbSecao;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Stays empty when the constructor receives the "SEM GTIN" barcode value.
        /// </summary>
        private txtInteiro txbEAN;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCadNCM;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txbCodTributacao;
        private System.Windows.Forms.TextBox txbNomeTributacao;
        private System.Windows.Forms.TextBox txbDescricaoNCM;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbNCM;
        private System.Windows.Forms.GroupBox panelBalanca;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbDescricaoBalanca;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioUnidade;
        private System.Windows.Forms.RadioButton radioPeso;
        private System.Windows.Forms.CheckBox chkProdutoBalanca;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Editable only when the ALTERA_CODIGO_BALANCA_MANUAL parameter is "S". Otherwise it keeps
        /// its designer state.
        /// </summary>
        private txtInteiro txbCodigoBal;
        private System.Windows.Forms.TabPage tabProdutoFornecedor;
        private System.Windows.Forms.DataGridView dgvProdutoFornecedor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodProdForn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodForne;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeFornecedor;
        private System.Windows.Forms.DataGridViewTextBoxColumn qtd;
        private System.Windows.Forms.Button btnExcluirProdutoFornecedor;
        private System.Windows.Forms.TabPage tabConsumer;
        private System.Windows.Forms.TextBox txbDescricaoConsumer;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkBotaoConsumer;
        private System.Windows.Forms.TextBox txbCodFabricante;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabContinuo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private txtInteiro txbDiasUsoContinuo;
        private System.Windows.Forms.CheckBox chkUsoContinuo;
        private System.Windows.Forms.TextBox txbProd;
        private System.Windows.Forms.Button btnCadFamilia;
        private System.Windows.Forms.Label lblFamilia;
        private System.Windows.Forms.TextBox txbCodFamilia;
        private System.Windows.Forms.TextBox txbNomeFamilia;
        private System.Windows.Forms.TextBox txbCodPromocao;
        private System.Windows.Forms.TabPage tabOutrasInformacoes;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txbDescricaoCompleta;
        private System.Windows.Forms.Button btnFamilia;
        private System.Windows.Forms.Button btnSecao;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Produto_Load fills this from CST_PIS_COFINS_SAIDA_PADRAO. Its default is an empty
        /// string, so the combo can start blank.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCSTPISCOFINS;
        private System.Windows.Forms.LinkLabel linkVideoTutorial;
        private System.Windows.Forms.Label lblInformacoesSefaz;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Holds the supplier CFOP. The constructor reads its first two characters to choose a tax
        /// classification.
        /// </summary>
        private System.Windows.Forms.TextBox txbCFOPFornecedor;
        private System.Windows.Forms.ToolStripStatusLabel toolUsuariodata;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label14;
        private txtValor txbEstoqueMaximo;
        private txtValor txbEstoqueMinimo;
        private System.Windows.Forms.TabPage tabImagem;
        private System.Windows.Forms.Button btnBaixarImagem;
        private System.Windows.Forms.TextBox txbLinkImagem;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.PictureBox picImagemProduto;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txbCodPontoImpressao;
        private System.Windows.Forms.TextBox txbNomePontoImpressao;
        private System.Windows.Forms.TabPage tabSupermercados;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txbCodVasilhame;
        private System.Windows.Forms.TextBox txbNomeVasilhame;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txbMediaVendas;
        private System.Windows.Forms.Label lblAtualizaPrecosEmpresas;
        private System.Windows.Forms.Label label35;
        private txtQtd txbQuantidadeEmbalagem;
        private System.Windows.Forms.TabPage tabEAN;
        private System.Windows.Forms.DataGridView dgvEAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn EAN;
        private System.Windows.Forms.Button btnLimparImagem;
        private System.Windows.Forms.CheckBox chkEnviaForcaVendas;
        private Principal.Classes_TextBox.txtDataBranco txbDataFinalPromocao;
        private Principal.Classes_TextBox.txtDataBranco txbDataInicialPromocao;
        private System.Windows.Forms.Label lblEstoqueCongelado;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dgvDescontoAcrescimo;
        private System.Windows.Forms.Panel panel4;
        private MetroFramework.Controls.MetroComboBox cmbFormaPagamento;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValorAD;
        private txtValor txbValorAcrescimoDesconto;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox groupANP;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txbDescricaoProdutoANP;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txbCodProdutoANP;
        private System.Windows.Forms.ComboBox cmbTipoProduto;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txbCEST;
        /// <summary>
        /// Disabled when the form is opened for a goods entry, so the stock quantity cannot be
        /// typed in that flow.
        /// </summary>
        private txtQtd txbEstoque;
        private System.Windows.Forms.ToolStripButton toolInformacoes;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txbUsuarioUltimaEntrada;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txbCustoUltimaEntrada;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txbFornecedorUltimaEntrada;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txbDataUltimaEntrada;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem oPÇÕESToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtosemPromocaoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preçosPorEmpresaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estoquePorEmpresaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entradasPorProdutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acertarEstoqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validadeToolStripMenuItem;
        private System.Windows.Forms.Label label47;
        private txtInteiro txbDiasValidade;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox cmbMultiplo;
        private txtValor txbDescontoMultiplo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ToolStripMenuItem extratoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicarProdutoToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txbPrateleira;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txbCorredor;
        private System.Windows.Forms.Label lblNCMValido;
        private System.Windows.Forms.Button btnSugestaoPreco;
        private System.Windows.Forms.RichTextBox rtbLog;
        private txtValor txbMargemRealVendaPrazo;
        private System.Windows.Forms.Label lblMargemRealPrazo;
        private txtValor txbMargemRealVenda;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnAdicionarComputador;
        private System.Windows.Forms.TabPage tabTributacao;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txbCodClassTrib;
        private System.Windows.Forms.TextBox txbDescricaoClassTrib;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txbCodCSTIBSCBS;
        private System.Windows.Forms.TextBox txbDescricaoCSTIBSCBS;
        private System.Windows.Forms.CheckBox chkImprimirFicha;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region VARIÁVEIS
        /// <summary>
        /// Public, so code outside the form can read or set it.
        /// </summary>
        public string valor;
        /// <summary>
        /// Shared by the constructor and Produto_Load. Each query first calls desconectar, then
        /// opens through conectar, then calls desconectar when it is done.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Produto_Load attaches this command to a connection so later code can reuse it.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        DocumentosEletronicos documento = new DocumentosEletronicos();
        Principal.Anuncios.EditarAnuncio edit = new Principal.Anuncios.EditarAnuncio();
        SugestaoPreco sug = new SugestaoPreco();
        List<Aplicacoes.SelecionaCategoriaProduto.categorias> listaProdutosCategoria = new List<Aplicacoes.SelecionaCategoriaProduto.categorias>();
        /// <summary>
        /// Result holder for SugestaoPreco, created empty along with the form.
        /// </summary>
        SugestaoPreco.ResultadoPrecoVenda r = new SugestaoPreco.ResultadoPrecoVenda();
        BuscaParametros parametro = new BuscaParametros();
        string pdPermiteDuplicarDescricao = "";
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        string atualizaprecosoutrasempresas = "";
        /// <summary>
        /// Stays "N" unless the company row has "S" in EmiteSAT, EmiteNFE or EmiteNFCE.
        /// </summary>
        string emiteFiscal = "N";
        string pdUtilizaForcaVendas = "";
        /// <summary>
        /// Starts at 0 for a new form. No shown code changes it.
        /// </summary>
        int codigoproduto = 0;
        /// <summary>
        /// Set only in the constructor. Produto_Load uses it for every per-company parameter lookup
        /// and for the Empresa query.
        /// </summary>
        int codigoempresa;
        /// <summary>
        /// Stored as "S"/"N" text rather than a bool. Produto_Load compares it as a string both
        /// when renaming labels and when hiding the term-price controls.
        /// </summary>
        string precovendaprazo = "N";
        string buscaNCMEAN = "";
        string ncmAtual = "";
        string codTributacaoAtual = "";
        string cstPisCofinsAtual = "";
        string obrigaDadosFiscais = "";
        string pdSecaoPadrao = "";
        string cstpiscofinspadrao = "";
        string datainiciopromocao = "";
        string datafimpromocao = "";
        string precopromocao = "";
        /// <summary>
        /// The path is built from Environment.CurrentDirectory, so the INI file read depends on the
        /// process working directory, not on where the executable lives.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        string Servidor = "";
        string pdAgendamentoEtiqueta = "";
        int linhaprodutofornecedor = 0;
        string pdMostrarCodigoProdutoCadastro = "";
        string estadoEmpresa = "";
        string pdBuscaSugestaoFiscalIA = "";
        /// <summary>
        /// Float field initialised to zero.
        /// </summary>
        float margemPadraoSecao = 0.00f;
        /// <summary>
        /// Copied from the constructor argument. When true, the stock box is disabled.
        /// </summary>
        bool entradaMercadoria = false;
        string pdPermiteMultiplasCategorias = "";
        string pdAlteraCodigoBalancaManual = "";
        #endregion
        /// <summary>
        /// Pre-fills the form from an incoming product line; valorunitario becomes the cost, sale
        /// and term prices alike. Produto_Load still runs afterwards and must not overwrite these
        /// values.
        /// </summary>
        public Produto(string codigobarras, string nomeproduto, string ncm, string unidade, decimal valorunitario, string cfopfornecedor, int codigoempresa, bool entradaMercadoria)
        {
            // Must run before any control is touched, because every assignment below writes to
            // controls it creates.
            InitializeComponent();
            // Stored before Produto_Load runs, since every parameter lookup there depends on it.
            this.codigoempresa = codigoempresa;
            // "SEM GTIN" is treated as "no barcode", so txbEAN stays empty instead of holding that
            // text.
            if (codigobarras != "SEM GTIN") txbEAN.Text = codigobarras;
            txbDescricao.Text = nomeproduto;
            txbNCM.Text = ncm;
            txbUnidade.Text = unidade;
            // Formats the value with "N2" in the current culture, giving two decimals. For
            // example, 12.5 becomes "12,50" under a comma-decimal culture.
            txbPrecoCusto.Text = valorunitario.ToString("N2");
            // The sale and term prices start equal to the cost, so the initial margin is zero
            // until the user changes them.
            txbPrecoVenda.Text = valorunitario.ToString("N2");
            txbPrecoPrazo.Text = valorunitario.ToString("N2");
            txbCFOPFornecedor.Text = cfopfornecedor;
            // The tax lookup runs only when a supplier CFOP was passed. Substring(0, 2) below
            // needs at least two characters, and shorter text would throw
            // ArgumentOutOfRangeException.
            if (txbCFOPFornecedor.Text != "")
            {
                string cfop = txbCFOPFornecedor.Text;
                // Maps the CFOP prefix to a search code. For example, "6102" has prefix "61" and
                // becomes "5102", while "6403" has prefix "64" and becomes "5405".
                switch (cfop.Substring(0, 2))
                {
                    case "51":
                    case "61":
                        cfop = "5102";
                        break;
                    case "54":
                    case "63":
                    case "64":
                        cfop = "5405";
                        break;
                    // For any other prefix the search text is empty, so the LIKE pattern becomes
                    // "%%". That pattern would match every row, so no row is taken as the suggestion.
                    default:
                        cfop = "";
                        break;
                }
                // Same connection pattern as in Produto_Load. The connection is released before a
                // fresh one is handed to the command.
                conn.desconectar();
                string cst = "select Codigo, Descricao from TributacaoC where Descricao like @descricao";
                SqlCommand abrir = new SqlCommand(cst, conn.conectar());
                // Wraps the code in wildcards so it matches anywhere in Descricao. "5102" searches
                // for "%5102%".
                abrir.Parameters.AddWithValue("@descricao", "%" + cfop + "%");
                conn.conectar();
                SqlDataReader retorno = abrir.ExecuteReader();
                // Takes only the first returned row. Without an ORDER BY, which row comes first
                // among several matches is not defined by SQL Server.
                if (cfop != "" && retorno.HasRows)
                {
                    retorno.Read();
                    // The code and description go into the tax fields. If no row matches, both
                    // keep whatever text they already had.
                    txbCodTributacao.Text = retorno["Codigo"].ToString();
                    txbNomeTributacao.Text = retorno["Descricao"].ToString();
                }
                conn.desconectar();
            }
            // Set after the tax lookup but before the stock box is disabled at the end of the
            // constructor.
            this.entradaMercadoria = entradaMercadoria;
            // nomeproduto is a string and may be null. In that case the short description is left
            // as it is.
            if (nomeproduto != null)
            {
                string desc = nomeproduto;
                int tam = desc.Length;
                // Keeps only the first 21 characters. A 30-character name gives remove = 9, and
                // Remove(21, 9) leaves characters 0 through 20.
                if (tam > 21)
                {
                    int remove = tam - 21;
                    desc = desc.Remove(21, remove);
                }
                txbDescricaoResumida.Text = desc;
            }
            // Disabling is one-way here. Nothing in the shown code enables the box again.
            if (entradaMercadoria) txbEstoque.Enabled = false;
        }

        /// <summary>
        /// Applies company and global settings to the form's fields and visibility. The constructor
        /// runs before this, so defaults set here must not overwrite values it filled in, such as
        /// the unit.
        /// </summary>
        private void Produto_Load(object sender, EventArgs e)
        {
            #region CONFIGURAÇÕES PADRÃO
            // CONFIGURAÇÕES QUANDO ABRE A APLICAÇÃO
            txbEstoqueMinimo.Text = "0,00";
            // Defaults use a comma as the decimal separator, matching the text the numeric boxes
            // are expected to hold.
            txbEstoqueMaximo.Text = "0,00";
            txbQuantidadeEmbalagem.Text = "0,00";
            // Multiple-quantity discount starts at 2 units with a zero discount.
            cmbMultiplo.Text = "2";
            txbDescontoMultiplo.Text = "0,00";
            cmbFormaPagamento.Text = "DIN";
            cmbTipoProduto.Text = "1-FINAL";
            // Reads Servidor from the CONEXAO section of Parametros.ini into a field.
            Servidor = ini.IniReadValue("CONEXAO", "Servidor");
        
            // buscaParamentros returns a bool, which is turned into "S" here. When the parameter
            // is false the field keeps its "N" default.
            if (parametro.buscaParamentros("PrecoPrazoVendas")) precovendaprazo = "S";
            if (precovendaprazo == "S")
            {
                // Label captions come from text parameters, but only when term prices are enabled.
                // Otherwise the designer captions stay.
                lblPrecoVenda.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
                lblPrecoPrazo.Text = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
            }
            // Without the promotion feature, both the promotion panel and its menu item are
            // hidden.
            if (!parametro.buscaParamentros("UtilizaPromocao"))
            {
                panelPromocao.Visible = false;
                produtosemPromocaoToolStripMenuItem.Visible = false;
            }
            if (!parametro.buscaParamentros("UtilizaBalanca")) panelBalanca.Visible = false;
            if (!parametro.buscaParamentros("UtilizaGelado")) groupDiferencaGelado.Visible = false;
            // Each dynamic parameter call passes a key, the company, a group, a description text
            // and a default. The returned string is compared with "N" or "S".
            if (pd.buscaParametroDinamico("UTILIZA_FAMILIA", codigoempresa, "PRODUTO", "UTILIZA CADASTRO DE FAMÍLIA NO CADASTRO DO PRODUTO, N=NÃO, S=SIM, PADRÃO:N", "N") == "N")
            {
                lblFamilia.Visible = false;
                txbCodFamilia.Visible = false;
                txbNomeFamilia.Visible = false;
                btnFamilia.Visible = false;
                btnCadFamilia.Visible = false;
            }
            // Kept in a field for use when a barcode is typed. Its default is "N".
            buscaNCMEAN = pd.buscaParametroDinamico("BUSCA_DADOS_PRODUTO_EAN", codigoempresa, "PRODUTO", "BUSCA DADOS DOS PRODUTOS COMO DESCRIÇÃO, NCM PELO CÓDIGO DE BARRAS (EAN). S=SIM N=NÃO, PADRÃO:N", "N");
            pdAlteraCodigoBalancaManual = pd.buscaParametroDinamico("ALTERA_CODIGO_BALANCA_MANUAL", codigoempresa, "PRODUTO", "PERMITE ALTERAR CODIGO DA BALANCA MANUALMENTE, OU SEJA INFORMAR O CÓDIGO MANUALMENTE NO CADASTRO DO PRODUTO. S=SIM N=NÃO, PADRÃO:N", "N");
            // Only "S" enables the field. Any other value leaves its enabled state unchanged.
            if (pdAlteraCodigoBalancaManual == "S") txbCodigoBal.Enabled = true;
            // Stored in a field. Its default is "N".
            pdBuscaSugestaoFiscalIA = pd.buscaParametroDinamico("BUSCA_SUGESTAO_FISCAL_INTELIGENCIA_ARTIFICIAL_IA", codigoempresa, "PRODUTO", "BUSCA DADOS FISCAIS DO PRODUTO UTILIZANDO INTELIGÊNCIA ARTIFICIAL IA. S=SIM N=NÃO, PADRÃO:N", "N");
            pdMostrarCodigoProdutoCadastro = pd.buscaParametroDinamico("MOSTRAR_CODIGO_PRODUTO_CADASTRO", codigoempresa, "PRODUTO", "NO MOMENTO QUE CADASTRAR O PRODUTO, MOSTRAR QUAL CÓDIGO FOI GERADO. S=SIM N=NÃO, PADRÃO:N", "N");
            pdSecaoPadrao = pd.buscaParametroDinamico("CODIGO_SECAO_PADRAO_PRODUTO", codigoempresa, "PRODUTO", "CÓDIGO DA SEÇÃO PADRÃO PARA VIR PREENCHIDO NO PRODUTO AUTOMATICAMENTE. 0=NÃO TEM PADRÃO, PADRÃO:0", "0");
            // "0" means no default section. Any other value fills the code and looks up its
            // Descricao in the Secao table through that code.
            if (pdSecaoPadrao != "0")
            {
                txbCodSecao.Text = pdSecaoPadrao;
                txbSecao.Text = campo.buscaCampoTabela("Descricao", "Secao", pdSecaoPadrao);
            }
            // Defaults to "S", unlike most flags here, which default to "N".
            obrigaDadosFiscais = pd.buscaParametroDinamico("OBRIGA_INFORMAR_DADOS_FISCAIS", codigoempresa, "PRODUTO", "OBRIGA INFORMAR DADOS FISCAIS (NCM, TRIBUTAÇÃO) NO PRODUTO QUANDO UTILIZAR NFCE, SAT OU NFCE. S=SIM N=NÃO, PADRÃO:S", "S");
            pdUtilizaForcaVendas = pd.buscaParametroDinamico("UTILIZA_INTEGRACAO_PEDIDO_FORCA_VENDAS", codigoempresa, "INTEGRAÇÃO", "UTILIZA APLICAÇÃO PARA INTEGRAÇÃO DE PEDIDOS ATRAVÉS DO APP FORÇA DE VENDAS. S=SIM N=NÃO. PADRÃO=N", "N");
            // Only the exact value "N" hides the checkbox. Any other value leaves it visible.
            if (pdUtilizaForcaVendas == "N") chkEnviaForcaVendas.Visible = false;
            pdPermiteDuplicarDescricao = pd.buscaParametroDinamico("PERMITE_DUPLICAR_DESCRICAO_PRODUTO", codigoempresa, "PRODUTO", "PERMITE DUPLICAR A DESCRIÇÃO DO PRODUTO AO CADASTRAR O PRODUTO COM DESCRIÇÃO JÁ EXISTENTE. S=SIM N=NÃO. PADRÃO=N", "N");
            pdAgendamentoEtiqueta = pd.buscaParametroDinamico("AGENDAMENTO_ETIQUETA_CADASTRO_PRODUTO", codigoempresa, "PRODUTO", "UTILIZA AGENDAMENTO DE ETIQUETA NO CADASTRO DE PRODUTO. S=SIM N=NÃO, PADRÃO:N", "N");
            // The link area starts at character 0 of the label text and spans 199 characters.
            linkVideoTutorial.Links.Add(0, 199, "http://www.nfe.fazenda.gov.br/PORTal/consultaRecaptcha.aspx?tipoConsulta=resumo&tipoConteudo=7PhJ+gAVw2g=&AspxAutoDetectCookieSupport=1");
            cstpiscofinspadrao = pd.buscaParametroDinamico("CST_PIS_COFINS_SAIDA_PADRAO", codigoempresa, "GERAL", "CST DO PIS COFINS DE SAÍDA PADRÃO PARA CADASTRO", "");
            // With the default empty string the combo stays blank, and the user must choose a
            // value.
            cmbCSTPISCOFINS.Text = cstpiscofinspadrao;
            // Per-company price and stock menus appear only when more than one company exists.
            int empresas = buscaQuantidadeEmpresa();
            if (empresas <= 1)
            {
                preçosPorEmpresaToolStripMenuItem.Visible = false;
                estoquePorEmpresaToolStripMenuItem.Visible = false;
            }
            else
            {
                // Looked up with company 0 instead of codigoempresa, so this one setting is shared
                // by all companies.
                atualizaprecosoutrasempresas = pd.buscaParametroDinamico("ATUALIZAR_PRECOS_OUTRAS_EMPRESAS", 0, "PRODUTO", "ATUALIZAR CUSTO E PREÇO DE VENDA DAS OUTRAS EMPRESAS PELA ÚLTIMA EMPRESA ATUALIZADA. N=NÃO S=SIM PADRÃO:S", "S");
                if (atualizaprecosoutrasempresas == "S")
                {
                    // Only the warning label is shown here. This method does not push any prices
                    // to other companies.
                    lblAtualizaPrecosEmpresas.Visible = true;
                }
            }
            // The cold-price difference always starts off, disabled and zero, whatever the
            // parameters say.
            chkDiferenciaGelado.Checked = false;
            txbPrecoDiferenciaGelado.Enabled = false;
            txbPrecoDiferenciaGelado.Text = "0,00";
            // Prices fall back to zero only when the cost box is empty. With the shown constructor
            // it already holds valorunitario formatted as N2, so the passed prices are kept.
            if (txbPrecoCusto.Text == "")
            {
                txbPrecoCusto.Text = "0,00";
                txbPrecoVenda.Text = "0,00";
                txbPrecoPrazo.Text = "0,00";
            }
            // Margins are zeroed here without being recalculated from the prices set in the
            // constructor.
            txbMargemRealVenda.Text = "0,00";
            txbMargemRealVendaPrazo.Text = "0,00";
            txbMargem.Text = "0,00";
            txbMargemPrazo.Text = "0,00";
            txbPrecoPromocao.Text = "0,00";
            txbDiasValidade.Text = "0";
            // Sets "UN" only when no unit was passed to the constructor.
            if (txbUnidade.Text == "") txbUnidade.Text = "UN";
            // Weight is preselected for the scale option.
            radioPeso.Checked = true;

            conn.desconectar();
            // Reads the company's fiscal flags and state, which decide whether fiscal data may be
            // required.
            string emite = "SELECT EmiteSAT, EmiteNFE, EmiteNFCE, Estado from Empresa where codigo = @codigo";
            SqlCommand abrir = new SqlCommand(emite, conn.conectar());
            // The company code is sent as text, so the comparison depends on SQL Server converting
            // it to match the column.
            abrir.Parameters.AddWithValue("@codigo", codigoempresa.ToString());
            conn.conectar();
            SqlDataReader retorno = abrir.ExecuteReader();
            // Only the first row is read. If the company is not found, emiteFiscal keeps "N" and
            // estadoEmpresa stays empty.
            if (retorno.HasRows)
            {
                retorno.Read();
                // Any one of the three document flags set to "S" is enough to mark the company as
                // a fiscal issuer.
                if (retorno["EmiteSAT"].ToString() == "S" || retorno["EmiteNFE"].ToString() == "S" || retorno["EmiteNFCE"].ToString() == "S") emiteFiscal = "S";
                else emiteFiscal = "N";
                estadoEmpresa = retorno["Estado"].ToString();
            }
            // Released before the visibility changes below, which need no database access.
            conn.desconectar();

            // When term prices are off, every term price, margin and real-margin control is hidden
            // together, so none is shown half-configured.
            if (precovendaprazo == "N")
            {
                txbPrecoPrazo.Visible = false;
                txbMargemPrazo.Visible = false;
                lblMargemPrazo.Visible = false;
                lblPrecoPrazo.Visible = false;
                lblMargemRealPrazo.Visible = false;
                txbMargemRealVendaPrazo.Visible = false;
            }
            // Puts the cursor in the product code box so a lookup can begin there.
            txbCodigo.Focus();
            // Attaches the shared command to a connection and then checks that a connection can be
            // opened. A SqlException here is shown to the user instead of closing the form.
            // conn.conectar() on the next line sits outside the try, so a failure there is not caught.
            comando.Connection = conn.conectar();
            try
            {
                conn.conectar();
            }
            catch (SqlException sqlException)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + sqlException);
            }
            // Releases the connection opened by the test. comando keeps the connection object it
            // was given.
            conn.desconectar();
            #endregion
        }
    }
}
