/*
 * Issues and manages bank boletos through ACBrLib for a sale (VendaC) or a service order
 * (OrdemServicoC). Each public method follows the same path. It reads the company, the boleto
 * account, the order's receivables and the client from SQL Server into private fields. It then
 * writes those fields into a new ACBrBoleto instance (SaveConfig, ConfigBoleto), builds titles
 * from listaPagamento and sends, prints, saves as PDF, e-mails or queries them. After an issue,
 * the returned nosso número and the boleto account code are written back to ContaReceber, VendaC
 * and OrdemServicoC. retornoAutomatico polls overdue titles and records paid ones as bank
 * movements. The busca* loaders must run before SaveConfig and the title builders, which read only
 * the fields.
 */
using ACBrLib.Boleto;
using ACBrLib.Core.Boleto;
using ACBrLib.Core.DFe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;

namespace Principal.Classes
{
    /// <summary>
    /// Holds all loaded data in instance fields that every call overwrites. A loader that finds no
    /// row leaves the fields as they were, so values from an earlier call on the same instance can
    /// carry into the next one. The shared boleto, comando and listaPagamento fields tie the
    /// methods to one call at a time.
    /// </summary>
    public class BoletoBancario
    {
        /// <summary>
        /// Every query below first calls desconectar and then conectar. The value returned by
        /// conectar is passed straight to each new SqlCommand as its connection.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command for the UPDATE and INSERT statements. Each public method sets its
        /// Connection at the start, and its Parameters are cleared before every reuse, so values
        /// from the previous statement do not leak into the next one.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// The receivables being billed. buscaPagamento or buscaPagamentoTitulo replaces this list.
        /// The title builders and atualizaNossoNumero use the same index i to pair a title, a bank
        /// reply record and a ContaReceber row.
        /// </summary>
        List<Pagamento> listaPagamento = new List<Pagamento>(); 

        /// <summary>
        /// Each public method replaces this with a new library instance, so configuration and
        /// titles never carry over from an earlier call.
        /// </summary>
        ACBrLib.Boleto.ACBrBoleto boleto;

        /// <summary>
        /// Dados bancários
        /// </summary>
        private string carteira = "", modalidade = "", aceite = "", convenio = "", cedenteEmitente = "", nossoNumero = "", especie = "", mora = "", multa = "", desconto = "",
            instrucao = "", agencia = "", digitoAgencia = "", contaBancaria = "", digitoConta = "";

        /// <summary>
        /// Dados empresa
        /// </summary>
        private string razaoemitente = "", fantasiaemitente = "", cnpjemitentenfce = "", ieemitentenfce = "";
        /// <summary>
        /// Filled by buscaDadosEmpresa from isnull(ProximaNFE,0) through Convert.ToInt32.
        /// </summary>
        private int proximanfeemitente = 0;
        private string emitenfeempresa = "";
        private string regimeemitente = "";
        private string enderecoemitente = "", telefoneemitente = "", numeroenderecoemitente = "";
        /// <summary>
        /// Loaded from isnull(DiasProtesto,0). The title builders add protest data only when it is
        /// greater than zero.
        /// </summary>
        private int diasProtesto = 0;
        private string ibgeemitente = "", cepemitente = "", bairroemitente = "", cidadeemitente = "";

        private string cnaemitente = "";
        private string ambienteemitente = "", versaoxmlsat = "";
        private string cnpjsoftwarehouse = "", assinaturasoftwarehouse = "";
        private string cnpjemitentesat = "";
        private string ieemitentesat = "";
        /// <summary>
        /// Filled from isnull(SerieNFe,0) as text.
        /// </summary>
        private string serieNF = "";

        /// <summary>
        /// Dados Cliente
        /// </summary>
        private string ufemitente = "";
        /// <summary>
        /// Client data filled by buscaDadosCliente or buscaDadosClienteTitulo. cpfClienteFormatado
        /// and rgClienteFormatado hold the same values with punctuation removed. The title builders
        /// use the length of cpfClienteFormatado to choose between a natural and a legal person.
        /// </summary>
        private string codigoCliente = "", nomeCliente = "", cpfCliente = "", rgCliente = "", cidadeCliente = "", UFCliente = "", CEPCliente = "",
            enderecoCliente = "", numeroEnderecoCliente = "", cpfClienteFormatado = "", rgClienteFormatado = "", emailCliente = "", fisicaJuridicaCliente = "", bairroCliente = "", complementoEnderecoCliente = "";

        /// <summary>
        /// Dados Banco
        /// </summary>
        private string clienteID = "", clienteSecret = "", keyUser = "", scope = "", arquvioCRT = "", arquivoKey = "", indicadorPIX = "", pathLog = "",
            gravarLog = "", ambiente = "", operacao = "", sslType = "", httpLib = "", versao = "", codigoTransmissao = ""; 
        /// <summary>
        /// Print settings from the BoletoBancario row. The Mostrar* flags count as true only when
        /// they equal "S", and numeroCopias must hold an integer because SaveConfig applies
        /// int.Parse to it (the query defaults it to 1).
        /// </summary>
        private string impressora = "", modeloImpressora = "", diretorioLogotipo = "", numeroCopias = "", nomeArquivoPDF = "", mostrarPreview = "", mostrarSetup = "", mostrarProgresso = ""; 
        /// <summary>
        /// layoutCNAB must be the name of an ACBrLayoutRemessa member, and leCedenteRetorno is true
        /// only for "S". The directory and file names go into the library's Diretorio settings
        /// without any change.
        /// </summary>
        private string layoutCNAB = "", leCedenteRetorno = "", diretorioArquivoRemessa = "", nomeArquivoRemessa = "", diretorioArquivoRetorno = "", nomeArquivoRetorno = "";
        /// <summary>
        /// bancoEmitente, tipoDocumento and tipoCarteira must be exact enum member names, because
        /// they go through Enum.Parse. diasMulta and diasMora must be integers whenever multa or
        /// mora is greater than zero.
        /// </summary>
        private string bancoEmitente = "", tipoDocumento = "", tipoCarteira = "", diasMulta = "", diasMora = "";

        /// <summary>
        /// E-mail settings from the Empresa row. SSLEmail and TSLEmail turn on SSL and TLS only
        /// when they equal "S".
        /// </summary>
        private string emailDANFE = "", SMTPDanfe = "", portaEmail = "", SSLEmail = "", TSLEmail = "", usuarioEmail = "", senhaEmail = "", assuntoEmail = "", mensagemEmail = "", nomeEmail = "";

