/*
 * Handles the goods-entry screen for a supplier invoice, where products are added one per line to
 * a grid and the totals are kept up to date. On load it reads company and dynamic parameters that
 * decide which price fields, labels and validity controls are shown. When opened for an XML entry,
 * it deserializes the stored NF-e file into NfeProc and hands it to criaEntrada. Product lookup on
 * Enter fills the cost and price fields, and the insert button validates them before it either
 * rewrites the row being edited or appends a new row from the database. The fields iten,
 * qtdentrada and itenrodape and the shared comando carry state between these handlers, and
 * atualizaTotais must run after every grid change to keep the footer totals right.
 */
using Principal.Classes;
using Principal.Classes.Nfe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class EntradaMercadoria : Form
    {
        /// <summary>
        /// Item grid. The handlers below address its cells by position, in the order of the
        /// Rows.Add call in btnInserir_Click: 0 item number, 1 product code, 4 unit cost, 5
        /// quantity, 6 line total, 7 new cost, 8 cash price, 9 margin, 10 projected stock, 12
        /// previous cost, 13 lot, 14 validity date and 15 term price.
        /// </summary>
        DataGridView dgvProduto;
        Panel panel1;
        TextBox txbCodFornecedor;
        TextBox txbFornecedor;
        Label label17;
        txtQtd txbQuantidade;
        Label label2;
        Label label1;
        TextBox txbCodProduto;
        TextBox txbNomeProduto;
        Button btnInserir;
        txtValor txbPrecoCusto;
        Label label3;
        MenuStrip menuStrip1;
        ToolStripMenuItem menuToolStripMenuItem;
        ToolStripMenuItem salvarToolStripMenuItem;
        ToolStripMenuItem excluirToolStripMenuItem;
        ToolStripMenuItem clienteToolStripMenuItem;
        TextBox txbCodigoEntrada;
        Label label5;
        TextBox txbCodigo;
        txtValor txbPrecoCustoTotal;
        Label label9;
        txtData txbDataEntrada;
        Label label12;
        ToolStrip toolStrip1;
        ToolStripButton toolGravar;
        ToolStripButton toolBuscar;
        ToolStripButton toolExcluir;
        ToolStripButton toolLimpar;
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command object. Its connection is set in the Load handler, and btnInserir_Click
        /// reuses it for the product NCM update, clearing its parameters before and after each use.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        BuscaParametros parametro = new BuscaParametros();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        Classes.MovimentacaoBancaria movimentacaobancaria = new Classes.MovimentacaoBancaria();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        VerificaComponentes componentes = new VerificaComponentes();
        /// <summary>
        /// Public entry code. No method in this part of the class reads it or writes it.
        /// </summary>
        public int codigo = 0;
        /// <summary>
        /// Number given to the next grid row and written to cell 0. It starts at 1 and goes up by
        /// one after each successful insert. Editing a row does not change it, because the edit
        /// branch finds its row by comparing this number with lblItem.
        /// </summary>
        int iten = 1;
        /// <summary>
        /// Running total of the quantities inserted through btnInserir_Click. The edit branch never
        /// adjusts it, so it can drift from the grid sum that atualizaTotais computes.
        /// </summary>
        decimal qtdentrada = 0;
        txtValor txbMargem;
        Label label15;
        txtValor txbPrecoVendaVista;
        Label lblPrecoVendaVista;
        string produtoconsumo = "N";
        private List<parametros.PagarEntradaMercadoria> formasPagamento = new List<parametros.PagarEntradaMercadoria>();
        /// <summary>
        /// Grows by one next to iten on each inserted row.
        /// </summary>
        decimal itenrodape = 0;
        TextBox txbNumeroNota;
        Label label16;
        TextBox txbChaveXML;
        Label label18;
        Button btnXml;
        string xmlretorno = "";
        /// <summary>
        /// Becomes "S" in the Load handler only when the EntradaXML parameter is enabled. Otherwise
        /// it stays "N".
        /// </summary>
        string entradaxml = "N";
        /// <summary>
        /// Settings file read from the process's current directory, not from the executable's
        /// folder. The Load handler reads the server name from its CONEXAO section to build the
        /// path of the XML share.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        /// <summary>
        /// Raw text of the AlterarPrecoEntrada parameter, loaded once in the Load handler.
        /// </summary>
        string mantemvalormargem = "";
        string descontoimportaxml = "0";
        string outrasdespesasimportaxml = "0";
        bool continuaimportando = true;
        /// <summary>
        /// "S" or "N" flag taken from LANCA_CONTA_PAGAR_FINAL_ENTRADA when the form loads.
        /// </summary>
        string lancacontapagar = "N";
        /// <summary>
        /// Company CNPJ with dots, dashes and slashes removed. For example, 12.345.678/0001-90
        /// becomes 12345678000190.
        /// </summary>
        string cnpjemitente = "";
        string ambienteemitente = "";
        private ToolStripMenuItem selecionarCertificadoDigitalToolStripMenuItem;
        Label lblItem;
        Panel panelAlterandoItem;
        Label label19;
        Label lblProdutoAlterando;
        Label lblProdutoConsumo;
        /// <summary>
        /// Value of PERMITE_ALTERAR_CUSTO_PRODUTO_ENTRADA_MERCADORIA_XML, read on load.
        /// </summary>
        string pdAlteraCusto = "";
        TextBox txbBuscaProduto;
        TextBox txbValorTotalVenda;
        TextBox lblQntEntrada;
        TextBox lblQuantidade;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel6;
        ToolStripStatusLabel toolStripStatusLabel2;
        ToolStripStatusLabel toolStripStatusLabel7;
        ToolStripStatusLabel toolStripStatusLabel3;
        ToolStripStatusLabel toolStripStatusLabel8;
        ToolStripStatusLabel toolStripStatusLabel4;
        ToolStripStatusLabel toolStripStatusLabel5;
        ToolStripStatusLabel toolUsuariodata;
        /// <summary>
        /// Set to "S" on load when the PrecoPrazoVendas parameter is on. While it is "N", the term
        /// price box, its label and grid column 15 stay hidden, and btnInserir_Click skips
        /// validating that price.
        /// </summary>
        string precovendaprazo = "N";
        private txtData txbDataAtual;
        private Label label53;
        private GroupBox groupBox3;
        private Label label6;
        private TextBox txbCodTributacao;
        private TextBox txbNomeTributacao;
        private TextBox txbDescricaoNCM;
        private Label label10;
        private TextBox txbNCM;
        private GroupBox groupBox1;
        private GroupBox groupValidade;
        private ToolStripButton toolBuscarProduto;
        private Classes.Desmembramento desmembramento = new Classes.Desmembramento();
        Classes.ControleValidadeProduto validade = new Classes.ControleValidadeProduto();
        private Principal.Classes_TextBox.txtDataBranco txbDataValidade;
        private Label label11;
        private Label label20;
        private TextBox txbLote;
        Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();
        private txtValor txbNovoPrecoCusto;
        private Label label13;
        private txtValor txbPrecoVenda;
        private Label label4;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private Label label21;
        private List<parametros.contasPagar> listaPagarXML = new List<parametros.contasPagar>();
        private txtValor txbFrete;
        private Label label23;
        private Label label24;
        private txtValor txbOutrasDespesas;
        private txtValor txbIPI;
        private Label label22;
        private txtValor txbSubstituicao;
        private ToolStripMenuItem testeToolStripMenuItem;
        private PanelPersonalizado panelPersonalizado19;
        private PanelPersonalizado panelPersonalizado21;
        private Label label26;
        private PanelPersonalizado panelPersonalizado1;
        private PanelPersonalizado panelPersonalizado2;
        private Label label25;
        private PanelPersonalizado panelPersonalizado3;
        private PanelPersonalizado panelPersonalizado4;
        private Label label28;
        private PanelPersonalizado panelPersonalizado5;
        private PanelPersonalizado panelPersonalizado6;
        private Label label27;
        private PanelPersonalizado panelPersonalizado7;
        private PanelPersonalizado panelPersonalizado9;
        private Label label29;
        private PanelPersonalizado panelPersonalizado8;
        private Label label7;
        private PanelPersonalizado panelPersonalizado10;
        private Label label8;
        private Label label30;
        private txtValor txbDesconto;
        private int codigoentrada = 0;
        /// <summary>
        /// Set in the constructor. The Load handler reads it to decide whether to import an XML
        /// invoice.
        /// </summary>
        bool entradaPorXML = false;
        /// <summary>
        /// Access key of the invoice. In XML mode the Load handler appends "-procNFe.xml" to it to
        /// form the file name.
        /// </summary>
        string chaveXML = "";
        private Label lblPrecoVendaPrazo;
        private txtValor txbPrecoVendaPrazo;
        private Label label14;
        private DataGridViewTextBoxColumn Itens;
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Un;
        private DataGridViewTextBoxColumn PrecoUnit;
        private DataGridViewTextBoxColumn Qtd;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn NovoCusto;
        private DataGridViewTextBoxColumn PrecoVendaVistaDGV;
        private DataGridViewTextBoxColumn NovaMargem;
        private DataGridViewTextBoxColumn EstAtual;
        private DataGridViewTextBoxColumn DescontoTotal;
        private DataGridViewTextBoxColumn CustoAnt;
        private DataGridViewTextBoxColumn Lote;
        private DataGridViewTextBoxColumn DataValidad;
        private DataGridViewTextBoxColumn PrecoVendaPrazoDGV;
        private DataGridViewTextBoxColumn BaseIPI;
        private DataGridViewTextBoxColumn ValorIPI;
        private DataGridViewTextBoxColumn BaseICMS;
        private DataGridViewTextBoxColumn ValorICMS;
        private DataGridViewTextBoxColumn CFOP;
        private DataGridViewTextBoxColumn CST;
        private DataGridViewTextBoxColumn ValorICMSSt;
        private DataGridViewTextBoxColumn ValorFCP;
        private DataGridViewTextBoxColumn CustoUNNota;
        private Label label31;
        private txtValor txbCustoTotal;
        private txtInteiro txbSerie;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These two values must be stored before the form is shown, because the Load handler reads
        /// them to choose between a manual entry and an XML import.
        /// </summary>
        public EntradaMercadoria(bool etradaPorXML, string chavexml)
        {
            InitializeComponent();
            entradaPorXML = etradaPorXML;
            chaveXML = chavexml;
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txbCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs once when the form opens. It sets up the defaults and the visible fields from
        /// parameters first, then loads the company data, and only then imports an XML invoice if
        /// one was requested. criaEntrada therefore runs after cnpjemitente and the other flags
        /// have been filled.
        /// </summary>
        private void EntradaMercadoria_Load(object sender, EventArgs e)
        {
            // Verifica se sistema esta apto para utilizar a entrada por arquivo XML
            if(parametro.buscaParamentros("EntradaXML"))
                 entradaxml = "S";

            // Footer cost fields start at zero in comma-decimal format, which is the same format
            // the rest of the form writes and parses.
            txbFrete.Text = "0,00";
            txbSubstituicao.Text = "0,00";
            txbIPI.Text = "0,00";
            txbOutrasDespesas.Text = "0,00";
            txbCustoTotal.Text = "0,00";

            //Verifica se exibe alteração de preço à prazo na entrada de mercadoria
            if (parametro.buscaParamentros("PrecoPrazoVendas"))
                precovendaprazo = "S";

            // With term pricing on, the labels and grid headers of both prices take the
            // descriptions stored in the parameters instead of their designer text.
            if (precovendaprazo == "S")            
            {
                lblPrecoVendaVista.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
                lblPrecoVendaPrazo.Text = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
                PrecoVendaPrazoDGV.HeaderText = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
                PrecoVendaVistaDGV.HeaderText = parametro.buscaParamentrosString("DescricaoPrecoVista");
            }
            if (precovendaprazo == "N")
            {
                txbPrecoVendaPrazo.Visible = false;
                lblPrecoVendaPrazo.Visible = false;
                PrecoVendaPrazoDGV.Visible = false;
            }
            mantemvalormargem = parametro.buscaParamentrosString("AlterarPrecoEntrada");
                      
            //Na tela Entrada de NotasFiscais o campo Data Atual da tela de entrada deve ficar automatica com a Data do Sistema                     
            txbDataAtual.Text = System.DateTime.Now.ToShortDateString();

            //Se vai lançar conta a pagar na tela de entrada no final da entrada ou em uma tela a parte
            lancacontapagar = pd.buscaParametroDinamico("LANCA_CONTA_PAGAR_FINAL_ENTRADA", parametros.CodEmpresa, "ENTRADA_MERCADORIA", "UTILIZA LANÇAMENTO DE CONTA A PAGAR DA ENTRADA DE MERCADORIA NO FINAL DA ENTRADA. S=SIM N=NÃO PADRÃO=N", "N");
            pdAlteraCusto = pd.buscaParametroDinamico("PERMITE_ALTERAR_CUSTO_PRODUTO_ENTRADA_MERCADORIA_XML", parametros.CodEmpresa, "ENTRADA_MERCADORIA", "PERMITE ALTERAR O CAMPO DE CUSTO NA ENTRADA DE MERCADORIA QUANDO REALIZAR A IMPORTAÇÃO DO XML. S=SIM N=NÃO. PADRÃO=N", "N");
            
            // Validity and lot fields are hidden unless the dynamic parameter is "S".
            // btnInserir_Click checks this visibility before it demands a validity date.
            if(pd.buscaParametroDinamico("UTILIZA_CONTROLE_VALIDADE_LOTE_PRODUTO", parametros.CodEmpresa, "PRODUTO", "UTILIZA CONTROLE DE DATA DE VALIDADE E LOTE DO PRODUTO. S=SIM N=NÃO. PADRÃO=N", "N")=="N")
            {
                // *** Data de Validade e lote produto**//
                groupValidade.Visible = false;
            }

            conn.desconectar();

            // *** Busca parametro da empresa ***
            string strempresa = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFE " +
                    "FROM Empresa WHERE Codigo = @Codigo";
            // Reads the current company's record. Only the Cnpj and AmbienteNFE columns are used
            // here, and when there is no matching row both fields stay empty.
            SqlCommand sqlcomempresa = new SqlCommand(strempresa, conn.conectar());
            sqlcomempresa.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader sqldrempresa = sqlcomempresa.ExecuteReader();

            if (sqldrempresa.Read())
            {
                cnpjemitente = sqldrempresa["Cnpj"].ToString();
                cnpjemitente = cnpjemitente.Replace(".", "");
                cnpjemitente = cnpjemitente.Replace("-", "");
                cnpjemitente = cnpjemitente.Replace("/", "");

                ambienteemitente = sqldrempresa["AmbienteNFE"].ToString();
            }

            // The shared command gets its connection here for later reuse. The try block catches
            // only SqlException, so any other connection failure is not handled in this spot.
            comando.Connection = conn.conectar();
            try
            {
                conn.conectar();
            }
            catch (SqlException erro)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + erro);

            }
            conn.desconectar();

            lblProdutoConsumo.Visible = false;

            // The XML is read from a network folder under the server named in the ini file, and
            // the file is chosen by its access key.
            if (entradaPorXML)
            {                
                comando.Connection = conn.conectar();
                string enderecoServidor = ini.IniReadValue("CONEXAO", "Servidor");
                string caminhoXml = @"\\" + enderecoServidor + @"\\" + @"Documentos Eletronicos\\XML Fornecedor";
                string nomeArquivo = caminhoXml + @"\\" + chaveXML + "-procNFe.xml";

                if (nomeArquivo == "")
                    return;

                NfeProc nfeproc = new NfeProc();

                // The file text is kept so it can be passed to criaEntrada.
                string xml = "";

                // Any failure while reading or deserializing the file, such as a missing file or
                // XML that does not match NfeProc, shows the message and leaves the form with no
                // imported items.
                try
                {
                    //CARREGA O XML
                    xml = File.ReadAllText(nomeArquivo);
                    var XML = xml;

                    // CRIA O OBJETO DE SERIALIZAÇÃO INDICANDO A CLASSE CORRESPONDENTE AO XML
                    var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(NfeProc));

                    // FAZ A SERIALIZAÇÃO DO ARQUIVO, CONVERTENDO-O EM UM OBJETO
                    using (TextReader reader = new StringReader(XML))
                    {
                        nfeproc = (NfeProc)xmlSerializer.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);                    
                    return;
                }

                // criaEntrada receives both the parsed object and the raw file text.
                if(nfeproc != null)
                   criaEntrada(nfeproc, xml);
            }
        }

        /// <summary>
        /// Enter in the product code box works in two ways. With no supplier chosen yet, it opens
        /// the supplier search. After that, it loads the product's name, cost and sale price for
        /// the current company.
        /// </summary>
        private void txbCodProduto_KeyDown(object sender, KeyEventArgs e) 
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txbCodFornecedor.Text == "")
                {
                    // parametros.codigo is shared static state filled by the search dialog.
                    // Resetting it to zero first means a closed or cancelled dialog leaves the
                    // supplier field unchanged.
                    parametros.codigo = 0;
                    BuscaFornecedor bs = new BuscaFornecedor();
                    bs.ShowDialog();
                    if (parametros.codigo != 0)
                        txbCodFornecedor.Text = parametros.codigo.ToString();
                }
                else
                {
                    try
                    {
                        conn.desconectar();
                        // REPLACE turns the stored decimal point into a comma, so the text boxes
                        // receive values in the comma format the form parses later.
                        string strsql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') " +
                            " FROM Produto as prd " +
                            "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                            "WHERE prd.codigo = @CodProduto and pre.CodEmp = @CodEmp";
                        SqlCommand sqlcom = new SqlCommand(strsql, conn.conectar());
                        sqlcom.Parameters.AddWithValue("@CodProduto", txbCodProduto.Text);
                        sqlcom.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        using (IDataReader sqldr = sqlcom.ExecuteReader())
                        {
                            // The result of Read is ignored. When no row matches, reading sqldr[1]
                            // throws, and the catch below turns that into the not-found message
                            // and clears the code.
                            sqldr.Read();
                            txbNomeProduto.Text = sqldr[1].ToString();
                            txbPrecoCusto.Text = sqldr[2].ToString();
                            txbPrecoVenda.Text = sqldr[3].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbCodProduto.Focus();
                        txbCodProduto.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                        
                    }
                }
            }
        }

        /// <summary>
        /// Escape with an empty entry code asks before closing the form. When a code is loaded,
        /// Escape clears the screen and unlocks the fields instead of closing.
        /// </summary>
        private void EntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                if (txbCodigo.Text == "")
                {
                    if (MessageBox.Show("Confirma Saída da Entrada de Mercadoria?", "Entrada de Mercadoria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder a entrada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    limpatela();
                    liberacampos();
                }
            }
            // Enter moves focus like Tab, and Shift+Enter moves it backwards like Shift+Tab. This
            // drives field-to-field navigation across the whole form.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void EntradaMercadoria_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Return character is marked as handled, so it does not reach the focused control
            // after KeyDown has already turned it into a Tab.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates the item fields in a fixed order and stops at the first failure, moving focus
        /// to the field at fault. Supplier, product, cash price, term price (only when enabled),
        /// cost, and lot with its validity date are checked in that order. After that it rejects an
        /// invoice number already used by this supplier and company, and finally either updates the
        /// row under edit or inserts a new one.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {            
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor não pode ficar em branco");
                txbFornecedor.Focus();
            }
            else if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco");
                txbBuscaProduto.Focus();
            }
            else if (txbPrecoVendaVista.Text == "")
            {
                MessageBox.Show("Novo preço de venda não pode ficar em branco");
                txbPrecoVendaVista.Focus();
            }
            else
            {
                if (precovendaprazo == "S")
                {
                    if(txbPrecoVendaPrazo.Text == "")
                    {
                        MessageBox.Show("Novo preço de venda não pode ficar em branco");
                        txbPrecoVendaPrazo.Focus();
                        return;
                    }
                    
                    // Prices are parsed as decimals with the current culture, so a value like
                    // "12,50" is read as twelve and a half on a comma-decimal system.
                    if (decimal.Parse(txbPrecoVendaPrazo.Text) <= 0)
                    {
                        MessageBox.Show("Novo preço de venda não pode ficar zerado");
                        txbPrecoVendaPrazo.Focus();
                        return;
                    }                        
                }
                if (decimal.Parse(txbPrecoVendaVista.Text) <= 0)
                {
                    MessageBox.Show("Novo preço de venda não pode ficar zerado");
                    txbPrecoVendaVista.Focus();
                }
                else if (txbPrecoCusto.Text == "")
                {
                    MessageBox.Show("Custo não pode ficar em branco");
                    txbPrecoCusto.Focus();
                }
                else if (decimal.Parse(txbPrecoCusto.Text) <= 0)
                {
                    MessageBox.Show("Custo não pode ficar zerado");
                    txbPrecoCusto.Focus();
                }
                else
                {                   
                    // The lot rule applies only while the validity group is shown. A filled lot
                    // then needs a date, but a date without a lot is accepted.
                    if (groupValidade.Visible)
                    {
                        if (txbLote.Text != "")
                        {
                            if (txbDataValidade.Text == "")
                            {
                                MessageBox.Show("Quando possui lote a data de validade não pode ficar em branco");
                                txbDataValidade.Focus();
                                return;
                            }
                        }
                    }

                    conn.desconectar();
                    // The duplicate check compares the invoice number with dots, dashes and
                    // slashes removed on both the database side and the typed number.
                    string strverificanf = "select Codigo from EntradaC where REPLACE(REPLACE(REPLACE(NumeroNota, '.', ''), '-', ''), '/', '') = @NumeroNota and CodFornecedor = @CodFornecedor and CodEmp = @CodEmp";
                    SqlCommand comandoverificanf = new SqlCommand(strverificanf, conn.conectar());
                    comandoverificanf.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text.Replace(".", "").Replace("-", "").Replace("/", ""));
                    comandoverificanf.Parameters.AddWithValue("@CodFornecedor", txbCodFornecedor.Text);
                    comandoverificanf.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader ldrverificanf = comandoverificanf.ExecuteReader();
                    // Any existing entry with the same normalized number blocks the item, and the
                    // message names the entry code found. The same check runs again for every item
                    // inserted.
                    if (ldrverificanf.HasRows)
                    {
                        ldrverificanf.Read();
                        MessageBox.Show("Já existe uma entrada para este fornecedor com esta numeração de NF! \n\nEntrada: " +
                            ldrverificanf["Codigo"].ToString(), "Entrada de Mercadoria", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        conn.desconectar();
                        // In edit mode, the row whose item number matches lblItem gets its cells
                        // overwritten straight from the text boxes. No product query runs in this
                        // branch, and cell 10 (projected stock) keeps its old value.
                        if (panelAlterandoItem.Visible == true) // Alterando item
                        {
                            for (int v = 0; v < dgvProduto.Rows.Count; v++)
                            {
                                if (dgvProduto.Rows[v].Cells[0].Value.ToString() == lblItem.Text)
                                {
                                    decimal txbQuantidadeopera = decimal.Parse(txbQuantidade.Text);

                                    dgvProduto.Rows[v].Cells[1].Value = txbCodProduto.Text;
                                    dgvProduto.Rows[v].Cells[2].Value = txbNomeProduto.Text;
                                    dgvProduto.Rows[v].Cells[4].Value = txbPrecoCusto.Text;
                                    // Cell 12, the previous cost, is overwritten with the same
                                    // cost typed for cell 4.
                                    dgvProduto.Rows[v].Cells[12].Value = txbPrecoCusto.Text;
                                    dgvProduto.Rows[v].Cells[5].Value = txbQuantidadeopera.ToString("N3");
                                    dgvProduto.Rows[v].Cells[6].Value = txbPrecoCustoTotal.Text;
                                    dgvProduto.Rows[v].Cells[7].Value = txbNovoPrecoCusto.Text;
                                    dgvProduto.Rows[v].Cells[8].Value = txbPrecoVendaVista.Text;
                                    dgvProduto.Rows[v].Cells[9].Value = txbMargem.Text;
                                    dgvProduto.Rows[v].Cells[13].Value = txbLote.Text;
                                    dgvProduto.Rows[v].Cells[14].Value = txbDataValidade.Text;
                                    dgvProduto.Rows[v].Cells[15].Value = txbPrecoVendaPrazo.Text;

                                    txbNomeProduto.Enabled = true;
                                    dgvProduto.Enabled = true;

                                    // Totals are recomputed here. calculaValores is not called in
                                    // the edit branch.
                                    atualizaTotais();

                                    txbCodProduto.Text = "";
                                    txbQuantidade.Text = "";
                                    txbPrecoCusto.Text = "";
                                    txbPrecoVenda.Text = "";
                                    txbNomeProduto.Text = "";
                                    txbPrecoCustoTotal.Text = "";
                                    txbNovoPrecoCusto.Text = "";
                                    txbPrecoVendaVista.Text = "";
                                    txbMargem.Text = "";
                                    txbNCM.Text = "";
                                    txbDescricaoNCM.Text = "";
                                    txbCodTributacao.Text = "";
                                    txbNomeTributacao.Text = "";
                                    txbLote.Text = "";
                                    txbDataValidade.Text = "";
                                    txbPrecoVendaPrazo.Text = "";
                                    txbNomeProduto.Focus();
                                    // Leaving edit mode restores the button caption and hides the
                                    // editing panel, so the next click inserts again.
                                    btnInserir.Text = "Inserir";
                                    panelAlterandoItem.Visible = false;
                                }
                            }
                        }
                        else //Inserindo novo item
                        {
                            // Before the insert, the NCM description is refreshed from the typed
                            // NCM code, and the product record is updated with the on-screen NCM
                            // and tax data. This update runs before the component and decimal
                            // checks below, so it is saved even when the item is then rejected.
                            if (txbNCM.Text != "")
                            {
                                txbDescricaoNCM.Text = campo.buscaDescricaoNCM(txbNCM.Text);
                            }
                            try
                            {
                                string strdescricaoncm = txbDescricaoNCM.Text;
                                // The description is cut to its first 150 characters. A
                                // 200-character text keeps characters 0 to 149.
                                if (strdescricaoncm.Length >= 150)
                                    strdescricaoncm = strdescricaoncm.Substring(0, 150);

                                //Atualiza produto com NCM que vem na tela
                                conn.desconectar();
                                conn.conectar();
                                comando.CommandText = "update Produto set NCM = @NCM, DescricaoNCM = @DescricaoNCM, CodTributacao = @CodTributacao, NomeTributacao = @NomeTributacao where Codigo = @Codigo";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@NCM", txbNCM.Text);
                                comando.Parameters.AddWithValue("@DescricaoNCM", strdescricaoncm);
                                comando.Parameters.AddWithValue("@CodTributacao", txbCodTributacao.Text);
                                comando.Parameters.AddWithValue("@NomeTributacao", txbNomeTributacao.Text);
                                comando.Parameters.AddWithValue("@Codigo", txbCodProduto.Text);
                                comando.ExecuteNonQuery();
                                comando.Parameters.Clear();
                                conn.desconectar();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Não atualizou o NCM e tributação do produto! : " + ex.Message);
                            }
                            //Verifica se existe componente com componente nao pode dar entrada ao produto pai
                            if (componentes.verificaSeComponentes(Convert.ToInt32(txbCodProduto.Text)) == "S")
                            {
                                MessageBox.Show("Produto possui componentes vinculados, a entrada deve ser realizada pelo componente!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbBuscaProduto.Focus();
                            }
                            else if (txbCodProduto.Text == "")
                            {
                                MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbBuscaProduto.Focus();
                            }
                            else
                            {
                                string DecimalProduto = "";
                                string strensql = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal, isnull(est.EstoqueAtual,0) EstoqueAtual " +
                                    "FROM Produto as prd " +
                                    "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                                    "inner join ProdutoEstoque est on est.CodProduto = prd.Codigo " +
                                    "WHERE prd.Codigo = @CodProduto and pre.CodEmp = @CodEmp" +
                                    " and est.CodEmp = @CodEmp";
                                SqlCommand sqlensql = new SqlCommand(strensql, conn.conectar());
                                sqlensql.Parameters.AddWithValue("@CodProduto", txbCodProduto.Text);
                                sqlensql.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                SqlDataReader sqldrensql = sqlensql.ExecuteReader();
                                // When no row comes back, for example because the product has no
                                // price or stock record for this company, nothing is added to the
                                // grid, a warning is shown and the typed fields are kept.
                                if (sqldrensql.Read())
                                {
                                    DecimalProduto = sqldrensql["PermiteDecimal"].ToString();

                                    if (DecimalProduto == "N")
                                    {
                                        // A product without PermiteDecimal rejects fractional
                                        // quantities. 2,5 % 1 = 0,5, so it is refused, while 3,000
                                        // % 1 = 0, so it passes.
                                        if (decimal.Parse(txbQuantidade.Text) % 1 != 0)
                                        {
                                            MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                                            txbNomeProduto.Focus();
                                            conn.desconectar();
                                            return;
                                        }
                                    }


                                    //Converte os dados de texto para numeros
                                    decimal txbQuantidadeopera = decimal.Parse(txbQuantidade.Text);
                                    decimal txbPrecoCustoopera = decimal.Parse(txbPrecoCusto.Text);
                                    decimal txbPrecoCustoTotalopera = decimal.Parse(txbPrecoCustoTotal.Text);
                                    decimal txbNovoPrecoCustoopera = decimal.Parse(txbNovoPrecoCusto.Text);
                                    decimal txbPrecoVendaVistaopera = decimal.Parse(txbPrecoVendaVista.Text);
                                    decimal txbPrecoVendaPrazoopera = decimal.Parse(txbPrecoVendaPrazo.Text);
                                    decimal txbMargemopera = decimal.Parse(txbMargem.Text);
                                    qtdentrada = qtdentrada + txbQuantidadeopera;
                                    // Cell 10 shows the stock as it will be after this entry. For
                                    // example, current stock 10 plus quantity 5 is displayed as
                                    // 15,00. Nothing is written to the database here.
                                    decimal EstoqueAtual = decimal.Parse(sqldrensql["EstoqueAtual"].ToString());
                                    EstoqueAtual = EstoqueAtual + decimal.Parse(txbQuantidade.Text);

                                    //Add no grid de produtos

                                    dgvProduto.Rows.Add(iten,
                                            txbCodProduto.Text,
                                            sqldrensql["Descricao"].ToString(),
                                            sqldrensql["Unidade"].ToString(),
                                            txbPrecoCustoopera.ToString("N2"),
                                            txbQuantidadeopera.ToString("N3"),
                                            txbPrecoCustoTotalopera.ToString("N2"),
                                            txbNovoPrecoCustoopera.ToString("N2"),
                                            txbPrecoVendaVistaopera.ToString("N2"),
                                            txbMargemopera.ToString("N2"),
                                            EstoqueAtual.ToString("N2"), "0", txbPrecoCustoopera.ToString("N2"),
                                            txbLote.Text,
                                            txbDataValidade.Text,
                                            txbPrecoVendaPrazoopera.ToString("N2"),
                                            "0","0","0","0",
                                            "","","", "","");


                                    // Clearing the selection and scrolling to the last row keeps
                                    // the newly added item in view.
                                    dgvProduto.ClearSelection();
                                    itenrodape = itenrodape + 1;
                                    iten++;

                                    dgvProduto.FirstDisplayedScrollingRowIndex = (dgvProduto.RowCount - 1); //Scrolla para o final do grid
                                }
                                else
                                {
                                    MessageBox.Show("Produto sem preço ou estoque cadastrado para esta empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    conn.desconectar();
                                    return;
                                }

                                // Unit-level values are recalculated first, and the footer totals
                                // are summed after that.
                                calculaValores();
                                atualizaTotais();

                                conn.desconectar();

                                // *** Perde o foco sem dar um erro
                                txbCodProduto.Text = "";
                                txbQuantidade.Text = "";
                                txbPrecoCusto.Text = "";
                                txbPrecoVenda.Text = "";
                                txbNomeProduto.Text = "";
                                txbPrecoCustoTotal.Text = "";
                                txbNovoPrecoCusto.Text = "";
                                txbPrecoVendaVista.Text = "";
                                txbMargem.Text = "";
                                txbBuscaProduto.Text = "";
                                txbNCM.Text = "";
                                txbDescricaoNCM.Text = "";
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";
                                txbPrecoVendaPrazo.Text = "";
                                txbLote.Text = "";
                                txbDataValidade.Text = "";
                                txbCustoTotal.Text = "0,00";
                                txbBuscaProduto.Focus();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the footer from the grid alone. Cell 6 values are summed into the value
        /// total, cell 5 values into the quantity total, and the row count becomes the item count.
        /// For example, rows with totals 10,00 and 5,50 give 15,50. Empty cells count as zero, and
        /// the text values are converted with the current culture.
        /// </summary>
        private void atualizaTotais()
        {
            txbValorTotalVenda.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            lblQntEntrada.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N3");
            lblQuantidade.Text = dgvProduto.RowCount.ToString();
        }

        /// <summary>
        /// The save menu item only delegates to GravaEntrada.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GravaEntrada();
        }

        /// <summary>
        /// Enter in the entry code box loads an existing entry through BuscaEntrada.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                BuscaEntrada();
            }
        }

        /// <summary>
        /// Enter in the quantity box hands the value on to Quantidade.
        /// </summary>
        private void txbQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Quantidade();
            }
        }
    }
}
