/*
 * Collects sales, purchase-suggestion and overdue receivable and payable data for one company from
 * SQL Server. Each data set becomes a fixed-name PDF under C:\ObvaNo, built with iTextSharp, and
 * the files go out by e-mail and WhatsApp on daily and monthly schedules; a separate weekly sales
 * e-mail goes out on Mondays. The daily and monthly entry points first select the configurations
 * that are due, then load the reports each one has chosen, fill the shared result lists, write the
 * PDFs, send them, and finally stamp the send date in EnvioRelatorioC. The weekly path does not
 * use those lists: it opens its own connections and keeps its last-send date in the Empresa table.
 * Report lists, configuration lists and the current configuration code are all instance fields, so
 * two sends running on one instance at the same time would overwrite each other's data.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.Mail;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Aplicacoes;
using Principal.Relatorios;
using Unimake.Unidanfe;
using Unimake.Unidanfe.Configurations;

namespace Principal.Classes
{
    /// <summary>
    /// Builds the daily, monthly and weekly management reports for one company and sends them.
    /// State is kept in fields: each gera* method replaces its list, each geraPDF* method reads
    /// that list, and the send steps read the lists again to decide which files to attach. Because
    /// of this, the order is always query, then PDF, then send.
    /// </summary>
    public class EnvioRelatorio
    {
        /// <summary>
        /// Shared by every query method in this class. Each one calls desconectar and then conectar
        /// before running its own command, so a new query here should keep that same pairing.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Used only for the send-date updates at the end of the daily and monthly loops. The same
        /// object serves every configuration, so its parameters are cleared before each update.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        //As linhas de registo de cada relatório
        List<Venda_Lucratividade> lista_venda_lucratividade = new List<Venda_Lucratividade>();
        /// <summary>
        /// Like the other result lists, this one is replaced, not appended to, by its gera* method.
        /// A non-empty list always ends with a totals row, so Count is one more than the number of
        /// data rows, and a Count above zero is the signal that a PDF was written in this pass.
        /// </summary>
        List<Sugestao_Compra> lista_sugestao_compra = new List<Sugestao_Compra>();
        List<Venda_Cliente> lista_venda_cliente = new List<Venda_Cliente>();
        List<Receber_Atraso> lista_receber_atraso = new List<Receber_Atraso>();
        List<Pagar_Atraso> lista_pagar_atraso = new List<Pagar_Atraso>();
        //As listas para verificar os relatórios
        List<Diario> lista_codigo_diario = new List<Diario>();
        /// <summary>
        /// Filled by verificaRelatorioMensal. enviaEmail searches this list and lista_codigo_diario
        /// for codigoEnvioAtual to decide which configuration's recipients to read.
        /// </summary>
        List<Mensal> lista_codigo_mensal = new List<Mensal>();
        /// <summary>
        /// Holds the reports chosen by the configuration being processed and is refilled by
        /// verificaRelatorios on each loop pass. Every element carries the header row's Canal, so
        /// the send step can read element 0 on behalf of all of them.
        /// </summary>
        List<Relatorios> listaRelatorioDiario = new List<Relatorios>(); 
        /// <summary>
        /// Monthly counterpart of listaRelatorioDiario. Each element also carries the header's last
        /// monthly send date, which fixes the calendar month reported.
        /// </summary>
        List<Relatorios> listaRelatorioMensal = new List<Relatorios>();
        //Código da configuração que está sendo enviada
        private string codigoEnvioAtual = "";

        /// <summary>
        /// Created anew for each weekly e-mail and set to null after a successful send. The daily
        /// and monthly sends do not use it; they go through Unidanfe instead.
        /// </summary>
        private ACBrMail acBrMail;
        /// <summary>
        /// Used only in the WhatsApp branches of the daily and monthly sends, once per recipient
        /// and report.
        /// </summary>
        private Whatsapp whats = new Whatsapp();
        //Variável com a fonte padrão do PDF(recomendável usar BaseFont com PDF para evitar troublesshooting de performance com Font)
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>
        /// These company fields are filled from the Empresa row by buscaDadosEmpresa. They keep
        /// their previous values when that method finds no row for the code.
        /// </summary>
        private string razaoemitente = "";
        /// <summary>
        /// Becomes the sender display name of the weekly e-mail in salvarConfigEmail.
        /// </summary>
        private string fantasiaemitente = "";
        private string cnpjemitentenfce = "";
        private string ieemitentenfce = "";
        private string regimeemitente = "";
        private string enderecoemitente = "";
        private string telefoneemitente = "";
        private string ambienteMDFe = "";
        private string numeroenderecoemitente= "";
        private string ibgeemitente= "";
        private string cepemitente= "";
        private string bairroemitente= "";
        private string cnaemitente= "";
        private string ambienteemitente= "";
        private string versaoxmlsat= "";
        private string cnpjsoftwarehouse= "";
        private string assinaturasoftwarehouse= "";
        private string cnpjemitentesat= "";
        private string ieemitentesat= "";
        private string serieNF= "";
        private string ufemitente= "";
        private string dataHoraVenda = "";
        private string trocoVenda = "";
        private string serieNFCe = "";
        private string terminal = "";

        /// <summary>
        /// The SMTP settings below are read from Empresa by buscaDadosEmpresa and copied into the
        /// mail component by salvarConfigEmail. emailDANFE becomes the sending account.
        /// </summary>
        private string emailDANFE = "";
        private string SMTPDanfe = "";
        private string portaEmail = "";
        /// <summary>
        /// Holds the raw flag text from the database. It is turned into a bool only at the moment
        /// the mail component is configured.
        /// </summary>
        private string SSLEmail = "";
        private string TSLEmail = "";
        private string usuarioEmail = "";
        private string senhaEmail = "";
        private string assuntoEmail = "";
        private string mensagemEmail = "";
        private string nomeEmail = "";

        /// <summary>
        /// Runs the daily cycle for one company. Each active configuration not yet sent today has
        /// its chosen reports built for yesterday, delivered on its channels, and its
        /// DataUltimoEnvioDiario stamped. nomerezumidoempresa is used only for the e-mail subject
        /// and the summary screen.
        /// </summary>
        public void envioRelatorioDiario(int codigoempresa, string nomerezumidoempresa)
        {
            // The shared command gets its connection here. It is used only for the final update,
            // after the connection is reconnected.
            comando.Connection = conn.conectar();
            // Refreshes lista_codigo_diario. The list this call returns is ignored, because the
            // field already holds the same list.
            verificaRelatorioDiario(codigoempresa);
            if (lista_codigo_diario.Count > 0)
            {
                // Configurations are handled one at a time. Each pass rebuilds the shared lists,
                // so what a configuration sends depends only on its own rows, even though the PDF
                // file names are the same for every configuration.
                for (int i = 0; i < lista_codigo_diario.Count; i++)
                {
                    //FUNÇÃO PARA BUSCAR QUAIS OS RELATÓRIOS SELECIONADOS 
                    verificaRelatorios(lista_codigo_diario[i].Codigo,"diario");
                    // A configuration with no chosen reports is skipped entirely. It is not
                    // stamped either, so it is selected again on every later call the same day.
                    if (listaRelatorioDiario.Count > 0)
                    {
                        // resumo records whether the summary image should be attached by e-mail
                        // and WhatsApp.
                        bool resumo = false;
                        // enviaEmail looks up this code to find the configuration's recipients, so
                        // it has to be set before the send step runs.
                        codigoEnvioAtual = lista_codigo_diario[i].Codigo;
                        // The lists are reset here so that a report not chosen by this
                        // configuration cannot carry rows from the previous configuration into the
                        // attachments and WhatsApp documents below.
                        lista_venda_lucratividade = new List<Venda_Lucratividade>();
                        lista_sugestao_compra = new List<Sugestao_Compra>();
                        lista_venda_cliente = new List<Venda_Cliente>();
                        lista_receber_atraso = new List<Receber_Atraso>();
                        lista_pagar_atraso = new List<Pagar_Atraso>();
                        // Report names are matched as exact strings. A name not handled below is
                        // ignored without error, and a repeated name simply rebuilds the same list
                        // and overwrites the same file.
                        for (int z = 0; z < listaRelatorioDiario.Count; z++)
                        {
                            //RELATÓRIOS
                            if (listaRelatorioDiario[z].Relatorio == "Venda_Lucratividade")
                            {
                                // The daily period is yesterday only; start and end are the same
                                // day.
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);                                
                                // The gera* methods read this text back with DateTime.Parse under
                                // the current culture, so that culture must put the day first. If
                                // today is the 15th, both the start and end strings hold the 14th.
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);                                
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");

                                //gerando o lista_venda_lucratividade para enviar por email ou whatsapp
                                geraVenda_Lucratividade(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                // A PDF is written only when the query returned rows. An empty
                                // list keeps any earlier file on disk but does not attach it.
                                if (lista_venda_lucratividade.Count > 0)
                                {
                                    // The count passed includes the totals row. The PDF method
                                    // uses it only to estimate the page total given to the page
                                    // event.
                                    geraPDFVendas_Lucratividade(datainicioRelatorio, datafimRelatorio,
                                        lista_venda_lucratividade.Count);
                                }
                            }
                            // This block and the ones that follow repeat the pattern above:
                            // yesterday as both ends, a query into the list, and a PDF only when
                            // rows came back.
                            if (listaRelatorioDiario[z].Relatorio == "Venda_Cliente")
                            {                                
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);                                
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);                                
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");

                                //gerando o lista_venda_cliente para enviar por email ou whatsapp
                                geraVenda_Cliente(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_venda_cliente.Count > 0)
                                {
                                    geraPDFVendas_Cliente(datainicioRelatorio, datafimRelatorio,
                                        lista_venda_cliente.Count);
                                }
                            }
                            // The rows come from current stock levels, so the result is the same
                            // whichever day the configuration runs. The dates here only need to
                            // parse.
                            if (listaRelatorioDiario[z].Relatorio == "Sugestao_Compra")
                            {
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");

                                //gerando o lista_sugestao_compra para enviar por email ou whatsapp
                                geraSugestao_Compra(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_sugestao_compra.Count > 0)
                                {
                                    geraPDFSugestao_Compra(datainicioRelatorio, datafimRelatorio,
                                        lista_sugestao_compra.Count);
                                }
                            }
                            // The overdue query compares due dates with the database server's
                            // current time. The period computed here therefore only has to be a
                            // parseable date.
                            if (listaRelatorioDiario[z].Relatorio == "Receber_Atraso")
                            {
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");

                                //gerando o lista_receber_atraso para enviar por email ou whatsapp
                                geraReceber_Atraso(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_receber_atraso.Count > 0)
                                {
                                    geraPDFreceber_atraso(datainicioRelatorio, datafimRelatorio,
                                        lista_receber_atraso.Count);
                                }
                            }
                            if (listaRelatorioDiario[z].Relatorio == "Pagar_Atraso")
                            {
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");

                                //gerando o lista_pagar_atraso para enviar por email ou whatsapp
                                geraPagar_Atraso(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_pagar_atraso.Count > 0)
                                {
                                    geraPDFpagar_atraso(datainicioRelatorio, datafimRelatorio,
                                        lista_pagar_atraso.Count);
                                }
                            }
                            // No list backs the summary. The resumo flag set below is the only
                            // record that it was produced in this pass.
                            if (listaRelatorioDiario[z].Relatorio == "Resumo")
                            {
                                DateTime dataInicio1 = DateTime.Today.AddDays(-1);
                                string datainicioRelatorio = dataInicio1.ToString("dd/MM/yyyy");

                                DateTime dataFim1 = DateTime.Today.AddDays(-1);
                                string datafimRelatorio = dataFim1.ToString("dd/MM/yyyy");                                

                                // ShowDialog blocks until the form is closed. The summary is
                                // therefore finished before the sends below run, and resumo tells
                                // them to attach Resumo.bmp.
                                ResumoGerencial tela = new ResumoGerencial(codigoempresa, datainicioRelatorio, datafimRelatorio, "envio",nomerezumidoempresa);
                                tela.ShowDialog();
                                resumo = true;
                            }
                        }
                        //ENVIO POR EMAIL
                        if (listaRelatorioDiario[0].Canal == "E" || listaRelatorioDiario[0].Canal == "W,E")
                        {
                            // In the called method, the subject is built from the configuration's
                            // Descricao and the company name. The heading and body strings go into
                            // the HTML text.
                            enviaEmail("Relatórios Diários", "Relatórios Diários", "Seguem relatórios diários configurados!",
                            nomerezumidoempresa, lista_codigo_diario[i].Descricao, resumo);
                        }
                        //ENVIO POR WHATSAPP
                        if (listaRelatorioDiario[0].Canal == "W" || listaRelatorioDiario[0].Canal == "W,E")
                        {
                            // The same keyApi value is handed to every WhatsApp send for this
                            // configuration, across all recipients and reports.
                            var keyApi = pd.buscaParametroDinamico("CHAVE_APIKEY_WHATSAPP", codigoempresa, "GERAL",
                                "CHAVE API GERADA PELA FORNECEDORA DE MENSAGEM DE WHATSAPP, ESSA CHAVE É IMPORTANTE PARA GERAR AS MENSAGENS", "");

                            // The shared connection is closed before a new one is opened for this
                            // reader, so the reader does not share an open reader's connection.
                            conn.desconectar();
                            //BUSCA TELEFONE PARA ENVIO
                            string sql = "select Telefone from EnvioRelatorioTelefone where CodEnvioRelatorioC = @codigo";
                            // Each returned row is one recipient phone number for the current
                            // configuration.
                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", lista_codigo_diario[i].Codigo);
                            SqlDataReader dr = cmd.ExecuteReader();
                            // With no phone rows nothing goes out over WhatsApp, but the
                            // configuration is still stamped below.
                            if (dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // The sender number is cleaned again for each recipient row.
                                    // The result is the same every time, because it comes from the
                                    // configuration, not from the row.
                                    string remetente = lista_codigo_diario[i].CelularRemetente;
                                    // Separators are removed from both numbers, so "(11)
                                    // 9.1234-5678" becomes "11912345678".
                                    remetente = remetente.Replace(".", "");
                                    remetente = remetente.Replace("-", "");
                                    remetente = remetente.Replace("(", "");
                                    remetente = remetente.Replace(")", "");
                                    remetente = remetente.Replace(",", "");
                                    remetente = remetente.Replace(" ", "");
                                    string telefone = dr["Telefone"].ToString();
                                    telefone = telefone.Replace(".", "");
                                    telefone = telefone.Replace("-", "");
                                    telefone = telefone.Replace("(", "");
                                    telefone = telefone.Replace(")", "");
                                    telefone = telefone.Replace(",", "");
                                    telefone = telefone.Replace(" ", "");

                                    if (remetente == "11900000000")
                                        keyApi = ("YOUR_WHATSAPP_API_KEY");

                                    // One WhatsApp document is sent for each report whose list has
                                    // rows. This matches the files written for those lists.
                                    if (lista_venda_lucratividade.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Diário", "Vendas com Lucratividade", @"C:\ObvaNo\Vendas_Lucratividade.pdf", keyApi);
                                    if (lista_venda_cliente.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Diário", "Vendas por Cliente", @"C:\ObvaNo\Venda_Cliente.pdf", keyApi);
                                    if (lista_sugestao_compra.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Diário", "Sugestões de Compras", @"C:\ObvaNo\Sugestao_Compra.pdf", keyApi);
                                    if (lista_receber_atraso.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Diário", "Receber em Atraso", @"C:\ObvaNo\Receber_Atraso.pdf", keyApi);
                                    if (lista_pagar_atraso.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Diário", "Pagar em Atraso", @"C:\ObvaNo\Pagar_Atraso.pdf", keyApi);
                                    // The summary goes out as an image rather than a document, and
                                    // only when the summary form ran in this pass.
                                    if (resumo)
                                        whats.EnvioMensagemImagem(remetente, telefone,
                                            "Relatório Diário", "Resumo", @"C:\ObvaNo\Resumo.bmp", keyApi);
                                }
                            }
                        }

                        // The date is stamped even when no list had rows or nothing was sent.
                        // verificaRelatorioDiario compares this date with today, so the
                        // configuration is skipped for the rest of the day.
                        conn.desconectar();
                        conn.conectar();
                        // getdate() stamps the database server's clock, while
                        // verificaRelatorioDiario compares the stamp with the client's
                        // DateTime.Now. Both clocks must therefore agree on the calendar day for
                        // the skip to work.
                        comando.CommandText = "update EnvioRelatorioC set DataUltimoEnvioDiario = getdate() where Codigo = @codigo";
                        // Clearing the parameters keeps @codigo from being added a second time
                        // when the loop reaches the next configuration on the same command object.
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@codigo", lista_codigo_diario[i].Codigo);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the weekly product sales e-mail for one company to a single address.
        /// dataUltimoEnvioContador is the stored last-send date as text. Every database call here
        /// uses its own connection, which its using block disposes, independent of the shared conn
        /// field.
        /// </summary>
        public void envioRelatorioDiarioEmail(int codigoempresa, string nomerezumidoempresa, string dataUltimoEnvioContador, string email)
        {
            //registrar no banco de dados a data do ultimo envio de relatorio por email
            ConexaoThread conexao = new ConexaoThread();


            // If no date has been stored yet, today is stamped and used instead. The date check
            // below then sees today and sends nothing on this first call; the weekly mail starts
            // on the next Monday the method runs.
            if (string.IsNullOrWhiteSpace(dataUltimoEnvioContador))
            {
                // The connection is disposed as soon as the first-run stamp has been written.
                using (SqlConnection con = conexao.Nova())
                {
                    using (SqlCommand cmd = new SqlCommand("update Empresa set DataUltimoEnvioRelatorioEmail = getdate() where Codigo = @cod", con))
                    {
                        cmd.Parameters.AddWithValue("@cod", codigoempresa);
                        cmd.ExecuteNonQuery();
                    }
                }
                dataUltimoEnvioContador = DateTime.Now.ToShortDateString();
            }


            var datanow = DateTime.Now;
            // The sales window runs from eight days ago to yesterday, and BETWEEN includes both
            // ends. For a Monday run on day 15, it covers days 7 to 14: the previous full week
            // plus the Sunday before it.
            datanow = datanow.AddDays(-8);
            var inicioVenda = datanow.ToString("yyyy-MM-dd");
            datanow = DateTime.Now;
            datanow = datanow.AddDays(-1);
            // Both ends of the window are taken from DateTime.Now. The window therefore always
            // ends the day before the run, whatever the stored last-send date was.
            var fimVenda = datanow.ToString("yyyy-MM-dd");
            
            var dataAtual = DateTime.Now;
            // The date string comes either from ToShortDateString or from the caller. Both are
            // read with the current culture, so the stored text must use the same culture's date
            // format.
            var dataRegistro = DateTime.Parse(dataUltimoEnvioContador);

            // Together with the stamp at the end of the Monday branch, this lets the weekly mail
            // go out at most once per day, even when the method is called repeatedly on a Monday.
            if (dataAtual.Date != dataRegistro.Date)
            {
                //O n° 1 representa o dia de Segunda feira 
                if (dataAtual.DayOfWeek == DayOfWeek.Monday)
                {                
                    // Reaching this point needs a Monday whose date differs from the stored one.
                    // The stamp at the end of this branch runs even when no product sold, so an
                    // empty week still counts as sent.
                    List<produtosRelatorioVendas> produtosLista = new List<produtosRelatorioVendas>();

                    // Sums the quantity of each product over all sales in the window. The join to
                    // ProdutoEstoque for the same company adds the current stock. Grouping by
                    // EstoqueAtual as well keeps one row per product as long as the product has a
                    // single stock row for the company.
                    const string query = @"
                select d.CodProduto, d.NomeProduto, 
                       sum(d.Quantidade) Quantidade, 
                       est.EstoqueAtual
                from VendaC c 
                    join VendaD d on d.CodigoVendaC = c.Codigo 
                    join ProdutoEstoque est on d.CodProduto = est.CodProduto
                where est.CodEmp = @cod
                  and c.DataMovimento between @ini and @fim
                  and c.CodEmp = @cod
                group by d.CodProduto, d.NomeProduto, est.EstoqueAtual
                order by d.NomeProduto";

               
                    using (SqlConnection con = conexao.Nova())
                    {
                        using (SqlCommand cmd = new SqlCommand(query, con))
                        {
                            // @cod appears twice in the query, once on the stock row and once on
                            // the sale header, so this one parameter limits both tables to the
                            // same company.
                            cmd.Parameters.AddWithValue("@cod", codigoempresa);
                            cmd.Parameters.AddWithValue("@ini", inicioVenda);
                            cmd.Parameters.AddWithValue("@fim", fimVenda);

                            using (var reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // decimal.Parse reads the text that ToString produced on the
                                    // same machine and in the same culture, so the decimal
                                    // separator matches. Quatindade holds the summed quantity
                                    // sold.
                                    produtosLista.Add(new produtosRelatorioVendas()
                                    {
                                        CodProduto = reader["CodProduto"].ToString(),
                                        NomeProduto = reader["NomeProduto"].ToString(),
                                        Quatindade = decimal.Parse(reader["Quantidade"].ToString()),
                                        EstoqueAtual = decimal.Parse(reader["EstoqueAtual"].ToString())
                                    });
                                }
                            }
                        }
                    }
                    // When there are no rows, no PDF is written and no mail is sent, but the stamp
                    // below still runs.
                    if (produtosLista.Count > 0)
                    {
                        // The yyyy-MM-dd strings are parsed back only so they can be reformatted
                        // as dd/MM/yyyy for the PDF heading and the mail text.
                        datanow = DateTime.Parse(inicioVenda);
                        var datainicioRelatorio = datanow.ToString("dd/MM/yyyy");

                        datanow = DateTime.Parse(fimVenda);
                        var datafimRelatorio = datanow.ToString("dd/MM/yyyy");

                        //gerar relatorio pdf
                        gerarRelatorioVendasPDF(produtosLista, nomerezumidoempresa, datainicioRelatorio, datafimRelatorio);

                        //enviar relatorio
                        enviaEmail(email, nomerezumidoempresa, datainicioRelatorio, datafimRelatorio, 
                            @"C:\ObvaNo\VendaDiariaEmail.pdf", "Relatorio_Vendas", codigoempresa);
                    }                    
                
                    //update na ultima data de envio do email de relatorio
                    using (SqlConnection con = conexao.Nova())
                    {
                        // This stamp sits inside the Monday branch only, so calls on other days
                        // leave the stored date as it was.
                        using (SqlCommand cmd = new SqlCommand("update Empresa set DataUltimoEnvioRelatorioEmail = getdate() where Codigo = @cod", con))
                        {
                            cmd.Parameters.AddWithValue("@cod", codigoempresa);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the weekly sales PDF to a single address. Any failure is silently ignored, so the
        /// Monday stamp is still written afterwards.
        /// </summary>
        private void enviaEmail(string email, string nomeEmpresa, string dataVendaInicial, string dataVendaFinal,
            string caminhoArquivo, string nomeArquivo, int codigoEmpresa)
        {
            try
            {
                string texto = "";
                texto += $"Olá,\n";
                texto += $"Segue em anexo relatório de vendas da empresa: {nomeEmpresa}\nReferente as datas {dataVendaInicial} até {dataVendaFinal}\n";
                // A new instance is built for each call and configured from this company's Empresa
                // row before any address or attachment is added.
                acBrMail = new ACBrMail();
                // The configuration is saved before Clear. Clear is called only after the settings
                // have been written.
                salvarConfigEmail(acBrMail, codigoEmpresa);
                acBrMail.Clear();
                // The address is also used as its own display name.
                acBrMail.AddAddress(email, email);
                acBrMail.SetSubject($"Relatório de Vendas da Empresa: {nomeEmpresa}");
                // Only a plain-text alternative body is set, and it uses \n line breaks. The
                // company name and the two dd/MM/yyyy dates come from the caller.
                acBrMail.AddAltBody(texto);

                // DispositionInline marks the PDF to be shown inside the message rather than only
                // offered as a separate download.
                acBrMail.AddAttachment(caminhoArquivo, nomeArquivo,
                    ACBrLib.Core.Mail.MailAttachmentDisposition.DispositionInline);
                acBrMail.Send();
                acBrMail.Dispose();
                acBrMail = null;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reloads the company row on every call and copies the SMTP settings into the mail
        /// component. SSL and TLS are enabled only when the stored flag is "S".
        /// </summary>
        public void salvarConfigEmail(ACBrMail acbrMailConf, int codigoEmpresa)
        {
            //DADOS
            buscaDadosEmpresa(codigoEmpresa);

            bool checkSSL = false;
            if (SSLEmail == "S") checkSSL = true;
            bool checkTSL = false;
            if (TSLEmail == "S") checkTSL = true;

            // The company's trade name becomes the sender display name and EmailDANFE the sending
            // account. The login user is a separate column and may differ from that account.
            acbrMailConf.Config.Nome = fantasiaemitente;
            acbrMailConf.Config.Conta = emailDANFE;
            acbrMailConf.Config.Usuario = usuarioEmail;
            acbrMailConf.Config.Senha = senhaEmail;
            acbrMailConf.Config.Servidor = SMTPDanfe;
            // The port is assigned as the text read from the database, with no numeric check at
            // this point.
            acbrMailConf.Config.Porta = portaEmail;
            acbrMailConf.Config.SSL = checkSSL;
            acbrMailConf.Config.TLS = checkTSL;

            // ConfigGravar stores the values set above in the library's configuration, so the
            // later Send uses this company's server and account.
            acbrMailConf.ConfigGravar();
        }

        /// <summary>
        /// Fills the company fields from the Empresa row. It returns false when there is no row,
        /// and in that case the fields keep their earlier values.
        /// </summary>
        bool buscaDadosEmpresa(int codigoempresa)
        {
            // Like every query in this class, it disconnects the shared helper before building its
            // own command.
            conn.desconectar();
            // isnull defaults keep empty columns from reaching ToString as DBNull; AmbienteMDFe
            // defaults to a text value instead of zero.
            string sql = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, isnull(IDTokenNFCE,0) as IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT, EmailDANFE, SMTPEmail, PortaEmail, SSLEmail, TSLEmail, UsuarioEmail, SenhaEmail, AssuntoEmail, MensagemEmail, NomeEmail, Estado, isnull(AmbienteMDFe, 'HOMOLOGAÇÃO') AmbienteMDFe, SerieNFCE FROM Empresa WHERE Codigo = '" + codigoempresa.ToString() + "'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            // Only the first row is read. If Codigo matched more than one company row, the others
            // would be ignored.
            if (dr.Read())
            {
                enderecoemitente = dr["Endereco"].ToString();
                versaoxmlsat = dr["VersaoXMLSAT"].ToString();
                bairroemitente = dr["Bairro"].ToString();
                telefoneemitente = dr["Telefone"].ToString();
                // Dots, hyphens and parentheses are stripped here, but spaces are kept, unlike the
                // WhatsApp numbers cleaned in the send loops.
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                numeroenderecoemitente = dr["NumeroEndereco"].ToString();
                ibgeemitente = dr["IBGE"].ToString();
                cepemitente = dr["CEP"].ToString();
                razaoemitente = dr["Razao"].ToString();
                fantasiaemitente = dr["Fantasia"].ToString();
                cnpjemitentenfce = dr["Cnpj"].ToString();
                // The CNPJ is reduced to digits by removing its ".", "-" and "/" separators, so
                // "12.345.678/0001-90" becomes "12345678000190".
                cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
                ieemitentenfce = dr["Ie"].ToString();
                regimeemitente = dr["RegimeEmpresa"].ToString();
                cnaemitente = dr["CNAE"].ToString();
                ambienteemitente = dr["AmbienteNFCE"].ToString();
                cnpjsoftwarehouse = dr["CNPJSoftwareHouse"].ToString();
                assinaturasoftwarehouse = dr["AssinaturaSoftwareHouse"].ToString();
                cnpjemitentesat = dr["CNPJEmitenteSAT"].ToString();
                ieemitentesat = dr["IEEmitenteSAT"].ToString();
                // These are the values salvarConfigEmail copies into the mail component right
                // after this method returns.
                emailDANFE = dr["EmailDANFE"].ToString();
                SMTPDanfe = dr["SMTPEmail"].ToString();
                portaEmail = dr["PortaEmail"].ToString();
                SSLEmail = dr["SSLEmail"].ToString();
                TSLEmail = dr["TSLEmail"].ToString();
                usuarioEmail = dr["UsuarioEmail"].ToString();
                senhaEmail = dr["SenhaEmail"].ToString();
                assuntoEmail = dr["AssuntoEmail"].ToString();
                mensagemEmail = dr["MensagemEmail"].ToString();
                nomeEmail = dr["NomeEmail"].ToString();
                serieNF = dr["SerieNFe"].ToString();
                ufemitente = dr["Estado"].ToString();
                ambienteMDFe = dr["AmbienteMDFe"].ToString();
                serieNFCe = dr["SerieNFCE"].ToString();

                // The result is ignored by salvarConfigEmail, which uses the fields whether or not
                // a row was found.
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Writes the weekly sales table to VendaDiariaEmail.pdf, one row per product.
        /// </summary>
        private void gerarRelatorioVendasPDF(List<produtosRelatorioVendas> listaProdutos, string nomeEmpresa, 
            string dataVendaInicial, string dataVendaFinal)
        {
            try
            {
                int i = 1;
                int quantidade = 1;
                if (quantidade > 49)
                    i += (int) Math.Ceiling((quantidade - 49) / (float) 29);
                // Margins are 8 * (8 / 2.8) ≈ 22.9 points on every side.
                float fatorMargem = 8 / 2.8f;
                Document document1 = new Document(PageSize.A4, 8 * fatorMargem, 8 * fatorMargem, 8 * fatorMargem, 8 * fatorMargem);
                var nomeArquivoPDF = @"VendaDiariaEmail.pdf";
                // FileMode.Create truncates any previous VendaDiariaEmail.pdf, so each weekly run
                // replaces the previous file.
                PdfWriter instance =
                    PdfWriter.GetInstance(document1,
                        new FileStream("C:\\ObvaNo\\" + nomeArquivoPDF, FileMode.Create));
                instance.PageEvent =
                    new EventosDePagina(i);
                document1.Open();
                //Criando uma nova escrita no Document
                var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
                var paragrafo1 = new Paragraph("Relatório de Vendas", font1);
                paragrafo1.Alignment = 0;
                paragrafo1.SpacingAfter = 1f;
                document1.Add(paragrafo1);

                //Criando uma nova escrita no Document
                var font2 = new Font(fonteBase, 9f, 0, BaseColor.Black);
                var paragrafo2 = new Paragraph($"Empresa: {nomeEmpresa}\nPeríodo de {dataVendaInicial} até {dataVendaFinal}", font2);
                paragrafo2.Alignment = 0;
                paragrafo2.SpacingAfter = 4f;
                document1.Add(paragrafo2);

                //Tabelas
                var tabela1 = new PdfPTable(1);                
                // The relative widths 2:1:1 give the product column half of the full-width table
                // and each number column a quarter.
                tabela1 = new PdfPTable(3);
                float[] widths =
                {
                    2, 1, 1
                };
                tabela1.SetWidths(widths);
                tabela1.DefaultCell.BorderWidth = 0;
                tabela1.WidthPercentage = 100;

                // Header cells are bold and left-aligned. As the first row, they get the white
                // background from CriarCelulaTexto.
                CriarCelulaTexto(tabela1, "Produto", 0, true, false, 8, 20);
                CriarCelulaTexto(tabela1, "Qtd Vendida", 0, true, false, 8, 20);
                CriarCelulaTexto(tabela1, "Estoque Atual", 0, true, false, 8, 20);

                // Each product adds one complete row of three cells, which keeps the alternating
                // background colours in step.
                for (int c = 0; c < listaProdutos.Count; c++)
                {
                    // N3 formats with three decimals and the current culture's separators. A
                    // quantity of 12.5 prints as 12.500 or 12,500 depending on the culture.
                    this.insereLinha(tabela1, listaProdutos[c].CodProduto + "-" + listaProdutos[c].NomeProduto,
                        listaProdutos[c].Quatindade.ToString("N3"), listaProdutos[c].EstoqueAtual.ToString("N3"));
                }

                document1.Add(tabela1);
                // The table is added before the document closes. Content added after Close would
                // not reach the file.
                document1.Close();
                instance.Close();


                //pega a pasta onde foi gerado o arquivo
                var caminhoArquivo = Path.Combine(@"C:\ObvaNo\" + nomeArquivoPDF, nomeArquivoPDF);
            }
            catch
            {
                // FileMode.Create fails when the file is open in another program; this message
                // covers that case and any other error.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
        }

        /// <summary>
        /// Adds one body row of three normal-weight, left-aligned cells. The arguments are already
        /// strings, so the ToString calls return them unchanged.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string produto, string quantidadeVendida, string estoqueAtual)
        {
            CriarCelulaTexto(tabela, produto.ToString(), 0, false, false, 8, 20);
            CriarCelulaTexto(tabela, quantidadeVendida.ToString(), 0, false, false, 8, 20);
            CriarCelulaTexto(tabela, estoqueAtual.ToString(), 0, false, false, 8, 20);
        }

        /// <summary>
        /// Monthly counterpart of envioRelatorioDiario. The period comes from the last monthly send
        /// instead of yesterday.
        /// </summary>
        public void envioRelatorioMensal(int codigoempresa, string nomerezumidoempresa)
        {
            // comando is bound here and is used later only for the monthly stamp.
            comando.Connection = conn.conectar();
            verificaRelatorioMensal(codigoempresa);
            if (lista_codigo_mensal.Count > 0)
            {
                // Each pass handles one configuration not yet sent this month, in the order the
                // query returned them.
                for (int i = 0; i < lista_codigo_mensal.Count; i++)
                {
                    //FUNÇÃO PARA BUSCAR QUAIS OS RELATÓRIOS SELECIONADOS 
                    verificaRelatorios(lista_codigo_mensal[i].Codigo,"mensal");
                    // A configuration without chosen reports is neither sent nor stamped. It stays
                    // due on every call until its stored month matches the current one.
                    if (listaRelatorioMensal.Count > 0)
                    {
                        bool resumo = false;
                        // codigoEnvioAtual and the fresh lists play the same role here as in the
                        // daily loop: recipient lookup, and attachments limited to this
                        // configuration.
                        codigoEnvioAtual = lista_codigo_mensal[i].Codigo;
                        lista_venda_lucratividade = new List<Venda_Lucratividade>();
                        lista_sugestao_compra = new List<Sugestao_Compra>();
                        lista_venda_cliente = new List<Venda_Cliente>();
                        lista_receber_atraso = new List<Receber_Atraso>();
                        lista_pagar_atraso = new List<Pagar_Atraso>();
                        for (int z = 0; z < listaRelatorioMensal.Count; z++)
                        {
                            //RELATÓRIOS
                            if (listaRelatorioMensal[z].Relatorio == "Venda_Lucratividade")
                            {                                
                                // The monthly period is the whole calendar month of the last send.
                                // If the last send was in March, the period runs from 01/03 to
                                // 31/03; DaysInMonth handles February and leap years.
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                //gerando o lista_venda_lucratividade para enviar por email ou whatsapp
                                geraVenda_Lucratividade(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_venda_lucratividade.Count > 0)
                                {
                                    geraPDFVendas_Lucratividade(datainicioRelatorio, datafimRelatorio,
                                        lista_venda_lucratividade.Count);
                                }
                            }
                            if (listaRelatorioMensal[z].Relatorio == "Venda_Cliente")
                            {
                                // DataUltimoEnvioMensal comes from the header row, so every report
                                // of one configuration covers the same month even though it is
                                // parsed again in each block.
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                //gerando o lista_venda_cliente para enviar por email ou whatsapp
                                geraVenda_Cliente(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_venda_cliente.Count > 0)
                                {
                                    geraPDFVendas_Cliente(datainicioRelatorio, datafimRelatorio, lista_venda_cliente.Count);
                                }
                            }
                            if (listaRelatorioMensal[z].Relatorio == "Sugestao_Compra")
                            {
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                //gerando o lista_sugestao_compra para enviar por email ou whatsapp
                                geraSugestao_Compra(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_sugestao_compra.Count > 0)
                                {
                                    geraPDFSugestao_Compra(datainicioRelatorio, datafimRelatorio, lista_sugestao_compra.Count);
                                }
                            }
                            if (listaRelatorioMensal[z].Relatorio == "Receber_Atraso")
                            {
                                // For a configuration that was never sent, verificaRelatorios
                                // supplies a date one month back. The first run therefore reports
                                // on the previous calendar month.
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                //gerando o lista_receber_atraso para enviar por email ou whatsapp
                                geraReceber_Atraso(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_receber_atraso.Count > 0)
                                {
                                    geraPDFreceber_atraso(datainicioRelatorio, datafimRelatorio, lista_receber_atraso.Count);
                                }
                            }
                            if (listaRelatorioMensal[z].Relatorio == "Pagar_Atraso")
                            {
                                // The payables query does not use this range. Only the dates'
                                // ability to parse matters here.
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                //gerando o lista_pagar_atraso para enviar por email ou whatsapp
                                geraPagar_Atraso(datainicioRelatorio, datafimRelatorio, codigoempresa);
                                if (lista_pagar_atraso.Count > 0)
                                {
                                    geraPDFpagar_atraso(datainicioRelatorio, datafimRelatorio, lista_pagar_atraso.Count);
                                }
                            }
                            if (listaRelatorioMensal[z].Relatorio == "Resumo")
                            {
                                var dataHoraUltEnvio = DateTime.Parse(listaRelatorioMensal[z].DataUltimoEnvioMensal);
                                var primeiroDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, 1);
                                var ultimoDiaUltMes = new DateTime(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month, DateTime.DaysInMonth(dataHoraUltEnvio.Year, dataHoraUltEnvio.Month));

                                string datainicioRelatorio = primeiroDiaUltMes.ToString("dd/MM/yyyy");
                                string datafimRelatorio = ultimoDiaUltMes.ToString("dd/MM/yyyy");

                                // The summary form receives the same first-to-last-day range as
                                // the list reports.
                                ResumoGerencial tela = new ResumoGerencial(codigoempresa, datainicioRelatorio, datafimRelatorio, "envio",nomerezumidoempresa);
                                tela.ShowDialog();
                                resumo = true;
                            }
                        }
                        
                        //ENVIO POR EMAIL
                        if (listaRelatorioMensal[0].Canal == "E" || listaRelatorioMensal[0].Canal == "W,E")
                        {
                            enviaEmail("Relatórios Mensais", "Relatórios Mensais", $"Seguem relatórios mensais configurados!",
                            nomerezumidoempresa, lista_codigo_mensal[i].Descricao, resumo);
                        }
                        //ENVIO POR WHATSAPP
                        if (listaRelatorioMensal[0].Canal == "W" || listaRelatorioMensal[0].Canal == "W,E")
                        {
                            var keyApi = pd.buscaParametroDinamico("CHAVE_APIKEY_WHATSAPP", codigoempresa, "GERAL",
                                "CHAVE API GERADA PELA FORNECEDORA DE MENSAGEM DE WHATSAPP, ESSA CHAVE É IMPORTANTE PARA GERAR AS MENSAGENS", "");

                            conn.desconectar();
                            //BUSCA TELEFONE PARA ENVIO
                            string sql = "select Telefone from EnvioRelatorioTelefone where CodEnvioRelatorioC = @codigo";
                            // Recipients come from the same phone table as the daily send, keyed
                            // by this configuration's code.
                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", lista_codigo_mensal[i].Codigo);
                            SqlDataReader dr = cmd.ExecuteReader();
                            if (dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Only dots, hyphens, parentheses, commas and spaces are
                                    // removed. A number stored with a leading "+" keeps that sign.
                                    string remetente = lista_codigo_mensal[i].CelularRemetente;
                                    remetente = remetente.Replace(".", "");
                                    remetente = remetente.Replace("-", "");
                                    remetente = remetente.Replace("(", "");
                                    remetente = remetente.Replace(")", "");
                                    remetente = remetente.Replace(",", "");
                                    remetente = remetente.Replace(" ", "");
                                    string telefone = dr["Telefone"].ToString();
                                    telefone = telefone.Replace(".", "");
                                    telefone = telefone.Replace("-", "");
                                    telefone = telefone.Replace("(", "");
                                    telefone = telefone.Replace(")", "");
                                    telefone = telefone.Replace(",", "");
                                    telefone = telefone.Replace(" ", "");

                                    if (remetente == "11900000000")
                                        keyApi = ("YOUR_WHATSAPP_API_KEY");

                                    // The captions say "Relatório Mensal", but the file paths are
                                    // the same ones the daily send uses. What goes out is whatever
                                    // was written to them in this pass.
                                    if (lista_venda_lucratividade.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Mensal", "Vendas com Lucratividade", @"C:\ObvaNo\Vendas_Lucratividade.pdf", keyApi);
                                    if (lista_venda_cliente.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Mensal", "Vendas por Cliente", @"C:\ObvaNo\Venda_Cliente.pdf", keyApi);
                                    if (lista_sugestao_compra.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Mensal", "Sugestões de Compras", @"C:\ObvaNo\Sugestao_Compra.pdf", keyApi);
                                    if (lista_receber_atraso.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Mensal", "Receber em Atraso", @"C:\ObvaNo\Receber_Atraso.pdf", keyApi);
                                    if (lista_pagar_atraso.Count > 0)
                                        whats.EnvioMensagemDocument(remetente, telefone,
                                            "Relatório Mensal", "Pagar em Atraso", @"C:\ObvaNo\Pagar_Atraso.pdf", keyApi);
                                    if (resumo)
                                        whats.EnvioMensagemImagem(remetente, telefone,
                                            "Relatório Mensal", "Resumo", @"C:\ObvaNo\Resumo.bmp", keyApi);
                                }
                            }
                        }

                        // Stamps the monthly send date. verificaRelatorioMensal then skips this
                        // configuration until the month changes.
                        conn.desconectar();
                        conn.conectar();
                        // getdate() is the server's clock. verificaRelatorioMensal compares its
                        // month and year with the client's DateTime.Now.
                        comando.CommandText = "update EnvioRelatorioC set DataUltimoEnvioMensal = getdate() where Codigo = @codigo";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@codigo", lista_codigo_mensal[i].Codigo);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the daily or monthly PDFs and the summary image to the configured addresses
        /// through Unidanfe. Any error is shown in a message box.
        /// </summary>
        private void enviaEmail(string assunto, string cabecalhoemail, string corpoemail, string nomereduzidoempresa, string descricaolista, bool resumo)
        {
            try
            {
                // Addresses are collected with a ";" before each one. Two rows "a@x" and "b@y"
                // give ";a@x;b@y" before the first character is removed, and Split(';') then
                // yields the two addresses.
                string listaDestinatarios = "";
                string texto;
                List<string> listaAnexos;

                //BUSCA DESTINATARIOS
                if (lista_codigo_diario.Any(d => d.Codigo == codigoEnvioAtual))
                {
                    // Only the entry whose code matches codigoEnvioAtual reaches the query. If the
                    // same code appeared twice in the list, its addresses would be appended twice.
                    for (int i = 0; i < lista_codigo_diario.Count; i++)
                    {
                        if (lista_codigo_diario[i].Codigo != codigoEnvioAtual) continue;
                        conn.desconectar();
                        string sql = "select Email from EnvioRelatorioEmail where CodEnvioRelatorioC = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", lista_codigo_diario[i].Codigo);
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                listaDestinatarios = listaDestinatarios + ";" + dr["Email"].ToString();
                            }
                        }
                    }
                    // This strips the leading ";" left by the concatenation. If no address was
                    // found the string is empty, Remove throws, and the catch below shows that
                    // message instead of sending.
                    listaDestinatarios = listaDestinatarios.Remove(0, 1);
                }
                else if (lista_codigo_mensal.Any(m => m.Codigo == codigoEnvioAtual))
                {
                    // Same recipient lookup, for a monthly configuration.
                    for (int i = 0; i < lista_codigo_mensal.Count; i++)
                    {
                        if (lista_codigo_mensal[i].Codigo != codigoEnvioAtual) continue;
                        conn.desconectar();
                        string sql = "select Email from EnvioRelatorioEmail where CodEnvioRelatorioC = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", lista_codigo_mensal[i].Codigo);
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                listaDestinatarios = listaDestinatarios + ";" + dr["Email"].ToString();
                            }
                        }
                    }
                    listaDestinatarios = listaDestinatarios.Remove(0, 1);
                }
                else return;

                //CRIA TEXTO
                texto = "<hr>";
                // The body is simple HTML: a horizontal rule, the heading, then the bold message.
                // The configuration description is appended after it when the configuration object
                // is built below.
                texto = texto + "<br>" + cabecalhoemail + "<br><br>";
                texto = texto + "<b>" + corpoemail + "</b><br><br>";

                //INICIA LISTA QUE VAI ALMENTANDO ANEXOS
                listaAnexos = new List<string>();

                // A file is attached only when its list has rows, using the same rule as the
                // WhatsApp sends.
                if (lista_venda_lucratividade.Count > 0)
                    listaAnexos.Add(@"C:\ObvaNo\Vendas_Lucratividade.pdf");
                if (lista_venda_cliente.Count > 0)
                    listaAnexos.Add(@"C:\ObvaNo\Venda_Cliente.pdf");
                if (lista_sugestao_compra.Count > 0)
                    listaAnexos.Add(@"C:\ObvaNo\Sugestao_Compra.pdf");
                if (lista_receber_atraso.Count > 0)
                    listaAnexos.Add(@"C:\ObvaNo\Receber_Atraso.pdf");
                if (lista_pagar_atraso.Count > 0)
                    listaAnexos.Add(@"C:\ObvaNo\Pagar_Atraso.pdf");
                // The summary image is attached last, after the PDFs, when the summary form ran in
                // this pass.
                if(resumo)
                    listaAnexos.Add(@"C:\ObvaNo\Resumo.bmp");

                //CONFIURAÇÕES Unidanfe
                UnidanfeConfiguration configuration = new UnidanfeConfiguration()
                {
                    Destinatarios = listaDestinatarios.Split(';').ToList(),
                    Assunto = descricaolista + " da empresa: " + nomereduzidoempresa,
                    Texto = texto + " " + descricaolista,
                    Anexos = listaAnexos
                };

                //ENVIO INICIA
                UnidanfeServices.EnviarEmail(configuration);
                // DisparaEmail runs right after the configuration is handed over. Both calls are
                // inside the try, so a library failure is reported the same way as a missing
                // recipient.
                UnidanfeServices.DisparaEmail();
            }
            catch (Exception ex)
            {
                // The message box shows the error, and the calling loop carries on, so the
                // configuration's date is still stamped after a failed e-mail.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the active daily configurations for the company that have not been sent today,
        /// and also stores them in lista_codigo_diario.
        /// </summary>
        List<Diario> verificaRelatorioDiario(int codigoempresa)
        {
            List<Diario> listaDiario = new List<Diario>();
            conn.desconectar();
            // Quando 'D' or 'D,M' selects configurations with a daily schedule, and Inativo = 'N'
            // leaves out disabled ones.
            string sql = "select Codigo, Descricao, convert(varchar, DataUltimoEnvioDiario, 103) as DataUltimoEnvioDiario, Canal, Quando, CelularRemetente from EnvioRelatorioC where (Quando = 'D' or Quando = 'D,M') and CodEmp = '" + codigoempresa.ToString() + "' and Inativo = 'N'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    string DataUltimoEnvioDiario = dr["DataUltimoEnvioDiario"].ToString();
                    // DateTime.Now is read for each row, so a run that crosses midnight compares
                    // the later rows with the new day.
                    DateTime now = DateTime.Now;
                    string encontrarData = now.ToString("dd/MM/yyyy");
                    // Style 103 gives dd/MM/yyyy, the same format as encontrarData, so the string
                    // comparison works. A null date gives an empty string, which never matches, so
                    // a configuration that was never sent is included.
                    if (DataUltimoEnvioDiario != encontrarData)
                    {
                        Diario diario = new Diario();
                        diario.Codigo = dr["Codigo"].ToString();
                        diario.Descricao = dr["Descricao"].ToString();
                        diario.Canal = dr["Canal"].ToString();
                        diario.CelularRemetente = dr["CelularRemetente"].ToString();
                        listaDiario.Add(diario);
                    }
                }
            }
            // Clear empties the old list object before the field points to the new one. Any holder
            // of the old reference sees it empty.
            lista_codigo_diario.Clear();
            lista_codigo_diario = listaDiario;
            return listaDiario;
        }

        /// <summary>
        /// Returns the active monthly configurations not yet sent this month, and also stores them
        /// in lista_codigo_mensal.
        /// </summary>
        List<Mensal> verificaRelatorioMensal(int codigoempresa)
        {
            List<Mensal> listaMensal = new List<Mensal>();
            conn.desconectar();
            // Selects configurations scheduled 'M' or 'D,M', so a 'D,M' header takes part in both
            // the daily and the monthly run.
            string sql = "select Codigo, Descricao, convert(varchar, DataUltimoEnvioMensal, 103) as DataUltimoEnvioMensal, Canal, CelularRemetente from EnvioRelatorioC where (Quando = 'M' or Quando = 'D,M') and CodEmp = '" + codigoempresa.ToString() + "' and Inativo = 'N'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // A configuration never sent has no DataUltimoEnvioMensal; it counts as sent
                    // in the previous month, so it is sent now, for that month.
                    DateTime DataUltimoEnvioMensal = dr["DataUltimoEnvioMensal"] is DBNull ? DateTime.Now.AddMonths(-1) : DateTime.Parse(dr["DataUltimoEnvioMensal"].ToString());
                    // Comparing two-digit month and four-digit year strings is the same as
                    // comparing the numbers. Last sent on the 31st of one month and run on the 1st
                    // of the next, the MM values differ, so the configuration is due.
                    string mm = DateTime.Now.ToString("MM");
                    string yyyy = DateTime.Now.ToString("yyyy");
                    string encontrarMM = DataUltimoEnvioMensal.ToString("MM");
                    string encontraryyyy = DataUltimoEnvioMensal.ToString("yyyy");
                    // A configuration is picked up only when its last monthly send is in a
                    // different month or year from now.
                    if (encontrarMM == mm && encontraryyyy == yyyy)
                    {

                    }
                    else
                    {
                        Mensal mensal = new Mensal();
                        mensal.Codigo = dr["Codigo"].ToString();
                        mensal.Descricao = dr["Descricao"].ToString();
                        // The raw dd/MM/yyyy text is stored, so a configuration never sent keeps
                        // an empty string here. The report periods use the date from
                        // verificaRelatorios instead.
                        mensal.DataUltimoEnvioMensal = dr["DataUltimoEnvioMensal"].ToString();
                        mensal.Canal = dr["Canal"].ToString();
                        mensal.CelularRemetente = dr["CelularRemetente"].ToString();
                        listaMensal.Add(mensal);
                    }
                }
            }
            lista_codigo_mensal.Clear();
            lista_codigo_mensal = listaMensal;
            return listaMensal;
        }

        /// <summary>
        /// Loads the reports chosen for one configuration, each carrying the header's channel and
        /// monthly date, into the daily or monthly list.
        /// </summary>
        List<Relatorios> verificaRelatorios(string codigoEnvioRelatorioC, string mensaldiario)
        {
            List<Relatorios> listaRelatorios = new List<Relatorios>();
            conn.desconectar();
            // The join to EnvioRelatorioC brings the header's Canal and monthly date onto every
            // detail row, so all rows of one configuration carry the same values.
            string sql = "select Relatorio, convert(varchar, DataUltimoEnvioMensal, 103) as DataUltimoEnvioMensal, Canal from EnvioRelatorioD as D inner join EnvioRelatorioC as C on C.Codigo = D.CodEnvioRelatorioC where CodEnvioRelatorioC = @codigo";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigoEnvioRelatorioC);
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    Relatorios relatorios = new Relatorios();
                    relatorios.Relatorio = dr["Relatorio"].ToString();
                    // A null monthly date becomes one month before now in short date form.
                    // envioRelatorioMensal later parses this text with DateTime.Parse in the same
                    // culture.
                    relatorios.DataUltimoEnvioMensal = dr["DataUltimoEnvioMensal"] is DBNull ? DateTime.Now.AddMonths(-1).ToShortDateString() : dr["DataUltimoEnvioMensal"].ToString();
                    relatorios.Canal = dr["Canal"].ToString();
                    listaRelatorios.Add(relatorios);
                }
            }
            // Any value other than "diario" or "mensal" returns the list without storing it in
            // either field.
            if (mensaldiario == "diario")
            {
                listaRelatorioDiario.Clear();
                listaRelatorioDiario = listaRelatorios;
            }
                
            else if (mensaldiario == "mensal")
            {
                listaRelatorioMensal.Clear();
                listaRelatorioMensal = listaRelatorios;
            }                
            return listaRelatorios;
        }

        /// <summary>
        /// Builds one row per sold item in the period, followed by a totals row.
        /// </summary>
        List<Venda_Lucratividade> geraVenda_Lucratividade(string datainicio, string datafim, int codigoempresa)
        {
            // For four-digit years, "yyy" writes all four digits, giving the ISO-style text
            // compared in SQL.
            string datainicio1 = DateTime.Parse(datainicio).ToString("yyy-MM-dd");
            string datafim1 = DateTime.Parse(datafim).ToString("yyy-MM-dd");

            List<Venda_Lucratividade> venda_lucratividade = new List<Venda_Lucratividade>();
            conn.desconectar();
            //Montagem do Select para ser usado no relatório
            string sql = "select a.Codigo, b.CodProduto, b.NomeProduto, a.FormaPagamento, convert(varchar, a.DataMovimento, 103) as DataMovimento, case when replace(convert(varchar,(b.PrecoCusto * b.Quantidade),103), '.', ',') is null then 0 else b.PrecoCusto * b.Quantidade end  as Custo, isnull(PrecoTotal, 0) as PrecoTotal, case when replace(convert(varchar,((b.DescontoTotal) - (b.PrecoCusto * b.Quantidade)), 103), '.', ',') IS null then 0 else ((b.PrecoTotal) - (b.PrecoCusto * b.Quantidade)) end  as Lucro from VendaD b inner join VendaC a on a.Codigo = b.CodigoVendaC where a.DataMovimento Between '" + datainicio1 + "' and '" + datafim1 + "' and a.CodEmp = '" + codigoempresa.ToString() + "'";
            // Each row is one sold item. Custo is cost times quantity, PrecoTotal defaults to 0,
            // and Lucro is PrecoTotal minus that cost. Two units costing 3.50 each, sold for 10.00
            // in total, give Custo 7.00 and Lucro 3.00.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            //verificar se possui linhas para impressão
            if (dr.HasRows)
            {
                // The sums add the raw float values, not the rounded N2 text, so the totals row
                // can differ by a cent from adding up the printed rows.
                float outcusto = 0;
                float outvenda = 0;
                float outlucro = 0;
                // The totals object is created before the loop and added only after every row has
                // been read.
                Venda_Lucratividade total = new Venda_Lucratividade();
                //Criando um linha na lista para cada linha do relatório
                while (dr.Read())
                {
                    Venda_Lucratividade novo_Venda_Lucratividade = new Venda_Lucratividade();
                    // float.Parse and N2 use the current culture. The values are read from the
                    // reader as text, so the decimal separator must match that culture.
                    float valor1 = float.Parse(dr["Custo"].ToString());
                    // N2 gives two decimals with group separators. 1234.5 becomes "1,234.50" or
                    // "1.234,50" depending on the current culture.
                    string valorcusto = valor1.ToString("N2");
                    outcusto = outcusto + valor1;

                    float valor2 = float.Parse(dr["PrecoTotal"].ToString());
                    string valorvenda = valor2.ToString("N2");
                    outvenda = outvenda + valor2;

                    float valor3 = float.Parse(dr["Lucro"].ToString());
                    string valorlucro = valor3.ToString("N2");
                    outlucro = outlucro + valor3;

                    // Codigo holds the sale number. The PDF prints CodProduto, the name, the date
                    // and the three values, not this field.
                    novo_Venda_Lucratividade.Codigo = dr["Codigo"].ToString();
                    novo_Venda_Lucratividade.CodProduto = dr["CodProduto"].ToString();
                    novo_Venda_Lucratividade.NomeProduto = dr["NomeProduto"].ToString();
                    novo_Venda_Lucratividade.DataMovimento = dr["DataMovimento"].ToString();
                    novo_Venda_Lucratividade.Custo = valorcusto;
                    novo_Venda_Lucratividade.Venda = valorvenda;
                    novo_Venda_Lucratividade.Lucro = valorlucro;

                    venda_lucratividade.Add(novo_Venda_Lucratividade);
                }
                total.Custo = outcusto.ToString("N2");
                total.Venda = outvenda.ToString("N2");
                total.Lucro = outlucro.ToString("N2");
                // The totals row is added last and holds only the sums. Its code and name are
                // empty, so it prints as the last table row, and Count includes it.
                venda_lucratividade.Add(total);
            }
            // The field ends up holding the freshly built list, which is empty when the query
            // returned no rows. That empty list is what stops the PDF and the attachment.
            lista_venda_lucratividade.Clear();
            lista_venda_lucratividade = venda_lucratividade;
            return venda_lucratividade;
        }

        /// <summary>
        /// Builds one row per sale in the period, followed by a totals row.
        /// </summary>
        List<Venda_Cliente> geraVenda_Cliente(string datainicio, string datafim, int codigoempresa)
        {
            string datainicio1 = DateTime.Parse(datainicio).ToString("yyy-MM-dd");
            string datafim1 = DateTime.Parse(datafim).ToString("yyy-MM-dd");

            List<Venda_Cliente> venda_cliente = new List<Venda_Cliente>();
            conn.desconectar();
            //Montagem do Select para ser usado no relatório
            string sql = $"SELECT Codigo, NomeCliente,  FormaPagamento, convert(varchar, DataMovimento, 103) as DataMovimento, REPLACE(TotalVenda, '.', ',') as TotalVenda FROM VendaC where  DataMovimento Between '" + datainicio1 + "' and '" + datafim1 + "' and CodEmp = '" + codigoempresa.ToString() + "'";
            // One row per sale header in the period. REPLACE makes SQL Server convert the numeric
            // TotalVenda to text before swapping its separator.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            //verificar se possui linhas para impressão
            if (dr.HasRows)
            {
                float vendavalor = 0;
                Venda_Cliente total = new Venda_Cliente();
                //Criando um linha na lista para cada linha do relatório
                while (dr.Read())
                {
                    Venda_Cliente novo_Venda_Cliente = new Venda_Cliente();
                    // TotalVenda has its "." replaced by "," in SQL so that float.Parse reads it
                    // under a culture that uses a comma decimal separator.
                    float valor = float.Parse(dr["TotalVenda"].ToString());
                    string valor1 = valor.ToString("N2");
                    vendavalor = vendavalor + valor;

                    // The sale code fills the Venda field and the PDF's first column. The totals
                    // row leaves it unset.
                    novo_Venda_Cliente.Venda = dr["Codigo"].ToString();
                    novo_Venda_Cliente.Cliente = dr["NomeCliente"].ToString();
                    novo_Venda_Cliente.Movimento = dr["DataMovimento"].ToString();
                    novo_Venda_Cliente.Valor = valor1;

                    venda_cliente.Add(novo_Venda_Cliente);
                }
                total.Valor = vendavalor.ToString("N2");
                venda_cliente.Add(total);
            }
            lista_venda_cliente.Clear();
            lista_venda_cliente = venda_cliente;
            return venda_cliente;
        }

        /// <summary>
        /// Builds one purchase suggestion per product, followed by a totals row. The period
        /// arguments do not filter this query.
        /// </summary>
        List<Sugestao_Compra> geraSugestao_Compra(string datainicio, string datafim, int codigoempresa)
        {
            string datainicio1 = DateTime.Parse(datainicio).ToString("yyy-MM-dd");
            string datafim1 = DateTime.Parse(datafim).ToString("yyy-MM-dd");

            List<Sugestao_Compra> sugestao_compra = new List<Sugestao_Compra>();
            conn.desconectar();
            //Montagem do Select para ser usado no relatório
            string sql = "select prd.Codigo, prd.Descricao, est.EstoqueAtual, isnull(est.EstoqueMinimo,0) as EstoqueMinimo, isnull(est.EstoqueMaximo,0) as EstoqueMaximo from Produto as prd inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto where est.CodEmp = '" + codigoempresa.ToString() + "' and est.EstoqueAtual <= isnull(est.EstoqueMaximo,0) and prd.Ativo = 'S' and isnull(est.EstoqueMaximo,0) > 0 order by prd.Descricao";
            // Only active products with a positive maximum stock, and current stock at or below
            // that maximum, are returned, ordered by description. A product exactly at its maximum
            // gets a suggestion of 0.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            //verificar se possui linhas para impressão
            if (dr.HasRows)
            {
                float outEstoque = 0;
                float outMinimo = 0;
                float outMaximo = 0;
                float outSugestao = 0;
                Sugestao_Compra total = new Sugestao_Compra();
                while (dr.Read())
                {
                    Sugestao_Compra novo_Sugestao_Compra = new Sugestao_Compra();

                    // EstoqueAtual cannot be null here. A null stock fails the <= comparison in
                    // the WHERE clause, so that row is never returned.
                    float valor1 = float.Parse(dr["EstoqueAtual"].ToString());
                    outEstoque = outEstoque + valor1;
                    float valor2 = float.Parse(dr["EstoqueMinimo"].ToString());
                    outMinimo = outMinimo + valor2;
                    float valor3 = float.Parse(dr["EstoqueMaximo"].ToString());
                    outMaximo = outMaximo + valor3;
                    float valor4 = 0;
                    // The suggested quantity is the amount needed to reach the maximum stock. For
                    // stock -3 and maximum 10 it is 3 + 10 = 13; for stock 4 and maximum 10 it is
                    // 10 - 4 = 6. Both branches give maximum minus stock.
                    if (valor1 < 0)
                    {
                        float valorAbsoluto = Math.Abs(valor1);
                        valor4 = valorAbsoluto + valor3;
                        outSugestao = outSugestao + valor4;
                    }
                    else
                    {
                        float valorAbsoluto = valor1;
                        valor4 = valor3 - valorAbsoluto;
                        outSugestao = outSugestao + valor4;
                    }


                    novo_Sugestao_Compra.Codigo = dr["Codigo"].ToString();
                    novo_Sugestao_Compra.Produto = dr["Descricao"].ToString();
                    novo_Sugestao_Compra.Estoque = valor1.ToString("N2");
                    novo_Sugestao_Compra.Mínimo = valor2.ToString("N2");
                    novo_Sugestao_Compra.Máximo = valor3.ToString("N2");
                    novo_Sugestao_Compra.Sugestão = valor4.ToString("N2");


                    sugestao_compra.Add(novo_Sugestao_Compra);
                }
                // The totals row sums every column, the suggestions included. Suggestions of 13
                // and 6 give 19.
                total.Estoque = outEstoque.ToString("N2");
                total.Mínimo = outMinimo.ToString("N2");
                total.Máximo = outMaximo.ToString("N2");
                total.Sugestão = outSugestao.ToString("N2");
                sugestao_compra.Add(total);
            }
            lista_sugestao_compra.Clear();
            lista_sugestao_compra = sugestao_compra;
            return sugestao_compra;
        }

        /// <summary>
        /// Builds the unpaid receivables, followed by a totals row.
        /// </summary>
        List<Receber_Atraso> geraReceber_Atraso(string datainicio, string datafim, int codigoempresa)
        {
            string datainicio1 = DateTime.Parse(datainicio).ToString("yyy-MM-dd");
            string datafim1 = DateTime.Parse(datafim).ToString("yyy-MM-dd");

            List<Receber_Atraso> receber_atraso = new List<Receber_Atraso>();
            conn.desconectar();
            //Montagem do Select para ser usado no relatório
            string sql = "SELECT CodCliente, NomeCliente, REPLACE(Valor, '.', ',') as Valor, convert(varchar, DataVencimento, 103) as DataVencimento FROM ContaReceber WHERE DataVencimento < GetDate() + 1 and DataPagamento is null and CodEmp = " + codigoempresa.ToString();
            // Selects unpaid entries due before the server time plus one day. At 10:00 on the 15th
            // the cutoff is 10:00 on the 16th, so a due date stored as midnight of the 16th is
            // included too.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            //verificar se possui linhas para impressão
            if (dr.HasRows)
            {
                float outReceber = 0;
                Receber_Atraso total = new Receber_Atraso();
                while (dr.Read())
                {
                    Receber_Atraso novo_Receber_Atraso = new Receber_Atraso();
                    float valor1 = float.Parse(dr["Valor"].ToString());
                    outReceber = outReceber + valor1;


                    // CodCliente fills the Codigo field shown in the first PDF column. The totals
                    // row leaves it unset.
                    novo_Receber_Atraso.Codigo = dr["CodCliente"].ToString();
                    novo_Receber_Atraso.Cliente = dr["NomeCliente"].ToString();
                    novo_Receber_Atraso.Valor = valor1.ToString("N2");
                    novo_Receber_Atraso.Vencimento = dr["DataVencimento"].ToString();

                    receber_atraso.Add(novo_Receber_Atraso);
                }
                total.Valor = outReceber.ToString("N2");
                receber_atraso.Add(total);
            }
            lista_receber_atraso.Clear();
            lista_receber_atraso = receber_atraso;
            return receber_atraso;
        }

        /// <summary>
        /// Builds the unpaid payables, followed by a totals row.
        /// </summary>
        List<Pagar_Atraso> geraPagar_Atraso(string datainicio, string datafim, int codigoempresa)
        {
            string datainicio1 = DateTime.Parse(datainicio).ToString("yyy-MM-dd");
            string datafim1 = DateTime.Parse(datafim).ToString("yyy-MM-dd");

            List<Pagar_Atraso> pagar_atraso = new List<Pagar_Atraso>();
            conn.desconectar();
            //Montagem do Select para ser usado no relatório
            string sql = "SELECT CodFornecedor, NomeFornecedor, REPLACE(Valor, '.', ',') as Valor, convert(varchar, DataVencimento, 103) as DataVencimento FROM ContaPagar WHERE DataVencimento < GetDate() + 1 and DataPagamento is null and CodEmp = " + codigoempresa.ToString();
            // Same cutoff and unpaid filter as the receivables query, applied to ContaPagar.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            SqlDataReader dr = cmd.ExecuteReader();
            //verificar se possui linhas para impressão
            if (dr.HasRows)
            {
                float outPagar = 0;
                Pagar_Atraso total = new Pagar_Atraso();
                while (dr.Read())
                {
                    Pagar_Atraso novo_Pagar_Atraso = new Pagar_Atraso();
                    float valor1 = float.Parse(dr["Valor"].ToString());
                    outPagar = outPagar + valor1;


                    // CodFornecedor fills Codigo. The totals row sets only Valor.
                    novo_Pagar_Atraso.Codigo = dr["CodFornecedor"].ToString();
                    novo_Pagar_Atraso.Fornecedor = dr["NomeFornecedor"].ToString();
                    novo_Pagar_Atraso.Valor = valor1.ToString("N2");
                    novo_Pagar_Atraso.Vencimento = dr["DataVencimento"].ToString();

                    pagar_atraso.Add(novo_Pagar_Atraso);
                }
                total.Valor = outPagar.ToString("N2");
                pagar_atraso.Add(total);
            }
            lista_pagar_atraso.Clear();
            lista_pagar_atraso = pagar_atraso;
            return pagar_atraso;
        }

        private void geraPDFVendas_Lucratividade(string datainicial, string datafinal, int quantidadelinhas)
        {
            int i = 1;
            int quantidade = quantidadelinhas;
            // Page count for the page-event footer: 24 rows fit on the first page and 29 on each
            // page after it. For 60 rows, 1 + ceil(36 / 29) = 3 pages. The division is done in
            // float, so a partial page still counts as a whole one.
            if (quantidade > 24)
                i += (int)Math.Ceiling((double)((quantidade - 24) / (float)29));
            // Margins in points: 15 * (15 / 2.8) ≈ 80.4 on three sides and 20 * (15 / 2.8) ≈ 107.1
            // at the bottom, which leaves room for the footer.
            float fatorMargem = 15 / 2.8f;
            Document document1 = new Document(PageSize.A4, 15 * fatorMargem, 15 * fatorMargem, 15 * fatorMargem, 20 * fatorMargem);
            var nomeArquivoPDF = @"Vendas_Lucratividade.pdf";
            // FileMode.Create replaces the file from any earlier run. This method has no catch, so
            // an exception from opening the file goes back to the send loop that called it.
            PdfWriter instance = PdfWriter.GetInstance(document1, new FileStream(@"C:/ObvaNo/Vendas_Lucratividade.pdf", FileMode.Create));
            instance.PageEvent = new EventosDePagina(i);
            document1.Open();
            //Criando uma nova escrita no Document
            var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
            // Alignment 1 centres the title, and the trailing newline adds a blank line beneath
            // it.
            var paragrafo1 = new Paragraph("Relatório de Vendas com Lucratividade." + "\n  ", font1);
            paragrafo1.Alignment = 1;
            paragrafo1.SpacingAfter = 2f;
            document1.Add(paragrafo1);

            //Criando uma nova escrita no Document
            var font2 = new Font(fonteBase, 12f, 0, BaseColor.Black);
            // The period heading is left-aligned and followed by three line breaks before the
            // table.
            var paragrafo2 = new Paragraph("Período de " + datainicial + " até " + datafinal + "\n\n\n", font2);
            paragrafo2.Alignment = 0;
            paragrafo2.SpacingAfter = 4f;
            document1.Add(paragrafo2);

            //Tabelas
            var tabela1 = new PdfPTable(6);
            // The relative widths sum to 8.6. The product column gets 3/8.6, about 35% of the
            // width, each value column about 12%, and the code column about 7%.
            float[] widths =
            {
                .6f,3f,1f,1f,1f,1f
            };
            tabela1.SetWidths(widths);
            tabela1.DefaultCell.BorderWidth = 0;
            tabela1.WidthPercentage = 100;

            // Header cells are bold. Alignment 1 centres them, except Produto, which is
            // left-aligned.
            CriarCelulaTexto(tabela1, "CodProd", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Produto", 0, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Movimento", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Custo", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Venda", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Lucro", 1, true, false, 8, 20);

            // The loop includes the totals row: its code, name and date are unset, and it sits
            // beside the three sums.
            for (int c = 0; c < lista_venda_lucratividade.Count; c++)
            {
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].CodProduto, 1, false, false, 8, 20);
                // The product name is centred here, with alignment 1, unlike its left-aligned
                // header.
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].NomeProduto, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].DataMovimento, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].Custo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].Venda, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_lucratividade[c].Lucro, 1, false, false, 8, 20);

            }

            document1.Add(tabela1);
            document1.Close();
            instance.Close();
        }

        private void geraPDFVendas_Cliente(string datainicial, string datafinal, int quantidadelinhas)
        {
            int i = 1;
            int quantidade = quantidadelinhas;
            if (quantidade > 24)
                i += (int)Math.Ceiling((double)((quantidade - 24) / (float)29));
            float fatorMargem = 15 / 2.8f;
            Document document1 = new Document(PageSize.A4, 15 * fatorMargem, 15 * fatorMargem, 15 * fatorMargem, 20 * fatorMargem);
            var nomeArquivoPDF = @"Venda_Cliente.pdf";
            PdfWriter instance = PdfWriter.GetInstance(document1, new FileStream(@"C:/ObvaNo/Venda_Cliente.pdf", FileMode.Create));
            instance.PageEvent = new EventosDePagina(i);
            document1.Open();
            //Criando uma nova escrita no Document
            var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
            var paragrafo1 = new Paragraph("Relatório de Vendas por Cliente." + "\n  ", font1);
            paragrafo1.Alignment = 1;
            paragrafo1.SpacingAfter = 2f;
            document1.Add(paragrafo1);

            //Criando uma nova escrita no Document
            var font2 = new Font(fonteBase, 12f, 0, BaseColor.Black);
            var paragrafo2 = new Paragraph("Período de " + datainicial + " até " + datafinal + "\n\n\n", font2);
            paragrafo2.Alignment = 0;
            paragrafo2.SpacingAfter = 4f;
            document1.Add(paragrafo2);

            //Tabelas
            var tabela1 = new PdfPTable(4);
            // The widths .6:3:1:1 sum to 5.6, giving the client column about 54% of the row.
            float[] widths =
            {
                .6f,3f,1f,1f
            };
            tabela1.SetWidths(widths);
            tabela1.DefaultCell.BorderWidth = 0;
            tabela1.WidthPercentage = 100;

            CriarCelulaTexto(tabela1, "Venda", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Cliente", 0, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Movimento", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Valor", 1, true, false, 8, 20);

            // The last row is the totals row, which shows only the summed Valor.
            for (int c = 0; c < lista_venda_cliente.Count; c++)
            {
                CriarCelulaTexto(tabela1, lista_venda_cliente[c].Venda, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_cliente[c].Cliente, 0, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_cliente[c].Movimento, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_venda_cliente[c].Valor, 1, false, false, 8, 20);

            }

            document1.Add(tabela1);
            document1.Close();
            instance.Close();
        }

        private void geraPDFSugestao_Compra(string datainicial, string datafinal, int quantidadelinhas)
        {
            int i = 1;
            int quantidade = quantidadelinhas;
            if (quantidade > 24)
                i += (int)Math.Ceiling((double)((quantidade - 24) / (float)29));
            float fatorMargem = 15 / 2.8f;
            Document document1 = new Document(PageSize.A4, 15 * fatorMargem, 15 * fatorMargem, 15 * fatorMargem, 20 * fatorMargem);
            var nomeArquivoPDF = @"Sugestao_Compra.pdf";
            // Only the title comes before the table. Unlike the sales reports, there is no period
            // heading.
            PdfWriter instance = PdfWriter.GetInstance(document1, new FileStream(@"C:/ObvaNo/Sugestao_Compra.pdf", FileMode.Create));
            instance.PageEvent = new EventosDePagina(i);
            document1.Open();
            //Criando uma nova escrita no Document
            var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
            var paragrafo1 = new Paragraph("Relatório de Sugestão de Compras." + "\n  ", font1);
            paragrafo1.Alignment = 1;
            paragrafo1.SpacingAfter = 2f;
            document1.Add(paragrafo1);

            //Tabelas
            var tabela1 = new PdfPTable(6);
            // The widths sum to 7.1, so the product column takes about 35% and each of the four
            // number columns about 14%.
            float[] widths =
            {
                .6f,2.5f,1f,1f,1f,1f
            };
            tabela1.SetWidths(widths);
            tabela1.DefaultCell.BorderWidth = 0;
            tabela1.WidthPercentage = 100;

            CriarCelulaTexto(tabela1, "CodProd", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Produto", 0, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Estoque", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Mínimo", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Máximo", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Sugestão", 1, true, false, 8, 20);

            for (int c = 0; c < lista_sugestao_compra.Count; c++)
            {
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Codigo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Produto, 0, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Estoque, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Mínimo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Máximo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_sugestao_compra[c].Sugestão, 1, false, false, 8, 20);

            }

            document1.Add(tabela1);
            document1.Close();
            instance.Close();
        }

        private void geraPDFreceber_atraso(string datainicial, string datafinal, int quantidadelinhas)
        {
            int i = 1;
            int quantidade = quantidadelinhas;
            if (quantidade > 24)
                i += (int)Math.Ceiling((double)((quantidade - 24) / (float)29));
            float fatorMargem = 15 / 2.8f;
            Document document1 = new Document(PageSize.A4, 15 * fatorMargem, 15 * fatorMargem, 15 * fatorMargem, 20 * fatorMargem);
            var nomeArquivoPDF = @"Receber_Atraso.pdf";
            PdfWriter instance = PdfWriter.GetInstance(document1, new FileStream(@"C:/ObvaNo/Receber_Atraso.pdf", FileMode.Create));
            instance.PageEvent = new EventosDePagina(i);
            document1.Open();
            //Criando uma nova escrita no Document
            var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
            var paragrafo1 = new Paragraph("Relatório de Receber em Atraso." + "\n  ", font1);
            paragrafo1.Alignment = 1;
            paragrafo1.SpacingAfter = 2f;
            document1.Add(paragrafo1);

            //Tabelas
            var tabela1 = new PdfPTable(4);
            // The widths .6:2.5:1:1 sum to 5.1, giving the client column about 49% of the row.
            float[] widths =
            {
                .6f,2.5f,1f,1f
            };
            tabela1.SetWidths(widths);
            tabela1.DefaultCell.BorderWidth = 0;
            tabela1.WidthPercentage = 100;

            CriarCelulaTexto(tabela1, "CodCliente", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Cliente", 0, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Valor", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Vencimento", 1, true, false, 8, 20);

            // The totals row at the end fills only the Valor column.
            for (int c = 0; c < lista_receber_atraso.Count; c++)
            {
                CriarCelulaTexto(tabela1, lista_receber_atraso[c].Codigo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_receber_atraso[c].Cliente, 0, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_receber_atraso[c].Valor, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_receber_atraso[c].Vencimento, 1, false, false, 8, 20);

            }

            document1.Add(tabela1);
            document1.Close();
            instance.Close();
        }

        private void geraPDFpagar_atraso(string datainicial, string datafinal, int quantidadelinhas)
        {
            int i = 1;
            int quantidade = quantidadelinhas;
            if (quantidade > 24)
                i += (int)Math.Ceiling((double)((quantidade - 24) / (float)29));
            float fatorMargem = 15 / 2.8f;
            Document document1 = new Document(PageSize.A4, 15 * fatorMargem, 15 * fatorMargem, 15 * fatorMargem, 20 * fatorMargem);
            var nomeArquivoPDF = @"Pagar_Atraso.pdf";
            PdfWriter instance = PdfWriter.GetInstance(document1, new FileStream(@"C:/ObvaNo/Pagar_Atraso.pdf", FileMode.Create));
            instance.PageEvent = new EventosDePagina(i);
            document1.Open();
            //Criando uma nova escrita no Document
            var font1 = new Font(fonteBase, 17f, 0, BaseColor.Black);
            var paragrafo1 = new Paragraph("Relatório de Pagar em Atraso." + "\n  ", font1);
            paragrafo1.Alignment = 1;
            paragrafo1.SpacingAfter = 2f;
            document1.Add(paragrafo1);

            //Tabelas
            var tabela1 = new PdfPTable(4);
            float[] widths =
            {
                .6f,2.5f,1f,1f
            };
            tabela1.SetWidths(widths);
            tabela1.DefaultCell.BorderWidth = 0;
            tabela1.WidthPercentage = 100;

            // The column holds CodFornecedor values under this header label.
            CriarCelulaTexto(tabela1, "codForn", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Fornecedor", 0, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Valor", 1, true, false, 8, 20);
            CriarCelulaTexto(tabela1, "Vencimento", 1, true, false, 8, 20);

            for (int c = 0; c < lista_pagar_atraso.Count; c++)
            {
                CriarCelulaTexto(tabela1, lista_pagar_atraso[c].Codigo, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_pagar_atraso[c].Fornecedor, 0, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_pagar_atraso[c].Valor, 1, false, false, 8, 20);
                CriarCelulaTexto(tabela1, lista_pagar_atraso[c].Vencimento, 1, false, false, 8, 20);

            }

            document1.Add(tabela1);
            document1.Close();
            instance.Close();
        }

        /// <summary>
        /// Adds one cell with a bottom border only, a fixed height and an alternating background.
        /// Bold and italic are combined into one iText style.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 20)
        {
            int estiloFonte = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estiloFonte = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito && !italico)
            {
                estiloFonte = iTextSharp.text.Font.BOLD;
            }
            else if (!negrito && italico)
            {
                estiloFonte = iTextSharp.text.Font.ITALIC;
            }

            // Every cell font comes from the shared Helvetica CP1252 BaseFont. Accented labels
            // such as "Sugestão" and "Mínimo" are therefore encoded without embedding a font file.
            var fonte = new iTextSharp.text.Font(fonteBase, tamanhoFonte, estiloFonte, iTextSharp.text.BaseColor.Black);
            var corFundo = iTextSharp.text.BaseColor.White;
            // tabela.Rows.Count counts only completed rows. The header row (row 0) is white, the
            // first data row is grey, and the colours alternate from there.
            if (tabela.Rows.Count % 2 == 1)
            {
                // Odd row counts get a light grey, given as RGB components.
                corFundo = new iTextSharp.text.BaseColor(242, 242, 242);
            }
            var celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;

            celula.Border = 0;
            celula.BorderWidthBottom = 1;

            // A fixed height keeps every row at 20 points, so text longer than the cell fits does
            // not make the row taller.
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corFundo;

            tabela.AddCell(celula);
        }

        /// <summary>
        /// One daily configuration row, with every value read as text.
        /// </summary>
        public class Diario
        {
            /// <summary>
            /// The EnvioRelatorioC key. It is matched against codigoEnvioAtual and used as the
            /// parameter for the phone and e-mail lookups.
            /// </summary>
            public String Codigo { get; set; }
            public String Descricao { get; set; }
            /// <summary>
            /// The send code tests "E", "W" and "W,E", but it reads those values from the report
            /// rows, not from here.
            /// </summary>
            public String Canal { get; set; }
            /// <summary>
            /// Stripped of separators before use as the WhatsApp sender number.
            /// </summary>
            public String CelularRemetente { get; set; }
        }

        /// <summary>
        /// One monthly configuration row. DataUltimoEnvioMensal is in dd/MM/yyyy form.
        /// </summary>
        public class Mensal
        {
            public String Codigo { get; set; }
            public String Descricao { get; set; }
            /// <summary>
            /// Empty when the configuration has never been sent.
            /// </summary>
            public String DataUltimoEnvioMensal { get; set; }
            public String Canal { get; set; }
            public String CelularRemetente { get; set; }
        }

        /// <summary>
        /// One chosen report, along with its header's channel and last monthly date.
        /// </summary>
        public class Relatorios
        {
            /// <summary>
            /// Matched by exact name against Venda_Lucratividade, Venda_Cliente, Sugestao_Compra,
            /// Receber_Atraso, Pagar_Atraso or Resumo.
            /// </summary>
            public String Relatorio { get; set; }
            /// <summary>
            /// Never empty: verificaRelatorios replaces a null date with one month before now.
            /// </summary>
            public String DataUltimoEnvioMensal { get; set; }
            public String Canal { get; set; }
        }

        /// <summary>
        /// One item line of sales with profit. The totals row fills only Custo, Venda and Lucro.
        /// </summary>
        public class Venda_Lucratividade
        {
            /// <summary>
            /// The sale number, filled for each item row but not printed in the PDF.
            /// </summary>
            public String Codigo { get; set; }
            public String CodProduto { get; set; }
            public String NomeProduto { get; set; }
            public String DataMovimento { get; set; }
            /// <summary>
            /// Custo, Venda and Lucro hold N2-formatted text, not numbers, so they cannot be summed
            /// again without parsing.
            /// </summary>
            public String Custo { get; set; }
            public String Venda { get; set; }
            public String Lucro { get; set; }
        }
        /// <summary>
        /// One sale for the per-client report. All values are text, Valor is already in N2 form,
        /// and the totals row fills only Valor.
        /// </summary>
        public class Venda_Cliente
        {
            public String Venda { get; set; }
            public String Cliente { get; set; }
            public String Movimento { get; set; }
            public String Valor { get; set; }
        }
        /// <summary>
        /// One product suggestion, with every number formatted as N2 text.
        /// </summary>
        public class Sugestao_Compra
        {
            public String Codigo { get; set; }
            public String Produto { get; set; }
            public String Estoque { get; set; }
            public String Mínimo { get; set; }
            public String Máximo { get; set; }
            public String Sugestão { get; set; }
        }
        /// <summary>
        /// One unpaid receivable. Codigo is the client code and Vencimento the due date as
        /// dd/MM/yyyy text.
        /// </summary>
        public class Receber_Atraso
        {
            public String Codigo { get; set; }
            public String Cliente { get; set; }
            public String Valor { get; set; }
            public String Vencimento { get; set; }
        }

        /// <summary>
        /// One unpaid payable. Codigo is the supplier code, and the totals row fills only Valor.
        /// </summary>
        public class Pagar_Atraso
        {
            public String Codigo { get; set; }
            public String Fornecedor { get; set; }
            public String Valor { get; set; }
            public String Vencimento { get; set; }
        }

        /// <summary>
        /// One product line in the weekly sales report.
        /// </summary>
        private class produtosRelatorioVendas
        {
            public string CodProduto { get; set; }
            public string NomeProduto { get; set; }
            /// <summary>
            /// The quantity sold in the window, summed by the SQL query and parsed as decimal.
            /// </summary>
            public decimal Quatindade { get; set; }
            public decimal EstoqueAtual { get; set; }
        }
    }
}
