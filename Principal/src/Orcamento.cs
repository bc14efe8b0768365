/*
 * Quote entry form. Load reads parameters that enable or hide fields and loads company data, then
 * the user fills a header (client, salesperson, plate, note) and adds product or service lines to
 * dgvProduto through the search box and Inserir. The grid is the shared working state: its nine
 * columns (item, code, name, unit, unit price, quantity, total, cost, type P or S) are read by the
 * totals, saving, receipt drawing and edit mode. An empty txbCodigo means Gravar inserts a new
 * OrcamentoC header; a code loaded by buscaOrcamento makes Gravar update that header and rewrite
 * its lines. Printing follows saving, and clearing follows printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.PosPrinter;
using Principal.Classes;

namespace Principal
{
    public partial class Orcamento : Form
    {
        /// <summary>
        /// Printed after "CPF:" by ImpressaoCrediario_PrintPage. LimpaTela resets it to empty, and
        /// no method in this form assigns any other value.
        /// </summary>
        private string cpfcliente;
        /// <summary>
        /// Print mode read from parametros.impressaovenda after the ImpressaoVendas dialog closes.
        /// "GRÁFICA" and "CUPOM" each select a branch of impressaocrediario; any other value prints
        /// nothing.
        /// </summary>
        private string impressao;
        /// <summary>
        /// Value of the UTILIZA_ORDEM_SERVICO parameter. "N" hides the product/service radio
        /// buttons and the plate fields in Load. It is also handed to the graphic report as a bool,
        /// which is true only for "S".
        /// </summary>
        private string utilizaos;
        /// <summary>
        /// The emitter address fields are filled from the Empresa row in Load and passed to the
        /// graphic report. They stay null if no Empresa row matches the company code.
        /// </summary>
        private string enderecoemitente;
        private string bairroemitente;
        private string cidadeemitente;
        /// <summary>
        /// Holds the company phone with dots, dashes and parentheses removed in Load. Spaces are
        /// not removed: "(12) 3456-7890" becomes "12 34567890".
        /// </summary>
        private string telefoneemitente;
        #region Impressão ACBr variaveis
        /// <summary>
        /// Printer object received through the constructor. This form never opens or configures it.
        /// It is handed to ImpressaoACBR only when cupom printing goes through the centralizer.
        /// </summary>
        ACBrPosPrinter posPrinter;
        /// <summary>
        /// Running sums of PrecoTotal set by GerarDadosRelatorio and GerarDadosRelatorioServicos
        /// from the saved lines. impressaocrediario zeroes them when values are omitted, then
        /// passes them to the report as N2 text.
        /// </summary>
        decimal totalProduto = default(decimal);
        decimal totalServico = default(decimal);

        /// <summary>
        /// Only seeds the width of the drawing rectangle in ImpressaoCrediario_PrintPage, which
        /// overwrites Width with 527 right after construction.
        /// </summary>
        int largura = 0;
        int altura = 0;

        Font fonte;
        SolidBrush cor;
        #endregion

        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }

        /// <summary>
        /// Single connection helper shared by every query in the form. Methods call desconectar
        /// before building a command so a reader left open by an earlier query does not block the
        /// next one. conectar's return value is used as the command's connection.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reused command for the header insert and update, the line deletes and the status change
        /// to EXCLUIDO. Its Connection is set once in Load. Every use clears Parameters first,
        /// because AddWithValue appends and a repeated name would otherwise be added twice.
        /// </summary>
        private SqlCommand comando = new SqlCommand();

        public int codigo = 0;

        decimal valortotalvenda = 0;

        /// <summary>
        /// iten is only incremented and reset. The number written into the grid's Itens column
        /// comes from itenrodape. That column is what btnInserir's edit mode matches against
        /// lblItem, so item numbers must stay unique inside one quote.
        /// </summary>
        int iten = 1;
        /// <summary>
        /// Running sum of quantities added or loaded. The displayed quantity total is recomputed
        /// from the grid by atualizaTotais rather than read from this field.
        /// </summary>
        decimal qtdentrada = 0;
        int itenrodape = 1;
        /// <summary>
        /// Cost captured by the product and service searches, from the cost column or a promotion
        /// price. It is reset to 0 at the start of each search. btnInserir reads the cost again
        /// from the database for the grid row.
        /// </summary>
        decimal precocusto = 0;
        
        /// <summary>
        /// Used by buscaVeiculo to fetch a client's Nome by code.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Reads dynamic parameters by key, company, module, description text and a last argument
        /// that matches the PADRÃO value named in each description. Callers compare the result
        /// against "S" or "N".
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// "N" hides the salesperson fields in Load. "S" makes a salesperson mandatory when saving
        /// a new quote. Any other value does neither.
        /// </summary>
        string utiliza_vendedor = "";
        /// <summary>
        /// Result of verificaDesconto. The add branch of btnInserir returns without adding a row
        /// when it is false.
        /// </summary>
        bool controladordesconto = false;
        /// <summary>
        /// Reference unit price captured when a product or service is selected, after any promotion
        /// override. verificaDesconto compares the typed unit price against it to get the discount
        /// percentage.
        /// </summary>
        decimal precovendadigitado = 0;
        /// <summary>
        /// Maximum discount percentage allowed without a supervisor, loaded from the
        /// PercentualDescontoVenda parameter in Load.
        /// </summary>
        decimal percentualdescontovendas = 0;

        /// <summary>
        /// The client address fields are cleared and refilled by buscaDadosCliente and handed to
        /// the graphic report.
        /// </summary>
        string endereco_cliente = "";
        string cidade_cliente = "";
        string bairro_cliente = "";
        string celular_cliente = "";
        /// <summary>
        /// Company fields loaded from Empresa in Load. The CNPJ is printed on the cupom and also
        /// passed to the report and to ACBr.
        /// </summary>
        string cnpjEmpresa = "";
        string fantasiaempresa = "";
        /// <summary>
        /// "S" makes the graphic report show the company's Razao instead of Fantasia.
        /// </summary>
        string pdImprimirRazao = "";
        string razaoEmrpesa = "";
        /// <summary>
        /// "S" routes cupom printing to ImpressaoACBR instead of the PrintDocument drawn by this
        /// form.
        /// </summary>
        string impressaocentralizador = "";
        string emailEmpresa = "";

        /// <summary>
        /// Translates a typed EAN into the internal product code. The search treats a result of 0
        /// as no match and then uses the typed text as the code.
        /// </summary>
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();

        /// <summary>
        /// Code of the quote being saved. The header INSERT sets it for new quotes and txbCodigo
        /// for updates, and the receipt prints it.
        /// </summary>
        int codigoorcamento = 0;
        /// <summary>
        /// Parametros.ini in the current working directory. It supplies the printer name, the
        /// preview flag and the centralizer path in impressaocrediario. Load reads the terminal
        /// from its own local instance of the same file.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

        /// <summary>
        /// Stores the printer before InitializeComponent. Load, which reads every parameter, runs
        /// later when the form is shown.
        /// </summary>
        public Orcamento(ACBrPosPrinter posPrinter)
        {
            this.posPrinter = posPrinter;
            InitializeComponent();
        }
        private void Orcamento_Load(object sender, EventArgs e)
        {
            // Load sets every parameter-dependent visibility and enabled state, fills the terminal
            // and date, and reads the company data used by printing. Several toggles below affect
            // the same controls, so the order of the checks matters.
            BuscaParametros buscaParametros = new BuscaParametros();

            // buscaParamentros returns a bool. When the permission is off, the price box is
            // disabled and the price comes only from the catalog. ativacampos repeats these checks
            // when re-enabling fields.
            if (!buscaParametros.buscaParamentros("AlteraPrecoUnitario"))
                txbPrecoVenda.Enabled = false;
            if (!buscaParametros.buscaParamentros("AlteraPrecoTotal"))
                txbPrecoVendaTotal.Enabled = false;

            // Starts in product mode, so the search and btnInserir use the Produto tables. When
            // UTILIZA_ORDEM_SERVICO is "N" the radios are hidden below, and product mode becomes
            // the only mode.
            radioProduto.Checked = true;
            // The free-text client description is shown only for client code 1, through
            // txbFornecedor_Leave or buscaOrcamento.
            txbDecricaoCliente.Visible = false;
            lblDescricaoCliente.Visible = false;
            // Loads the discount limit that verificaDesconto uses. Example: with 10, a price 15%
            // below the catalog needs authorization.
            percentualdescontovendas = buscaParametros.buscaParamentrosValor("PercentualDescontoVenda");

            // The default "S" means the salesperson is shown and required unless the parameter
            // says "N".
            utiliza_vendedor = pd.buscaParametroDinamico("UTILIZA_VENDEDOR_VENDAS", parametros.CodEmpresa, "VENDA", "UTILIZA VENDEDOR NO MÓDULO DE VENDAS, ISSO VAI ALTERAR TAMBÉM OUTROS MODULOS RELACIONADOS S=SIM, N=NÃO, PADRÃO=S", "S");
            string tratadorAutoCenter = pd.buscaParametroDinamico("EMPRESA_AUTO_CENTER", parametros.CodEmpresa, "OS", "CASO ESTEJA COMO S=SIM, SERÁ MOSTRADO ALGUNS CAMPOS ESPECÍFICO PARA CONTROLE DE AUTO CENTER, EX: PLACA, KM, ETC. S=SIM, N=NÃO, PADRÃO N", "N");

            // The plate is visible only if this parameter is not "N" and UTILIZA_ORDEM_SERVICO is
            // not "N" either, since both checks hide the same two controls.
            if (tratadorAutoCenter == "N")
            {
                lblPlaca.Visible = false;
                txbPlaca.Visible = false;
            }

            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

            // txbNomeProduto is disabled in the Designer. Only this parameter enables it here, and
            // radioProduto_Click re-evaluates it each time product mode is chosen.
            if(pd.buscaParametroDinamico("PERMITE_ALTERAR_DESCRICAO_PRODUTO", parametros.CodEmpresa, "VENDA", "PERMITE ALTERAR A DESCRIÇÃO DO PRODUTO ANTES DE INSERIR NA VENDA. S=SIM N=NÃO. PADRÃO=N", "N") == "S")
            {
                txbNomeProduto.Enabled = true;
            }
            
            // Hiding the salesperson fields does not clear them. gravar skips the salesperson
            // check because utiliza_vendedor is then "N".
            if (utiliza_vendedor == "N")
            {
                txbCodVendedor.Visible = false;
                txbNomeVendedor.Visible = false;
                lblVendedor.Visible = false;
            }

            utilizaos = pd.buscaParametroDinamico("UTILIZA_ORDEM_SERVICO", parametros.CodEmpresa, "OS", "UTILIZA A APLICAÇÃO DE ORDEM DE SERVIÇO. S=SIM, N=NÃO, PADRÃO=N", "N");
            pdImprimirRazao = pd.buscaParametroDinamico("IMPRIMIR_RAZAO_E_NAO_FANTASIA", parametros.CodEmpresa, "ORCAMENTO", "IMPRIMIR A RAZAO SOCIAL AO INVES DO NOME FANTASIA NA IMPRESSAO GRAFICA. S=SIM, N=NÃO, PADRÃO=N", "N");

            // With service orders off, the mode switch and the plate are hidden regardless of the
            // auto center setting checked above.
            if (utilizaos == "N")
            {
                radioProduto.Visible = false;
                radioServico.Visible = false;
                lblPlaca.Visible = false;
                txbPlaca.Visible = false;
            }

            // A local instance of the same ini file as the field. The terminal read here is shown
            // in the header and printed on the cupom.
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string caixa = ini.IniReadValue("CAIXA", "Terminal");

            txbTerminal.Text = caixa;
            // Date shown as dd/MM/yyyy. gravar parses it back with DateTime.Parse and sends it as
            // yyyy-MM-dd.
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // The shared command's connection is assigned once here. The header insert, update and
            // delete later reuse it after conectar is called again.
            comando.Connection = conn.conectar();
            #region Buscar dados da empresa
            // A connection failure here only shows a message and Load continues.
            try
            {
                conn.conectar();
            }
            catch (SqlException erro)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + erro);
            }
            conn.desconectar();
            // Only Razao, Fantasia, Endereco, Bairro, Cidade, Telefone, Cnpj and Email are read
            // from this row.
            string stringSql = "SELECT Razao, Fantasia, Email, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = @Codigo";

            SqlCommand comandoSql = new SqlCommand(stringSql, conn.conectar());
            comandoSql.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader reader = comandoSql.ExecuteReader();
            // If no Empresa row matches the company code, the fields keep their initial values:
            // empty strings for the ones initialized above, null for the emitter address fields.
            if (reader.Read())
            {
                razaoEmrpesa = reader["Razao"].ToString();
                fantasiaempresa = reader["Fantasia"].ToString();
                enderecoemitente = reader["Endereco"].ToString();
                bairroemitente = reader["Bairro"].ToString();
                cidadeemitente = reader["Cidade"].ToString();
                telefoneemitente = reader["Telefone"].ToString();
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                cnpjEmpresa = reader["Cnpj"].ToString();
                emailEmpresa = reader["Email"].ToString();

            }
            conn.desconectar();
            #endregion
        }

        private void txbCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Loads the client's address and mobile number for the graphic report. It is called after
        /// a client is chosen in txbFornecedor_Leave and after a quote is loaded.
        /// </summary>
        private void buscaDadosCliente(int codigoCliente)
        {
            // The fields are cleared first, so a code with no Cliente row leaves blanks instead of
            // the previous client's data.
            endereco_cliente = "";
            cidade_cliente = "";
            bairro_cliente = "";
            celular_cliente = "";

            conn.desconectar();
            string sql = "select Endereco, NumeroEndereco, Cidade, Bairro, Celular from cliente where Codigo = @Codigo";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", codigoCliente.ToString());
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // The street and number are joined. Example: street "RUA A" and number "10"
                    // give "RUA A N° 10".
                    endereco_cliente = reader["Endereco"].ToString() + " N° " + reader["NumeroEndereco"].ToString();
                    cidade_cliente = reader["Cidade"].ToString();
                    bairro_cliente = reader["Bairro"].ToString();
                    celular_cliente = reader["Celular"].ToString();
                }
                conn.desconectar();
            }
        }

        private void txbCodProduto_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// KeyPreview is on in the Designer, so this handler sees keys before the focused control.
        /// </summary>
        private void Orcamento_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape on a new quote (empty txbCodigo) asks to close the form. On a loaded quote it
            // clears the screen and returns to new-quote entry instead of closing.
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                if (txbCodigo.Text == "")
                {
                    if (MessageBox.Show("Confirma Saída do Orçamento?", "Orçamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder o orçamento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // LimpaTela leaves txbCodigo's text alone. ativacampos clears it, and the next
                    // two lines repeat that before focusing the code box.
                    LimpaTela();
                    ativacampos();
                    txbCodigo.Text = "";
                    txbCodigo.Focus();
                }
            }
            // Enter acts as Tab, and Shift+Enter as Shift+Tab, to move between fields. The Leave
            // handlers of the fields then do their lookups and recalculations.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }


        /// <summary>
        /// Marking Enter as handled at form level stops the character from reaching the focused
        /// control. Because of this, Enter never adds a line break to the multiline observation
        /// box.
        /// </summary>
        private void Orcamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets controladordesconto for the price in txbPrecoVenda. Example with a reference of
        /// 100,00 and a limit of 10: a price of 85,00 gives 85/100*100-100 = -15, absolute 15,
        /// which is above 10, so authorization is requested.
        /// </summary>
        private void verificaDesconto()
        {
            decimal precodigitado;
            // A blank or non-numeric price blocks the insert. This check runs before btnInserir
            // looks at the product code.
            if (!decimal.TryParse(txbPrecoVenda.Text, out precodigitado))
            {
                controladordesconto = false;
                return;
            }
            // A price above the reference is a markup and is always allowed.
            if (precodigitado > precovendadigitado)
            {
                controladordesconto = true;
                return;
            }
            else
            {
                // A zero reference gives a discount of 0, so any price equal to or below 0 is
                // compared against the limit as 0%.
                decimal desconto = precovendadigitado == 0 ? 0 : (precodigitado / precovendadigitado) * 100 - 100;
                desconto = Math.Abs(desconto);
                if (desconto > percentualdescontovendas)
                {
                    // parametros.permissaousuario and permissaosenha are the shared fields through
                    // which the UsuarioSenha dialog returns its input. They are blanked first so a
                    // cancelled dialog reads as empty.
                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";
                    UsuarioSenha user = new UsuarioSenha("Liberar Desconto");
                    user.ShowDialog();
                    string usuario = parametros.permissaousuario;
                    string senhausuario = parametros.permissaosenha;
                    // Both fields empty means the dialog was cancelled, and the discount is
                    // refused.
                    if (usuario == "" && senhausuario == "")
                    {
                        controladordesconto = false;
                    }
                    else
                    {
                        BuscaPermissao permissao = new BuscaPermissao();
                        // buscaPermissaoValor is called again in each branch. A positive result is
                        // the user's own limit: a discount up to it passes, a higher one fails. -1
                        // means the user was not found. Any other result, including 0, lets the
                        // discount through.
                        if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, senhausuario) > 0)
                        {
                            if (desconto > permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, senhausuario))
                            {
                                controladordesconto = false;
                            }
                            else
                                controladordesconto = true;
                        }
                        else if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, senhausuario) == -1)
                        {
                            MessageBox.Show("Usuário não encontrado, verifique!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            controladordesconto = false;
                        }
                        else
                            controladordesconto = true;

                    }
                }
                else
                    controladordesconto = true;
            }
        }
        /// <summary>
        /// Two modes share this button. With the edit panel visible it rewrites an existing row;
        /// otherwise it validates and appends a new row.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (panelAlterandoItem.Visible == true)
            {
                // Rows are matched by the text of the Itens column against lblItem, which
                // dgvProduto_DoubleClick filled. Item numbers are unique, so at most one row
                // changes.
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {
                    if (dgvProduto.Rows[i].Cells[0].Value.ToString() == lblItem.Text)
                    {
                        // The code, name, unit price, quantity and total are rewritten. Unit, cost
                        // and type keep their original values, and this path does not rerun
                        // verificaDesconto.
                        decimal quantidade = decimal.Parse(txbQuantidade.Text);
                        dgvProduto.Rows[i].Cells[1].Value = txbCodProduto.Text;
                        dgvProduto.Rows[i].Cells[2].Value = txbNomeProduto.Text;
                        dgvProduto.Rows[i].Cells[4].Value = txbPrecoVenda.Text;
                        dgvProduto.Rows[i].Cells[5].Value = quantidade.ToString("N2");
                        dgvProduto.Rows[i].Cells[6].Value = txbPrecoVendaTotal.Text;
                        
                        // The grid was disabled when editing started. It is re-enabled before the
                        // totals refresh, and the entry boxes are cleared for the next item.
                        dgvProduto.Enabled = true;
                        atualizaTotais();

                        txbCodProduto.Text = ""; txbQuantidade.Text = ""; txbPrecoVenda.Text = ""; txbNomeProduto.Text = ""; txbPrecoVendaTotal.Text = "";
                        txbBuscaProduto.Focus(); btnInserir.Text = "Inserir"; panelAlterandoItem.Visible = false;
                    }
                }
            }
            else
            {
                // The discount check comes before the blank-code check. With an empty price box,
                // the user therefore sees "Desconto não permitido" first.
                verificaDesconto();
                if (!controladordesconto)
                {
                    MessageBox.Show("Desconto não permitido, verifique!");
                    txbPrecoVenda.Focus();
                    return;
                }
                
                if (txbCodProduto.Text == "")
                {
                    MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbBuscaProduto.Focus();
                }
                else
                {
                    conn.desconectar();
                    string permiteDecimal = "";
                    string query = "";
                    string tipo = "";
                    // The radio button decides both the table queried and the type letter stored
                    // in column 8. InsereOrcamentoD and InsereOrcamentoServico later route each
                    // row by that letter.
                    if (radioProduto.Checked)
                    {
                        // REPLACE turns the database's dot decimal into comma text so
                        // decimal.Parse accepts it under the comma-decimal culture this form
                        // relies on, as the "1,00" literals show.
                        query = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE EAN = @CodProduto or prd.Codigo = @CodProduto and pre.CodEmp = @CodEmp";
                        tipo = "P";
                    }
                    else if (radioServico.Checked)
                    {
                        // Services always get unit "UN" and PermiteDecimal "S", so fractional
                        // service quantities are never rejected.
                        query = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, 'UN' as Unidade, 'S' as PermiteDecimal FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo WHERE prd.Codigo = @CodProduto and pre.CodEmp = @CodEmp";
                        tipo = "S";

                    }
                    conn.desconectar();
                    SqlCommand cmd = new SqlCommand(query, conn.conectar());
                    cmd.Parameters.AddWithValue("@CodProduto", txbCodProduto.Text);
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    // When no row matches, nothing is added, no message is shown, and the entry
                    // boxes are still cleared below.
                    if (rd.Read())
                    {
                        permiteDecimal = rd["PermiteDecimal"].ToString();
                        decimal qtd = decimal.Parse(txbQuantidade.Text);

                        // For products marked "N", a fractional quantity is rejected. Example: 2,5
                        // % 1 = 0,5 is rejected, while 3,00 % 1 = 0 passes.
                        if (permiteDecimal == "N")
                        {
                            if ((qtd % 1) != 0)
                            {
                                MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                                txbNomeProduto.Focus();
                                conn.desconectar();
                                return;
                            }
                        }

                        var qt = decimal.Parse(txbQuantidade.Text);
                        decimal precoTotal = decimal.Parse(txbPrecoVendaTotal.Text);
                        decimal precoVenda = decimal.Parse(txbPrecoVenda.Text);
                        // The row added next follows the Designer column order: item number, code
                        // from the database, name from txbNomeProduto (which may have been
                        // edited), unit, unit price, quantity, total, cost, and type letter.
                        decimal custoUnitario = decimal.Parse(rd["PrecoCusto"].ToString());
                        decimal total;
                        total = precoTotal * qt;
                        valortotalvenda = total + valortotalvenda;
                        qtdentrada = qt + qtdentrada;
                        //Carrega Produto no Grid
                        dgvProduto.Rows.Add(itenrodape, Convert.ToInt32(rd["Codigo"]), txbNomeProduto.Text, rd["Unidade"].ToString(), precoVenda.ToString("N2"), qtd.ToString("N2"), precoTotal.ToString("N2"), custoUnitario.ToString("N2"), tipo);
                        dgvProduto.ClearSelection();
                        // The running item number advances only when a row is actually added, so a
                        // rejected product does not leave a gap.
                        itenrodape = itenrodape + 1;

                        iten = iten + 1;
                        // Scrolls to the new last row so it stays visible in the 189-pixel grid.
                        dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;

                        // The displayed totals are recomputed from the grid cells, not from
                        // valortotalvenda or qtdentrada.
                        atualizaTotais();
                    }
                    conn.desconectar();

                    // The entry boxes are cleared and focus returns to the search box whether or
                    // not a row was added.
                    txbCodProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoVenda.Text = "";
                    txbNomeProduto.Text = "";
                    txbPrecoVendaTotal.Text = "";
                    txbBuscaProduto.Focus();
                }

            }
        }

        /// <summary>
        /// Recomputes the three footer values from the grid. Cells hold N2 text, which
        /// Convert.ToDecimal parses under the current culture, and null cells count as 0. Example:
        /// totals "10,00" and "5,50" with quantities "2,00" and "1,00" show 15,50, 3,00 and 2
        /// items.
        /// </summary>
        private void atualizaTotais()
        {
            //Soma Tot
            txbValorTotalVenda.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            //Soma Qtd Entrada
            lblQntEntrada.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
            //Qtd Itens
            lblQuantidade.Text = dgvProduto.RowCount.ToString();
        }

        /// <summary>
        /// Enter in the quantity box recalculates the line total, and leaving the box does the same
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
        /// Returns the header and grid to a blank new-quote state. It does not touch txbCodigo's
        /// text, txbDataCondicional or the code, quantity and price entry boxes. Callers that need
        /// an empty code also call ativacampos, and gravar resets valortotalvenda itself.
        /// </summary>
        public void LimpaTela()
        {
            txbPlaca.Text = "";
            txbDecricaoCliente.Visible = false;
            lblDescricaoCliente.Visible = false;
            txbDecricaoCliente.Text = "";
            // Clearing the rows fires RowsRemoved, which runs atualizaTotais. The display texts
            // are then set explicitly below.
            dgvProduto.Rows.Clear();
            txbNomeProduto.Text = "";
            txbValorTotalVenda.Text = "0,00";
            lblQuantidade.Text = "0";
            txbVenda.Text = "";

            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            lblQntEntrada.Text = "0";
            // Restarting both counters makes the next quote's items start at 1.
            iten = 1;
            itenrodape = 1;
            // The code box is re-enabled here because buscaOrcamento disables it once a quote with
            // a client is loaded.
            txbCodigo.Enabled = true;
            txbCodigo.Focus();
            cpfcliente = "";
            
            txbStatus.Text = "";

            
            txbCodVendedor.Text = "";
            txbNomeVendedor.Text = "";
            toolUsuariodata.Text = "";

            txbObservacao.Text = "";
        }

        /// <summary>
        /// Saving has three outcomes. An empty grid stops with a message. An empty txbCodigo
        /// inserts a new header and its lines. A loaded code updates the header and replaces its
        /// lines. The pending-edit, client and salesperson checks run only in the new-quote branch.
        /// </summary>
        private void gravarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount == 0)
            {
                MessageBox.Show("Insira um produto para gravar!");
                txbNomeProduto.Focus();
            }
            else if (txbCodigo.Text == "")
            {
                // A row in edit mode has not been written back to the grid yet, so saving now
                // would store the old values.
                if (panelAlterandoItem.Visible == true)
                {
                    MessageBox.Show("Existe produto em alteração, finalize para gravar!");
                    return;
                }
                if (txbCodCliente.Text == "")
                {
                    MessageBox.Show("Cliente não pode ficar vazio!");
                    txbNomeCliente.Focus();
                    return;
                }
                if (utiliza_vendedor == "S")
                {
                    if (txbCodVendedor.Text == "")
                    {
                        MessageBox.Show("Vendedor não pode ficar vazio!");
                        txbNomeVendedor.Focus();
                        return;
                    }
                }
                if (dgvProduto.RowCount < 1)
                {
                    MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Reset first so a failed insert leaves 0 rather than the previous quote's
                    // code.
                    codigoorcamento = 0;
                    string data = txbDataAtual.Text;
                    // The screen date (dd/MM/yyyy) is reparsed and sent as ISO yyyy-MM-dd, which
                    // SQL Server reads the same regardless of its language setting.
                    data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    string vendatot = txbValorTotalVenda.Text;
                    // Turns comma-decimal display text into dot-decimal text. Example: "1.234,56"
                    // loses its thousands dot to give "1234,56", then the comma becomes a dot to
                    // give "1234.56".
                    vendatot = vendatot.Replace(".", "");
                    vendatot = vendatot.Replace(',', '.');

                    string valorTotalTexto = Convert.ToString(valortotalvenda);
                    valorTotalTexto = valorTotalTexto.Replace(".", "");
                    valorTotalTexto = valorTotalTexto.Replace(',', '.');

                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // The new header always starts with status ABERTO. SCOPE_IDENTITY in the
                        // same batch returns the identity created by this INSERT, and
                        // ExecuteScalar hands it back.
                        comando.CommandText = "INSERT INTO OrcamentoC(CodCliente, NomeCliente, TotalOrcamento, DataMovimento, Status, CodEmp, CodVendedor, NomeVendedor, DataHora, Usuario, Placa, DescricaoCliente, Observacao) VALUES (@CodCliente, @NomeCliente, @TotalOrcamento, @DataMovimento, 'ABERTO', @CodEmp, @CodVendedor, @NomeVendedor, getdate(), @Usuario, @Placa, @DescricaoCliente, @Observacao); SELECT CAST(SCOPE_IDENTITY() AS int)";
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@TotalOrcamento", vendatot);
                        comando.Parameters.AddWithValue("@DataMovimento", data);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                        // Concatenating with "" turns a null user name into an empty string.
                        comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                        comando.Parameters.AddWithValue("@Placa", txbPlaca.Text);
                        comando.Parameters.AddWithValue("@DescricaoCliente", txbDecricaoCliente.Text);
                        comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                        codigoorcamento = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }
                    catch (Exception erro)
                    {
                        // On failure nothing else runs. No lines are inserted, nothing is printed,
                        // and the screen keeps its data so the user can retry.
                        MessageBox.Show(erro.Message);
                        return;
                    }

                    // Order matters here. The items need the code the header INSERT returned. The
                    // report reads the saved items back from the database. LimpaTela must come
                    // last because the receipt layout still reads the grid and the header boxes.
                    txbVenda.Text = codigoorcamento.ToString();
                    // Products go to OrcamentoD and services to OrcamentoServico, each selected by
                    // the type letter in column 8.
                    InsereOrcamentoD();
                    InsereOrcamentoServico();
                    impressaocrediario("0", codigoorcamento.ToString());
                    LimpaTela();
                    valortotalvenda = 0;
                }
            }
            else
            {
                // The update branch converts the date and total the same way, but the UPDATE below
                // does not change DataMovimento or Status.
                string data = txbDataAtual.Text;
                data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                string vendatot = txbValorTotalVenda.Text;
                vendatot = vendatot.Replace(".", "");
                vendatot = vendatot.Replace(',', '.');

                string valorTotalTexto = Convert.ToString(valortotalvenda);
                valorTotalTexto = valorTotalTexto.Replace(".", "");
                valorTotalTexto = valorTotalTexto.Replace(',', '.');

                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update OrcamentoC set CodCliente = @CodCliente, NomeCliente = @NomeCliente, TotalOrcamento = @TotalOrcamento, CodVendedor = @CodVendedor, NomeVendedor = @NomeVendedor, DataHora = getdate(), Usuario = @Usuario, Placa = @Placa, DescricaoCliente = @DescricaoCliente, Observacao = @Observacao where Codigo = @Codigo";
                    comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                    comando.Parameters.AddWithValue("@TotalOrcamento", vendatot);
                    comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                    comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                    comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                    comando.Parameters.AddWithValue("@Placa", txbPlaca.Text);
                    comando.Parameters.AddWithValue("@DescricaoCliente", txbDecricaoCliente.Text);
                    comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message);
                    return;
                }

                // The stored lines are deleted and the grid is written again. The grid's current
                // rows, with their current numbering, therefore fully replace what was saved.
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "delete from OrcamentoD where CodOrcamentoC = @Codigo";
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "delete from OrcamentoServico where CodOrcamentoC = @Codigo";
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();

                // The loaded code becomes the key the line inserts and the print use.
                codigoorcamento = Convert.ToInt32(txbCodigo.Text);
                InsereOrcamentoD();
                InsereOrcamentoServico();
                impressaocrediario("0", codigoorcamento.ToString());
                // ativacampos clears txbCodigo, so the next Gravar creates a new quote instead of
                // updating this one.
                ativacampos();
                LimpaTela();
                valortotalvenda = 0;
            }
        }

        /// <summary>
        /// The ImpressaoVendas dialog sets the print mode and the omit-values flag. "GRÁFICA"
        /// builds a report from the saved lines. "CUPOM" either hands the code to ACBr or draws the
        /// receipt from the grid and header boxes on screen.
        /// </summary>
        private void impressaocrediario(string desconto, string codigoorcamento)
        {
            ImpressaoVendas imp = new ImpressaoVendas(true);
            imp.ShowDialog();
            impressao = parametros.impressaovenda.ToString();
            if (impressao == "GRÁFICA")
            {
                bool utiliza;
                if (utilizaos == "S")
                    utiliza = true;
                else
                    utiliza = false;

                string datacondicional = "";

                // buscaOrcamento fills this box with the saved DataMovimento. When it is blank,
                // today's short date is printed instead.
                if (txbDataCondicional.Text == "")
                    datacondicional = DateTime.Now.ToShortDateString();
                else
                    datacondicional = txbDataCondicional.Text;
                string nomeCliente = txbNomeCliente.Text;
                // For client code 1 the typed description replaces the registered name, the same
                // rule the cupom drawing applies.
                if (txbCodCliente.Text == "1")
                    nomeCliente = txbDecricaoCliente.Text;

                // Both tables are read back from the database, which is why gravar writes the
                // lines before calling this method. Building them also recomputes totalProduto and
                // totalServico.
                DataTable datatable = GerarDadosRelatorio(codigoorcamento, imp.omitirValores);
                DataTable datatableservicos = GerarDadosRelatorioServicos(codigoorcamento, imp.omitirValores);

                string valorTotalVenda = txbValorTotalVenda.Text;
                // The totals are zeroed after GerarDadosRelatorio has summed them, so the report
                // shows zeros when values are omitted.
                if (imp.omitirValores)
                {
                    valorTotalVenda = "0";
                    totalProduto = 0;
                    totalServico = 0;
                }
                string fantasia = fantasiaempresa;

                // The company name shown is Fantasia unless IMPRIMIR_RAZAO_E_NAO_FANTASIA is "S".
                if (pdImprimirRazao == "S")
                    fantasia = razaoEmrpesa;

                // The using block disposes the report form once its modal dialog closes.
                using (frmComprovanteOrcamento CrediarioImpressao = new frmComprovanteOrcamento(Convert.ToString(codigoorcamento), nomeCliente, "DINHEIRO", txbNomeVendedor.Text, txbTerminal.Text, txbDataAtual.Text, datatable, valorTotalVenda, fantasia, desconto, utiliza, datatableservicos, cidadeemitente, telefoneemitente, "SP", bairroemitente, enderecoemitente, endereco_cliente, bairro_cliente, cidade_cliente, celular_cliente, datacondicional, DateTime.Now.ToShortDateString(), parametros.CodEmpresa.ToString(), totalProduto.ToString("N2"), totalServico.ToString("N2"), txbPlaca.Text, cnpjEmpresa, txbObservacao.Text, emailEmpresa))
                {
                    CrediarioImpressao.ShowDialog();
                }
            }
           
            if (impressao == "CUPOM")
            {
                PrintDocument p = new PrintDocument();

                // Printer name and preview flag come from the IMPRESSORA section of
                // Parametros.ini.
                string nomeImpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                p.PrinterSettings.PrinterName = nomeImpressora;
                p.DocumentName = "Cupom";

                // The row count sizes the paper. It comes from the grid, which still holds the
                // quote's rows because clearing happens after printing.
                int qtd = dgvProduto.Rows.Count;
                if (qtd > 0 && qtd <= 1000)
                {
                    // PaperSize is in hundredths of an inch: 285 wide and 390 plus 30 per row
                    // tall. For example, 5 rows give 540, about 5.4 inches. Outside 1 to 1000
                    // rows, the printer's default size stays.
                    p.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 390 + (qtd * 30));
                }
                // In the centralizer path ACBr prints from the quote code, the printer object and
                // the company CNPJ. The PrintDocument prepared above is not used in this branch.
                if (impressaocentralizador == "S")
                {
                    string caminho = ini.IniReadValue("IMPRESSORAVENDAS", "CAMINHO");
                    if (caminho == null || caminho == "")
                    {
                        caminho = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    }
                    ImpressaoACBR imprimir = new ImpressaoACBR();
                    imprimir.impressaoOrcamento(codigoorcamento, posPrinter, cnpjEmpresa);
                }
                else
                {
                    // The PrintPage handler reads the grid, the header boxes and codigoorcamento
                    // while drawing, so they must still be filled when printing starts.
                    p.PrintPage += new PrintPageEventHandler(this.ImpressaoCrediario_PrintPage);
                    // Only the exact text "Sim" opens the maximized preview. Any other value sends
                    // the document straight to the printer.
                    if (visualiza == "Sim")
                    {
                        previaImpressao.Document = p;
                        previaImpressao.WindowState = FormWindowState.Maximized;
                        previaImpressao.ShowDialog();
                    }
                    else
                    {
                        p.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the product table for the graphic report from the OrcamentoD rows of one quote.
        /// Prices are formatted N2 and quantities N3.
        /// </summary>
        private DataTable GerarDadosRelatorio(string codigoOrcamento, bool omitirValores)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("item");
            dt.Columns.Add("codigo");
            dt.Columns.Add("produto");
            dt.Columns.Add("unidade");
            dt.Columns.Add("precounitario");
            dt.Columns.Add("quantidade");
            dt.Columns.Add("valortotal");
            dt.Columns.Add("tipo");
            // Reset before summing, so printing the same quote twice does not accumulate.
            totalProduto = 0;
            conn.desconectar();
            string stringSql = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCustoUnitario  FROM OrcamentoD WHERE CodOrcamentoC  = @CodOrcamentoC";
            SqlCommand comandoSql = new SqlCommand(stringSql, conn.conectar());
            comandoSql.Parameters.AddWithValue("@CodOrcamentoC", codigoOrcamento);
            conn.conectar();
            SqlDataReader reader = comandoSql.ExecuteReader();
            while (reader.Read())
            {
                decimal quantidade = decimal.Parse(reader["Quantidade"].ToString());
                decimal precoVenda = 0;
                if (!omitirValores)
                    precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());
                decimal precoTotal = 0;
                if (!omitirValores)
                    precoTotal = decimal.Parse(reader["PrecoTotal"].ToString());
                dt.Rows.Add(reader["Iten"].ToString(), reader["CodProduto"].ToString(), reader["NomeProduto"].ToString(), reader["Unidade"].ToString(), (precoVenda).ToString("N2"), (quantidade).ToString("N3"), (precoTotal).ToString("N2"), reader["PrecoCustoUnitario"].ToString());
                totalProduto += decimal.Parse(reader["PrecoTotal"].ToString());
            }
            return dt;
        }
        /// <summary>
        /// Service version of GerarDadosRelatorio, reading OrcamentoServico and summing into
        /// totalServico.
        /// </summary>
        private DataTable GerarDadosRelatorioServicos(string codigoOrcamento, bool omitirValores)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("item");
            dt.Columns.Add("codigo");
            dt.Columns.Add("servico");
            dt.Columns.Add("unidade");
            dt.Columns.Add("precounitario");
            dt.Columns.Add("quantidade");
            dt.Columns.Add("valortotal");
            dt.Columns.Add("tipo");
            totalServico = 0;
            conn.desconectar();
            string stringSql = "SELECT Iten, CodServico, NomeServico, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCustoUnitario  FROM OrcamentoServico WHERE CodOrcamentoC  = @CodOrcamentoC";
            SqlCommand comandoSql = new SqlCommand(stringSql, conn.conectar());
            comandoSql.Parameters.AddWithValue("@CodOrcamentoC", codigoOrcamento);
            conn.conectar();
            SqlDataReader reader = comandoSql.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    decimal quantidade = decimal.Parse(reader["Quantidade"].ToString());
                    decimal precoVenda = 0;
                    if (!omitirValores)
                        precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());
                    decimal precoTotal = 0;
                    if (!omitirValores)
                        precoTotal = decimal.Parse(reader["PrecoTotal"].ToString());
                    dt.Rows.Add(reader["Iten"].ToString(), reader["CodServico"].ToString(), reader["NomeServico"].ToString(), reader["Unidade"].ToString(), (precoVenda).ToString("N2"), (quantidade).ToString("N3"), (precoTotal).ToString("N2"), reader["PrecoCustoUnitario"].ToString());
                    totalServico += decimal.Parse(reader["PrecoTotal"].ToString());
                }
            }
            return dt;
        }

        /// <summary>
        /// Writes every grid row of type "P" to OrcamentoD under codigoorcamento, which must
        /// already hold the saved header's code. The INSERT lists no column names, so the values
        /// must follow the table's column order.
        /// </summary>
        public void InsereOrcamentoD()
        {
            //gravar dados da venda
            string query = "insert into OrcamentoD values (@CodOrcamentoC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCustoUnitario)";
            // One try covers the whole loop. A failing row shows a message and stops the loop, and
            // rows inserted before it stay in the table.
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    // Every grid row has a type letter, because both btnInserir and buscaOrcamento
                    // always fill column 8.
                    if (dgvProduto.Rows[i].Cells[8].Value.ToString() == "P")
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());
                        // Grid text such as "1.250,00" becomes "1250.00" for SQL Server. The same
                        // conversion is applied to the unit price, cost and quantity.
                        string pct = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                        pct = pct.Replace(".", "");
                        pct = pct.Replace(',', '.');
                        string pvd = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                        pvd = pvd.Replace(".", "");
                        pvd = pvd.Replace(',', '.');
                        string pcu = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                        pcu = pcu.Replace(".", "");
                        pcu = pcu.Replace(',', '.');
                        string qt = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                        qt = qt.Replace(".", "");
                        qt = qt.Replace(',', '.');
                        cmd.Parameters.AddWithValue("@CodOrcamentoC", codigoorcamento);
                        cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                        cmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                        cmd.Parameters.AddWithValue("@Quantidade", qt);
                        cmd.Parameters.AddWithValue("@PrecoVenda", pvd);
                        cmd.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                        cmd.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@PrecoTotal", pct);
                        cmd.Parameters.AddWithValue("@PrecoCustoUnitario", pcu);
                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Service counterpart of InsereOrcamentoD. It writes the rows of type "S" to
        /// OrcamentoServico using the same conversions.
        /// </summary>
        public void InsereOrcamentoServico()
        {
            //gravar dados da venda
            string query = "insert into OrcamentoServico values (@CodOrcamentoC, @CodServico, @NomeServico, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCustoUnitario)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    if (dgvProduto.Rows[i].Cells[8].Value.ToString() == "S")
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());
                        string pct = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                        pct = pct.Replace(".", "");
                        pct = pct.Replace(',', '.');
                        string pvd = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                        pvd = pvd.Replace(".", "");
                        pvd = pvd.Replace(',', '.');
                        string pcu = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                        pcu = pcu.Replace(".", "");
                        pcu = pcu.Replace(',', '.');
                        string qt = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                        qt = qt.Replace(".", "");
                        qt = qt.Replace(',', '.');
                        cmd.Parameters.AddWithValue("@CodOrcamentoC", codigoorcamento);
                        cmd.Parameters.AddWithValue("@CodServico", dgvProduto.Rows[i].Cells[1].Value);
                        cmd.Parameters.AddWithValue("@NomeServico", dgvProduto.Rows[i].Cells[2].Value);
                        cmd.Parameters.AddWithValue("@Quantidade", qt);
                        cmd.Parameters.AddWithValue("@PrecoVenda", pvd);
                        cmd.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                        cmd.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@PrecoTotal", pct);
                        cmd.Parameters.AddWithValue("@PrecoCustoUnitario", pcu);
                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// parametros.codigo is the shared field through which the BuscaOrcamento dialog returns
        /// its choice. It is set to 0 first, so a cancelled search leaves 0 and the screen is left
        /// untouched.
        /// </summary>
        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //buscar os dados da venda
            parametros.codigo = 0;

            BuscaOrcamento form = new BuscaOrcamento();
            form.ShowDialog();

            if (parametros.codigo != 0)
            {
                // LimpaTela and ativacampos clear the screen and focus the code box. Setting the
                // text does not load the quote; buscaOrcamento runs when the box is left or Enter
                // is pressed there.
                LimpaTela();
                ativacampos();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        /// <summary>
        /// Enter in a non-empty code box loads that quote. An empty box does nothing here.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txbCodigo.Text == "")
                {

                }
                else
                {
                    buscaOrcamento();
                }
            }
        }

        private List<Funcionario> ObterLista(string nomeFuncionario)
        {
            List<Funcionario> funcionario = new List<Funcionario>();

            string SQL = "SELECT CodProduto, NomeProduto, Quantidade, PrecoCusto FROM EntradaD WHERE CodigoEntrada = @CodigoEntrada";
            SqlCommand cmd = new SqlCommand(SQL, conn.conectar());
            cmd.Parameters.AddWithValue("@CodigoEntrada", txbCodigo.Text);
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Funcionario func = new Funcionario();
                    func.Codigo = Convert.ToInt32(reader["Codigo"]);
                    func.EAN = reader["EAN"].ToString();
                    func.Descricao = reader["Descricao"].ToString();
                    func.NomeSecao = reader["NomeSecao"].ToString();
                    func.Estoque = reader["Estoque"].ToString();
                    func.Preco_Custo = reader["PrecoCusto"].ToString();
                    func.Preco_Venda = reader["PrecoVenda"].ToString();

                    funcionario.Add(func);
                }
            }
            conn.desconectar();

            dgvProduto.Focus();

            return funcionario;
        }
        public class Funcionario
        {
            public int Codigo { get; set; }
            public string EAN { get; set; }
            public string Descricao { get; set; }
            public string NomeSecao { get; set; }
            public string Estoque { get; set; }
            public string Preco_Custo { get; set; }
            public string Preco_Venda { get; set; }
        }
        private void CancelaIten()
        {
        }

        private void btnCancelaIten_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }

        private void cancelaItenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }
        /// <summary>
        /// Draws the cupom receipt one line at a time by moving rect down. Header lines advance 15
        /// units, each grid row takes 30 (name, then quantity, unit price and total), and the
        /// footer adds 130. The last line lands at 305 plus 30 per row: 2 rows give 365 on paper
        /// 450 high.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;
            Font fonte2 = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte2_1 = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte3 = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte1 = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonte1_1 = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonte2_2 = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte2_3 = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontesubtitulo = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush preto = new SolidBrush(Color.Black);
            SolidBrush vermelho = new SolidBrush(Color.Red);
            Rectangle rect = new Rectangle(0, 10, largura, 30);
            string s1 = " . ";

            SizeF tamanhotracinho = ev.Graphics.MeasureString(s1, fonte1);
            // The drawing width is fixed at 527 units whatever the paper size.
            rect.Width = 527;

            //impressao texto direita
            StringFormat direita = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Far
            };

            //impressao texto centralizado
            StringFormat alinhaCentralizado = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            //impressao texto esquerda
            StringFormat esquerda = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("-------------------ORÇAMENTO--------------------", fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            // The company name printed here comes from parametros.empresa, not from the Empresa
            // row read in Load.
            ev.Graphics.DrawString(parametros.empresa, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("CNPJ : " + cnpjEmpresa, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("Terminal : " + txbTerminal.Text, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("Usuário: " + parametros.usuario, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            // Uses the field codigoorcamento, which gravar and imprimirToolStripMenuItem_Click set
            // before printing.
            ev.Graphics.DrawString("Orçamento: " + codigoorcamento.ToString(), fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            // Prints txbDataCondicional, which buscaOrcamento fills with the saved DataMovimento.
            ev.Graphics.DrawString("Data Hora: " + txbDataCondicional.Text, fonte2, preto, rect, esquerda);
            string nomeCliente = txbNomeCliente.Text;
            // Client code 1 prints the typed description instead of the registered name.
            if (txbCodCliente.Text == "1")
                nomeCliente = txbDecricaoCliente.Text;
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("Cliente: " + nomeCliente, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("----------------------PRODUTOS------------------------", fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;

            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            string tracos = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(tracos, fonte2, preto, rect, esquerda);

            // Each grid row uses two lines: the name at the left, then the quantity at x 30, the
            // unit price at x 90 and the total at x 180.
            for (var i = 0; i < dgvProduto.RowCount; i++)
            {
                rect.Y = rect.Y + 15;
                rect.X = 5;
                ev.Graphics.DrawString(dgvProduto.Rows[i].Cells[2].Value.ToString(), fonte2_3, preto, rect, esquerda);

                rect.Y = rect.Y + 15;
                rect.X = 30;
                ev.Graphics.DrawString((dgvProduto.Rows[i].Cells[5].Value.ToString()), fonte2_1, preto, rect, esquerda);

                rect.X = 90;
                ev.Graphics.DrawString("R$ " + dgvProduto.Rows[i].Cells[4].Value?.ToString(), fonte2_1, preto, rect, esquerda);

                rect.X = 180;
                ev.Graphics.DrawString("R$ " + dgvProduto.Rows[i].Cells[6].Value?.ToString(), fonte2_1, preto, rect, esquerda);
            }
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("----------------------------------------------------------------", fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            // The total printed is the on-screen footer value, which atualizaTotais recomputed
            // from the grid.
            ev.Graphics.DrawString("Total Orçamento: R$ " + txbValorTotalVenda.Text, fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 15;
            rect.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fonte2, preto, rect, esquerda);
            rect.Y = rect.Y + 25;
            rect.X = 5;
            ev.Graphics.DrawString("Assinatura:____________________________________________________", fonte2_3, preto, rect, esquerda);

            rect.Y = rect.Y + 20;
            rect.X = 5;
            // The signature block prints txbNomeCliente, even for client code 1.
            ev.Graphics.DrawString((txbNomeCliente.Text), fonte2_3, preto, rect, esquerda);

            rect.Y = rect.Y + 20;
            rect.X = 5;
            ev.Graphics.DrawString("CPF: " + cpfcliente, fonte2_3, preto, rect, esquerda);

            rect.Y = rect.Y + 20;
            rect.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonte2, preto, rect, esquerda);

        }

        private void txbCodFornecedor_Leave(object sender, EventArgs e)
        {
        }

        private void txbCodVendedor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txbCodVendedor_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the quote whose code is in txbCodigo: the header into the boxes, the client's
        /// address, then product rows followed by service rows into the grid. If anything throws,
        /// the catch clears the screen. Example: for a code with no header row, Read returns false,
        /// the first column access throws, and the user sees the exception message.
        /// </summary>
        private void buscaOrcamento()
        {
            conn.desconectar();
            try
            {
                // Rows are renumbered from 1 in load order instead of using the stored Iten.
                // Products therefore always come before services after a reload.
                itenrodape = 1;
                dgvProduto.Rows.Clear();
                qtdentrada = 0;
                conn.desconectar();
                #region Busca dados da Venda
                // DataMovimento is converted with style 103 to dd/mm/yyyy. DataHora is joined from
                // style 103 and the first 8 characters of style 14, which is hh:mi:ss.
                string sql = "select Codigo, CodCliente, NomeCliente, TotalOrcamento, convert(varchar, DataMovimento, 103) as DataMovimento, Status, CodVendedor, NomeVendedor, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Usuario, Placa, DescricaoCliente, Observacao from OrcamentoC WHERE codigo = @Codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();

                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    // The stored total is shown first and then replaced at the end of the method
                    // by the sum of the loaded grid rows.
                    decimal totalvenda = decimal.Parse(dr["TotalOrcamento"].ToString());
                    txbCodCliente.Text = dr["CodCliente"].ToString();
                    txbNomeCliente.Text = dr["NomeCliente"].ToString();
                    txbValorTotalVenda.Text = totalvenda.ToString("N2");
                    txbDataCondicional.Text = dr["DataMovimento"].ToString();
                    txbStatus.Text = dr["Status"].ToString();
                    txbCodVendedor.Text = dr["CodVendedor"].ToString();
                    txbNomeVendedor.Text = dr["NomeVendedor"].ToString();
                    txbVenda.Text = dr["Codigo"].ToString();
                    // The status bar label shows who last saved the quote and when.
                    toolUsuariodata.Text = dr["Usuario"].ToString() + " " + dr["DataHora"].ToString();
                    txbPlaca.Text = dr["Placa"].ToString();
                    txbDecricaoCliente.Text = dr["DescricaoCliente"].ToString();
                    txbObservacao.Text = dr["Observacao"].ToString();
                }
                // Loads the address data the graphic report needs when this quote is printed.
                if (txbCodCliente.Text != "")
                    buscaDadosCliente(int.Parse(txbCodCliente.Text));
                conn.desconectar();
                #endregion

                #region Busca Dados dos Itens da venda Produtos

                string SQL1 = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCustoUnitario  FROM OrcamentoD WHERE CodOrcamentoC  = @CodOrcamentoC";
                SqlCommand cmd1 = new SqlCommand(SQL1, conn.conectar());
                cmd1.Parameters.AddWithValue("@CodOrcamentoC", txbCodigo.Text);
                conn.conectar();
                int x = 1;
                SqlDataReader reader1 = cmd1.ExecuteReader();
                while (reader1.Read())
                {
                    decimal qtd = decimal.Parse(reader1["Quantidade"].ToString());
                    decimal pct = decimal.Parse(reader1["PrecoTotal"].ToString());
                    decimal pvd = decimal.Parse(reader1["PrecoVenda"].ToString());
                    decimal pcu = decimal.Parse(reader1["PrecoCustoUnitario"].ToString());


                    // Rows are rebuilt with type "P". The service loop below uses "S", so a later
                    // save routes each row back to its own table.
                    dgvProduto.Rows.Add(itenrodape, Convert.ToInt32(reader1["CodProduto"]), reader1["NomeProduto"].ToString(), reader1["Unidade"].ToString(), pvd.ToString("N2"), qtd.ToString("N2"), pct.ToString("N2"), pcu.ToString("N2"), "P");
                    dgvProduto.ClearSelection();
                    qtdentrada = qtd + qtdentrada;
                    itenrodape = itenrodape + 1;
                    x = x + 1;
                }
                conn.desconectar();
                #endregion
                #region Busca Dado de Serviços
                conn.desconectar();
                string SQL2 = "SELECT Iten, CodServico, NomeServico, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCustoUnitario  FROM OrcamentoServico WHERE CodOrcamentoC  = @CodOrcamentoC";
                SqlCommand cmd2 = new SqlCommand(SQL2, conn.conectar());
                cmd2.Parameters.AddWithValue("@CodOrcamentoC", txbCodigo.Text);
                conn.conectar();
                SqlDataReader reader2 = cmd2.ExecuteReader();
                while (reader2.Read())
                {
                    decimal qtd = decimal.Parse(reader2["Quantidade"].ToString());
                    decimal pct = decimal.Parse(reader2["PrecoTotal"].ToString());
                    decimal pvd = decimal.Parse(reader2["PrecoVenda"].ToString());
                    decimal pcu = decimal.Parse(reader2["PrecoCustoUnitario"].ToString());

                    dgvProduto.Rows.Add(itenrodape, Convert.ToInt32(reader2["CodServico"]), reader2["NomeServico"].ToString(), reader2["Unidade"].ToString(), pvd.ToString("N2"), qtd.ToString("N2"), pct.ToString("N2"), pcu.ToString("N2"), "S");
                    dgvProduto.ClearSelection();
                    qtdentrada = qtd + qtdentrada;
                    itenrodape = itenrodape + 1;
                }
                conn.desconectar();
                #endregion
                atualizaTotais();

                // Once a quote with a client is loaded, the code box is locked. LimpaTela unlocks
                // it.
                if (txbCodCliente.Text != "")
                    txbCodigo.Enabled = false;

                // Only client code 1 shows the free-text description fields.
                if (txbCodCliente.Text == "1")
                {
                    lblDescricaoCliente.Visible = true;
                    txbDecricaoCliente.Visible = true;
                }
                else
                {
                    lblDescricaoCliente.Visible = false;
                    txbDecricaoCliente.Visible = false;
                }
                // Any status other than ABERTO, such as EXCLUIDO set by
                // excluirToolStripMenuItem_Click, locks the quote for viewing.
                if (txbStatus.Text != "ABERTO")
                {
                    desativacampos();
                }
            }
            catch (Exception ex)
            {
                LimpaTela();
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbCodigo.Focus();

            }

            // Runs after success and after failure alike. A failed load therefore shows 0,00, from
            // the grid that LimpaTela emptied.
            txbValorTotalVenda.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            conn.desconectar();
        }

        /// <summary>
        /// Locks editing and the Gravar menu item for quotes that are not open. ativacampos undoes
        /// it.
        /// </summary>
        private void desativacampos()
        {
            txbNomeCliente.Enabled = false;
            txbNomeVendedor.Enabled = false;
            txbNomeProduto.Enabled = false;
            txbQuantidade.Enabled = false;
            txbCodProduto.Focus();
            dgvProduto.Focus();
            txbPlaca.Enabled = false;
            gravarToolStripMenuItem.Enabled = false;
            txbPrecoVenda.Enabled = false;
            txbPrecoVendaTotal.Enabled = false;
            btnInserir.Enabled = false;
            txbObservacao.Enabled = false;
        }

        /// <summary>
        /// Unlocks editing for a new quote. The price boxes are enabled only when their parameters
        /// allow and are left as they were otherwise. It also clears txbCodigo, which makes the
        /// next save an insert.
        /// </summary>
        private void ativacampos()
        {
            // This local variable hides the static parametros class inside this method; here the
            // name refers to the BuscaParametros instance.
            BuscaParametros parametros = new BuscaParametros();

            if (parametros.buscaParamentros("AlteraPrecoUnitario"))
                txbPrecoVenda.Enabled = true;
            if (parametros.buscaParamentros("AlteraPrecoTotal"))
                txbPrecoVendaTotal.Enabled = true;

            btnInserir.Enabled = true;
            gravarToolStripMenuItem.Enabled = true;
            txbPlaca.Enabled = true;
            txbNomeCliente.Enabled = true;
            txbNomeVendedor.Enabled = true;
            txbQuantidade.Enabled = true;
            txbCodigo.Text = "";
            txbObservacao.Enabled = true;
            txbCodigo.Focus();
        }

        /// <summary>
        /// Deleting is a status change to EXCLUIDO on the quote in txbCodigo; no rows are removed.
        /// A log entry is written, and a later load of that code opens it locked.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma Exclusão do Orçamento?", "Orçamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "update OrcamentoC set Status = 'EXCLUIDO' where Codigo = @Codigo";
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();
                Variaveis.InsereLog i = new Variaveis.InsereLog();
                i.insereLog(txbNomeCliente.Text, "ORCAMENTO", "DELETE", "DELETOU ORÇAMENTO: " + txbCodigo.Text + "VALOR: " + txbValorTotalVenda.Text + "DO CLIENTE: " + txbNomeCliente.Text);

                LimpaTela();
                MessageBox.Show("Orçamento Excluido com Sucesso!", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder o orçamento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txbNomeVendedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txbNomeProduto_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// A blank quantity defaults to "1,00", then the total becomes quantity times unit price,
        /// formatted N2. Example: 3 × 12,50 gives 37,50.
        /// </summary>
        private void Quantidade()
        {
            if (txbQuantidade.Text == "")
                txbQuantidade.Text = "1,00";

            decimal quantidade = decimal.Parse(txbQuantidade.Text);
            decimal venda = decimal.Parse(txbPrecoVenda.Text);
            decimal preco_total = (quantidade * venda);
            txbPrecoVendaTotal.Text = preco_total.ToString("N2");
        }
        /// <summary>
        /// Leaving the quantity box recalculates the total, so moving on with Tab or Enter keeps
        /// the total in step with the quantity.
        /// </summary>
        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            Quantidade();
        }

        /// <summary>
        /// Leaving the code box loads the quote whenever it holds text, which is how a code chosen
        /// through the Buscar dialog gets loaded.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
                buscaOrcamento();

        }

        private void txbPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoUnitario();
            }
        }

        /// <summary>
        /// Total = quantity × unit price. Any parse failure, for example an empty quantity before a
        /// product is picked, shows "Sem produto" instead of throwing.
        /// </summary>
        private void calculaPrecoUnitario()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidade.Text);
                decimal venda = decimal.Parse(txbPrecoVenda.Text);
                decimal preco_total = (quantidade * venda);
                txbPrecoVendaTotal.Text = preco_total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            calculaPrecoUnitario();
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            //limpar tela
            LimpaTela();
            ativacampos();
        }



        private void txbPrecoVendaTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoTotal();
            }
        }

        /// <summary>
        /// Works the other way: unit price = total ÷ quantity, rounded to N2. Example: 10,00 over 3
        /// gives 3,33. A zero quantity throws DivideByZeroException, which lands in the catch and
        /// shows "Sem produto".
        /// </summary>
        private void calculaPrecoTotal()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidade.Text);
                decimal precototal = decimal.Parse(txbPrecoVendaTotal.Text);
                decimal precoUnitario = (precototal / quantidade);
                txbPrecoVenda.Text = precoUnitario.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoVendaTotal_Leave(object sender, EventArgs e)
        {
            calculaPrecoTotal();
        }

        /// <summary>
        /// Starts edit mode for the selected row. Its values are copied into the entry boxes, the
        /// item number is shown on the panel, and the grid is disabled until btnInserir writes the
        /// row back.
        /// </summary>
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount > 0)
            {
                btnInserir.Text = "Alterar";
                panelAlterandoItem.Visible = true;
                lblItem.Text = dgvProduto.SelectedRows[0].Cells[0].Value.ToString();

                //Passando os Itens para os campos
                lblProdutoAlterando.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbCodProduto.Text = dgvProduto.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProduto.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidade.Text = dgvProduto.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoVenda.Text = dgvProduto.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoVendaTotal.Text = dgvProduto.SelectedRows[0].Cells[6].Value.ToString();

                // The name box is disabled while editing, so the name stays as it is unless the
                // code path in btnInserir writes a different one.
                txbNomeProduto.Enabled = false;
                dgvProduto.Enabled = false;
                txbQuantidade.Focus();
            }
        }

        /// <summary>
        /// Reprints a quote already loaded. Both the code and the client must be present.
        /// </summary>
        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "" || txbCodCliente.Text == "")
            {
                MessageBox.Show("Pesquise um Orçamento para imprimir!");
                txbCodigo.Focus();
                return;
            }
            // The cupom drawing reads the field codigoorcamento, so it is set from the loaded code
            // before printing.
            codigoorcamento = Convert.ToInt32(txbCodigo.Text);
            impressaocrediario("0", txbCodigo.Text);
        }



        /// <summary>
        /// Repeats the form's Escape handling for the grid: close on a new quote, otherwise clear
        /// and return to new-quote entry.
        /// </summary>
        private void dgvProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                if (txbCodigo.Text == "")
                {
                    if (MessageBox.Show("Confirma Saída do Orçamento?", "Orçamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder o orçamento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    LimpaTela();
                    ativacampos();
                    txbCodigo.Text = "";
                    txbCodigo.Focus();
                }
            }
        }

        /// <summary>
        /// Resolves the client box. Empty clears the code. Text starting with a digit is looked up
        /// as a code. Anything else is matched by name or Apelido. Only active clients with
        /// TipoCliente NORMAL qualify. Example: "12" searches code 12, while "SILVA" runs the name
        /// search.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }
                // A name that starts with a digit is treated as a code.
                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @Codigo and TipoCliente = 'NORMAL'";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", txbNomeCliente.Text);
                        conn.conectar();
                        using (var dr = cmd.ExecuteReader())
                        {
                            // When the code does not exist, Read returns false and the column
                            // access throws, so the catch below reports the record as not found.
                            dr.Read();
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception ex1)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like  '%' + @Nome + '%' or Apelido like  '%' + @Nome + '%') and TipoCliente = 'NORMAL'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Nome", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    int iDados = 0;
                    int cod = 0;
                    string nome = "";
                    // Rows are counted and the last one is kept. Exactly one match fills the boxes
                    // directly; more than one opens the search dialog.
                    while (rd.Read())
                    {
                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();
                        iDados++;
                    }
                    if (iDados != 1)
                    {

                        conn.desconectar();
                        // The dialog receives the typed text through parametros.pesquisa and
                        // returns the chosen code and name through parametros.codigo and
                        // parametros.pesquisa. A code of 0 means cancelled.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;

                        PesquisaCliente form = new PesquisaCliente(false);
                        form.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodCliente.Text = "";
                            txbNomeCliente.Focus();
                        }
                    }
                    else
                    {
                        txbNomeCliente.Text = nome;
                        txbCodCliente.Text = cod.ToString();
                    }
                }
                conn.desconectar();
                // Once a client is set, its address is loaded for printing. For code 1 the
                // description fields are shown, prefilled with the name and focused for editing.
                if (txbCodCliente.Text != "")
                {
                    buscaDadosCliente(int.Parse(txbCodCliente.Text));
                    if (txbCodCliente.Text == "1")
                    {
                        txbDecricaoCliente.Visible = true;
                        lblDescricaoCliente.Visible = true;
                        txbDecricaoCliente.Text = txbNomeCliente.Text;
                        txbDecricaoCliente.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution as the client box, applied to active salespeople. Name matching uses
        /// only Nome, and the dialog is PesquisaVendedor.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeVendedor.Text == "")
                {
                    txbCodVendedor.Text = "";
                    return;
                }
                if (Char.IsDigit(txbNomeVendedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @Codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", txbNomeVendedor.Text);
                        conn.conectar();
                        using (var dr = cmd.ExecuteReader())
                        {
                            dr.Read();
                            txbCodVendedor.Text = dr[0].ToString();
                            txbNomeVendedor.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception ex1)
                    {
                        txbNomeVendedor.Focus();
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        txbNomeVendedor.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like  '%' + @Nome + '%' ";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Nome", txbNomeVendedor.Text);
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        txbNomeVendedor.Focus();
                        conn.desconectar();
                        return;
                    }
                    int iDados = 0;
                    int cod = 0;
                    string nome = "";

                    while (rd.Read())
                    {
                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();
                        iDados++;
                    }
                    if (iDados != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeVendedor.Text;
                        PesquisaVendedor form = new PesquisaVendedor();
                        form.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeVendedor.Text = parametros.pesquisa;
                            txbCodVendedor.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodVendedor.Text = "";
                            txbNomeVendedor.Focus();
                        }
                    }
                    else
                    {
                        txbNomeVendedor.Text = nome;
                        txbCodVendedor.Text = cod.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the search box fills the product or service entry boxes according to the
        /// selected radio button. Product text can be empty (opens the search dialog), digits (EAN
        /// or code), "/" plus a manufacturer reference, or part of the description. Every
        /// successful path also sets precovendadigitado for the discount check.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (radioProduto.Checked)
                {
                    #region Produto
                    string promocao = "";
                    try
                    {
                        precocusto = 0;
                        if (txbBuscaProduto.Text == "")
                        {
                            // An empty search reopens the product dialog with the last search text
                            // and the current manufacturer setting.
                            bool fabricante = parametros.pesquisaFabricante;
                            parametros.codigo = 0;
                            parametros.pesquisa = parametros.ultimaPesquisa;

                            PesquisaProduto form = new PesquisaProduto(parametros.CodEmpresa, fabricante);
                            form.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                VerificaPrecoPromocaoProduto promo = new VerificaPrecoPromocaoProduto();
                                // A nonzero promotional price replaces both the sale price and the
                                // cost before the boxes are filled.
                                if (promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                {
                                    parametros.precovendanota = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                    parametros.precocusto = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                    promocao = "S";
                                }
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbPrecoVenda.Text = parametros.precovendanota;
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                // The dialog returns prices as text in parametros. They are parsed
                                // here, so they must be in the form's comma-decimal format.
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);
                                txbQuantidade.Text = "1";
                                // After a choice from the dialog, focus moves on to the next field
                                // as if Tab had been pressed.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                            {
                                txbBuscaProduto.Focus();
                            }

                            return;
                        }

                        string codigoProduto = "";
                        string nome = "";
                        decimal venda = 0;
                        decimal cst = 0;

                        if (Char.IsDigit(txbBuscaProduto.Text[0]))
                        {
                            try
                            {
                                codigoProduto = txbBuscaProduto.Text;
                                // The text is tried as an EAN first. A match replaces it with the
                                // internal code; 0 keeps the typed digits as the code. Example: an
                                // unknown EAN "25" is then searched as product code 25.
                                int cod = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text);
                                if (cod != 0)
                                    codigoProduto = cod.ToString();

                                conn.desconectar();

                                string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @Codigo and Ativo = 'S' and pre.CodEmp = @CodEmp";
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                cmd.Parameters.AddWithValue("@Codigo", codigoProduto);
                                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                using (var dr = cmd.ExecuteReader())
                                {
                                    // For a missing or inactive code Read returns false and the
                                    // column access throws. The catch reports not found and
                                    // returns, leaving the typed text in the search box.
                                    dr.Read();
                                    codigoProduto = dr[0].ToString();
                                    nome = dr[1].ToString();
                                    venda = decimal.Parse(dr[3].ToString());
                                    precovendadigitado = decimal.Parse(dr[3].ToString());
                                    cst = decimal.Parse(dr[2].ToString());
                                    txbQuantidade.Text = "1,00";
                                }
                            }
                            catch (Exception ex1)
                            {
                                txbNomeProduto.Focus();
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbBuscaProduto.Focus();
                                return;
                            }

                            VerificaPrecoPromocaoProduto promo = new VerificaPrecoPromocaoProduto();
                            // The promotion lookup runs again for each use. Any nonzero result
                            // overrides both the sale price and the cost.
                            if (promo.buscaPrecoPromocao(int.Parse(codigoProduto), parametros.CodEmpresa) != 0)
                            {
                                venda = promo.buscaPrecoPromocao(int.Parse(codigoProduto), parametros.CodEmpresa);
                                cst = promo.buscaPrecoPromocao(int.Parse(codigoProduto), parametros.CodEmpresa);
                                promocao = "S";
                            }

                            txbNomeProduto.Text = nome;
                            txbCodProduto.Text = codigoProduto.ToString();
                            txbPrecoVenda.Text = venda.ToString("N2");
                            precovendadigitado = venda;
                            txbPrecoVendaTotal.Text = venda.ToString("N2");
                            precocusto = cst;
                            txbQuantidade.Text = "1,00";

                        }
                        else
                        {
                            // A leading "/" switches to a search by manufacturer reference.
                            bool tracoleitor = txbBuscaProduto.Text.ToCharArray()[0].ToString() == "/";

                            if (tracoleitor)
                            {
                                string referencia = txbBuscaProduto.Text;
                                // Drops the slash, so "/AB12" searches CodFabricante "AB12".
                                referencia = referencia.Remove(0, 1);

                                conn.desconectar();

                                // TOP 3 is enough to tell one match from several without reading
                                // every row. Two or more rows open the search dialog in
                                // manufacturer mode.
                                string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE CodFabricante = @CodFabricante and Ativo = 'S' and pre.CodEmp = @CodEmp ";
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                cmd.Parameters.AddWithValue("@CodFabricante", referencia);
                                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                SqlDataReader rd = cmd.ExecuteReader();
                                if (!rd.HasRows)
                                {
                                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    txbCodProduto.Text = "";
                                    txbNomeProduto.Text = "";
                                    txbBuscaProduto.Focus();
                                    conn.desconectar();
                                    return;
                                }
                                int iDados = 0;
                                int cod = 0;
                                string nomeProduto = "";
                                string custoTexto = "";
                                string vendaTexto = "";
                                while (rd.Read())
                                {
                                    cod = Convert.ToInt32(rd[0].ToString());
                                    nomeProduto = rd[1].ToString();
                                    custoTexto = rd[2].ToString();
                                    vendaTexto = rd[3].ToString();
                                    // precovendadigitado is overwritten on every row read. The
                                    // single-match and dialog branches below then set it again
                                    // from the chosen item.
                                    precovendadigitado = decimal.Parse(rd[3].ToString());
                                    iDados++;
                                }
                                if (iDados != 1)
                                {
                                    conn.desconectar();
                                    parametros.codigo = 0;
                                    parametros.pesquisa = referencia;

                                    // The second argument is true here and false in the
                                    // description search, matching the manufacturer flag passed on
                                    // an empty search.
                                    PesquisaProduto form = new PesquisaProduto(parametros.CodEmpresa, true);
                                    form.ShowDialog();
                                    if (parametros.codigo != 0)
                                    {
                                        VerificaPrecoPromocaoProduto promo = new VerificaPrecoPromocaoProduto();
                                        if (promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                        {
                                            parametros.precovendanota = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                            parametros.precocusto = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                            promocao = "S";
                                        }
                                        txbNomeProduto.Text = parametros.pesquisa;
                                        txbCodProduto.Text = parametros.codigo.ToString();
                                        txbPrecoVenda.Text = parametros.precovendanota;
                                        txbPrecoVendaTotal.Text = parametros.precovendanota;
                                        precovendadigitado = decimal.Parse(parametros.precovendanota);
                                        precocusto = decimal.Parse(parametros.precocusto);
                                        txbQuantidade.Text = "1";
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                    else
                                        txbBuscaProduto.Focus();
                                }
                                else
                                {
                                    txbNomeProduto.Text = nomeProduto;
                                    txbCodProduto.Text = cod.ToString();
                                    txbPrecoVenda.Text = vendaTexto;
                                    precovendadigitado = decimal.Parse(vendaTexto);
                                    txbPrecoVendaTotal.Text = vendaTexto;
                                    precocusto = decimal.Parse(custoTexto);
                                    txbQuantidade.Text = "1";
                                }
                            }
                            else
                            {
                                conn.desconectar();
                                // Matches the text anywhere in Descricao joined with
                                // DescricaoCompleta, for active products that have a price row for
                                // this company.
                                string sql = "SELECT top 3  prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE (Descricao+ ' '+ DescricaoCompleta) like  '%' + @Descricao + '%' and Ativo = 'S' and pre.CodEmp = @CodEmp ";
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                cmd.Parameters.AddWithValue("@Descricao", txbBuscaProduto.Text);
                                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                SqlDataReader rd = cmd.ExecuteReader();
                                if (!rd.HasRows)
                                {
                                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    txbCodProduto.Text = "";
                                    txbNomeProduto.Text = "";
                                    txbBuscaProduto.Focus();
                                    conn.desconectar();
                                    return;
                                }
                                int iDados = 0;
                                int cod = 0;
                                string nomeProduto = "";
                                string custoTexto = "";
                                string vendaTexto = "";

                                while (rd.Read())
                                {
                                    cod = Convert.ToInt32(rd[0].ToString());
                                    nomeProduto = rd[1].ToString();
                                    custoTexto = rd[2].ToString();
                                    vendaTexto = rd[3].ToString();
                                    precovendadigitado = decimal.Parse(rd[3].ToString());
                                    iDados++;
                                }
                                if (iDados != 1)
                                {
                                    conn.desconectar();
                                    parametros.codigo = 0;
                                    parametros.pesquisa = txbBuscaProduto.Text;

                                    PesquisaProduto form = new PesquisaProduto(parametros.CodEmpresa, false);
                                    form.ShowDialog();
                                    if (parametros.codigo != 0)
                                    {
                                        VerificaPrecoPromocaoProduto promo = new VerificaPrecoPromocaoProduto();
                                        if (promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                        {
                                            parametros.precovendanota = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                            parametros.precocusto = promo.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                            promocao = "S";
                                        }
                                        txbNomeProduto.Text = parametros.pesquisa;
                                        txbCodProduto.Text = parametros.codigo.ToString();
                                        txbPrecoVenda.Text = parametros.precovendanota;
                                        txbPrecoVendaTotal.Text = parametros.precovendanota;
                                        precovendadigitado = decimal.Parse(parametros.precovendanota);
                                        precocusto = decimal.Parse(parametros.precocusto);
                                        txbQuantidade.Text = "1";
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                    else
                                        txbBuscaProduto.Focus();
                                }
                                else
                                {
                                    txbNomeProduto.Text = nomeProduto;
                                    txbCodProduto.Text = cod.ToString();
                                    txbPrecoVenda.Text = vendaTexto;
                                    precovendadigitado = decimal.Parse(vendaTexto);
                                    txbPrecoVendaTotal.Text = vendaTexto;
                                    precocusto = decimal.Parse(custoTexto);
                                    txbQuantidade.Text = "1";
                                }
                            }
                        }
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    #endregion
                }
                else if (radioServico.Checked)
                {
                    #region Servico
                    try
                    {
                        precocusto = 0;
                        // An empty service search only clears the code and zeroes the prices; no
                        // dialog opens.
                        if (txbBuscaProduto.Text == "")
                        {
                            txbCodProduto.Text = "";
                            txbPrecoVenda.Text = "0,00";
                            txbPrecoVendaTotal.Text = "0,00";
                            return;
                        }
                        int codigoProduto = 0;
                        string nome = "";
                        decimal venda = 0;
                        decimal cst = 0;

                        if (Char.IsDigit(txbBuscaProduto.Text[0]))
                        {
                            try
                            {
                                conn.desconectar();
                                // Services are found by code only, with no EAN step, and must be
                                // active (Inativo = 'N') with a price for this company.
                                string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo WHERE prd.codigo = @Codigo and Inativo = 'N' and pre.CodEmp = @CodEmp";
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                cmd.Parameters.AddWithValue("@Codigo", txbBuscaProduto.Text);
                                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                using (var dr = cmd.ExecuteReader())
                                {
                                    dr.Read();
                                    codigoProduto = int.Parse(dr[0].ToString());
                                    nome = dr[1].ToString();
                                    venda = decimal.Parse(dr[3].ToString());
                                    precovendadigitado = decimal.Parse(dr[3].ToString());
                                    cst = decimal.Parse(dr[2].ToString());
                                    txbQuantidade.Text = "1,00";
                                }
                            }
                            catch (Exception ex1)
                            {
                                txbBuscaProduto.Focus();
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                // The exception text is shown ahead of the not-found message.
                                MessageBox.Show(ex1.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbBuscaProduto.Focus();
                                return;
                            }
                            txbNomeProduto.Text = nome;
                            txbCodProduto.Text = codigoProduto.ToString();
                            txbPrecoVenda.Text = venda.ToString("N2");
                            precovendadigitado = venda;
                            txbPrecoVendaTotal.Text = venda.ToString("N2");
                            precocusto = cst;
                            txbQuantidade.Text = "1,00";

                        }
                        else
                        {
                            conn.desconectar();
                            string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo WHERE Descricao like  '%' + @Descricao + '%' and Inativo = 'N' and pre.CodEmp = @CodEmp ";
                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@Descricao", txbBuscaProduto.Text);
                            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader rd = cmd.ExecuteReader();
                            if (!rd.HasRows)
                            {
                                MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                conn.desconectar();
                                txbBuscaProduto.Focus();
                                return;
                            }
                            int contador = 0;
                            int cod = 0;
                            string nomeServico = "";
                            string custoTexto = "";
                            string preco = "";

                            while (rd.Read())
                            {
                                cod = Convert.ToInt32(rd[0].ToString());
                                nomeServico = rd[1].ToString();
                                custoTexto = rd[2].ToString();
                                preco = rd[3].ToString();
                                precovendadigitado = decimal.Parse(rd[3].ToString());
                                contador++;
                            }
                            // Zero rows were already handled above, so here the count is 2 or 3.
                            // The PesquisaServico dialog returns the choice through parametros,
                            // with no promotion check for services.
                            if (contador != 1)
                            {
                                conn.desconectar();
                                parametros.codigo = 0;
                                parametros.pesquisa = txbBuscaProduto.Text;

                                PesquisaServico form = new PesquisaServico(parametros.CodEmpresa);
                                form.ShowDialog();
                                if (parametros.codigo != 0)
                                {
                                    txbNomeProduto.Text = parametros.pesquisa;
                                    txbCodProduto.Text = parametros.codigo.ToString();
                                    txbPrecoVenda.Text = parametros.precovendanota;
                                    txbPrecoVendaTotal.Text = parametros.precovendanota;
                                    precovendadigitado = decimal.Parse(parametros.precovendanota);
                                    precocusto = decimal.Parse(parametros.precocusto);
                                    txbQuantidade.Text = "1,00";
                                    SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                }
                                else
                                    txbBuscaProduto.Focus();
                            }
                            else
                            {
                                txbNomeProduto.Text = nomeServico;
                                txbCodProduto.Text = cod.ToString();
                                txbPrecoVenda.Text = preco;
                                precovendadigitado = decimal.Parse(preco);
                                txbPrecoVendaTotal.Text = preco;
                                precocusto = decimal.Parse(custoTexto);
                                txbQuantidade.Text = "1,00";
                            }
                        }
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    #endregion
                }

                // Cleared after any path that does not return early. The not-found paths return
                // before this line, so the typed text stays for correction.
                txbBuscaProduto.Text = "";
            }
        }

        private void dgvProduto_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dashes are removed on both sides, so "ABC-1234" and "ABC1234" match the same vehicle. An
        /// unknown plate offers registration, prefilled from an external plate lookup, after which
        /// buscaVeiculo reads the new row.
        /// </summary>
        private void txbPlaca_Leave(object sender, EventArgs e)
        {
            if (txbPlaca.Text != "")
            {
                string placa = txbPlaca.Text.Replace("-", "");
                bool encontrado = false;

                conn.desconectar();
                string sql = "select Marca, Modelo, Ano, Chassi, Motor, Frota from Veiculo where REPLACE(Placa, '-', '') = @Placa";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@Placa", placa);
                conn.conectar();
                SqlDataReader reader = cmd.ExecuteReader();
                // This query only checks whether the plate exists. buscaVeiculo reads the data.
                if (reader.HasRows)
                {
                    encontrado = true;
                }
                conn.desconectar();
                if (!encontrado)
                {
                    if (MessageBox.Show("Veículo não encontrado para esta placa, deseja cadastrar agora?", "Veículo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        ApiBrasilClient chamada = new ApiBrasilClient("SEU_TOKEN_APIBRASIL");
                        Root1 resposta = chamada.BuscarPlaca(txbPlaca.Text);

                        // The lookup response fields prefill the vehicle registration dialog.
                        Aplicacoes.CadVeiculo veiculo = new Aplicacoes.CadVeiculo(txbPlaca.Text, resposta.data.extra.uf, resposta.data.extra.renavam, resposta.data.marca, resposta.data.MODELO, resposta.data.ano, resposta.data.extra.chassi, resposta.data.extra.motor, "");
                        veiculo.ShowDialog();
                        buscaVeiculo();
                    }
                }
                else
                    buscaVeiculo();
            }
        }
        /// <summary>
        /// Writes a summary of the vehicle into the observation box, replacing whatever it held.
        /// When no client is set yet, the vehicle's client is used unless its code is 0 or empty,
        /// and the name is fetched through campo.
        /// </summary>
        private void buscaVeiculo()
        {
            string placa = txbPlaca.Text.Replace("-", "");
            conn.desconectar();
            string sql = "select Marca, Modelo, Ano, Chassi, Motor, CodCliente, Frota from Veiculo where REPLACE(Placa, '-', '') = @Placa";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Placa", placa);
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                txbObservacao.Text = "Marca: " + reader["Marca"].ToString() + " Modelo: " + reader["Modelo"].ToString() + " Ano: " + reader["Ano"].ToString() + " Chassi: " + reader["Chassi"].ToString() + " Motor: " + reader["Motor"].ToString() + " Frota: " + reader["Frota"].ToString();
                if (txbCodCliente.Text == "")
                {
                    // A CodCliente of "0" or "" leaves the client boxes as they are.
                    if (reader["CodCliente"].ToString() != "0")
                        if (reader["CodCliente"].ToString() != "")
                            txbCodCliente.Text = reader["CodCliente"].ToString();
                    if (txbCodCliente.Text != "")
                        txbNomeCliente.Text = campo.buscaCampoTabela("Nome", "Cliente", reader["CodCliente"].ToString());
                }
            }
            conn.desconectar();
        }

        private void Orcamento_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Also fires when LimpaTela or buscaOrcamento clears the grid, which keeps the footer
        /// totals in step with the rows.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        /// <summary>
        /// Product mode re-reads the description-edit parameter, so the name box is editable only
        /// when it is "S".
        /// </summary>
        private void radioProduto_Click(object sender, EventArgs e)
        {
            lblProdutoServico.Text = "Produto";
            txbBuscaProduto.Focus();
            if (pd.buscaParametroDinamico("PERMITE_ALTERAR_DESCRICAO_PRODUTO", parametros.CodEmpresa, "VENDA", "PERMITE ALTERAR A DESCRIÇÃO DO PRODUTO ANTES DE INSERIR NA VENDA. S=SIM N=NÃO. PADRÃO=N", "N") == "S")
            {
                txbNomeProduto.Enabled = true;
            }
            else
                txbNomeProduto.Enabled = false;
        }

        /// <summary>
        /// Service mode always allows the name to be edited before inserting.
        /// </summary>
        private void radioServico_Click(object sender, EventArgs e)
        {
            lblProdutoServico.Text = "Serviço";
            txbBuscaProduto.Focus();
            txbNomeProduto.Enabled = true;
        }
        #region variaveis Objetos ACBr
        private int y = 50;
        private int num_frase = 1;
        private int pagina = 0;
        private int paginas_criadas = 0;
        #endregion
    }
}