        /// <summary>
        /// Registers the order's 'CRD' receivables with the bank, stores the results and prints and
        /// e-mails the boleto. The return value is "OK" on success. Otherwise it is a refusal
        /// message, the bank's JSON body when the HTTP code is outside 200–201, or the message of
        /// any exception.
        /// </summary>
        public string emiteBoletoVenda(string codigoVendaC, string codigoBoleto, int codigoEmpresa, string codigoOrdemC)
        {
            // The instance is created before the try block, so the catch can always dispose of it.
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
            // comando runs the UPDATE statements that follow a successful registration.
            comando.Connection = conn.conectar(); 

            try
            {
                boleto.LimparLista();
                // A nonzero CodBoletoBancario on the sale or order means it was already
                // registered. Nothing is sent and the caller gets a message.
                if (verificaVendaEmitiuBoleto(codigoVendaC, codigoOrdemC) != 0)
                {
                    return "Boleto já emitido!";
                }

                // All four loaders must run before SaveConfig, ConfigBoleto and GerarTitulo,
                // because those read only the fields the loaders fill.
                buscaDadosEmpresa(codigoEmpresa);
                buscaDadosBoleto(codigoBoleto);
                // Loads only the 'CRD' receivables of the order. If none exist, listaPagamento
                // is left empty.
                buscaPagamento(codigoVendaC, codigoOrdemC);
                buscaDadosCliente(codigoVendaC, codigoOrdemC);

                // Configuration is applied on every call, because each call uses a new library
                // instance. The account is recorded in Principal.parametros.codigoBoletoEmissao,
                // which is shared with enviarBoletoEmial and imprimirBoletoVenda.
                boleto = SaveConfig("E", boleto);
                if (Principal.parametros.codigoBoletoEmissao != codigoBoleto)
                {
                    Principal.parametros.codigoBoletoEmissao = codigoBoleto;
                }

                // The client name, loaded by buscaDadosCliente, becomes the file name the library
                // uses for printed and PDF output.
                boleto.Config.Impressao.NomeArquivo = nomeCliente;

                // The bank, account and cedente data must be configured before titles are added.
                // An unknown enum name in the stored configuration throws here, and the catch
                // returns that message.
                ConfigBoleto();
                GerarTitulo();

                // tpInclui sends every title now in the library list to the bank's webservice in a
                // single request.
                ACBrLib.Boleto.RetornoWeb retornoWeb = boleto.EnviarBoleto(ACBrLib.Core.Boleto.OperacaoBoleto.tpInclui);

                string json = retornoWeb.Retorno;

                // The reply is expected to be a JSON array. An empty array makes retornos[0] throw,
                // and the catch returns that message.
                List < RetornoBoleto > retornos = JsonConvert.DeserializeObject<List<RetornoBoleto>>(retornoWeb.Retorno);

                // Only the first record's HTTP code is checked. For example, 201 goes on to store
                // the results, while 400 returns that record's JSON body and writes nothing to the
                // database.
                if (retornos[0].REGISTRO1.HTTPResultCode < 200 || retornos[0].REGISTRO1.HTTPResultCode > 201)
                {
                    return retornos[0].REGISTRO1.JSON;
                }

                ///Pega codigo do nosso número e insere em contaReceber
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    // Installment i is read from retornos[i].REGISTRO(i+1). The bank's reply must
                    // therefore list the titles in the same order as listaPagamento, with one
                    // entry per title.
                    atualizaNossoNumero(retornos, i); 

                    // The connection is reopened for each title. This UPDATE links the receivable
                    // to the boleto account it was issued from.
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = ("update ContaReceber set CodBoletoBancario = @codigoBoleto where Codigo = @codigo");
                    comando.Parameters.Clear();
                    // A null codigoBoleto is sent as an empty string.
                    comando.Parameters.AddWithValue("@codigoBoleto", codigoBoleto ?? "");
                    comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // For cobBancoInter the titles are rebuilt from the database. The reload picks up
                // the NossoNumero values that atualizaNossoNumero just stored, so printing and
                // e-mail show the numbers the bank assigned instead of the receivable codes
                // GerarTitulo used.
                if (bancoEmitente == "cobBancoInter")
                {
                    buscaPagamento(codigoVendaC, codigoOrdemC);
                    boleto.LimparLista(); 
                    geraTituloVendaNossNumero(); 
                }

                // An empty sale code means the boleto belongs to a service order. A null code
                // passes this test and is written as an empty string.
                if (codigoVendaC != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = ("update VendaC set CodBoletoBancario = @codigoBoleto where Codigo = @codigo");
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@codigoBoleto", codigoBoleto ?? "");
                    comando.Parameters.AddWithValue("@codigo", codigoVendaC ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // The service order gets the same link. When both codes are given, both rows are
                // updated.
                if (codigoOrdemC != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = ("update OrdemServicoC set CodBoletoBancario = @codigoBoleto where Codigo = @codigo");
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@codigoBoleto", codigoBoleto ?? "");
                    comando.Parameters.AddWithValue("@codigo", codigoOrdemC ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // Prints the titles currently in the library list with the printer and options set
                // in SaveConfig.
                boleto.Imprimir("");

                // The client's address pre-fills the shared parameter read by the EmailEnvioNFe
                // dialog. After the dialog closes, a non-empty value replaces emailCliente. An
                // empty or null value keeps the address from the client record.
                Principal.parametros.emailenvionfe = emailCliente;

                EmailEnvioNFe frmemailcliente = new EmailEnvioNFe();
                frmemailcliente.ShowDialog();
                if (Principal.parametros.emailenvionfe == "" || Principal.parametros.emailenvionfe == null) { }
                else emailCliente = Principal.parametros.emailenvionfe;

                // No e-mail is sent when the final address is empty. The method still returns
                // "OK".
                if (emailCliente != "")
                {
                    boleto.EnviarEmail(emailCliente, "Boleto Bancário da Empresa: " + fantasiaemitente, "Boleto em anexo", "");
                }

                // The database updates above are not inside a transaction. An exception after some
                // of them have run leaves them in place, and the catch only disposes the instance
                // and returns the message.
                boleto.Dispose(); 

                return "OK";
            }
            catch (Exception ex)
            {
                // Any failure ends up here, including enum parsing, a bad date or amount, an empty
                // bank reply and a database error. The caller receives only the text.
                boleto.Dispose(); 
                return ex.Message;
            }   
        }

        /// <summary>
        /// One overdue title in a polling run. DataBaixa and ValorPago stay null unless the bank
        /// reports the title as paid, and the second loop of retornoAutomatico skips titles whose
        /// DataBaixa is null.
        /// </summary>
        public class tituloRetornoAutomatico
        {
            public int CodigoTitulo { get; set; }
            public int CodigoBoleto { get; set; }
            public string DataBaixa { get; set; }
            public string ValorPago { get; set; }

        }

        /// <summary>
        /// Polls the bank for every unpaid boleto title past its due date and records each paid
        /// one. Titles come from ContaReceber with no payment date or value, a boleto account and a
        /// due date before today. They are read newest due date first. A first loop queries each
        /// title and collects the payment data. A second loop inserts a bank movement and marks the
        /// receivable as paid.
        /// </summary>
        public void retornoAutomatico()
        {
            // The cutoff is today in yyyy-MM-dd form, and the comparison is strictly less than, so
            // titles due today are left out. The same variable is reused later as scratch space
            // when parsing dates.
            String dataHoraAtual = DateTime.Now.ToString("yyyy-MM-dd");
            List<tituloRetornoAutomatico> titulosRetorno = new List<tituloRetornoAutomatico>();

            conn.desconectar();
            // The join with Cliente keeps only titles whose client row exists.
            String sqlRetorno = "select rec.Codigo, bol.Codigo CodigoBoleto from ContaReceber rec inner join BoletoBancario bol " +
                "on bol.Codigo = rec.CodBoletoBancario inner join Cliente cli on cli.Codigo = rec.CodCliente where DataPagamento is null and ValorPago is null " +
                "and rec.CodBoletoBancario is not null and DataVencimento < @dataVencimento order by rec.DataVencimento desc";
            SqlCommand cmdRetorno = new SqlCommand(sqlRetorno, conn.conectar());
            cmdRetorno.Parameters.AddWithValue("@dataVencimento", dataHoraAtual);
            conn.conectar();
            SqlDataReader leitor = cmdRetorno.ExecuteReader();
            while (leitor.Read())
            {
                tituloRetornoAutomatico titulo = new tituloRetornoAutomatico();
                // The codes must parse as integers. A failure here is outside any try block and
                // propagates to the caller.
                titulo.CodigoTitulo = int.Parse(leitor["Codigo"].ToString());
                titulo.CodigoBoleto = int.Parse(leitor["CodigoBoleto"].ToString());
                titulosRetorno.Add(titulo);
            }

            if (titulosRetorno.Count > 0)
            {
                try
                {
                    ///consultar se foi liquidado ou se está vencido
                    for (int i = 0; i < titulosRetorno.Count; i++)
                    {
                        // Waits 30,000 ms before each query and blocks the calling thread. For
                        // example, 10 titles take at least five minutes before anything is
                        // written.
                        System.Threading.Thread.Sleep(30000);
                        // The company code passed here is fixed at 2. retornoBoletoDetalhe returns
                        // null on any failure, and the title is then left unchanged.
                        List<RetornoBoleto> retornos = retornoBoletoDetalhe(titulosRetorno[i].CodigoTitulo.ToString(), titulosRetorno[i].CodigoBoleto.ToString(), 2);
                        if (retornos != null && retornos.Count > 0)
                        {
                            string seunum = retornos[0].REGISTRO1.TITULORETORNO1.SeuNumero; 
                            string cdsituacao = retornos[0].REGISTRO1.TITULORETORNO1.EstadoTituloCobranca;
                            // Only these two exact state texts count as paid. Any other state
                            // leaves DataBaixa null.
                            if (cdsituacao == "PAGO" || cdsituacao == "LIQUIDADO COMPE")
                            {
                                string dtbaixa = retornos[0].REGISTRO1.TITULORETORNO1.DataCredito;
                                string dtpagam = retornos[0].REGISTRO1.TITULORETORNO1.DataBaixa;
                                string hora = retornos[0].REGISTRO1.TITULORETORNO1.HoraBaixa;
                                double valorpago = retornos[0].REGISTRO1.TITULORETORNO1.ValorPago; 

                                // The credit date takes priority. The recorded date is the credit
                                // date plus one day, so a title credited on day D is recorded with
                                // day D+1. Parsing and formatting use the current culture.
                                if (!string.IsNullOrEmpty(dtbaixa))
                                {
                                    dataHoraAtual = DateTime.Parse(dtbaixa).ToString();
                                    DateTime date = DateTime.Parse(dataHoraAtual.ToString());
                                    date = date.AddDays(1);
                                    dtbaixa = date.ToString("dd/MM/yyyy");
                                    titulosRetorno[i].DataBaixa = dtbaixa;
                                    // "N2" follows the current culture. With "." as group
                                    // separator and "," as decimal separator, 1234.5 becomes
                                    // "1.234,50", which is the form the second loop expects.
                                    titulosRetorno[i].ValorPago = valorpago.ToString("N2"); 
                                }
                                else
                                    if (!string.IsNullOrEmpty(dtpagam))
                                {
                                    ///dias adicionado para banco do Brasil, confirmado banco do Brasil nbão realiza baixa edita o campo data baixa na carteira do cliente
                                    if(!string.IsNullOrEmpty(hora))
                                    {
                                        // The date of the baixa plus two days. A baixa on day D is
                                        // recorded as day D+2.
                                        dataHoraAtual = DateTime.Parse(dtpagam).ToString();
                                        DateTime date = DateTime.Parse(dataHoraAtual.ToString());
                                        date = date.AddDays(2);
                                        string newGeneratedDate = date.ToString("dd/MM/yyyy"); 
                                        titulosRetorno[i].DataBaixa = newGeneratedDate;
                                        titulosRetorno[i].ValorPago = valorpago.ToString("N2");
                                    }
                                }
                            }
                        }
                    }

                    // The second pass writes to the database. It runs only if the first pass
                    // finished without an exception, because both loops share the outer try block.
                    for (int i = 0; i < titulosRetorno.Count; i++)
                    {
                        if (titulosRetorno[i].DataBaixa != null)
                        {
                            // A failure for one title is caught here, so the loop goes on with the
                            // next title.
                            try
                            {
                            string dtpagam = titulosRetorno[i].DataBaixa;
                            string valorpag = titulosRetorno[i].ValorPago;
                            string codigoTitulo = titulosRetorno[i].CodigoTitulo.ToString(); 
                            string codigoBoletoRetornado = titulosRetorno[i].CodigoBoleto.ToString();
                            string nomecli = "";
                            string datapagamento = "";
                            string valpg = ""; 

                            // The dd/MM/yyyy text is parsed with the current culture and
                            // reformatted to yyyy-MM-dd for the SQL parameters.
                            dataHoraAtual = DateTime.Parse(dtpagam).ToString();
                            DateTime date = DateTime.Parse(dataHoraAtual.ToString());
                            datapagamento = date.ToString("yyyy-MM-dd");

                            string codigoContaBoleto = ""; 

                            // Finds the bank account tied to the boleto configuration. If there is
                            // no row, codigoContaBoleto stays an empty string.
                            conn.desconectar();
                            String queryBoleto = "select CodConta from BoletoBancario where Codigo = @codigo";
                            SqlCommand cmdBoleto = new SqlCommand(queryBoleto, conn.conectar());
                            cmdBoleto.Parameters.AddWithValue("@codigo", codigoBoletoRetornado);
                            conn.conectar();
                            SqlDataReader leitorBoleto = cmdBoleto.ExecuteReader();

                            if (leitorBoleto.HasRows)
                            {
                                while(leitorBoleto.Read())
                                {
                                    codigoContaBoleto = leitorBoleto["CodConta"].ToString(); 
                                }
                            }
                            conn.desconectar();

                            conn.desconectar();
                            // The receivable's client name goes into the movement history text. If
                            // there is no row, the history gets an empty name.
                            String selectNome = "select NomeCliente from ContaReceber where Codigo = @codigo";
                            SqlCommand cmdNome = new SqlCommand(selectNome, conn.conectar());
                            cmdNome.Parameters.AddWithValue("@codigo", codigoTitulo);
                            conn.conectar();
                            SqlDataReader leitorNome = cmdNome.ExecuteReader();

                            if (leitorNome.HasRows)
                            {
                                while(leitorNome.Read())
                                {
                                    nomecli = leitorNome["NomeCliente"].ToString(); 
                                }
                            }
                            conn.desconectar();

                            ///Controle de caixa pré vendas
                            valpg = valorpag;
                            // Turns the culture-formatted amount into an invariant decimal string.
                            // For example, "1.234,50" becomes "1234,50" and then "1234.50".
                            valpg = valpg.Replace(".", "");
                            valpg = valpg.Replace(',', '.');
                            // The previous balance is always sent as the text "0,00".
                            String zeroParaSaldo = "0,00";

                            conn.desconectar();
                            conn.conectar();
                            // Inserts a credit already marked as compensated on the payment date
                            // and not reversed. TitulosBaixa holds the receivable code so the
                            // entry can be traced back to the title. The insert is skipped when
                            // that title already has such an entry, not reversed, from an earlier
                            // run.
                            comando.CommandText = ("if not exists (select 1 from MovimentacaoBancaria where TitulosBaixa = @titulosBaixa and ProvenienteDeBaixa = 'S' and Estornado = 'N' and Historico like '% RET.BOL') " +
                                "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                "values(@codConta, @historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', @dataPagamento, @dataPagamento, 'S', 'N', @dataPagamento, @saldoAntComp, @valorMovimento, 1, 'S', @titulosBaixa )");
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@codConta", codigoContaBoleto);
                            // The history always ends in " RET.BOL". That suffix lets the LIKE '%
                            // RET.BOL' guard recognise this entry on later runs and skip a second
                            // insert for the same title.
                            comando.Parameters.AddWithValue("@historico", "RECEB: " + nomecli + " RET.BOL");
                            comando.Parameters.AddWithValue("@dataPagamento", datapagamento);
                            comando.Parameters.AddWithValue("@saldoAntComp", zeroParaSaldo);
                            comando.Parameters.AddWithValue("@valorMovimento", valpg);
                            comando.Parameters.AddWithValue("@titulosBaixa", codigoTitulo);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            conn.desconectar();
                            conn.conectar();
                            // Setting DataPagamento and ValorPago takes the receivable out of the
                            // next run's selection, which requires both to be null.
                            comando.CommandText = ("update ContaReceber set DataPagamento = @dataPagamento, ValorPago = @valorPago where Codigo = @codigo");
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@dataPagamento", datapagamento);
                            comando.Parameters.AddWithValue("@valorPago", valpg);
                            comando.Parameters.AddWithValue("@codigo", codigoTitulo);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            }
                            catch (Exception)
                            {
                                // The title is skipped without any report. Statements that already
                                // ran for it, such as the movement insert, stay in place.
                                conn.desconectar();
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
                finally
                {

                }
            }
        }

        /// <summary>
        /// Writes the bank-assigned nosso número of installment i to its ContaReceber row. It reads
        /// retornos[i].REGISTRO(i+1).IDNossoNum, so i = 2 reads retornos[2].REGISTRO3. Only i from
        /// 0 to 26 has a branch. For 27 or more no branch matches and nothing is written. A null
        /// IDNossoNum is stored as an empty string, which overwrites any earlier value.
        /// </summary>
        void atualizaNossoNumero(List<RetornoBoleto> retornos, int i)
        {
            if (i == 0)
            {
                string nossoNumeroRetornado = "";
                // retornos must have at least i+1 entries, or the indexer throws into the caller's
                // catch.
                if (retornos[i].REGISTRO1.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO1.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                // listaPagamento[i] must be the receivable that was sent as title i, which holds
                // as long as the list has not been reloaded since GerarTitulo.
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            // The second installment reads REGISTRO2 from the second reply entry. The write is the
            // same as for i = 0.
            if (i == 1)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO2.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO2.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 2)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO3.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO3.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 3)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO4.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO4.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 4)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO5.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO5.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 5)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO6.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO6.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 6)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO7.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO7.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 7)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO8.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO8.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 8)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO9.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO9.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 9)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO10.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO10.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            // The eleventh installment reads REGISTRO11.
            if (i == 10)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO11.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO11.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 11)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO12.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO12.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 12)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO13.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO13.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 13)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO14.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO14.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 14)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO15.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO15.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 15)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO16.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO16.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 16)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO17.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO17.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 17)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO18.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO18.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 18)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO19.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO19.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 19)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO20.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO20.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            // The twenty-first installment reads REGISTRO21.
            if (i == 20)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO21.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO21.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 21)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO22.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO22.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 22)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO23.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO23.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 23)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO24.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO24.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 24)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO25.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO25.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            if (i == 25)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO26.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO26.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }

            // The last branch, for the twenty-seventh installment (REGISTRO27). Later installments
            // keep whatever NossoNumero they already had.
            if (i == 26)
            {
                string nossoNumeroRetornado = "";
                if (retornos[i].REGISTRO27.IDNossoNum != null) nossoNumeroRetornado = retornos[i].REGISTRO27.IDNossoNum;
                conn.desconectar();
                conn.conectar();
                comando.CommandText = ("update ContaReceber set NossoNumero = @nossoNumero where Codigo = @codigo");
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nossoNumero", nossoNumeroRetornado);
                comando.Parameters.AddWithValue("@codigo", listaPagamento[i].codigoTitulo);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
        }

        /// <summary>
        /// Queries the bank for the details of a single receivable. It returns the parsed reply
        /// list, or null when anything throws, including configuration, network and JSON errors. It
        /// loads the data by title code instead of by order. SaveConfig with "R" selects the read
        /// scope for cobBancoInter.
        /// </summary>
        public List<RetornoBoleto> retornoBoletoDetalhe(string codigoTitulo, string codigoBoleto, int codigoEmpresa)
        {
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
            comando.Connection = conn.conectar();

            try
            {
                boleto.LimparLista();

                // The company code and the boleto account code come from the caller.
                // retornoAutomatico passes the account code stored on ContaReceber.
                buscaDadosEmpresa(codigoEmpresa);
                buscaDadosBoleto(codigoBoleto);
                // This loader does not filter on 'CRD'. When no row matches, it does not replace
                // listaPagamento, so the titles built below come from the list left by an earlier
                // call.
                buscaPagamentoTitulo(codigoTitulo);
                buscaDadosClienteTitulo(codigoTitulo);

                boleto = SaveConfig("R", boleto);

                ConfigBoleto();

                boleto.Config.Impressao.NomeArquivo = nomeCliente;

                // Builds the title with the receivable code as its nosso número. cobBancoInter
                // replaces it with the number the bank stored on ContaReceber.
                GerarTitulo();
                if (bancoEmitente == "cobBancoInter")
                {
                    boleto.LimparLista();
                    // An empty listaPagamento makes the [0] index throw, and the method then
                    // returns null.
                    GerarTituloNossoNumero(listaPagamento[0].nossoNumero);
                }

                // tpConsultaDetalhe asks the bank for the current state of the titles in the list,
                // without registering anything.
                ACBrLib.Boleto.RetornoWeb retornoWeb = boleto.EnviarBoleto(ACBrLib.Core.Boleto.OperacaoBoleto.tpConsultaDetalhe);

                string json = retornoWeb.Retorno;

                return JsonConvert.DeserializeObject<List<RetornoBoleto>>(retornoWeb.Retorno);
            }
            catch (Exception)
            {
                return null; 
            }
        }

        /// <summary>
        /// Reprints the boleto already issued for a sale or order, without contacting the bank. The
        /// titles are rebuilt from the current database rows, so they show the amounts and dates
        /// stored now.
        /// </summary>
        public string imprimirBoletoVenda(string codigoVendaC, int codigoEmpresa , string codigoOrdemC)
        {
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
            comando.Connection = conn.conectar();

            try
            {
                boleto.LimparLista();

                // The stored boleto account code decides which configuration is loaded. A result
                // of 0, meaning none stored or no matching row, stops the reprint.
                int codigoBoleto = verificaVendaEmitiuBoleto(codigoVendaC, codigoOrdemC);
                if (codigoBoleto == 0)
                {
                    return "Boleto não emitido para reimpressão!";
                }

                buscaDadosEmpresa(codigoEmpresa);
                buscaDadosBoleto(codigoBoleto.ToString());
                buscaPagamento(codigoVendaC, codigoOrdemC);
                buscaDadosCliente(codigoVendaC, codigoOrdemC);

                boleto = SaveConfig("E", boleto);
                // Unlike the issue and e-mail paths, this assignment is unconditional.
                Principal.parametros.codigoBoletoEmissao = codigoBoleto.ToString();

                boleto.Config.Impressao.NomeArquivo = nomeCliente;

                ConfigBoleto();
                GerarTitulo();
                // For cobBancoInter the list is rebuilt with the first receivable's stored nosso
                // número. GerarTituloNossoNumero assigns that one number to every title in the
                // list.
                if (bancoEmitente == "cobBancoInter")
                {
                    boleto.LimparLista();
                    GerarTituloNossoNumero(listaPagamento[0].nossoNumero);
                }
                // Sends the rebuilt titles to the printer configured in SaveConfig.
                boleto.Imprimir("");

                boleto.Dispose(); 

                return "OK";
            }
            catch (Exception ex)
            {
                boleto.Dispose(); 
                return ex.Message;
            }
        }

        /// <summary>
        /// Saves the issued boleto as a PDF file and records the account in a parameter of its own.
        /// The load, configure and build steps are the same as for a reprint.
        /// </summary>
        public string gerarPDFBoletoVenda(string codigoVendaC, int codigoEmpresa, string codigoOrdemC)
        {
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
            comando.Connection = conn.conectar();

            try
            {
                boleto.LimparLista();

                int codigoBoleto = verificaVendaEmitiuBoleto(codigoVendaC, codigoOrdemC);
                if (codigoBoleto == 0)
                {
                    return "Boleto não emitido para envio!";
                }

                buscaDadosEmpresa(codigoEmpresa);
                buscaDadosBoleto(codigoBoleto.ToString());
                buscaPagamento(codigoVendaC, codigoOrdemC);
                buscaDadosCliente(codigoVendaC, codigoOrdemC);

                // Configuration is applied on every call, because each call uses a new library
                // instance. The account is recorded in codigoBoletoWhats, separate from the one
                // shared by issue, reprint and e-mail.
                boleto = SaveConfig("E", boleto);
                if (Principal.parametros.codigoBoletoWhats != codigoBoleto.ToString())
                {
                    Principal.parametros.codigoBoletoWhats = codigoBoleto.ToString();
                }

                boleto.Config.Impressao.NomeArquivo = nomeCliente;

                ConfigBoleto();
                GerarTitulo();
                if (bancoEmitente == "cobBancoInter")
                {
                    boleto.LimparLista();
                    GerarTituloNossoNumero(listaPagamento[0].nossoNumero);
                }

                // The library writes the file, using the client name set in NomeArquivo above.
                boleto.GerarPDF();

                boleto.Dispose(); 

                return "OK";
            }
            catch (Exception ex)
            {
                boleto.Dispose(); 
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends the issued boleto to the client again by e-mail, with the same address dialog used
        /// after an issue. The titles are rebuilt from the database and nothing is sent to the
        /// bank.
        /// </summary>
        public string enviarBoletoEmial(string codigoVendaC, int codigoEmpresa, string codigoOrdemC)
        {
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
            comando.Connection = conn.conectar();

            try
            {
                boleto.LimparLista();

                int codigoBoleto = verificaVendaEmitiuBoleto(codigoVendaC, codigoOrdemC);
                if (codigoBoleto == 0)
                {
                    return "Boleto não emitido para reimpressão!";
                }

                buscaDadosEmpresa(codigoEmpresa);
                buscaDadosBoleto(codigoBoleto.ToString());
                buscaPagamento(codigoVendaC, codigoOrdemC);
                buscaDadosCliente(codigoVendaC, codigoOrdemC);

                boleto = SaveConfig("E", boleto);
                if (Principal.parametros.codigoBoletoEmissao != codigoBoleto.ToString())
                {
                    Principal.parametros.codigoBoletoEmissao = codigoBoleto.ToString();
                }

                boleto.Config.Impressao.NomeArquivo = nomeCliente;

                ConfigBoleto();
                GerarTitulo();
                if (bancoEmitente == "cobBancoInter")
                {
                    boleto.LimparLista();
                    GerarTituloNossoNumero(listaPagamento[0].nossoNumero);
                }

                // The dialog pattern matches the one after an issue: a non-empty edited address
                // replaces the client's address, and an empty or null value keeps it.
                Principal.parametros.emailenvionfe = emailCliente;

                EmailEnvioNFe frmemailcliente = new EmailEnvioNFe();
                frmemailcliente.ShowDialog();
                if (Principal.parametros.emailenvionfe == "" || Principal.parametros.emailenvionfe == null) { }
                else emailCliente = Principal.parametros.emailenvionfe;

                if (emailCliente != "")
                {
                    boleto.EnviarEmail(emailCliente, "Boleto Bancário da Empresa: " + fantasiaemitente,
                        "Boleto em anexo", "");
                }

                boleto.Dispose(); 

                return "OK";
            }
            catch (Exception ex)
            {
                boleto.Dispose(); 
                return ex.Message;
            }
        }

        /// <summary>
        /// Finds the order's client and loads the client data into the fields. A service order code
        /// takes priority over a sale code, and a null order code also counts as non-empty. The
        /// local codigoCliente hides the field of the same name, so the field is not changed here.
        /// If either query returns no row, the client fields keep their earlier values.
        /// </summary>
        public void buscaDadosCliente(string codigoVendaC, string codigoOrdemC)
        {
            string chaveCondicao = "";
            // Only the table and key text is concatenated, chosen from two fixed strings. The code
            // itself goes in as the @codigo parameter.
            if (codigoOrdemC != "") chaveCondicao = " OrdemServicoC where Codigo = @codigo ";
            else chaveCondicao = " VendaC where Codigo = @codigo"; 
            string valorCondicao = codigoOrdemC != "" ? (codigoOrdemC ?? "") : (codigoVendaC ?? "");

            conn.desconectar();
            string codigoCliente = "";
            String queryCliente = "select CodCliente from " + chaveCondicao; 
            SqlCommand cmdCliente = new SqlCommand(queryCliente, conn.conectar());
            cmdCliente.Parameters.AddWithValue("@codigo", valorCondicao);
            conn.conectar();
            SqlDataReader leitorCliente = cmdCliente.ExecuteReader();

            if (leitorCliente.HasRows)
            {
                while (leitorCliente.Read())
                {
                    // If more than one row matched, the last one read wins.
                    codigoCliente = "" + leitorCliente["CodCliente"].ToString();
                }
            }
            conn.desconectar();
            conn.desconectar();

            // Looks up the client by the code found above. An empty code matches no row.
            string query = "select Cidade, Bairro, Nome, Email, Endereco, ComplementoEndereco, FisicaJuridica, NumeroEndereco, UF, CEP, cli.Codigo, cli.CPF, RG, cli.NomeCidade " +
                "from Cliente cli where Codigo = @codigo "; 
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigoCliente);
            conn.conectar();
            SqlDataReader leitor = cmd.ExecuteReader();

            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    bairroCliente = leitor["Bairro"].ToString();
                    nomeCliente = leitor["Nome"].ToString();
                    emailCliente = leitor["Email"].ToString();
                    fisicaJuridicaCliente = leitor["FisicaJuridica"].ToString();
                    codigoCliente = leitor["Codigo"].ToString();
                    cpfCliente = leitor["CPF"].ToString();
                    rgCliente = leitor["RG"].ToString();
                    // The city comes from NomeCidade here, while buscaDadosClienteTitulo reads it
                    // from the Cidade column.
                    cidadeCliente = leitor["NomeCidade"].ToString();
                    UFCliente = leitor["UF"].ToString();
                    CEPCliente = leitor["CEP"].ToString();
                    numeroEnderecoCliente = leitor["NumeroEndereco"].ToString();
                    enderecoCliente = leitor["Endereco"].ToString();
                    complementoEnderecoCliente = leitor["ComplementoEndereco"].ToString();

                    // Removes ".", "-", "/" and ",". A CNPJ written as NN.NNN.NNN/NNNN-NN becomes
                    // 14 digits, and a CPF written as NNN.NNN.NNN-NN becomes 11. The title
                    // builders test for exactly 14.
                    cpfClienteFormatado = leitor["Cpf"].ToString();
                    cpfClienteFormatado = cpfClienteFormatado.Replace(".", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace("-", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace("/", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace(",", "");

                    // The RG gets the same four characters removed.
                    rgClienteFormatado = leitor["Rg"].ToString();
                    rgClienteFormatado = rgClienteFormatado.Replace(".", "");
                    rgClienteFormatado = rgClienteFormatado.Replace("-", "");
                    rgClienteFormatado = rgClienteFormatado.Replace("/", "");
                    rgClienteFormatado = rgClienteFormatado.Replace(",", "");
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Loads the client of one receivable through its ContaReceber row. Unlike
        /// buscaDadosCliente, it also sets the codigoCliente field. With no matching row, every
        /// client field keeps its earlier value.
        /// </summary>
        public void buscaDadosClienteTitulo(string codigoTitulo)
        {
            conn.desconectar();
            string query = "select Cidade, Bairro, Nome, Email, Endereco, ComplementoEndereco, FisicaJuridica, NumeroEndereco, UF, CEP, cli.Codigo, cli.CPF, RG " +
                "from Cliente cli inner join ContaReceber vc on vc.CodCliente = cli.Codigo where vc.Codigo = @codigo ";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigoTitulo ?? "");
            conn.conectar();
            SqlDataReader leitor = cmd.ExecuteReader();

            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    bairroCliente = leitor["Bairro"].ToString();
                    nomeCliente = leitor["Nome"].ToString();
                    emailCliente = leitor["Email"].ToString();
                    fisicaJuridicaCliente = leitor["FisicaJuridica"].ToString();
                    codigoCliente = leitor["Codigo"].ToString();
                    cpfCliente = leitor["CPF"].ToString();
                    rgCliente = leitor["RG"].ToString();
                    cidadeCliente = leitor["Cidade"].ToString();
                    UFCliente = leitor["UF"].ToString();
                    CEPCliente = leitor["CEP"].ToString();
                    numeroEnderecoCliente = leitor["NumeroEndereco"].ToString();
                    enderecoCliente = leitor["Endereco"].ToString();
                    complementoEnderecoCliente = leitor["ComplementoEndereco"].ToString(); 

                    cpfClienteFormatado = leitor["Cpf"].ToString();
                    cpfClienteFormatado = cpfClienteFormatado.Replace(".", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace("-", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace("/", "");
                    cpfClienteFormatado = cpfClienteFormatado.Replace(",", "");

                    rgClienteFormatado = leitor["Rg"].ToString();
                    rgClienteFormatado = rgClienteFormatado.Replace(".", "");
                    rgClienteFormatado = rgClienteFormatado.Replace("-", "");
                    rgClienteFormatado = rgClienteFormatado.Replace("/", "");
                    rgClienteFormatado = rgClienteFormatado.Replace(",", "");
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Loads one boleto account configuration joined with its bank account. It returns false
        /// when there is no row, including when the account has no matching ContaBancaria row. In
        /// that case no field changes. The isnull defaults are Aceite 'Sim', NumeroCopias 1,
        /// Desconto 0 and DiasProtesto 0.
        /// </summary>
        private bool buscaDadosBoleto(string codigoBoleto)
        {
            conn.desconectar();
            String queryBoleto = "SELECT Carteira, isnull(bb.Aceite,'Sim') Aceite, Modalidade, Convenio, Cedente, NossoNumero, Especie, Mora, Multa, Instrucao, Agencia, Conta, DigitoAgencia, DigitoConta, ClienteID, ClienteSecret, KeyUser, Scope, ArquivoCRT, ArquivoKEY, " +
               "IndicadorPix, PathLog, GravarLog, Ambiente, Operacao, SSLType, HttpLib, Versao, CodigoTransmissao, Impressora, ModeloImpressora, DiretorioLogotipo, isnull(NumeroCopias,1) NumeroCopias, NomeArquivoPDF, MostrarPreview, MostrarSetup, " +
               "MostrarProgresso, LayoutCNAB, LeCedenteRetorno, DiretorioArquivoRemessa, NomeArquivoRemessa, DiretorioArquivoRetorno, NomeArquivoRetorno, bb.Banco, TipoDocumento, TipoCarteira, DiasMora, DiasMulta, isnull(Desconto, 0) Desconto, " +
               "isnull(DiasProtesto,0) DiasProtesto from BoletoBancario bb inner join ContaBancaria cb on bb.CodConta = cb.Codigo where bb.Codigo = @codigo ";
            SqlCommand cmdBoleto = new SqlCommand(queryBoleto, conn.conectar());
            cmdBoleto.Parameters.AddWithValue("@codigo", codigoBoleto ?? "");
            conn.conectar();
            SqlDataReader leitorBoleto = cmdBoleto.ExecuteReader();
            if (leitorBoleto.Read())
            {
                carteira = leitorBoleto["Carteira"].ToString();
                aceite = leitorBoleto["Aceite"].ToString(); 
                modalidade = leitorBoleto["Modalidade"].ToString();
                convenio = leitorBoleto["Convenio"].ToString();
                cedenteEmitente = leitorBoleto["Cedente"].ToString();
                // int.Parse throws if DiasProtesto is not a whole number.
                diasProtesto = int.Parse(leitorBoleto["DiasProtesto"].ToString());
                nossoNumero = leitorBoleto["NossoNumero"].ToString();
                especie = leitorBoleto["Especie"].ToString();
                mora = leitorBoleto["Mora"].ToString();
                multa = leitorBoleto["Multa"].ToString();
                // These are kept as text. They are parsed as integers only when mora or multa is
                // greater than zero.
                diasMora = leitorBoleto["DiasMora"].ToString();
                diasMulta = leitorBoleto["DiasMulta"].ToString();
                
                instrucao = leitorBoleto["Instrucao"].ToString();
                agencia = leitorBoleto["Agencia"].ToString();
                contaBancaria = leitorBoleto["Conta"].ToString();
                digitoAgencia = leitorBoleto["DigitoAgencia"].ToString();
                digitoConta = leitorBoleto["DigitoConta"].ToString();
                // After isnull, a missing discount arrives as "0", which fails the
                // greater-than-zero test in the title builders, so no discount is set.
                desconto = leitorBoleto["Desconto"].ToString(); 

                clienteID = leitorBoleto["ClienteID"].ToString();
                clienteSecret = leitorBoleto["ClienteSecret"].ToString();
                keyUser = leitorBoleto["KeyUser"].ToString();
                scope = leitorBoleto["Scope"].ToString();
                arquvioCRT = leitorBoleto["ArquivoCRT"].ToString();
                arquivoKey = leitorBoleto["ArquivoKEY"].ToString();
                indicadorPIX = leitorBoleto["IndicadorPix"].ToString();
                pathLog = leitorBoleto["PathLog"].ToString();
                ambiente = leitorBoleto["Ambiente"].ToString();
                gravarLog = leitorBoleto["GravarLog"].ToString();
                operacao = leitorBoleto["Operacao"].ToString();
                sslType = leitorBoleto["SSLType"].ToString();
                httpLib = leitorBoleto["HttpLib"].ToString();
                versao = leitorBoleto["Versao"].ToString();
                codigoTransmissao = leitorBoleto["CodigoTransmissao"].ToString();

                impressora = leitorBoleto["Impressora"].ToString();
                modeloImpressora = leitorBoleto["ModeloImpressora"].ToString();
                diretorioLogotipo = leitorBoleto["DiretorioLogotipo"].ToString();
                numeroCopias = leitorBoleto["NumeroCopias"].ToString();
                nomeArquivoPDF = leitorBoleto["NomeArquivoPDF"].ToString();
                mostrarPreview = leitorBoleto["MostrarPreview"].ToString();
                mostrarSetup = leitorBoleto["MostrarSetup"].ToString();
                mostrarProgresso = leitorBoleto["MostrarProgresso"].ToString();

                layoutCNAB = leitorBoleto["LayoutCNAB"].ToString();
                leCedenteRetorno = leitorBoleto["LeCedenteRetorno"].ToString();
                diretorioArquivoRemessa = leitorBoleto["DiretorioArquivoRemessa"].ToString();
                nomeArquivoRemessa = leitorBoleto["NomeArquivoRemessa"].ToString();
                diretorioArquivoRetorno = leitorBoleto["DiretorioArquivoRetorno"].ToString();
                nomeArquivoRetorno = leitorBoleto["NomeArquivoRetorno"].ToString();

                // Must be an ACBrTipoCobranca member name. SaveConfig and ConfigBoleto parse it,
                // and its exact text also selects the cobBancoInter paths.
                bancoEmitente = leitorBoleto["Banco"].ToString();
                tipoDocumento = leitorBoleto["TipoDocumento"].ToString();
                tipoCarteira = leitorBoleto["TipoCarteira"].ToString();

                return true;
            }
            else return false; 
        }

        /// <summary>
        /// Loads the issuing company's row into the emitente, e-mail and tax fields. It returns
        /// false and changes nothing when the code matches no row. The numeric code is sent as a
        /// string parameter.
        /// </summary>
        private bool buscaDadosEmpresa(int codigoempresa)
        {
            conn.desconectar();
            String queryEmpresa = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, " +
                "isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, " +
                "IBGE, CEP, AmbienteNFCE, isnull(IDTokenNFCE,0) as IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) " +
                "as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT, EmailDANFE, SMTPEmail, PortaEmail, " +
                "SSLEmail, TSLEmail, UsuarioEmail, SenhaEmail, AssuntoEmail, MensagemEmail, NomeEmail, Estado FROM Empresa WHERE Codigo = @codigo";
            SqlCommand cmdEmpresa = new SqlCommand(queryEmpresa, conn.conectar());
            cmdEmpresa.Parameters.AddWithValue("@codigo", codigoempresa.ToString());
            conn.conectar();
            SqlDataReader leitorEmpresa = cmdEmpresa.ExecuteReader();
            if (leitorEmpresa.Read())
            {
                enderecoemitente = leitorEmpresa["Endereco"].ToString();
                versaoxmlsat = leitorEmpresa["VersaoXMLSAT"].ToString();
                bairroemitente = leitorEmpresa["Bairro"].ToString();
                cidadeemitente = leitorEmpresa["Cidade"].ToString();
                telefoneemitente = leitorEmpresa["Telefone"].ToString();
                // Removes ".", "-", "(" and ")" but keeps spaces. For example, "(NN) NNNN-NNNN"
                // becomes "NN NNNNNNNN".
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                numeroenderecoemitente = leitorEmpresa["NumeroEndereco"].ToString();
                ibgeemitente = leitorEmpresa["IBGE"].ToString();
                cepemitente = leitorEmpresa["CEP"].ToString();
                razaoemitente = leitorEmpresa["Razao"].ToString();
                fantasiaemitente = leitorEmpresa["Fantasia"].ToString();
                cnpjemitentenfce = leitorEmpresa["Cnpj"].ToString();
                // Removes ".", "-" and "/" from the CNPJ. SaveConfig sends it as the cedente CNPJ.
                cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
                ieemitentenfce = leitorEmpresa["Ie"].ToString();
                // The query defaults ProximaNFE to 0, so the conversion only fails on text that is
                // not a number.
                proximanfeemitente = Convert.ToInt32(leitorEmpresa["ProximaNFE"].ToString());
                emitenfeempresa = leitorEmpresa["EmiteNFE"].ToString();
                regimeemitente = leitorEmpresa["RegimeEmpresa"].ToString();
                cnaemitente = leitorEmpresa["CNAE"].ToString();
                ambienteemitente = leitorEmpresa["AmbienteNFCE"].ToString();
                cnpjsoftwarehouse = leitorEmpresa["CNPJSoftwareHouse"].ToString();
                assinaturasoftwarehouse = leitorEmpresa["AssinaturaSoftwareHouse"].ToString();
                cnpjemitentesat = leitorEmpresa["CNPJEmitenteSAT"].ToString();
                ieemitentesat = leitorEmpresa["IEEmitenteSAT"].ToString();

                emailDANFE = leitorEmpresa["EmailDANFE"].ToString();
                SMTPDanfe = leitorEmpresa["SMTPEmail"].ToString();
                portaEmail = leitorEmpresa["PortaEmail"].ToString();
                SSLEmail = leitorEmpresa["SSLEmail"].ToString();
                TSLEmail = leitorEmpresa["TSLEmail"].ToString();
                usuarioEmail = leitorEmpresa["UsuarioEmail"].ToString();
                senhaEmail = leitorEmpresa["SenhaEmail"].ToString();
                assuntoEmail = leitorEmpresa["AssuntoEmail"].ToString();
                mensagemEmail = leitorEmpresa["MensagemEmail"].ToString();
                nomeEmail = leitorEmpresa["NomeEmail"].ToString();

                serieNF = leitorEmpresa["SerieNFe"].ToString();
                // The company's state becomes the cedente UF in both SaveConfig and ConfigBoleto.
                ufemitente = leitorEmpresa["Estado"].ToString();
                return true;
            }
            else return false; 
        }

        /// <summary>
        /// Returns the boleto account code stored on the service order, or on the sale when the
        /// order code is empty. It returns 0 when the column is null or no row matches. A null
        /// order code counts as non-empty and is looked up as "".
        /// </summary>
        private int verificaVendaEmitiuBoleto(string codigoVendaC, string codigoOrdemC)
        {
            if (codigoOrdemC != "")
            {
                conn.desconectar();
                String queryBoleto = "select isnull(CodBoletoBancario,0) CodBoletoBancario from OrdemServicoC where Codigo = @codigo";
                SqlCommand cmdBoleto = new SqlCommand(queryBoleto, conn.conectar());
                cmdBoleto.Parameters.AddWithValue("@codigo", codigoOrdemC ?? "");
                conn.conectar();
                SqlDataReader leitorBoleto = cmdBoleto.ExecuteReader();
                if (leitorBoleto.Read())
                {
                    return int.Parse(leitorBoleto["CodBoletoBancario"].ToString());
                }
            }
            else
            {
                conn.desconectar();
                String queryBoleto = "select isnull(CodBoletoBancario,0) CodBoletoBancario from VendaC where Codigo = @codigo";
                SqlCommand cmdBoleto = new SqlCommand(queryBoleto, conn.conectar());
                cmdBoleto.Parameters.AddWithValue("@codigo", codigoVendaC ?? "");
                conn.conectar();
                SqlDataReader leitorBoleto = cmdBoleto.ExecuteReader();
                if (leitorBoleto.Read())
                {
                    return int.Parse(leitorBoleto["CodBoletoBancario"].ToString());
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Gives the library the bank, account and cedente blocks in one ConfigurarDados call. It
        /// reads the fields filled by buscaDadosBoleto and buscaDadosEmpresa. Enum.Parse on
        /// bancoEmitente, tipoCarteira or tipoDocumento throws ArgumentException for an unknown
        /// name, and the calling method's catch handles it.
        /// </summary>
        private void ConfigBoleto()
        {
            Banco banco = new Banco();

            banco.TipoCobranca = (ACBrLib.Core.Boleto.ACBrTipoCobranca)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoCobranca), bancoEmitente);
            // The CNAB layout here is fixed at c400, while SaveConfig sets LayoutRemessa from the
            // stored layoutCNAB.
            banco.CNAB = ACBrLib.Core.Boleto.ACBrLayoutRemessa.c400;

            var conta = new ACBrLib.Boleto.Conta
            {
                Agencia = agencia,
                DigitoAgencia = digitoAgencia,
                Numero = contaBancaria, 
                Digito = digitoConta
            };

            // The cedente name and CNPJ come from the company row, and LayoutBol from the stored
            // printer model through layout().
            var cedente = new ACBrLib.Boleto.Cedente {Nome = razaoemitente,
                CNPJCPF = cnpjemitentenfce, 
                Logradouro = enderecoemitente, 
                Numero= numeroenderecoemitente, 
                CEP = cepemitente, 
                Cidade = cidadeemitente, 
                UF = ufemitente,
                Complemento = "", 
                RespEmis = ACBrLib.Core.Boleto.ACBrResponEmissao.tbCliEmite,
                CodigoCedente = cedenteEmitente, 
                LayoutBol = layout(modeloImpressora),
                CaracTitulo = ACBrLib.Core.Boleto.CaracTitulo.tcSimples, 
                TipoCarteira = (ACBrLib.Core.Boleto.ACBrTipoCarteira)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoCarteira), tipoCarteira),
                TipoDocumento = (ACBrLib.Core.Boleto.ACBrTipoDocumento)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoDocumento), tipoDocumento),
                Modalidade = modalidade, 
                Convenio = convenio }; 

            // The three blocks are passed together as the BoletoInfo array that ConfigurarDados
            // expects.
            BoletoInfo[] boletoInfo = new BoletoInfo[] { banco, conta, cedente };

            boleto.ConfigurarDados(boletoInfo);
        }

        /// <summary>
        /// Maps the stored model text, which begins with a capital "I", to the ACBrBolLayOut member
        /// whose name begins with "l". The comparison is exact and case-sensitive. Any other text,
        /// including empty, gives lPadrao, and "IPrestaServ" maps to lPrestaServicos.
        /// </summary>
        ACBrLib.Core.Boleto.ACBrBolLayOut layout(string layoutRetornado)
        {
            ACBrLib.Core.Boleto.ACBrBolLayOut layoutBoleto =  ACBrLib.Core.Boleto.ACBrBolLayOut.lPadrao;
            if (layoutRetornado == "IPadrao") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lPadrao;
            if (layoutRetornado == "ICarne") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lCarne;
            if (layoutRetornado == "IFatura") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lFatura;
            if (layoutRetornado == "IPadraoEntrega") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lPadraoEntrega;
            if (layoutRetornado == "IReciboTopo") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lReciboTopo;
            if (layoutRetornado == "IPadraoEntrega2") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lPadraoEntrega2;
            if (layoutRetornado == "IFaturaDetal") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lFaturaDetal;
            if (layoutRetornado == "ITermica80mm") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lTermica80mm;
            if (layoutRetornado == "IPadraoPIX") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lPadraoPIX;
            if (layoutRetornado == "IPrestaServ") layoutBoleto = ACBrLib.Core.Boleto.ACBrBolLayOut.lPrestaServicos;
            return layoutBoleto; 
        }

        /// <summary>
        /// Builds one title per receivable as GerarTitulo does, but with two differences. The
        /// nossoNumero argument is assigned to every title, and Aceite is always atSim. Callers
        /// pass listaPagamento[0].nossoNumero after clearing the library list.
        /// </summary>
        private void GerarTituloNossoNumero(string nossoNumero)
        {
            // The array has the same length as listaPagamento. An empty list adds no titles.
            Titulo[] Titulos = new Titulo[listaPagamento.Count];

            for (int i = 0; i < listaPagamento.Count; i++)
            {
                Titulos[i] = new Titulo(); 
                decimal valor = decimal.Parse(listaPagamento[i].valorPagamento);
                
                Titulos[i].NumeroDocumento = listaPagamento[i].codigoTitulo;
                Titulos[i].NossoNumero = nossoNumero;
                Titulos[i].Carteira = carteira;
                // valorPagamento is the "N2" text from buscaPagamento and is parsed with the same
                // current culture that produced it. For example, "1.234,50" becomes 1234.50.
                Titulos[i].ValorDocumento = decimal.Parse(listaPagamento[i].valorPagamento);
                Titulos[i].Vencimento = DateTime.Parse(listaPagamento[i].dataVencimento);
                Titulos[i].DataDocumento = DateTime.Parse(listaPagamento[i].dataMovimento);
                Titulos[i].DataProcessamento = DateTime.Parse(listaPagamento[i].dataMovimento);
                // The payment deadline is the due date plus 60 calendar days.
                Titulos[i].DataLimitePagto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(60);

                // desconto is a percentage turned into a fixed amount that holds until the due
                // date. For example, 200.00 with desconto "5" gives 200.00 × 5 / 100 = 10.00.
                if (desconto != "")
                {
                    if (float.Parse(desconto) > 0.00f)
                    {
                        decimal cem = new decimal(100);
                        decimal desconValor = (decimal.Parse(listaPagamento[i].valorPagamento) * decimal.Parse(desconto) / cem); 
                        Titulos[i].DataDesconto = DateTime.Parse(listaPagamento[i].dataVencimento);
                        Titulos[i].TipoDesconto = TipoDesconto.tdValorFixoAteDataInformada;
                        Titulos[i].ValorDesconto = desconValor;
                    }
                }
                // The stored mora value is passed as ValorMoraJuros without change, with mora code
                // "2". Interest starts diasMora days after the due date. For example, a diasMora
                // of "1" starts it the day after.
                if (mora != "")
                {
                    if (float.Parse(mora) > 0.00f)
                    {
                        Titulos[i].CodigoMora = "2";
                        Titulos[i].ValorMoraJuros = decimal.Parse(mora);
                        Titulos[i].DataMoraJuros = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMora));
                    }
                }

                Titulos[i].ValorIOF = 0.0m;
                // multa is a percentage (MultaValorFixo false), charged from the due date plus
                // diasMulta days.
                if (multa != "")
                {
                    if (float.Parse(multa) > 0.00f)
                    {
                        Titulos[i].DataMulta = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMulta));
                        Titulos[i].MultaValorFixo = false;
                        Titulos[i].PercentualMulta = decimal.Parse(multa);
                    }
                }
                // DataProtesto is the due date plus diasProtesto calendar days, while
                // TipoDiasProtesto is set to business days.
                if (diasProtesto > 0)
                {
                    Titulos[i].DiasDeProtesto = diasProtesto;
                    Titulos[i].DataProtesto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(diasProtesto);
                    Titulos[i].TipoDiasProtesto = ACBrLib.Boleto.TipoDiasIntrucao.diUteis;
                }

                // Species and currency are fixed for every title.
                Titulos[i].Especie = "DM";
                Titulos[i].EspecieMod = "R$";

                Titulos[i].Sacado.NomeSacado = nomeCliente;
                // Exactly 14 digits after removing punctuation means a legal person. Any other
                // length, including empty, means a natural person.
                Titulos[i].Sacado.Pessoa = cpfClienteFormatado.Length == 14 ? ACBrLib.Core.Boleto.ACBrPessoa.pJuridica : ACBrLib.Core.Boleto.ACBrPessoa.pFisica;
                // The document number is sent as stored, punctuation included.
                Titulos[i].Sacado.CNPJCPF = cpfCliente;
                Titulos[i].Sacado.Logradouro = enderecoCliente;
                Titulos[i].Sacado.Numero = numeroEnderecoCliente;
                Titulos[i].Sacado.Bairro = bairroCliente;
                Titulos[i].Sacado.Complemento = complementoEnderecoCliente;
                Titulos[i].Sacado.Cidade = cidadeCliente;
                Titulos[i].Sacado.UF = UFCliente;
                Titulos[i].Sacado.CEP = CEPCliente;
                Titulos[i].Sacado.Email = emailCliente;

                Titulos[i].Aceite = AceiteTitulo.atSim;
                Titulos[i].OcorrenciaOriginal.Tipo = TipoOcorrencia.toRemessaRegistrar;
                // SeuNumero and NumeroDocumento both carry the receivable code, which links the
                // bank's record back to the ContaReceber row.
                Titulos[i].SeuNumero = listaPagamento[i].codigoTitulo;
                Titulos[i].TipoImpressao = TipoImpressao.tipNormal;
                Titulos[i].CarteiraEnvio = CarteiraEnvio.tceCedente;
            }

            // IncluirTitulos adds to whatever the library list already holds, which is why every
            // caller runs LimparLista first.
            boleto.IncluirTitulos(Titulos);
        }

        /// <summary>
        /// Builds the titles as GerarTitulo does, but with each title's own NossoNumero from
        /// ContaReceber and Aceite always atSim. The issue path runs it for cobBancoInter after the
        /// bank's numbers are stored and the list is reloaded.
        /// </summary>
        private void geraTituloVendaNossNumero()
        {
            Titulo[] Titulos = new Titulo[listaPagamento.Count];

            for (int i = 0; i < listaPagamento.Count; i++)
            {
                Titulos[i] = new Titulo(); 
                decimal valor = decimal.Parse(listaPagamento[i].valorPagamento);

                Titulos[i].NumeroDocumento = listaPagamento[i].codigoTitulo;
                // This is each receivable's own stored value. If atualizaNossoNumero wrote an
                // empty string, the title is built with an empty number.
                Titulos[i].NossoNumero = listaPagamento[i].nossoNumero;
                Titulos[i].Carteira = carteira;
                Titulos[i].ValorDocumento = decimal.Parse(listaPagamento[i].valorPagamento);
                Titulos[i].Vencimento = DateTime.Parse(listaPagamento[i].dataVencimento);
                Titulos[i].DataDocumento = DateTime.Parse(listaPagamento[i].dataMovimento);
                Titulos[i].DataProcessamento = DateTime.Parse(listaPagamento[i].dataMovimento);
                Titulos[i].DataLimitePagto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(60);

                if (desconto != "")
                {
                    if (float.Parse(desconto) > 0.00f)
                    {
                        decimal cem = new decimal(100);
                        decimal desconValor = (decimal.Parse(listaPagamento[i].valorPagamento) * decimal.Parse(desconto) / cem);
                        Titulos[i].DataDesconto = DateTime.Parse(listaPagamento[i].dataVencimento);
                        Titulos[i].TipoDesconto = TipoDesconto.tdValorFixoAteDataInformada;
                        Titulos[i].ValorDesconto = desconValor;
                    }
                }
                if (mora != "")
                {
                    if (float.Parse(mora) > 0.00f)
                    {
                        Titulos[i].CodigoMora = "2";
                        Titulos[i].ValorMoraJuros = decimal.Parse(mora);
                        Titulos[i].DataMoraJuros = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMora));
                    }
                }

                Titulos[i].ValorIOF = 0.0m;
                if (multa != "")
                {
                    if (float.Parse(multa) > 0.00f)
                    {
                        Titulos[i].DataMulta = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMulta));
                        Titulos[i].MultaValorFixo = false;
                        Titulos[i].PercentualMulta = decimal.Parse(multa);
                    }
                }
                if (diasProtesto > 0)
                {
                    Titulos[i].DiasDeProtesto = diasProtesto;
                    Titulos[i].DataProtesto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(diasProtesto);
                    Titulos[i].TipoDiasProtesto = ACBrLib.Boleto.TipoDiasIntrucao.diUteis;
                }

                Titulos[i].Especie = "DM";
                Titulos[i].EspecieMod = "R$";

                Titulos[i].Sacado.NomeSacado = nomeCliente;
                Titulos[i].Sacado.Pessoa = cpfClienteFormatado.Length == 14 ? ACBrLib.Core.Boleto.ACBrPessoa.pJuridica : ACBrLib.Core.Boleto.ACBrPessoa.pFisica;
                Titulos[i].Sacado.CNPJCPF = cpfCliente;
                Titulos[i].Sacado.Logradouro = enderecoCliente;
                Titulos[i].Sacado.Numero = numeroEnderecoCliente;
                Titulos[i].Sacado.Bairro = bairroCliente;
                Titulos[i].Sacado.Complemento = complementoEnderecoCliente;
                Titulos[i].Sacado.Cidade = cidadeCliente;
                Titulos[i].Sacado.UF = UFCliente;
                Titulos[i].Sacado.CEP = CEPCliente;
                Titulos[i].Sacado.Email = emailCliente;

                Titulos[i].Aceite = AceiteTitulo.atSim;
                Titulos[i].OcorrenciaOriginal.Tipo = TipoOcorrencia.toRemessaRegistrar;
                Titulos[i].SeuNumero = listaPagamento[i].codigoTitulo;
                Titulos[i].TipoImpressao = TipoImpressao.tipNormal;
                Titulos[i].CarteiraEnvio = CarteiraEnvio.tceCedente;
            }

            boleto.IncluirTitulos(Titulos);
        }

        /// <summary>
        /// Builds one library title per receivable in listaPagamento, in list order, and adds them
        /// in one IncluirTitulos call. That order is the one the issue path expects in the bank's
        /// reply. The amounts, dates, discount, interest, fine and protest follow the same rules as
        /// in GerarTituloNossoNumero.
        /// </summary>
        private void GerarTitulo()
        {
            Titulo[] Titulos = new Titulo[listaPagamento.Count];

            for (int i = 0; i < listaPagamento.Count; i++)
            {
                Titulos[i] = new Titulo();
                decimal valor = decimal.Parse(listaPagamento[i].valorPagamento);

                Titulos[i].NumeroDocumento = listaPagamento[i].codigoTitulo;
                // The receivable code is used as the nosso número, and for cobBancoInter the
                // number the bank assigns replaces it later.
                Titulos[i].NossoNumero = listaPagamento[i].codigoTitulo;
                Titulos[i].Carteira = carteira;
                Titulos[i].ValorDocumento = decimal.Parse(listaPagamento[i].valorPagamento);
                Titulos[i].Vencimento = DateTime.Parse(listaPagamento[i].dataVencimento);
                Titulos[i].DataDocumento = DateTime.Parse(listaPagamento[i].dataMovimento);
                Titulos[i].DataProcessamento = DateTime.Parse(listaPagamento[i].dataMovimento);
                Titulos[i].DataLimitePagto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(60);

                if (desconto != "")
                {
                    if (float.Parse(desconto) > 0.00f)
                    {
                        decimal cem = new decimal(100);
                        decimal desconValor = (decimal.Parse(listaPagamento[i].valorPagamento) * decimal.Parse(desconto) /cem);
                        Titulos[i].DataDesconto = DateTime.Parse(listaPagamento[i].dataVencimento);
                        Titulos[i].TipoDesconto = TipoDesconto.tdValorFixoAteDataInformada;
                        Titulos[i].ValorDesconto = desconValor;
                    }
                }
                if (mora != "")
                {
                    if (float.Parse(mora) > 0.00f)
                    {
                        Titulos[i].CodigoMora = "2";
                        Titulos[i].ValorMoraJuros = decimal.Parse(mora);
                        Titulos[i].DataMoraJuros = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMora));
                    }
                }

                Titulos[i].ValorIOF = 0.0m;
                if (multa != "")
                {
                    if (float.Parse(multa) > 0.00f)
                    {
                        Titulos[i].DataMulta = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(int.Parse(diasMulta));
                        Titulos[i].MultaValorFixo = false;
                        Titulos[i].PercentualMulta = decimal.Parse(multa);
                    }
                }
                if (diasProtesto > 0)
                {
                    Titulos[i].DiasDeProtesto = diasProtesto;
                    Titulos[i].DataProtesto = DateTime.Parse(listaPagamento[i].dataVencimento).AddDays(diasProtesto);
                    Titulos[i].TipoDiasProtesto = ACBrLib.Boleto.TipoDiasIntrucao.diUteis;
                }

                Titulos[i].Especie = "DM";
                Titulos[i].EspecieMod = "R$";

                Titulos[i].Sacado.NomeSacado = nomeCliente;
                Titulos[i].Sacado.Pessoa = cpfClienteFormatado.Length == 14 ? ACBrLib.Core.Boleto.ACBrPessoa.pJuridica : ACBrLib.Core.Boleto.ACBrPessoa.pFisica;
                Titulos[i].Sacado.CNPJCPF = cpfCliente;
                Titulos[i].Sacado.Logradouro = enderecoCliente;
                Titulos[i].Sacado.Numero = numeroEnderecoCliente;
                Titulos[i].Sacado.Bairro = bairroCliente;
                Titulos[i].Sacado.Complemento = complementoEnderecoCliente;
                Titulos[i].Sacado.Cidade = cidadeCliente;
                Titulos[i].Sacado.UF = UFCliente;
                Titulos[i].Sacado.CEP = CEPCliente;
                Titulos[i].Sacado.Email = emailCliente;

                // Only the exact text "Sim" gives atSim. A null column already arrives as "Sim"
                // through isnull, and any other text gives atNao.
                if (aceite == "Sim") Titulos[i].Aceite = AceiteTitulo.atSim;
                else Titulos[i].Aceite = AceiteTitulo.atNao; 
                Titulos[i].OcorrenciaOriginal.Tipo = TipoOcorrencia.toRemessaRegistrar;
                Titulos[i].SeuNumero = listaPagamento[i].codigoTitulo;
                Titulos[i].TipoImpressao = TipoImpressao.tipNormal;
                Titulos[i].CarteiraEnvio = CarteiraEnvio.tceCedente;
            }

            boleto.IncluirTitulos(Titulos);
        }

        /// <summary>
        /// Writes the loaded fields into the instance's Config and returns the same instance.
        /// EnvioRetorno "E" selects the write scope and any other value the read scope, which
        /// matters only for cobBancoInter. It must run after buscaDadosEmpresa, buscaDadosBoleto
        /// and buscaDadosCliente. Enum.Parse throws for any stored name the library does not know.
        /// </summary>
        public ACBrLib.Boleto.ACBrBoleto SaveConfig(string EnvioRetorno, ACBrLib.Boleto.ACBrBoleto boleto)
        {
            boleto.Config.Cedente.TipoInscricao = ACBrLib.Core.Boleto.ACBrPessoa.pJuridica;
            boleto.Config.Cedente.CNPJCPF = cnpjemitentenfce;
            // With cobBancoDoBrasilAPI in the homologation environment ("H"), the company's CNPJ
            // is replaced by this fixed value.
            if (bancoEmitente == "cobBancoDoBrasilAPI" && ambiente == "H") boleto.Config.Cedente.CNPJCPF = "74910037000193";

            // The display flags are true only for the exact text "S".
            if (mostrarPreview == "S") boleto.Config.Impressao.MostrarPreview = true;
            else boleto.Config.Impressao.MostrarPreview = false; 

            if (mostrarProgresso== "S") boleto.Config.Impressao.MostrarProgresso = true;
            else boleto.Config.Impressao.MostrarProgresso = false;

            if (mostrarSetup == "S") boleto.Config.Impressao.MostrarSetup = true;
            else boleto.Config.Impressao.MostrarSetup = false;

            // Throws FormatException if NumeroCopias is not an integer. The query defaults a null
            // value to 1.
            boleto.Config.Impressao.NumeroCopias = int.Parse(numeroCopias);
            boleto.Config.Impressao.PrinterName = impressora;
            // The logo directory is a fixed path.
            boleto.Config.Impressao.DirLogo = "C:\\ObvaNo\\LogosBoletos\\Colorido\\png";

            // These are the same names ConfigBoleto parses, so an invalid name fails here first.
            boleto.Config.Banco.TipoCobranca = (ACBrLib.Core.Boleto.ACBrTipoCobranca)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoCobranca), bancoEmitente);
            boleto.Config.Cedente.TipoCarteira = (ACBrLib.Core.Boleto.ACBrTipoCarteira)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoCarteira), tipoCarteira);
            boleto.Config.Cedente.TipoDocumento = (ACBrLib.Core.Boleto.ACBrTipoDocumento)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrTipoDocumento), tipoDocumento);
            boleto.Config.Cedente.Agencia = agencia; 
            boleto.Config.Cedente.AgenciaDigito = digitoAgencia;
            boleto.Config.Cedente.Conta = contaBancaria;
            boleto.Config.Cedente.ContaDigito = digitoConta;
            boleto.Config.Cedente.CodigoTransmissao = codigoTransmissao;
            boleto.Config.Cedente.Convenio = convenio; 
            boleto.Config.Cedente.Modalidade = modalidade; 
            boleto.Config.Cedente.CodigoCedente = cedenteEmitente;

            boleto.Config.Cedente.ResponEmissao = ACBrLib.Core.Boleto.ACBrResponEmissao.tbCliEmite;
            boleto.Config.Cedente.Bairro = bairroemitente;
            boleto.Config.Cedente.CEP = cepemitente;
            boleto.Config.Cedente.Cidade = cidadeemitente;
            boleto.Config.Cedente.Complemento = "";
            boleto.Config.Cedente.Logradouro = enderecoemitente;
            boleto.Config.Cedente.Nome = nomeCliente;
            boleto.Config.Cedente.NumeroRes = numeroenderecoemitente;
            boleto.Config.Cedente.Telefone = telefoneemitente;
            boleto.Config.Cedente.UF = ufemitente;

            boleto.Config.Diretorio.DirArqRemessa = diretorioArquivoRemessa;
            boleto.Config.Diretorio.DirArqRetorno = diretorioArquivoRetorno;
            // The layout name must match an ACBrLayoutRemessa member.
            boleto.Config.Diretorio.LayoutRemessa = (ACBrLib.Core.Boleto.ACBrLayoutRemessa)Enum.Parse(typeof(ACBrLib.Core.Boleto.ACBrLayoutRemessa), layoutCNAB);
            boleto.Config.Diretorio.NomeArqRemessa = nomeArquivoRemessa;
            boleto.Config.Diretorio.NomeArqRetorno = nomeArquivoRetorno;

            if (leCedenteRetorno == "S") boleto.Config.Diretorio.LeCedenteRetorno = true;
            else boleto.Config.Diretorio.LeCedenteRetorno = false;

            boleto.Config.Email.Nome = nomeEmail;
            boleto.Config.Email.Conta = emailDANFE;
            boleto.Config.Email.Usuario = usuarioEmail;
            boleto.Config.Email.Senha = senhaEmail;
            boleto.Config.Email.Servidor = SMTPDanfe;
            boleto.Config.Email.Porta = portaEmail;
            // SSL and TLS are switched on only by "S".
            if(SSLEmail == "S") boleto.Config.Email.SSL = true;
            else boleto.Config.Email.SSL = false;

            if (TSLEmail == "S") boleto.Config.Email.TLS = true;
            else boleto.Config.Email.TLS = false;

            boleto.Config.CedenteWebservice.ClientID = clienteID;
            boleto.Config.CedenteWebservice.ClientSecret = clienteSecret;
            boleto.Config.CedenteWebservice.KeyUser = keyUser; 
            boleto.Config.CedenteWebservice.Scope = scope;
            // For cobBancoInter the stored scope is replaced: "E" asks for boleto-cobranca.write
            // and anything else for boleto-cobranca.read. Other banks keep the stored scope.
            if (bancoEmitente == "cobBancoInter")
            {
                if (EnvioRetorno == "E")
                    boleto.Config.CedenteWebservice.Scope = "boleto-cobranca.write";
                else
                    boleto.Config.CedenteWebservice.Scope = "boleto-cobranca.read"; 
            }

            if (indicadorPIX == "S") boleto.Config.CedenteWebservice.IndicadorPix = true;
            else boleto.Config.CedenteWebservice.IndicadorPix = false;

            boleto.Config.Webservice.PathGravarRegistro = pathLog;
            // Library logs go to pathLog under the fixed base name LOGBOLETO.
            boleto.Config.Webservice.NomeArquivoLog = "LOGBOLETO";
                         
            // Only "P" selects production, and any other value, including empty, selects
            // homologation.
            if (ambiente == "P") boleto.Config.Webservice.Ambiente = ACBrLib.Core.Boleto.AmbienteWebservice.taProducao;
            else boleto.Config.Webservice.Ambiente = ACBrLib.Core.Boleto.AmbienteWebservice.taHomologacao;

            // The operation, SSL type and HTTP library must be exact enum member names.
            boleto.Config.Webservice.Operacao = (ACBrLib.Core.Boleto.OperacaoBoleto)Enum.Parse(typeof(ACBrLib.Core.Boleto.OperacaoBoleto), operacao);
            boleto.Config.Webservice.SSLType = (ACBrLib.Core.DFe.SSLType)Enum.Parse(typeof(ACBrLib.Core.DFe.SSLType), sslType);
            boleto.Config.DFe.SSLHttpLib = (ACBrLib.Core.DFe.SSLHttpLib)Enum.Parse(typeof(ACBrLib.Core.DFe.SSLHttpLib), httpLib);
            boleto.Config.Webservice.VersaoDF = versao;
            // A fixed timeout of 50000 is applied to every webservice call.
            boleto.Config.Webservice.Timeout = 50000;
            boleto.Config.Webservice.ArquivoCRT = arquvioCRT;
            boleto.Config.Webservice.ArquivoKEY = arquivoKey;

            return boleto;
        }

        /// <summary>
        /// Loads the 'CRD' receivables of the order into listaPagamento. With no rows it returns
        /// false and the list is left empty. A service order code takes priority over a
        /// sale code.
        /// </summary>
        public bool buscaPagamento(string codigoVendaC, string codigoOrdemC)
        {
            // The list is built separately and assigned at the end, so listaPagamento is always
            // replaced, even when no rows are found.
            List<Pagamento> Pagamentos = new List<Pagamento>();
            string condicao = "";
            if (codigoOrdemC != "") condicao = " CodOrdemServicoC = @codigo "; 
            else condicao = " CodVendaC = @codigo "; 
            // A null order code counts as non-empty, so it is looked up as "" in CodOrdemServicoC.
            string valorCondicao = codigoOrdemC != "" ? (codigoOrdemC ?? "") : (codigoVendaC ?? "");
            
            conn.desconectar();
            // Only the column name is concatenated, chosen from two fixed strings. The code goes
            // in as a parameter.
            String query = "select Codigo, TipoPagamento, Valor, DataMovimento, DataVencimento, NossoNumero from ContaReceber where " + condicao + " and TipoPagamento = 'CRD'"; 
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", valorCondicao);
            conn.conectar();
            SqlDataReader leitor = cmd.ExecuteReader();

            if (leitor.HasRows)
            {
                 while (leitor.Read())
                 {
                    Pagamento pagamento = new Pagamento();
                    // Valor is parsed as float with the current culture and formatted back with
                    // "N2". The title builders parse that text with decimal.Parse under the same
                    // culture.
                    float value = float.Parse(leitor["Valor"].ToString());
                    pagamento.codigoTitulo = leitor["Codigo"].ToString();
                    pagamento.formaPagamento = leitor["TipoPagamento"].ToString();
                    pagamento.valorPagamento = value.ToString("N2");
                    // Dates are stored as DateTime.ToString text in the current culture, and
                    // DateTime.Parse in the title builders reads them back under that culture.
                    pagamento.dataMovimento = leitor["DataMovimento"].ToString();
                    pagamento.dataVencimento = leitor["DataVencimento"].ToString();
                    pagamento.nossoNumero = leitor["NossoNumero"].ToString();
                    Pagamentos.Add(pagamento);
                }

                listaPagamento = Pagamentos;

                return true;
            }
            else
            {
                listaPagamento = Pagamentos;
                conn.desconectar();
                return false;
            }
        }

        /// <summary>
        /// Loads a single receivable by its code, with no 'CRD' filter. It returns false without
        /// replacing listaPagamento when the code matches no row.
        /// </summary>
        public bool buscaPagamentoTitulo(string codigoTitulo)
        {
            List<Pagamento> Pagamentos = new List<Pagamento>();
            conn.desconectar();
            String query = "select Codigo, TipoPagamento, Valor, DataMovimento, DataVencimento, NossoNumero from ContaReceber where Codigo = @codigo";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigoTitulo ?? "");
            conn.conectar();
            SqlDataReader leitor = cmd.ExecuteReader();

            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    Pagamento pagamento = new Pagamento();
                    float value = float.Parse(leitor["Valor"].ToString());
                    pagamento.codigoTitulo = leitor["Codigo"].ToString();
                    pagamento.formaPagamento = leitor["TipoPagamento"].ToString();
                    pagamento.valorPagamento = value.ToString("N2");
                    pagamento.dataMovimento = leitor["DataMovimento"].ToString();
                    pagamento.dataVencimento = leitor["DataVencimento"].ToString();
                    pagamento.nossoNumero = leitor["NossoNumero"].ToString();
                    Pagamentos.Add(pagamento);
                }

                listaPagamento = Pagamentos;

                return true;
            }
            else
            {
                conn.desconectar();
                return false;
            }
        }

        /// <summary>
        /// One receivable in the form the title builders need. Every member is text: valorPagamento
        /// is "N2" formatted, the dates are culture-formatted DateTime text, and nossoNumero may be
        /// empty before the bank assigns one.
        /// </summary>
        public class Pagamento
        {
            public string codigoTitulo { get; set; }
            public string formaPagamento { get; set; }
            public string valorPagamento { get; set; }
            public string dataMovimento { get; set; }
            public string dataVencimento { get; set; }
            /// <summary>
            /// Holds the NossoNumero column as read. The cobBancoInter paths use it as the title's
            /// nosso número.
            /// </summary>
            public string nossoNumero { get; set; }
        }       
    }
}
