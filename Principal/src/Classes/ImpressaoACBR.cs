/*
 * Turns sales, returns, exchanges, quotes, consignments, cash-register events and payment receipts
 * stored in SQL Server into tagged text for an ACBrLib POS printer, and turns sales into a
 * preview, a WhatsApp message or iTextSharp PDFs. Most public methods follow one path: read the
 * INI settings, load rows into the shared lists through the busca* helpers, read the company,
 * header and client rows one query at a time, build the text by concatenation, then print, preview
 * or export it. The lists, the shared SqlCommand and the end-of-document settings are fields, so
 * calls on one instance must not overlap. The sale, return, exchange, ticket, cancellation and
 * statement methods return the exception message on failure. Most cash and slip methods show it in
 * a message box, the reprint, drawer and PDF methods discard it, and impressaoBaixaGrafico lets it
 * propagate.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Aplicacoes;
using Principal.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Classes
{
    /// <summary>
    /// Builds the text for each point-of-sale document and sends it to an ACBrLib POS printer. Text
    /// is marked up with the printer's tags (&lt;/c&gt;, &lt;/n&gt;, &lt;/N&gt;, &lt;/fn&gt;,
    /// &lt;/linha_simples&gt;, &lt;/linha_dupla&gt;, &lt;/ae&gt;, &lt;/ce&gt;,
    /// &lt;/corte_total&gt;). The lists and printer settings are instance fields shared by every
    /// method, so each public method clears or reloads what it uses before building its text.
    /// </summary>
    public class ImpressaoACBR
    {
        /// <summary>
        /// One connection helper is shared by every query in the class. Each query closes it,
        /// reopens it, reads, and closes it again, so only one reader is open at a time.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// The INI file is read from the current working directory, not the executable's folder.
        /// Starting the program from another directory makes every IniReadValue return empty.
        /// </summary>
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + @"\Centralizador.ini");
        /// <summary>
        /// Filled by buscaPagamentoVenda or buscaPagamentoTroca. It is a field, so a method that
        /// does not clear it first sees rows left by the previous document.
        /// </summary>
        private List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();
        /// <summary>
        /// Holds the item lines of the document being built. These are sale items from
        /// buscaProdutos, or the return, consignment, quote or exchange-returned items from the
        /// other loaders. Every method that fills it clears it first, and the layouts read the
        /// code, name, quantity, unit price and total as ready-made strings. Only the sale layouts
        /// also read desconto.
        /// </summary>
        private List<produtosVenda> listaProdutos = new List<produtosVenda>();
        /// <summary>
        /// impressaoTrocaACBR clears this list before each call to buscaProdutosTrocaVenda, which
        /// appends to it.
        /// </summary>
        private List<produtosTrocaVenda> listaProdutosTrocaVenda = new List<produtosTrocaVenda>();
        /// <summary>
        /// Its buscaCampoTabela takes a column name, a table name and a code. The string it returns
        /// is printed directly, as a seller name on the sale receipt, a client name for ticket
        /// payments, or a product unit in the A4 PDF.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        /// <summary>
        /// Count of blank lines fed after a document. It keeps its last value across calls, because
        /// each method overwrites it only when LINHASFINALIMPRESSAO is non-empty in the INI.
        /// </summary>
        int quantidadeLinhasFinalImpressao = 1;
        string impressora = "";
        /// <summary>
        /// Filled from the PORTA key by salvarConfiguracaoImpressora and copied as-is into the ACBr
        /// configuration. Changing the INI has no effect until that method runs again and saves the
        /// configuration.
        /// </summary>
        string porta = "";
        string utilizagaveta = "";
        string gavetaDIN = "";
        string gavetaCHV = "";
        string gavetaCHP = "";
        string gavetaCRC = "";
        string gavetaCRD = "";
        string gavetaPIX = "";
        /// <summary>
        /// "S" adds an explicit full-cut tag after printing. Every printing method reloads it from
        /// CORTA_PAPEL, and any other value skips the cut.
        /// </summary>
        string cortaPapelImpressora = "N";
        string clienteImpressao = "";
        /// <summary>
        /// Set to "CRD" while the payment lines are built when a crediário payment exists; reset to
        /// "" before each document.
        /// </summary>
        string pagamentoImpressao = "N";
        ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;

        /// <summary>
        /// Prints, previews, shares over WhatsApp, or saves as PDF the receipt of sale codigoVenda.
        /// The output mode is chosen in this order: preview (VISUALIZA=S in the INI), then whats,
        /// then pdf, then direct print. So when preview is on, whats and pdf are ignored. Returns
        /// "OK", or the exception message on any failure; it never throws.
        /// </summary>
        public string impressaoACBR(string codigoVenda, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, bool whats, bool pdf)
        {
            // Everything below, including the preview form, the WhatsApp dialog and the save
            // dialog, runs inside this try. A failure at any step therefore becomes the returned
            // message, and any text already sent to the printer before the failure is not
            // recalled.
            try
            {
                // Both lists are fields, so they must be cleared before the busca* helpers append,
                // or products and payments from the previous sale would be reprinted.
                listaPagamento.Clear();
                listaProdutos.Clear();
                // "N" gives the two-line-per-item layout; any other value, not only "S", selects
                // the one-line summarised layout below.
                string imprimirVendaResumido = pd.buscaParametroDinamico("IMPRIMIR_VENDA_RESUMIDO", parametros.CodEmpresa, "PDV", "IMPRIMIR A VENDA DE FORMA RESUMIDA, OS PRODUTOS FICAM COM OS PREÇOS E QUATIDADE NA MESMA LINHA, REDUZINDO A IMPRESSÃO. S=SIM N=NÃO, PADRÃO:N", "N");
                // Overwrites the field with whatever CORTA_PAPEL holds, including an empty string
                // when the key is missing. The field's initial "N" therefore matters only until
                // the first document is printed.
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                // Only the exact value "S" turns on the preview. An empty or missing VISUALIZA
                // sends the flow on to the whats, pdf or direct-print branches.
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");
                // Payments must be loaded before the client and ticket logic below, which reads
                // listaPagamento.
                buscaPagamentoVenda(codigoVenda);
                // Adds one entry per VendaD row with quantities at three decimals. An unknown sale
                // leaves the list empty, so the item section prints only its heading and rules.
                buscaProdutos(codigoVenda);
                string empresa = "";
                string cnpjEmpresa = "";
                string telefoneEmpresa = "";
                // Disconnecting first makes sure the connection is closed before conectar opens it
                // for this command.
                conn.desconectar();
                // The loop below keeps the values of the last row read. When no Empresa row
                // matches parametros.CodEmpresa, the header prints an empty name, CNPJ and phone
                // instead of failing.
                string buscaEmpresa = "select Fantasia, Telefone, CNPJ from Empresa where Codigo = @codigo";
                SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                // The header shows the company from the global parametros.CodEmpresa, not the
                // CodEmp stored on the sale. The PDF version uses the sale's CodEmp instead.
                cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                if (dtrBuscaEmpresa.HasRows)
                {
                    while (dtrBuscaEmpresa.Read())
                    {
                        empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                        cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                        telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                    }
                }
                conn.desconectar();

                string terminal = "";
                string dataMovimento = "";
                // Money values are kept as float and printed with "N2", which applies the current
                // culture. For example 1234.5 prints as "1.234,50" on a pt-BR machine and as
                // "1,234.50" on an en-US one.
                float subTotal = 0;
                float totalVenda = 0;
                float acrescimo = 0;
                float desconto = 0;
                string observacao = "";
                string usuario = "";
                float troco = 0;
                // Must end up holding a numeric company code, because it is parsed as int for the
                // per-company crediário surcharge setting before any text is built.
                string codEmp = "";
                // The query turns a null CodVendedor into 0, so the string "0" means the sale has
                // no seller and the Vendedor line is left out of the header.
                string vendedor = "";
                string codigoCliente = "";
                string nomeClienteVenda = "";
                // pesquisa dados da venda e do produto
                conn.desconectar();
                // DataHora is formatted by SQL Server as dd/mm/yyyy (style 103) plus hh:mi:ss
                // (style 14 truncated to 8 chars), for example "05/03/2024 14:07:31". The isnull
                // calls make sure the float.Parse calls below never see an empty string.
                string buscaDados = "select Codigo, Terminal, Usuario, isnull(Troco,0) Troco, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, isnull(SubTotal,0) SubTotal, isnull(Desconto,0) Desconto, isnull(TotalVenda,0) TotalVenda, isnull(Acrescimo,0) Acrescimo, Observacao, CodEmp, isnull(CodVendedor,0) CodVendedor, CodCliente, NomeCliente from VendaC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                // HasRows guards the loop. An unknown sale code leaves every total at 0 and every
                // string empty, which then fails at the int.Parse of codEmp further down.
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        // float.Parse uses the current culture. The value comes from a numeric
                        // column's ToString in the same culture, so both sides agree, with a
                        // decimal comma on a pt-BR machine.
                        subTotal = float.Parse(dtrBuscaDados["SubTotal"].ToString());
                        totalVenda = float.Parse(dtrBuscaDados["TotalVenda"].ToString());
                        acrescimo = float.Parse(dtrBuscaDados["Acrescimo"].ToString());
                        desconto = float.Parse(dtrBuscaDados["Desconto"].ToString());
                        troco = float.Parse(dtrBuscaDados["Troco"].ToString());
                        // DataHora is already text built in SQL, so no date parsing or culture
                        // conversion is applied to it here, and it prints exactly as SQL Server
                        // formatted it.
                        dataMovimento = dtrBuscaDados["DataHora"].ToString();
                        terminal = dtrBuscaDados["Terminal"].ToString();
                        observacao = dtrBuscaDados["Observacao"].ToString();
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        // Stays "" when the sale is not found. Then int.Parse(codEmp) below throws
                        // and the method returns that error message.
                        codEmp = dtrBuscaDados["CodEmp"].ToString();
                        vendedor = dtrBuscaDados["CodVendedor"].ToString();
                        // The sale's own CodCliente and NomeCliente are kept as the fallback
                        // client for the header when no crediário payment names another one.
                        codigoCliente = dtrBuscaDados["CodCliente"].ToString();
                        nomeClienteVenda = dtrBuscaDados["NomeCliente"].ToString();
                    }
                }
                conn.desconectar();

                // Read per company of the sale. It is used only to decide whether the summed
                // payments replace the stored totals when payments exceed the total.
                float percentualAcrescimoVenda = float.Parse(pd.buscaParametroDinamico("PECENTUAL_ACRESCIMO_VENDA_CREDIARIO", int.Parse(codEmp), "PDV", "PERCENTUAL DE ACRÉSCIMO FINANCEIRO QUANDO A VENDA FOR REALIZADA EM CREDIÁRIO. PADRÃO: 0", "0"));
                // se for uma venda só, apresenta a forma de pagamento na venda.
                string tipoPagamento = "";
                // A payment label is only derived when the sale has exactly one payment row; with
                // several, tipoPagamento stays "".
                if (listaPagamento.Count == 1)
                {
                    tipoPagamento = listaPagamento[0].tipoPagamento;
                    // clienteImpressao is a field and keeps the last single-payment client name
                    // across calls.
                    clienteImpressao = listaPagamento[0].nomeCliente;
                }
                if (tipoPagamento == "DIN") tipoPagamento = "Dinheiro";
                else if (tipoPagamento == "CHV") tipoPagamento = "Cheque a Vista";
                else if (tipoPagamento == "CHP") tipoPagamento = "Cheque a Prazo";
                else if (tipoPagamento == "CRC") tipoPagamento = "Cartão";
                else if (tipoPagamento == "CRD") tipoPagamento = "Crediário";
                else if (tipoPagamento == "PIX") tipoPagamento = "PIX";

                // busca cliente da conta receber
                string clienteConta = "";
                // clienteContaNome starts empty and stays empty for a sale without payment rows,
                // because the defaulting below runs only when listaPagamento has entries.
                string clienteContaNome = "";
                bool utilizouCrediario = false;
                // The client shown defaults to the sale's own client. It is overridden by the last
                // CRD payment row, so with several crediário rows the last one wins.
                if (listaPagamento.Count > 0)
                {
                    // Starting from the sale's own client lets a sale paid in cash or card still
                    // show who bought it in the header, while a crediário row below replaces it
                    // with the debtor.
                    clienteConta = codigoCliente;
                    clienteContaNome = nomeClienteVenda;
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        // Payment types are the raw TipoPagamento codes from ContaReceber,
                        // compared exactly and with case sensitivity. A code stored as "crd" would
                        // not mark the sale as crediário.
                        if (listaPagamento[i].tipoPagamento == "CRD")
                        {
                            clienteConta = listaPagamento[i].codCliente;
                            clienteContaNome = listaPagamento[i].nomeCliente;
                            utilizouCrediario = true;
                        }
                    }
                }

                // busca cliente ticket
                string codClienteTicket = "";
                // nomeClienteTicket is printed in a second signature block, together with
                // codClienteTicket, whenever any payment row is a ticket.
                string nomeClienteTicket = "";
                bool utilizouTicketDesconto = false;
                // Ticket client defaults to the first payment's client. For every TKT row it is
                // looked up again from TicketC/TicketD by sale code, giving the same result each
                // time.
                if (listaPagamento.Count > 0)
                {
                    codClienteTicket = listaPagamento[0].codCliente;
                    nomeClienteTicket = listaPagamento[0].nomeCliente;
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        if (listaPagamento[i].tipoPagamento == "TKT")
                        {
                            conn.desconectar();
                            // Joins ticket headers to their detail rows for this sale. The loop
                            // keeps the CodCliente of the last matching row, and with no match
                            // codClienteTicket keeps the first payment's client set above.
                            string buscaCliente = "select CodCliente from TicketC c inner join TicketD d on d.CodTicketC = c.Codigo where d.CodVendaC = @codigo";
                            SqlCommand cmdBuscaCliente = new SqlCommand(buscaCliente, conn.conectar());
                            cmdBuscaCliente.Parameters.AddWithValue("@codigo", codigoVenda);
                            conn.conectar();
                            SqlDataReader dtrBuscaCliente = cmdBuscaCliente.ExecuteReader();
                            if (dtrBuscaCliente.HasRows)
                            {
                                while (dtrBuscaCliente.Read())
                                {
                                    codClienteTicket = dtrBuscaCliente["CodCliente"].ToString();
                                }
                            }
                            conn.desconectar();
                            // The ticket holder's name is looked up by the ticket client code
                            // rather than taken from ContaReceber, so it follows the Cliente table
                            // even if the payment row stores a different name.
                            nomeClienteTicket = campo.buscaCampoTabela("Nome", "Cliente", codClienteTicket);
                            // Overwrites the header client name too, so a ticket sale prints the
                            // ticket holder's name after the crediário name chosen above.
                            clienteContaNome = campo.buscaCampoTabela("Nome", "Cliente", codClienteTicket);
                            utilizouTicketDesconto = true;
                        }
                    }
                }

                // busca dados do cliente
                conn.desconectar();
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";
                // Fetched by clienteConta, which is the crediário client when a CRD row exists and
                // the sale's client otherwise. The ticket branch above changes only names, not
                // this code, so the address still belongs to clienteConta.
                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                // Looks up the crediário client when there is one, otherwise the sale's client. If
                // no row is found, all fields stay "".
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", clienteConta);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        // Built as code, hyphen and name, for example "25 - NOME". It is used only
                        // in the crediário signature block, not in the header.
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        // May be empty. The crediário block still prints its "CPF/CNPJ:" label,
                        // followed by nothing.
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        // Produces "Rua X" + "N. " + "12", so "Rua XN. 12" with no space before N.
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                    }
                }
                conn.desconectar();


                pagamentoImpressao = "";
                // cabeçalho
                string textoImprimir = "</ae></linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + empresa + "</N>\n";
                // The CNPJ part ends with a space instead of a newline, so CNPJ and phone share
                // one printed line. PDV and Usuário below are joined the same way.
                textoImprimir = textoImprimir + "</c> CNPJ: " + cnpjEmpresa + "</N> ";
                textoImprimir = textoImprimir + "</c> Tel: " + telefoneEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c> PDV: " + terminal + "</N> ";
                textoImprimir = textoImprimir + "</c> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c> Data Hora: " + dataMovimento + "</N>\n";
                // Shows clienteConta with clienteContaNome. On a ticket sale the name is the
                // ticket holder's while the code is still clienteConta's, so code and name can
                // belong to different clients.
                textoImprimir = textoImprimir + "</c> Cliente: " + clienteConta + " - " + clienteContaNome + "</N>\n";
                if (vendedor != "0")
                {
                    // The seller code is printed before the looked-up name, for example "Vendedor:
                    // 7 - " followed by whatever name buscaCampoTabela returns for that code.
                    textoImprimir = textoImprimir + "</c> Vendedor: " + vendedor + " - " + campo.buscaCampoTabela("Nome", "Vendedor", vendedor) + "</N>\n";
                }
                textoImprimir = textoImprimir + "</c><n> Venda: " + codigoVenda + "</N>\n";
                // Client code "1" is treated as the default walk-in client, so its address lines
                // are left out.
                if (clienteConta != "1")
                {
                    textoImprimir = textoImprimir + "</c><n> Endereço: " + enderecoCliente + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Bairro: " + bairroCliente + "</N>\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição         Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // Full layout: the code and name go on one line, then an optional discount, then
                // quantity, unit price and total on the next line.
                if (imprimirVendaResumido == "N")
                {
                    // produtos
                    for (int i = 0; i < listaProdutos.Count; i++)
                    {
                        // desconto was formatted with "N2" in the current culture. decimal.Parse
                        // with the same culture reads it back, including any thousands separator.
                        decimal desc = decimal.Parse(listaProdutos[i].desconto);
                        // First line of an item: code and name joined by a hyphen, for example
                        // "123-ARROZ". The name is not cut in this layout, unlike in the
                        // summarised one.
                        textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                        // With a discount the second line starts with the amount after "DESC R$ ",
                        // for example "1,50". Otherwise ten spaces take its place. Neither branch
                        // adds a newline, so quantity and prices follow on the same printed line.
                        if (desc > 0) textoImprimir = textoImprimir + "</fn> DESC R$ " + desc.ToString("N2");
                        else textoImprimir = textoImprimir + "          ";
                        // quantidade already carries three decimals from buscaProdutos, so a unit
                        // item prints "2,000" and a weighed one "0,250".
                        textoImprimir = textoImprimir + "</fn>   " + listaProdutos[i].quantidade;
                        textoImprimir = textoImprimir + "</fn>    R$ " + listaProdutos[i].precoUnitario;
                        // Only the total ends with a newline, closing the item's second line
                        // before the next item starts.
                        textoImprimir = textoImprimir + "</fn>    R$ " + listaProdutos[i].precoTotal + "\n";
                    }
                }
                else
                {
                    // Summarised layout assumes a 48-column line. Example: code "123", quantity
                    // "2,000un", unit "5,00", total "10,00". resumoFixo is "2,000un 5,00 10,00"
                    // (18 chars), so the name may use 48-(3+1+18+1)=25 chars and is padded to end
                    // at column 48.
                    int totalEsperado = 48;
                    foreach (var prod in listaProdutos)
                    {
                        string codigo = prod.codigoProduto;
                        // "un" is appended to every quantity, weighed or not, so 0,250 prints as
                        // "0,250un". The suffix also counts toward resumoFixo's length in the
                        // width sums below.
                        string qtdUn = prod.quantidade + "un";
                        string unit = prod.precoUnitario;
                        string total = prod.precoTotal;
                        string descontoProduto = prod.desconto;

                        // resumoFixo is never shortened. Only the name gives way, so very long
                        // price strings alone can push a line past 48 columns.
                        string resumoFixo = qtdUn + " " + unit + " " + total;

                        // reserva espaço para código + 1 espaço + resumo + 1 espaço mínimo
                        int espacoDisponivelProduto = totalEsperado - (codigo.Length + 1 + resumoFixo.Length + 1);
                        // A floor of 10 keeps a readable name even when a long code or value
                        // leaves no room. The line then runs past 48 columns and the printer wraps
                        // it.
                        if (espacoDisponivelProduto < 10) espacoDisponivelProduto = 10;

                        // corta o produto se preciso
                        string produtoCortado = prod.nomeProduto.Length > espacoDisponivelProduto
                            ? prod.nomeProduto.Substring(0, espacoDisponivelProduto)
                            : prod.nomeProduto;

                        // calcula espaços para alinhar resumo à direita
                        int espacoEntre = totalEsperado - (codigo.Length + 1 + produtoCortado.Length + resumoFixo.Length);
                        // At least one space always separates the name from the values when the
                        // line is already full.
                        if (espacoEntre < 1) espacoEntre = 1;

                        // Each item is one printed line: code, space, name, padding, then
                        // quantity, unit price and total, with no printer tags.
                        textoImprimir += codigo + " " + produtoCortado +
                                         new string(' ', espacoEntre) +
                                         resumoFixo +
                                         "\n";
                    }
                }
                // soma pagamentos apenas por seguranrça caso o arquivo do subtotal e ou total venda esteja zerado.
                float somaPagamentos = 0;
                // somaTroco adds up the per-payment change stored on ContaReceber, which is
                // separate from the sale header's Troco printed in the cash payment rows.
                float somaTroco = 0;
                // Adds up all payment values and change. This is done before the totals are
                // printed, because the totals may be replaced by the payment sum.
                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        // valorPago and troco were written with "N2" by buscaPagamentoVenda, and
                        // float.Parse reads them back in the same culture, thousands separators
                        // included. On pt-BR, "1.234,50" parses as 1234.5.
                        somaPagamentos += float.Parse(listaPagamento[i].valorPago);
                        somaTroco += float.Parse(listaPagamento[i].troco);
                    }
                    // Only when a crediário surcharge percentage is configured and the payments
                    // exceed the stored total. Then both subtotal and total print as the payment
                    // sum. Example: stored total 100,00, payments 105,00, percentage 5, so both
                    // print 105,00.
                    if (somaPagamentos > totalVenda && percentualAcrescimoVenda > 0)
                    {
                        subTotal = somaPagamentos;
                        totalVenda = somaPagamentos;
                    }
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // Prints the stored SubTotal, or the payment sum when the substitution above
                // applied, always with two decimals.
                textoImprimir = textoImprimir + "</c><n> SubTotal: R$ " + subTotal.ToString("N2") + "\n";
                // Only one of the surcharge or the discount is printed. When both are zero, a
                // "Desconto: R$ 0,00" line appears.
                if (acrescimo > 0)
                {
                    textoImprimir = textoImprimir + "</c><n> Acréscimo: R$ " + acrescimo.ToString("N2") + "\n";
                }
                else
                {
                    textoImprimir = textoImprimir + "</c><n> Desconto: R$ " + desconto.ToString("N2") + "\n";
                }
                textoImprimir = textoImprimir + "</c><n> Total:    R$ " + totalVenda.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // Payment column heading. In this layout only CHP, CRD and PIX rows fill the
                // Vencimento column, so DIN, CHV, CRC and TKT rows start with the value.
                textoImprimir = textoImprimir + "<n> Vencimento     Valor     Troco     Pgto</N>\n";
                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        // Each payment type is matched separately. A type not listed here (not
                        // DIN, CHV, CHP, CRC, CRD, PIX or TKT) prints no payment line.
                        if (listaPagamento[i].tipoPagamento == "DIN")
                        {
                            // Cash rows print no due date. valorPago is the "N2" string of
                            // ContaReceber.Valor, printed as it is.
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            // The change column for cash prints the change stored on the sale
                            // header, not the per-payment change. So a sale with two cash rows
                            // prints the same change on both.
                            textoImprimir = textoImprimir + "</fn>      " + troco.ToString("N2");
                            textoImprimir = textoImprimir + "</fn>      DIN\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHV")
                        {
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            // Non-cash rows print a literal "0,00" for change. It is written with
                            // a comma whatever the machine's culture, unlike the values formatted
                            // with "N2".
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHV\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHP")
                        {
                            // Postdated cheque rows begin with the dd/mm/yyyy due date text from
                            // SQL. A null due date prints nothing before the value.
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHP\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRC")
                        {
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRC\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRD")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRD\n";
                            pagamentoImpressao = "CRD";
                        }
                        if (listaPagamento[i].tipoPagamento == "PIX")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      PIX\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "TKT")
                        {
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      TKT\n";
                        }
                    }
                }

                // imprime total troco se o pagamento for maior
                if (somaTroco > 0)
                {
                    // Printed only when the ContaReceber rows carry change, and then as their sum.
                    // For example, rows with 5,00 and 2,50 print 7,50.
                    textoImprimir = textoImprimir + "</c><n> Troco Pagamento R$: " + somaTroco.ToString("N2") + "\n";
                }
                // No newline follows this rule. The crediário and ticket blocks each begin with
                // "\n" to start a fresh line.
                textoImprimir = textoImprimir + "</linha_simples>";
                // Crediário needs the client's signature, name and CPF/CNPJ on the slip.
                if (utilizouCrediario)
                {
                    // apresenta assinatura
                    textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                    // nomeCliente comes from the Cliente lookup by clienteConta, so it is empty
                    // when that code has no Cliente row while the signature line still prints.
                    textoImprimir = textoImprimir + "</c><n> " + nomeCliente + "\n";
                    textoImprimir = textoImprimir + "</c><n> CPF/CNPJ: " + cpfCliente + "\n";
                }
                if (utilizouTicketDesconto)
                {
                    // apresenta assinatura
                    textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                    textoImprimir = textoImprimir + "</c><n> " + codClienteTicket + "-" + nomeClienteTicket + "\n";
                }
                // A null Observacao reads as "" through ToString, so it takes the first branch.
                // The IsNullOrEmpty test inside the else is therefore always true.
                if (observacao == "")
                {
                    textoImprimir = textoImprimir + "</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                }
                else
                {
                    if (!string.IsNullOrEmpty(observacao))
                    {
                        textoImprimir = textoImprimir + "</c><n> " + observacao + "\n";
                    }
                    textoImprimir = textoImprimir + "</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                }
                // In preview mode nothing is sent to the printer unless the user confirms in
                // VisualizarImpressao. Closing the form without confirming prints nothing and
                // still returns "OK".
                if (visualizaVenda == "S")
                {
                    // The form receives the fully tagged text. Its imprimir flag, read after
                    // ShowDialog returns, decides whether the same text goes to the printer.
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        // Same call and arguments as every other print in the class: the tagged
                        // text followed by false, true, true and 1.
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        // The cut is sent as its own tagged line after the document, and only when
                        // CORTA_PAPEL is exactly "S".
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else if (whats)
                {
                    // The dialog is modal, and numeroTelefone is read from it only after it
                    // closes.
                    TelefoneWhats numeroWhats = new TelefoneWhats();
                    numeroWhats.ShowDialog();
                    // An empty number means the user cancelled the dialog, and nothing is opened.
                    if (numeroWhats.numeroTelefone != "")
                    {
                        string telefoneOriginal = numeroWhats.numeroTelefone;

                        // Remove tudo que não for número
                        string soNumeros = new string(telefoneOriginal.Where(char.IsDigit).ToArray());

                        // Se não começar com 55, adiciona DDI 55 (Brasil)
                        if (!soNumeros.StartsWith("55"))
                        {
                            // Example: "(11) 9999-0000" becomes "1199990000" after the digit
                            // filter and "551199990000" here. A number typed with its country code
                            // already keeps it without a duplicate.
                            soNumeros = "55" + soNumeros;
                        }

                        string telefoneWpp = soNumeros;

                        string simplificado = telefoneWpp;

                        // Mensagem que vai no WhatsApp
                        string mensagem = textoImprimir.Replace("</ae>", "")
                         .Replace("<c>", "")
                         .Replace("<n>", "")
                         .Replace("<fn>", "")
                         .Replace("</c>", "")
                         .Replace("</n>", "")
                         .Replace("</fn>", "")
                         .Replace("</N>", "")
                         .Replace("</linha_simples>", "")
                         .Replace("</linha_dupla>", "")
                         .Replace("<linha_simples>", "")
                         .Replace("<linha_dupla>", "");
                        // The Replace chain removes every tag this receipt uses, rules included,
                        // so the message has no separator lines. Tags not in the list, such as
                        // </ce>, would stay in the text.
                        string msgOriginal = mensagem;

                        // The whole receipt goes in the query string, escaped with
                        // EscapeDataString. Very long receipts produce a long URL that the browser
                        // or the app must accept.
                        string url = "https://wa.me/" + simplificado + "?text=" + Uri.EscapeDataString(msgOriginal);
                        // UseShellExecute lets Windows open the URL in the default browser or
                        // handler.
                        Process.Start(new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = url,
                            UseShellExecute = true
                        });
                    }
                }
                else if (pdf)
                {
                    // The PDF contains the same tag-stripped text as the WhatsApp message in
                    // 12-point Helvetica, so the column alignment of the thermal layout is not
                    // kept.
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        // Only .pdf files are shown, and the suggested name carries the sale code,
                        // for example Venda_1500.pdf for sale 1500.
                        sfd.Filter = "Arquivos PDF|*.pdf";
                        sfd.Title = "Salvar PDF";
                        sfd.FileName = "Venda_" + codigoVenda + ".pdf";

                        // Mesmo texto usado para o WhatsApp
                        string mensagem = textoImprimir.Replace("</ae>", "")
                         .Replace("<c>", "")
                         .Replace("<n>", "")
                         .Replace("<fn>", "")
                         .Replace("</c>", "")
                         .Replace("</n>", "")
                         .Replace("</fn>", "")
                         .Replace("</N>", "")
                         .Replace("</linha_simples>", "")
                         .Replace("</linha_dupla>", "")
                         .Replace("<linha_simples>", "")
                         .Replace("<linha_dupla>", "");

                        // Cancelling the save dialog writes nothing, and the method still returns
                        // "OK".
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // A4 page with iTextSharp's default margins, unlike the A4 layout of
                            // GerarPDFImpressaoVenda, which sets its own.
                            Document doc = new Document(PageSize.A4);
                            try
                            {
                                // The FileStream is handed to PdfWriter, and doc.Close in finally
                                // closes the document and its writer.
                                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(sfd.FileName, FileMode.Create));
                                // The document must be opened before any Add; content added to a
                                // document that has not been opened is rejected.
                                doc.Open();

                                var font = FontFactory.GetFont("Helvetica", 12, BaseColor.Black);
                                // The whole receipt becomes one Paragraph, and the newlines in
                                // mensagem become line breaks in the PDF.
                                doc.Add(new Paragraph(mensagem, font));
                            }
                            finally
                            {
                                doc.Close();
                            }
                        }
                    }
                }
                else
                {
                    // Direct printing, reached when preview is off and the caller set neither
                    // whats nor pdf.
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }
                // "OK" is returned for every branch, including a cancelled preview, WhatsApp or
                // save dialog.
                return "OK";
            }
            catch (Exception ex)
            {
                // Only the message text is returned, so a caller can tell a database failure from
                // a printer failure only by reading that text.
                return ex.Message;
            }
        }

        /// <summary>
        /// Loads the returned items of a return into listaProdutos. Quantities use "N2" and no
        /// discount is set, so desconto stays null for these rows.
        /// </summary>
        private void buscaProdutosDevolucao(string codigoDevolucao)
        {
            conn.desconectar();
            // isnull on the numeric columns guarantees float.Parse always receives a number. The
            // product code and name are read as they are and may be empty.
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal from DevolucaoD where CodigoDevolucaoC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoDevolucao);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosVenda produto = new produtosVenda();
                    // Parsing and reformatting gives every number two decimals, so a quantity
                    // stored as 1 prints as "1,00" on pt-BR. Sale items use three decimals
                    // instead.
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    produto.quantidade = quantidadeProd.ToString("N2");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    // Only appends. impressaoDevolucaoACBR clears listaProdutos before calling, so
                    // items from the previous document do not reappear.
                    listaProdutos.Add(produto);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Prints a return slip. The terminal comes from the caller, not from the return record.
        /// Returns "OK" or the exception message.
        /// </summary>
        public string impressaoDevolucaoACBR(string codigoDevolucao, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, string terminal)
        {
            try
            {
                // Only the item list is used for a return; listaPagamento keeps whatever the last
                // sale or exchange left and is not read here.
                listaProdutos.Clear();

                // A non-numeric LINHASFINALIMPRESSAO makes int.Parse throw, and the method returns
                // that message without printing.
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");
                // Products must be loaded before the text is built; the list was cleared just
                // above.
                buscaProdutosDevolucao(codigoDevolucao);
                string empresa = "";
                string cnpjEmpresa = "";
                string telefoneEmpresa = "";
                conn.desconectar();
                string buscaEmpresa = "select Fantasia, Telefone, CNPJ from Empresa where Codigo = @codigo";
                SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                // As on the sale receipt, the header company is the global parametros.CodEmpresa,
                // not a company stored on the return.
                cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                if (dtrBuscaEmpresa.HasRows)
                {
                    while (dtrBuscaEmpresa.Read())
                    {
                        empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                        cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                        telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                    }
                }
                conn.desconectar();

                float totalDevolucao = 0;
                string dataMovimento = "";
                string codigoCliente = "";
                string usuario = "";
                string cliente = "";
                // pesquisa dados da venda e do produto
                conn.desconectar();
                // The return's total is taken as stored in DevolucaoC, not recomputed from the
                // DevolucaoD items printed below.
                string buscaDados = "select Usuario, CONVERT(VARCHAR(10), DataHora, 103) + ' ' + convert(VARCHAR(8), DataHora, 14) as DataHora, isnull(TotalDevolucao,0) TotalDevolucao, CodCliente, NomeCliente from DevolucaoC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoDevolucao);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        dataMovimento = dtrBuscaDados["DataHora"].ToString();
                        totalDevolucao = float.Parse(dtrBuscaDados["TotalDevolucao"].ToString());
                        codigoCliente = dtrBuscaDados["CodCliente"].ToString();
                        cliente = dtrBuscaDados["NomeCliente"].ToString();
                    }
                }
                conn.desconectar();

                conn.desconectar();
                string telefoneEnd = "";
                string telefoneCli = "";
                string cpfCliente = "";
                // Only the address and CPF are read here. The variable names telefoneEnd and
                // telefoneCli hold the address line and the neighbourhood.
                string buscaDadosCliente = "select Cpf, Endereco, NumeroEndereco, Bairro from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", codigoCliente);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        // The address number is joined with " N. ", with spaces on both sides, so
                        // "Rua X" and "12" give "Rua X N. 12", unlike the sale receipt.
                        telefoneEnd = dtrBuscaDadosCliente["Endereco"].ToString() + " N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        telefoneCli = dtrBuscaDadosCliente["Bairro"].ToString();
                    }
                }
                conn.desconectar();

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> DEVOLUÇÃO DE PRODUTOS</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> CNPJ: " + cnpjEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Tel: " + telefoneEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Terminal/PDV: " + terminal + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Devolução: " + codigoDevolucao + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataMovimento + "</N>\n";
                // Code and name come from the DevolucaoC row itself, so a client missing from
                // Cliente still shows here while the address block is left out.
                textoImprimir = textoImprimir + "</c><n> Cliente: " + codigoCliente + " - " + cliente + "</N>\n";
                // The address block is printed only when a client row was found, because an empty
                // telefoneEnd means no row.
                if (!string.IsNullOrEmpty(telefoneEnd))
                {
                    textoImprimir = textoImprimir + "</c><n> Endereço: " + telefoneEnd + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Bairro: " + telefoneCli + "</N>\n";
                }
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> PRODUTOS DEVOLVIDOS</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";

                textoImprimir = textoImprimir + "</c><n> Descrição         Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                    // The second item line starts after fixed spacing with the two-decimal
                    // quantity, then unit price and total, each prefixed with "R$".
                    textoImprimir = textoImprimir + "</fn>           " + listaProdutos[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoTotal + "\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> TOTAL DEVOLUÇÃO: R$ " + totalDevolucao.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // The signature block always prints on a return, even when the client code is
                // empty or unknown.
                textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                textoImprimir = textoImprimir + "</c><n> " + codigoCliente + " - " + cliente + "\n";
                if (!string.IsNullOrEmpty(cpfCliente))
                {
                    textoImprimir = textoImprimir + "</c><n> CPF/CNPJ: " + cpfCliente + "\n";
                }
                // Fixed footer text marking the slip as non-fiscal, placed before the thanks line
                // and the blank lines.
                textoImprimir = textoImprimir + "\n</c><n> **Este não é documento fiscal**\n";
                textoImprimir = textoImprimir + "</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                // Uses i < n, so exactly quantidadeLinhasFinalImpressao blank lines are added.
                // Most other documents use i <= n and add one more.
                for (int i = 0; i < quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }



                // Same preview gate as the sale receipt: only "S" shows the form, and the text is
                // printed only after the user confirms.
                if (visualizaVenda == "S")
                {
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else
                {
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Writes an A4 PDF of the sale to a fixed path and opens it with the default viewer. Any
        /// failure is swallowed, so the caller gets no signal that nothing was produced.
        /// </summary>
        public void GerarPDFImpressaoVenda(string codigoVenda)
        {
            try
            {
                listaPagamento.Clear();
                listaProdutos.Clear();

                // The same loaders as the thermal receipt fill the lists, so items carry "N3"
                // quantities and payments carry "N2" values.
                buscaPagamentoVenda(codigoVenda);
                buscaProdutos(codigoVenda);

                // A fixed path: each call overwrites the previous file. The folder must exist, or
                // the FileStream throws and the outer catch hides it.
                string caminhoPDF = @"C:\ObvaNo\VendaA4.pdf";
                // A4 page with margins of 25 points left and right and 20 points top and bottom,
                // given in that order to the Document constructor.
                Document doc = new Document(PageSize.A4, 25, 25, 20, 20);

                // The stream is disposed at the end of the using block. doc.Close inside the block
                // must run first so the PDF is finished before the file is closed.
                using (FileStream stream = new FileStream(caminhoPDF, FileMode.Create))
                {
                    // GetInstance links the writer to doc, so every later Add is written into
                    // stream once the document is opened.
                    PdfWriter writer = PdfWriter.GetInstance(doc, stream);
                    doc.Open();

                    // Fontes
                    iTextSharp.text.Font fonteNormal = FontFactory.GetFont("Helvetica", 8);
                    iTextSharp.text.Font fonteBold = FontFactory.GetFont("Helvetica-Bold", 9);
                    iTextSharp.text.Font fonteSmall = FontFactory.GetFont("Helvetica", 7);

                    // Dados da venda
                    string terminal = "";
                    string dataMovimento = "";
                    float subTotal = 0;
                    float totalVenda = 0;
                    float acrescimo = 0;
                    float desconto = 0;
                    string observacao = "";
                    string usuario = "";
                    float troco = 0;
                    string codEmp = "";
                    string codVendedor = "";
                    string codCliente = "";
                    string nomeCliente = "";

                    conn.desconectar();
                    // Same VendaC query as the thermal receipt. Here CodEmp also selects the
                    // company header and the logo.
                    string buscaDados = "select Codigo, Terminal, Usuario, isnull(Troco,0) Troco, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, isnull(SubTotal,0) SubTotal, isnull(Desconto,0) Desconto, isnull(TotalVenda,0) TotalVenda, isnull(Acrescimo,0) Acrescimo, Observacao, CodEmp, isnull(CodVendedor,0) CodVendedor, CodCliente, NomeCliente from VendaC where Codigo = @codigo";
                    SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                    cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoVenda);
                    conn.conectar();
                    SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                    if (dtrBuscaDados.HasRows)
                    {
                        while (dtrBuscaDados.Read())
                        {
                            subTotal = float.Parse(dtrBuscaDados["SubTotal"].ToString());
                            totalVenda = float.Parse(dtrBuscaDados["TotalVenda"].ToString());
                            acrescimo = float.Parse(dtrBuscaDados["Acrescimo"].ToString());
                            desconto = float.Parse(dtrBuscaDados["Desconto"].ToString());
                            troco = float.Parse(dtrBuscaDados["Troco"].ToString());
                            dataMovimento = dtrBuscaDados["DataHora"].ToString();
                            terminal = dtrBuscaDados["Terminal"].ToString();
                            observacao = dtrBuscaDados["Observacao"].ToString();
                            usuario = dtrBuscaDados["Usuario"].ToString();
                            codEmp = dtrBuscaDados["CodEmp"].ToString();
                            codVendedor = dtrBuscaDados["CodVendedor"].ToString();
                            codCliente = dtrBuscaDados["CodCliente"].ToString();
                            nomeCliente = dtrBuscaDados["NomeCliente"].ToString();
                        }
                    }
                    conn.desconectar();

                    // Dados da empresa
                    string empresa = "";
                    string cnpjEmpresa = "";
                    string telefoneEmpresa = "";
                    string enderecoEmp = "";
                    string bairroEmp = "";
                    string cidadeEmp = "";
                    conn.desconectar();
                    // Also reads address, neighbourhood and city, which the A4 header shows but
                    // the thermal receipts do not.
                    string buscaEmpresa = "select Fantasia, Telefone, CNPJ, Endereco, Bairro, Cidade from Empresa where Codigo = @codigo";
                    SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                    // Unlike the thermal receipt, the company here is the one stored on the sale
                    // (CodEmp).
                    cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", codEmp);
                    conn.conectar();
                    SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                    if (dtrBuscaEmpresa.HasRows)
                    {
                        while (dtrBuscaEmpresa.Read())
                        {
                            empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                            cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                            telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                            enderecoEmp = dtrBuscaEmpresa["Endereco"].ToString();
                            bairroEmp = dtrBuscaEmpresa["Bairro"].ToString();
                            cidadeEmp = dtrBuscaEmpresa["Cidade"].ToString();
                        }
                    }
                    conn.desconectar();

                    // Cliente principal ou cliente do crediário
                    string clienteConta = codCliente;
                    bool utilizouCrediario = false;
                    if (listaPagamento.Count > 0)
                    {
                        for (int i = 0; i < listaPagamento.Count; i++)
                        {
                            if (listaPagamento[i].tipoPagamento == "CRD")
                            {
                                clienteConta = listaPagamento[i].codCliente;
                                nomeCliente = listaPagamento[i].nomeCliente;
                                utilizouCrediario = true;
                            }
                        }
                    }

                    // Busca dados completos do cliente
                    string nomeCompleto = "";
                    string cpfCliente = "";
                    string enderecoCliente = "";
                    string bairroCliente = "";
                    string cidadeCliente = "";
                    string celularCliente = "";

                    conn.desconectar();
                    // Also reads Celular, which only this PDF prints, in the client cell.
                    string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade, Celular from Cliente where Codigo = @codigo";
                    SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                    cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", clienteConta);
                    conn.conectar();
                    SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                    if (dtrBuscaDadosCliente.HasRows)
                    {
                        while (dtrBuscaDadosCliente.Read())
                        {
                            nomeCompleto = dtrBuscaDadosCliente["Nome"].ToString();
                            cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                            // The number is joined with " N° ", so "Rua X" and "12" give "Rua X N°
                            // 12".
                            enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + " N° " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                            bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                            cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                            celularCliente = dtrBuscaDadosCliente["Celular"].ToString();
                        }
                    }
                    conn.desconectar();

                    // Nome do vendedor
                    string nomeVendedor = "";
                    if (codVendedor != "0")
                    {
                        nomeVendedor = campo.buscaCampoTabela("Nome", "Vendedor", codVendedor);
                    }

                    // ===== Estrutura do PDF =====

                    // Cabeçalho - canhoto de recebimento
                    PdfPTable tabelaTermo = new PdfPTable(1);
                    tabelaTermo.WidthPercentage = 100;
                    // Substring(0, 10) keeps the dd/mm/yyyy part of DataHora. An empty date, as
                    // for an unknown sale, throws here, and the outer catch ends the method before
                    // the viewer is opened.
                    PdfPCell celulaTermo = new PdfPCell(new Phrase("RECEBEMOS DE " + empresa.ToUpper() + " OS PRODUTOS CONSTANTES DA NOTA INDICADA ABAIXO\n" +
                                                                  "EMISSÃO: " + dataMovimento.Substring(0, 10) + " - VALOR TOTAL: R$ " + totalVenda.ToString("N2") + " - PEDIDO Nº: " + codigoVenda + "\n" +
                                                                  "DATA DE RECEBIMENTO: ____/____/____  ASSINATURA: _________________________________", fonteSmall));
                    // The fixed height of 45 points fits the three lines of the receipt stub at
                    // 7-point size. Longer company names may be clipped.
                    celulaTermo.FixedHeight = 45;
                    celulaTermo.HorizontalAlignment = Element.ALIGN_LEFT;
                    celulaTermo.Padding = 5;
                    tabelaTermo.AddCell(celulaTermo);
                    doc.Add(tabelaTermo);

                    // Espaço
                    doc.Add(new Paragraph(" "));

                    // Linha acima do cabeçalho
                    iTextSharp.text.pdf.draw.LineSeparator linhaSuperior = new iTextSharp.text.pdf.draw.LineSeparator(1f, 100f, BaseColor.Black, Element.ALIGN_CENTER, -5);
                    // Replaces the thickness of 1 passed to the constructor with half a point, so
                    // the rule prints thinner than its constructor suggests.
                    linhaSuperior.LineWidth = 0.5f;
                    doc.Add(new Chunk(linhaSuperior));
                    doc.Add(new Paragraph(" "));

                    // Cabeçalho da empresa
                    PdfPTable tabelaCabecalho = new PdfPTable(2);
                    tabelaCabecalho.WidthPercentage = 100;
                    // Two borderless columns, 20% of the width for the logo and 80% for the
                    // company data.
                    tabelaCabecalho.SetWidths(new float[] { 20f, 80f });

                    PdfPCell celulaLogo = new PdfPCell();
                    celulaLogo.Border = 0;
                    celulaLogo.HorizontalAlignment = Element.ALIGN_CENTER;
                    celulaLogo.VerticalAlignment = Element.ALIGN_MIDDLE;

                    // Tentar carregar logo do banco de dados
                    try
                    {
                        // The logo lookup has its own try, so a missing, empty or unreadable image
                        // only leaves the logo cell empty and the PDF goes on without it.
                        conn.desconectar();
                        string buscaLogo = "select Logo from Empresa where Codigo = @codigo";
                        SqlCommand cmdBuscaLogo = new SqlCommand(buscaLogo, conn.conectar());
                        cmdBuscaLogo.Parameters.AddWithValue("@codigo", codEmp);
                        conn.conectar();
                        SqlDataReader dtrBuscaLogo = cmdBuscaLogo.ExecuteReader();
                        // HasRows and a single Read take at most the first row, and no loop is
                        // needed for a lookup by company code.
                        if (dtrBuscaLogo.HasRows && dtrBuscaLogo.Read())
                        {
                            // DBNull is checked before the byte[] cast. The ToString test also
                            // skips a value whose text form is empty.
                            if (dtrBuscaLogo["Logo"] != DBNull.Value && dtrBuscaLogo["Logo"].ToString() != "")
                            {
                                byte[] logoBytes = (byte[])dtrBuscaLogo["Logo"];
                                // GetInstance works out the image format from the bytes
                                // themselves, so the stored logo needs no type column.
                                iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(logoBytes);

                                // Ajustar tamanho da imagem mantendo proporção
                                float maxWidth = 80f;
                                float maxHeight = 60f;

                                // Only images larger than 80×60 points are scaled, keeping the
                                // proportions. Example: 160×60 gives ratios 0,5 and 1, so the logo
                                // becomes 80×30. Smaller logos keep their size.
                                if (logo.Width > maxWidth || logo.Height > maxHeight)
                                {
                                    float ratioX = maxWidth / logo.Width;
                                    float ratioY = maxHeight / logo.Height;
                                    float ratio = Math.Min(ratioX, ratioY);

                                    logo.ScaleAbsolute(logo.Width * ratio, logo.Height * ratio);
                                }

                                celulaLogo.AddElement(logo);
                            }
                        }
                        conn.desconectar();
                    }
                    catch (Exception)
                    {
                        // Se der erro ao carregar o logo, continua sem ele
                        conn.desconectar();
                    }
                    

                    // The logo cell is added whether or not an image went into it, keeping the
                    // two-column row complete so the data cell lands in the second column.
                    tabelaCabecalho.AddCell(celulaLogo);

                    PdfPCell celulaDados = new PdfPCell();
                    celulaDados.Border = 0;
                    celulaDados.HorizontalAlignment = Element.ALIGN_CENTER;
                    celulaDados.VerticalAlignment = Element.ALIGN_MIDDLE;

                    Paragraph pEmpresa = new Paragraph(empresa, FontFactory.GetFont("Helvetica-Bold", 14));
                    pEmpresa.Alignment = Element.ALIGN_LEFT;
                    celulaDados.AddElement(pEmpresa);

                    if (!string.IsNullOrEmpty(cnpjEmpresa))
                    {
                        Paragraph pCnpj = new Paragraph("CNPJ: " + cnpjEmpresa, fonteNormal);
                        pCnpj.Alignment = Element.ALIGN_LEFT;
                        celulaDados.AddElement(pCnpj);
                    }

                    // Printed even when address and city are both empty, which leaves a lone " - "
                    // under the company name.
                    Paragraph pEndBairro = new Paragraph(enderecoEmp + " - " + cidadeEmp, fonteNormal);
                    pEndBairro.Alignment = Element.ALIGN_LEFT;
                    celulaDados.AddElement(pEndBairro);

                    if (!string.IsNullOrEmpty(telefoneEmpresa))
                    {
                        Paragraph pTel = new Paragraph("Tel: " + telefoneEmpresa, fonteNormal);
                        pTel.Alignment = Element.ALIGN_LEFT;
                        celulaDados.AddElement(pTel);
                    }

                    tabelaCabecalho.AddCell(celulaDados);
                    doc.Add(tabelaCabecalho);

                    // Espaço
                    doc.Add(new Paragraph(" "));

                    // Informações do cliente
                    PdfPTable tabelaCliente = new PdfPTable(2);
                    tabelaCliente.WidthPercentage = 100;
                    // Client data takes 60% of the width and sale data 40%. Both cells keep their
                    // default borders, unlike the header cells.
                    tabelaCliente.SetWidths(new float[] { 60f, 40f });

                    PdfPCell celulaClienteInfo = new PdfPCell();
                    celulaClienteInfo.Padding = 5;

                    celulaClienteInfo.AddElement(new Paragraph("DADOS DO CLIENTE", fonteBold));
                    // The name prints even when empty; address, neighbourhood, city and mobile
                    // each print only when present.
                    celulaClienteInfo.AddElement(new Paragraph("Nome: " + nomeCompleto, fonteNormal));
                    if (!string.IsNullOrEmpty(enderecoCliente))
                        celulaClienteInfo.AddElement(new Paragraph("Endereço: " + enderecoCliente, fonteNormal));
                    if (!string.IsNullOrEmpty(bairroCliente))
                        celulaClienteInfo.AddElement(new Paragraph("Bairro: " + bairroCliente, fonteNormal));
                    if (!string.IsNullOrEmpty(cidadeCliente))
                        celulaClienteInfo.AddElement(new Paragraph("Cidade: " + cidadeCliente, fonteNormal));
                    if (!string.IsNullOrEmpty(celularCliente))
                        celulaClienteInfo.AddElement(new Paragraph("Celular: " + celularCliente, fonteNormal));

                    PdfPCell celulaPedidoInfo = new PdfPCell();
                    celulaPedidoInfo.Padding = 5;

                    celulaPedidoInfo.AddElement(new Paragraph("DADOS DA VENDA", fonteBold));
                    celulaPedidoInfo.AddElement(new Paragraph("Terminal: " + terminal, fonteNormal));
                    // Shows the full date and time text, while the stub above shows only the first
                    // ten characters.
                    celulaPedidoInfo.AddElement(new Paragraph("Data: " + dataMovimento, fonteNormal));
                    celulaPedidoInfo.AddElement(new Paragraph("Pedido: " + codigoVenda, fonteNormal));
                    celulaPedidoInfo.AddElement(new Paragraph("Usuário: " + usuario, fonteNormal));
                    if (!string.IsNullOrEmpty(nomeVendedor))
                        celulaPedidoInfo.AddElement(new Paragraph("Vendedor: " + nomeVendedor, fonteNormal));

                    tabelaCliente.AddCell(celulaClienteInfo);
                    tabelaCliente.AddCell(celulaPedidoInfo);
                    doc.Add(tabelaCliente);

                    doc.Add(new Paragraph(" "));

                    // Produtos
                    PdfPTable tabelaProdutos = new PdfPTable(6);
                    tabelaProdutos.WidthPercentage = 100;
                    // Relative widths of the six columns, matching the six headers below. A row
                    // must add exactly six cells, or the table shifts columns.
                    tabelaProdutos.SetWidths(new float[] { 8f, 40f, 8f, 12f, 10f, 12f });

                    // Cabeçalho da tabela
                    string[] cabecalhos = { "Cód", "Produto", "Un", "Vl. Unit", "Qtd", "Total" };
                    foreach (string cab in cabecalhos)
                    {
                        // Header cells are centred on a light grey background, RGB 240,240,240,
                        // with 5 points of padding.
                        PdfPCell cel = new PdfPCell(new Phrase(cab, fonteBold));
                        cel.HorizontalAlignment = Element.ALIGN_CENTER;
                        cel.BackgroundColor = new BaseColor(240, 240, 240);
                        cel.Padding = 5;
                        tabelaProdutos.AddCell(cel);
                    }

                    // Linhas dos produtos
                    for (int i = 0; i < listaProdutos.Count; i++)
                    {
                        // One extra lookup per product to get its unit; it is not part of
                        // buscaProdutos.
                        string unidade = campo.buscaCampoTabela("Unidade", "Produto", listaProdutos[i].codigoProduto);

                        // Adiciona as células do produto
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase(listaProdutos[i].codigoProduto, fonteNormal)) { HorizontalAlignment = Element.ALIGN_CENTER, Padding = 5 });
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase(listaProdutos[i].nomeProduto, fonteNormal)) { Padding = 5 });
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase(unidade, fonteNormal)) { HorizontalAlignment = Element.ALIGN_CENTER, Padding = 5 });
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase("R$ " + listaProdutos[i].precoUnitario, fonteNormal)) { HorizontalAlignment = Element.ALIGN_RIGHT, Padding = 5 });
                        // quantidade keeps the "N3" format from buscaProdutos, for example
                        // "1,000", and is centred.
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase(listaProdutos[i].quantidade, fonteNormal)) { HorizontalAlignment = Element.ALIGN_CENTER, Padding = 5 });
                        tabelaProdutos.AddCell(new PdfPCell(new Phrase("R$ " + listaProdutos[i].precoTotal, fonteNormal)) { HorizontalAlignment = Element.ALIGN_RIGHT, Padding = 5 });
                    }

                    doc.Add(tabelaProdutos);
                    doc.Add(new Paragraph(" "));

                    // Totais e Observações
                    PdfPTable tabelaTotais = new PdfPTable(2);
                    tabelaTotais.WidthPercentage = 100;
                    tabelaTotais.SetWidths(new float[] { 60f, 40f });

                    PdfPCell celulaObservacao = new PdfPCell();
                    celulaObservacao.Padding = 5;
                    celulaObservacao.AddElement(new Paragraph("Observações:", fonteBold));
                    if (!string.IsNullOrEmpty(observacao))
                    {
                        celulaObservacao.AddElement(new Paragraph(observacao, fonteNormal));
                    }
                    // A fixed 60-point height. Long notes beyond that are cut off in the cell.
                    celulaObservacao.FixedHeight = 60;

                    PdfPCell celulaTotais = new PdfPCell();
                    celulaTotais.Padding = 5;

                    // Totals print the stored values only. The payment-sum substitution of the
                    // thermal receipt is not applied in the PDF.
                    celulaTotais.AddElement(new Paragraph("Subtotal: R$ " + subTotal.ToString("N2"), fonteNormal));

                    if (acrescimo > 0)
                    {
                        celulaTotais.AddElement(new Paragraph("Acréscimo: R$ " + acrescimo.ToString("N2"), fonteNormal));
                    }
                    else
                    {
                        celulaTotais.AddElement(new Paragraph("Desconto: R$ " + desconto.ToString("N2"), fonteNormal));
                    }

                    celulaTotais.AddElement(new Paragraph(" ", fonteNormal));
                    celulaTotais.AddElement(new Paragraph("TOTAL: R$ " + totalVenda.ToString("N2"), FontFactory.GetFont("Helvetica-Bold", 12)));

                    tabelaTotais.AddCell(celulaObservacao);
                    tabelaTotais.AddCell(celulaTotais);
                    doc.Add(tabelaTotais);

                    doc.Add(new Paragraph(" "));

                    // Forma de pagamento
                    if (listaPagamento != null && listaPagamento.Count > 0)
                    {
                        // A sale with no ContaReceber rows gets no payment section at all, neither
                        // heading nor table.
                        doc.Add(new Paragraph("FORMA DE PAGAMENTO", fonteBold));
                        doc.Add(new Paragraph(" "));

                        PdfPTable tabelaPagamento = new PdfPTable(3);
                        tabelaPagamento.WidthPercentage = 100;
                        tabelaPagamento.SetWidths(new float[] { 33f, 33f, 34f });

                        // Cabeçalho dos pagamentos
                        string[] cabecalhoPagamento = { "Parcela", "Vencimento", "Valor" };
                        foreach (string cab in cabecalhoPagamento)
                        {
                            PdfPCell cel = new PdfPCell(new Phrase(cab, fonteBold));
                            cel.HorizontalAlignment = Element.ALIGN_CENTER;
                            cel.BackgroundColor = new BaseColor(240, 240, 240);
                            cel.Padding = 5;
                            tabelaPagamento.AddCell(cel);
                        }

                        // Linhas dos pagamentos
                        for (int i = 0; i < listaPagamento.Count; i++)
                        {
                            string tipoPag = "";
                            // Codes without a case, TKT among them, print as their raw code
                            // through the default branch.
                            switch (listaPagamento[i].tipoPagamento)
                            {
                                case "DIN": tipoPag = "Dinheiro"; break;
                                case "CRD": tipoPag = "Crediário"; break;
                                case "CRC": tipoPag = "Cartão"; break;
                                case "PIX": tipoPag = "PIX"; break;
                                case "CHV": tipoPag = "Cheque à Vista"; break;
                                case "CHP": tipoPag = "Cheque à Prazo"; break;
                                default: tipoPag = listaPagamento[i].tipoPagamento; break;
                            }

                            // The installment label is the row position over the row count, for
                            // example "2/3". This counts all payment rows, not only installments.
                            tabelaPagamento.AddCell(new PdfPCell(new Phrase((i + 1).ToString() + "/" + listaPagamento.Count.ToString(), fonteNormal)) { HorizontalAlignment = Element.ALIGN_CENTER, Padding = 5 });
                            // dataVencimento is the dd/mm/yyyy text from SQL and is empty for
                            // payments stored without a due date.
                            tabelaPagamento.AddCell(new PdfPCell(new Phrase(listaPagamento[i].dataVencimento, fonteNormal)) { HorizontalAlignment = Element.ALIGN_CENTER, Padding = 5 });
                            tabelaPagamento.AddCell(new PdfPCell(new Phrase("R$ " + listaPagamento[i].valorPago, fonteNormal)) { HorizontalAlignment = Element.ALIGN_RIGHT, Padding = 5 });
                        }

                        doc.Add(tabelaPagamento);
                        doc.Add(new Paragraph("\n"));
                    }

                    // Assinatura apenas para crediário
                    if (utilizouCrediario)
                    {
                        // One borderless full-width cell holds the declaration, a signature line,
                        // and the client's code, name and CPF/CNPJ when present.
                        PdfPTable tabelaAssinatura = new PdfPTable(1);
                        tabelaAssinatura.WidthPercentage = 100;
                        PdfPCell celulaAss = new PdfPCell();
                        celulaAss.Border = 0;
                        celulaAss.AddElement(new Paragraph("Declaro que recebi as mercadorias/serviços descritos neste documento.", fonteSmall));
                        celulaAss.AddElement(new Paragraph("\n"));
                        celulaAss.AddElement(new Paragraph("_________________________________________________", fonteNormal));
                        celulaAss.AddElement(new Paragraph("Assinatura do Cliente", fonteSmall));
                        celulaAss.AddElement(new Paragraph(clienteConta + " - " + nomeCompleto, fonteSmall));
                        if (!string.IsNullOrEmpty(cpfCliente))
                        {
                            celulaAss.AddElement(new Paragraph("CPF/CNPJ: " + cpfCliente, fonteSmall));
                        }
                        celulaAss.HorizontalAlignment = Element.ALIGN_CENTER;

                        tabelaAssinatura.AddCell(celulaAss);
                        doc.Add(tabelaAssinatura);
                    }

                    // Closing the document finishes the PDF before the FileStream is disposed at
                    // the end of the using.
                    doc.Close();
                }

                // Aguarda um pouco para garantir que o arquivo foi completamente escrito
                System.Threading.Thread.Sleep(100);

                // Abrir o PDF
                try
                {
                    // The inner catch keeps a viewer launch failure from reaching the outer catch.
                    // The written file stays on disk either way.
                    Process.Start(caminhoPDF);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Prints one event ticket for each unit sold of every product marked ImprimirFicha = 'S'.
        /// Returns "OK" or the exception message.
        /// </summary>
        public string impressaoFichaACBR(string codigoVenda, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                // Only CORTA_PAPEL is read. Tickets add no trailing blank lines and have no
                // preview; each is printed directly.
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string tipoPagamento = "";

                conn.desconectar();
                // Payment types are read straight from ContaReceber rather than through
                // buscaPagamentoVenda, so listaPagamento is neither used nor changed by tickets.
                string buscaTipoPagamento = "select TipoPagamento from ContaReceber where CodVendaC = @codigo";
                SqlCommand cmdBusca = new SqlCommand(buscaTipoPagamento, conn.conectar());
                cmdBusca.Parameters.AddWithValue("@codigo", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBusca = cmdBusca.ExecuteReader();
                // With several payment rows, the last one read sets the payment label printed on
                // every ticket.
                if (dtrBusca.HasRows)
                {
                    while (dtrBusca.Read())
                    {
                        tipoPagamento = dtrBusca["TipoPagamento"].ToString();
                    }
                }
                conn.desconectar();

                string empresa = "";
                string cnpjEmpresa = "";
                string telefoneEmpresa = "";
                conn.desconectar();
                string buscaEmpresa = "select Fantasia, Telefone, CNPJ from Empresa where Codigo = @codigo";
                SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                if (dtrBuscaEmpresa.HasRows)
                {
                    while (dtrBuscaEmpresa.Read())
                    {
                        empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                        cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                        telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                    }
                }
                conn.desconectar();

                // Converte o tipo de pagamento
                if (tipoPagamento == "DIN") tipoPagamento = "Dinheiro";
                else if (tipoPagamento == "CHV") tipoPagamento = "Cheque a Vista";
                else if (tipoPagamento == "CHP") tipoPagamento = "Cheque a Prazo";
                else if (tipoPagamento == "CRC") tipoPagamento = "Cartão de Crédito / Débito";
                else if (tipoPagamento == "CRD") tipoPagamento = "Crediário";
                else if (tipoPagamento == "PIX") tipoPagamento = "PIX";

                // Pega os produtos da venda que podem gerar ficha
                List<produtoFicha> produtosFicha = new List<produtoFicha>();
                // Numbers tickets 1, 2, 3… across all products of the sale, so codes run
                // "venda-1", "venda-2" and so on.
                int contadorVias = 1; // CONTADOR É CRIADO POR VENDA

                conn.desconectar();
                // Agora trazendo NomeProduto, PrecoVenda, e a Quantidade vendida
                string buscaProdutos = "select NomeProduto, PrecoVenda, Quantidade from VendaD d join Produto prd on prd.Codigo = d.CodProduto where d.CodigoVendaC = @codigo and prd.ImprimirFicha = 'S'";
                SqlCommand cmdBuscaProdutos = new SqlCommand(buscaProdutos, conn.conectar());
                cmdBuscaProdutos.Parameters.AddWithValue("@codigo", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBuscaProdutos = cmdBuscaProdutos.ExecuteReader();
                if (dtrBuscaProdutos.HasRows)
                {
                    while (dtrBuscaProdutos.Read())
                    {
                        produtoFicha prodFicha = new produtoFicha();
                        prodFicha.NomeProduto = dtrBuscaProdutos["NomeProduto"].ToString();
                        // Convert.ToDecimal on the culture string of the value reads it back
                        // exactly in the same culture.
                        prodFicha.PrecoVenda = Convert.ToDecimal(dtrBuscaProdutos["PrecoVenda"].ToString());
                        prodFicha.Quantidade = Convert.ToDecimal(dtrBuscaProdutos["Quantidade"].ToString());
                        produtosFicha.Add(prodFicha);
                    }
                }
                conn.desconectar();

                if (produtosFicha.Count > 0)
                {
                    for (int i = 0; i < produtosFicha.Count; i++)
                    {
                        // Aqui usamos for aninhado apenas para repetir o comando(impressão de ficha) várias vezes.
                        // A quantidade de vezes será pela quantidade de produtos vendidos.
                        for (int j = 0; j < produtosFicha[i].Quantidade; j++)
                        {
                            // Monta a ficha para esse produto
                            string textoImprimir = "";
                            // The inner loop compares an int with the decimal quantity, so
                            // fractions round up: 2,5 prints three tickets, 0,5 prints one and 0
                            // prints none.
                            textoImprimir += "----------------------------------------------\n";
                            textoImprimir = textoImprimir + "</ce></n>" + empresa + "</N>\n";
                            textoImprimir = textoImprimir + "</ce>CNPJ: " + cnpjEmpresa + "</N>\n";
                            textoImprimir += "----------------------------------------------\n";

                            textoImprimir += "</ce><a><n><e><c>FICHA</N></e></c></a>\n\n";

                            // ToUpper uses the current culture, so "água" prints as "ÁGUA".
                            textoImprimir = textoImprimir + "</ce><a><n><e><c>" + produtosFicha[i].NomeProduto.ToUpper() + "</N></e></c></a>\n";
                            decimal valorProduto = produtosFicha[i].PrecoVenda;
                            textoImprimir = textoImprimir + "</ce><n>R$ " + valorProduto.ToString("N2") + "</N>\n\n";

                            // Shows the label mapped from the last payment code, for example
                            // "Cartão de Crédito / Débito" for CRC. An unmapped code such as TKT
                            // prints raw, and a sale without payments prints an empty line.
                            textoImprimir = textoImprimir + "</ce>" + tipoPagamento + "</N>\n";
                            // The time on each ticket is taken at printing, in the pattern
                            // dd/MM/yyyy - HH:mm, not from the sale record.
                            textoImprimir = textoImprimir + "</ce>" + DateTime.Now.ToString("dd/MM/yyyy - HH:mm") + "</N>\n";

                            textoImprimir += "----------------------------------------------\n";

                            // Rodapé
                            textoImprimir += "</ce>CUPOM VÁLIDO SOMENTE</N>\n";
                            textoImprimir += "</ce>PARA ESSE EVENTO</N>\n";
                            // Sale code plus running counter: sale 1500 with three tickets gives
                            // 1500-1, 1500-2 and 1500-3.
                            textoImprimir = textoImprimir + "</ce><n> CÓDIGO: " + codigoVenda + "-" + contadorVias.ToString() + "</N>\n";
                            textoImprimir += "</linha_simples>\n";
                            textoImprimir += "Proibido venda de bebidas alcoólicas\n";
                            textoImprimir += "para menores de 18 anos\n";

                            // Enviando para impressão
                            posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                            // The counter advances after each print and carries over from one
                            // product to the next, so numbers stay unique within the sale.
                            contadorVias++;
                            if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                        }
                    }
                }

                // Also returned when no product is flagged, in which case nothing was printed.
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        // Classe que guarda os dados do produto da ficha
        public class produtoFicha
        {
            public string NomeProduto { get; set; }
            /// <summary>
            /// Decimal price printed with "N2" on every ticket of the product.
            /// </summary>
            public decimal PrecoVenda { get; set; }
            /// <summary>
            /// Decimal quantity that decides how many tickets the product gets.
            /// </summary>
            public decimal Quantidade { get; set; }
        }

        /// <summary>
        /// Prints a "CANCELADO" copy of a sale. Returns "OK" or the exception message.
        /// </summary>
        public string impressaoCancelamentoVendaACBR(string codigoVenda, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                listaPagamento.Clear();
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                // Loads the payments whose first row supplies the default client and ticket holder
                // below.
                buscaPagamentoVenda(codigoVenda);
                buscaProdutos(codigoVenda);
                string empresa = "";
                string cnpjEmpresa = "";
                string telefoneEmpresa = "";
                conn.desconectar();
                string buscaEmpresa = "select Fantasia, Telefone, CNPJ from Empresa where Codigo = @codigo";
                SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                if (dtrBuscaEmpresa.HasRows)
                {
                    while (dtrBuscaEmpresa.Read())
                    {
                        empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                        cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                        telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                    }
                }
                conn.desconectar();

                string codigoProduto = "";
                string dataMovimento = "";
                float subTotal = 0;
                float totalVenda = 0;
                float acrescimo = 0;
                float desconto = 0;
                string observacao = "";
                string usuario = "";
                string codEmp = "";
                float troco = 0;
                // pesquisa dados da venda e do produto
                conn.desconectar();
                // Same VendaC query as the sale receipt without the seller and client columns. The
                // client shown here comes only from the payment rows.
                string buscaDados = "select Codigo, Terminal, Usuario, isnull(Troco,0) Troco, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, isnull(SubTotal,0) SubTotal, isnull(Desconto,0) Desconto, isnull(TotalVenda,0) TotalVenda, isnull(Acrescimo,0) Acrescimo, Observacao, CodEmp from VendaC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        subTotal = float.Parse(dtrBuscaDados["SubTotal"].ToString());
                        totalVenda = float.Parse(dtrBuscaDados["TotalVenda"].ToString());
                        acrescimo = float.Parse(dtrBuscaDados["Acrescimo"].ToString());
                        desconto = float.Parse(dtrBuscaDados["Desconto"].ToString());
                        troco = float.Parse(dtrBuscaDados["Troco"].ToString());
                        dataMovimento = dtrBuscaDados["DataHora"].ToString();
                        // The variable named codigoProduto holds the terminal and is printed as
                        // "PDV".
                        codigoProduto = dtrBuscaDados["Terminal"].ToString();
                        observacao = dtrBuscaDados["Observacao"].ToString();
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        codEmp = dtrBuscaDados["CodEmp"].ToString();
                    }
                }
                conn.desconectar();

                // codEmp must be numeric. An unknown sale leaves it empty, and int.Parse ends the
                // method with that message before anything prints.
                float percentualAcrescimoVenda = float.Parse(pd.buscaParametroDinamico("PECENTUAL_ACRESCIMO_VENDA_CREDIARIO", int.Parse(codEmp), "PDV", "PERCENTUAL DE ACRÉSCIMO FINANCEIRO QUANDO A VENDA FOR REALIZADA EM CREDIÁRIO. PADRÃO: 0", "0"));
                // se for uma venda só, apresenta a forma de pagamento na venda.
                string tipoPagamento = "";
                if (listaPagamento.Count == 1)
                {
                    tipoPagamento = listaPagamento[0].tipoPagamento;
                    clienteImpressao = listaPagamento[0].nomeCliente;
                }
                if (tipoPagamento == "DIN") tipoPagamento = "Dinheiro";
                else if (tipoPagamento == "CHV") tipoPagamento = "Cheque a Vista";
                else if (tipoPagamento == "CHP") tipoPagamento = "Cheque a Prazo";
                else if (tipoPagamento == "CRC") tipoPagamento = "Cartão";
                else if (tipoPagamento == "CRD") tipoPagamento = "Crediário";
                else if (tipoPagamento == "PIX") tipoPagamento = "PIX";

                // Reads listaPagamento[0] with no count check. A sale with no ContaReceber rows
                // throws here, and the method returns the error without printing.
                string codClienteChange = listaPagamento[0].codCliente;
                string nomeClienteChange = listaPagamento[0].nomeCliente;
                bool utilizouCrediario = false;
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        codClienteChange = listaPagamento[i].codCliente;
                        nomeClienteChange = listaPagamento[i].nomeCliente;
                        utilizouCrediario = true;
                    }
                }

                // TICKET CLIENTE
                string codClienteTicket = listaPagamento[0].codCliente;
                string nomeClienteTicket = listaPagamento[0].nomeCliente;
                bool utilizouTicketDesconto = false;
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "TKT")
                    {
                        conn.desconectar();
                        string buscaCliente = "select CodCliente from TicketC c inner join TicketD d on d.CodTicketC = c.Codigo where d.CodVendaC = @codigo";
                        SqlCommand cmdBuscaCliente = new SqlCommand(buscaCliente, conn.conectar());
                        cmdBuscaCliente.Parameters.AddWithValue("@codigo", codigoVenda);
                        conn.conectar();
                        SqlDataReader dtrBuscaCliente = cmdBuscaCliente.ExecuteReader();
                        if (dtrBuscaCliente.HasRows)
                        {
                            while (dtrBuscaCliente.Read())
                            {
                                codClienteTicket = dtrBuscaCliente["CodCliente"].ToString();
                            }
                        }
                        conn.desconectar();
                        nomeClienteTicket = campo.buscaCampoTabela("Nome", "Cliente", codClienteTicket);
                        // The header name becomes the ticket holder's, as on the sale receipt,
                        // while the address lookup still uses codClienteChange.
                        nomeClienteChange = campo.buscaCampoTabela("Nome", "Cliente", codClienteTicket);
                        utilizouTicketDesconto = true;
                    }
                }

                conn.desconectar();
                // busca dados do cliente
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";

                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                // Looked up by codClienteChange, which is the crediário client or else the first
                // payment's client.
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", codClienteChange);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                    }
                }
                conn.desconectar();

                pagamentoImpressao = "";
                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                // The banner is printed at the top and again at the bottom, so the slip is marked
                // as cancelled at both ends.
                textoImprimir = textoImprimir + "</c><n> CANCELADO CANCELADO CANCELADO CANCELADO</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> CNPJ: " + cnpjEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Telefone: " + telefoneEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV: " + codigoProduto + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Venda: " + codigoVenda + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataMovimento + "</N>\n";
                // Unlike the sale receipt, the header shows only the client name, not the code.
                textoImprimir = textoImprimir + "</c><n> Cliente: " + nomeClienteChange + "</N>\n";
                // Address lines print only for crediário. The sale receipt shows them instead for
                // any client other than code "1".
                if (utilizouCrediario)
                {
                    textoImprimir = textoImprimir + "</c><n> Endereço: " + enderecoCliente + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Bairro: " + bairroCliente + "</N>\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição   Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                    textoImprimir = textoImprimir + "</fn>           " + listaProdutos[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoTotal + "\n";
                }
                // soma pagamentos apenas por seguranrça caso o arquivo do subtotal e ou total venda esteja zerado.
                float somaPagamentos = 0;
                float somaTroco = 0;
                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        somaPagamentos += float.Parse(listaPagamento[i].valorPago);
                        somaTroco += float.Parse(listaPagamento[i].troco);
                    }
                    // Same rule as the sale receipt: the payment sum replaces the totals only when
                    // it is larger and a crediário percentage is set.
                    if (somaPagamentos > totalVenda && percentualAcrescimoVenda > 0)
                    {
                        subTotal = somaPagamentos;
                        totalVenda = somaPagamentos;
                    }
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Pagamentos\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> SubTotal: R$ " + subTotal.ToString("N2") + "\n";
                if (acrescimo > 0)
                {
                    textoImprimir = textoImprimir + "</c><n> Acréscimo: R$ " + acrescimo.ToString("N2") + "\n";
                }
                else
                {
                    textoImprimir = textoImprimir + "</c><n> Desconto: R$ " + desconto.ToString("N2") + "\n";
                }
                textoImprimir = textoImprimir + "</c><n> Total:    R$ " + totalVenda.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "<n> Vencimento     Valor     Troco     Pgto</N>\n";
                // An extra single rule follows the payment heading here, which the sale receipt
                // does not print.
                textoImprimir = textoImprimir + "</linha_simples>\n";
                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        if (listaPagamento[i].tipoPagamento == "DIN")
                        {
                            // In this layout every payment type, cash and card included, starts
                            // with its due date.
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            // Cash rows again show the sale header's Troco, the same value on
                            // every cash row.
                            textoImprimir = textoImprimir + "</fn>      " + troco.ToString("N2");
                            textoImprimir = textoImprimir + "</fn>      DIN\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHV")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHV\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHP")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHP\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRC")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRC\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRD")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRD\n";
                            pagamentoImpressao = "CRD";
                        }
                        if (listaPagamento[i].tipoPagamento == "PIX")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      PIX\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "TKT")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      TKT\n";
                        }
                    }
                }
                // imprime total troco se o pagamento for maior
                if (somaTroco > 0)
                {
                    textoImprimir = textoImprimir + "</c><n> Troco Pagamento R$: " + somaTroco.ToString("N2") + "\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                if (utilizouCrediario)
                {
                    // apresenta assinatura
                    textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                    textoImprimir = textoImprimir + "</c><n> " + nomeCliente + "\n";
                    textoImprimir = textoImprimir + "</c><n> CPF/CNPJ: " + cpfCliente + "\n";
                }
                if (utilizouTicketDesconto)
                {
                    // apresenta assinatura
                    textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                    textoImprimir = textoImprimir + "</c><n> " + codClienteTicket + "-" + nomeClienteTicket + "\n";
                }
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> CANCELADO CANCELADO CANCELADO CANCELADO</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                // There is no preview: the cancellation goes straight to the printer whatever
                // VISUALIZA says, then gets the optional cut.
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Prints a crediário statement for the sale's client. It shows the open balance before the
        /// sale, this sale's value, and the balance after it.
        /// </summary>
        public string impressaoExtratoClienteACBR(string codigoVenda, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string empresa = "";
                string cnpjEmpresa = "";
                string telefoneEmpresa = "";
                conn.desconectar();
                string buscaEmpresa = "select Fantasia, Telefone, CNPJ from Empresa where Codigo = @codigo";
                SqlCommand cmdBuscaEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                cmdBuscaEmpresa.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtrBuscaEmpresa = cmdBuscaEmpresa.ExecuteReader();
                if (dtrBuscaEmpresa.HasRows)
                {
                    while (dtrBuscaEmpresa.Read())
                    {
                        empresa = dtrBuscaEmpresa["Fantasia"].ToString();
                        cnpjEmpresa = dtrBuscaEmpresa["CNPJ"].ToString();
                        telefoneEmpresa = dtrBuscaEmpresa["Telefone"].ToString();
                    }
                }
                conn.desconectar();

                string codigoProduto = "";
                string dataMovimento = "";
                float subTotal = 0;
                float totalVenda = 0;
                float acrescimo = 0;
                float desconto = 0;
                string observacao = "";
                string usuario = "";
                float troco = 0;
                string codEmp = "";
                string codigoCliente = "";
                // pesquisa dados da venda e do produto
                conn.desconectar();
                // The statement covers the sale's own CodCliente. The crediário client stored on
                // ContaReceber plays no part here.
                string buscaDados = "select Codigo, Terminal, Usuario, isnull(Troco,0) Troco, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, isnull(SubTotal,0) SubTotal, isnull(Desconto,0) Desconto, isnull(TotalVenda,0) TotalVenda, isnull(Acrescimo,0) Acrescimo, Observacao, CodEmp, CodCliente from VendaC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        subTotal = float.Parse(dtrBuscaDados["SubTotal"].ToString());
                        totalVenda = float.Parse(dtrBuscaDados["TotalVenda"].ToString());
                        acrescimo = float.Parse(dtrBuscaDados["Acrescimo"].ToString());
                        desconto = float.Parse(dtrBuscaDados["Desconto"].ToString());
                        troco = float.Parse(dtrBuscaDados["Troco"].ToString());
                        dataMovimento = dtrBuscaDados["DataHora"].ToString();
                        codigoProduto = dtrBuscaDados["Terminal"].ToString();
                        observacao = dtrBuscaDados["Observacao"].ToString();
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        codEmp = dtrBuscaDados["CodEmp"].ToString();
                        codigoCliente = dtrBuscaDados["CodCliente"].ToString();
                    }
                }
                conn.desconectar();

                // busca dados do cliente
                conn.desconectar();
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";

                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", codigoCliente);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                    }
                }
                conn.desconectar();

                float saldoAnterior = 0;
                float valorVenda = 0;
                float saldoAtual = 0;
                // busca saldo em aberto do cliente
                conn.desconectar();
                // Open crediário balance: the sum of unpaid CRD rows (no payment date and no paid
                // value) for the client.
                string buscaContaReceber = "select isnull(sum(Valor),0) Valor from ContaReceber where DataPagamento is null and ValorPago is null and CodCliente = @codCliente and TipoPagamento = 'CRD'";
                SqlCommand cmdBuscaContaReceber = new SqlCommand(buscaContaReceber, conn.conectar());
                cmdBuscaContaReceber.Parameters.AddWithValue("@codCliente", codigoCliente);
                conn.conectar();
                SqlDataReader dtrBuscaContaReceber = cmdBuscaContaReceber.ExecuteReader();
                if (dtrBuscaContaReceber.HasRows)
                {
                    while (dtrBuscaContaReceber.Read())
                    {
                        // SUM wrapped in isnull returns one row with 0 when nothing is open, so
                        // the parse always has a number.
                        saldoAnterior = float.Parse(dtrBuscaContaReceber["Valor"].ToString());
                    }
                }
                conn.desconectar();

                // busca valor da venda
                conn.desconectar();
                // This sale's value: the client's crediário (CRD) ContaReceber rows for this sale,
                // whatever their paid state.
                string buscaContaReceber2 = "select isnull(sum(Valor),0) Valor from ContaReceber where CodCliente = @codCliente and CodVendaC = @codVenda and TipoPagamento = 'CRD'";
                SqlCommand cmdBuscaContaReceber2 = new SqlCommand(buscaContaReceber2, conn.conectar());
                cmdBuscaContaReceber2.Parameters.AddWithValue("@codCliente", codigoCliente);
                cmdBuscaContaReceber2.Parameters.AddWithValue("@codVenda", codigoVenda);
                conn.conectar();
                SqlDataReader dtrBuscaContaReceber2 = cmdBuscaContaReceber2.ExecuteReader();
                if (dtrBuscaContaReceber2.HasRows)
                {
                    while (dtrBuscaContaReceber2.Read())
                    {
                        valorVenda = float.Parse(dtrBuscaContaReceber2["Valor"].ToString());
                    }
                }
                conn.desconectar();

                // The sale is removed from the open balance to give the balance before it, then
                // added back. Example: open 300,00 and sale 100,00 give previous 200,00 and
                // current 300,00. So saldoAtual always equals the open sum read above.
                saldoAnterior = saldoAnterior - valorVenda;
                saldoAtual = saldoAnterior + valorVenda;
                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + empresa + "</N>\n";
                // "CNPJ:" and "Telefone:" carry no trailing space in this document, so the value
                // follows the colon directly.
                textoImprimir = textoImprimir + "</c><n> CNPJ:" + cnpjEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV: " + codigoProduto + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Venda: " + codigoVenda + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataMovimento + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Telefone:" + telefoneEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> Cliente: " + nomeCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> CPF/CNPJ: " + cpfCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Endereço: " + enderecoCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Bairro: " + bairroCliente + "</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Saldo Anterior: R$ " + saldoAnterior.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Valor da Compra: R$ " + valorVenda.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Saldo Atual: R$ " + saldoAtual.ToString("N2") + "</N>\n";
                // Two newlines inside the tags leave room above the signature line.
                textoImprimir = textoImprimir + "</c><n>\n\n</N>";
                textoImprimir = textoImprimir + "</c><n>    _______________________       </N>\n";
                textoImprimir = textoImprimir + "</c><n>    " + nomeCliente + "   </N>\n";

                // Neither blank lines nor a preview follow; only the optional cut is sent after
                // the text.
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Prints a consignment (condicional) slip. quantidadeItens is printed as given by the
        /// caller. Errors are shown in a message box instead of being returned.
        /// </summary>
        public void impressaoCondicional(string codigoCondicional, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, string quantidadeItens)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");

                // Items are loaded before the header query into a list cleared just above, because
                // buscaProdutosCondicional only appends.
                buscaProdutosCondicional(codigoCondicional);
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                string cliente = "";
                float totalCondicional = 0;
                string dataMovimento = "";
                string observacao = "";
                string usuario = "";
                string statusCondicional = "";

                conn.desconectar();
                // DataMovimento is converted with style 103 only, so the line labelled "Data Hora"
                // shows just dd/mm/yyyy.
                string buscaDados = "select Codigo, Status, Usuario, CONVERT(VARCHAR(10), DataMovimento, 103) DataMovimento, isnull(TotalCondicional,0) TotalCondicional, CodCliente, Observacao from CondicionalC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoCondicional);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        totalCondicional = float.Parse(dtrBuscaDados["TotalCondicional"].ToString());
                        dataMovimento = dtrBuscaDados["DataMovimento"].ToString();
                        cliente = dtrBuscaDados["CodCliente"].ToString();
                        observacao = dtrBuscaDados["Observacao"].ToString();
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        // Column names in SqlDataReader are matched without regard to case, so
                        // "status" reads the Status column.
                        statusCondicional = dtrBuscaDados["status"].ToString();
                    }
                }
                conn.desconectar();

                conn.desconectar();

                // busca dados do cliente
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";
                string telefoneCliente = "";
                string celularCliente = "";

                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade, Telefone, Celular from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                // CodCliente from CondicionalC selects the client. With no match every client
                // field prints empty, with its label.
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", cliente);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                        telefoneCliente = dtrBuscaDadosCliente["Telefone"].ToString();
                        celularCliente = dtrBuscaDadosCliente["Celular"].ToString();
                    }
                }
                conn.desconectar();
                pagamentoImpressao = "";

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n>               CONDICIONAL</N>\n";
                textoImprimir = textoImprimir + "</c><n> Código: " + codigoCondicional + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Status: " + statusCondicional + "</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                // The company line is the global parametros.empresa string, not a row from
                // Empresa, so no CNPJ or phone appears.
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataMovimento + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cliente: " + nomeCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Endereço: " + enderecoCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Bairro: " + bairroCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Telefone: " + telefoneCliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Celular: " + celularCliente + "</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição     Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                    // Only one space precedes the quantity here, so the value line sits further
                    // left than on the sale and return slips.
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>      R$ " + listaProdutos[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoTotal + "\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Total Condicional: R$ " + totalCondicional.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // quantidadeItens is printed exactly as the caller passed it and is not checked
                // against the number of loaded items.
                textoImprimir = textoImprimir + "</c><n> Quantidade de Itens: " + quantidadeItens + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                textoImprimir = textoImprimir + "</c><n> " + nomeCliente + "\n\n";

                // Same structure as the sale receipt: an empty observation prints only the thanks
                // line, and otherwise the note comes first.
                if (observacao == "")
                {
                    textoImprimir = textoImprimir + "\n</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                }
                else
                {
                    if (!string.IsNullOrEmpty(observacao)) textoImprimir = textoImprimir + "</c><n> " + observacao + "\n";
                    textoImprimir = textoImprimir + "\n</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                }
                // Uses i <= n, so one more blank line than the configured count is fed.
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }


                if (visualizaVenda == "S")
                {
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else
                {
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }
            }
            catch (Exception ex)
            {
                // The error reaches the user in a message box and the method returns normally, so
                // callers cannot detect a failed print.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints a withdrawal slip from values typed by the caller. Date and time are taken from
        /// the local clock at printing, not from any stored record.
        /// </summary>
        public void impressaoRetirada(string terminal, string valorRetirada, string motivo, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                listaProdutos.Clear();
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> RETIRADA (SANGRIA)</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV : " + terminal + "</N>\n";
                // The user shown is parametros.usuario, not a value stored with the withdrawal.
                textoImprimir = textoImprimir + "</c><n> Usuário: " + parametros.usuario + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Retirada: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " </N>\n";
                // valorRetirada is printed as the caller's string, with no formatting and no
                // currency prefix.
                textoImprimir = textoImprimir + "</c><n> Valor Retirada: " + valorRetirada + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Motivo: " + motivo + " </N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Ass:____________________________________</N>\n";
                // The loop runs while i <= n, which gives n + 1 blank lines: LINHASFINALIMPRESSAO
                // = 3 adds four.
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                // No preview branch: VISUALIZA is not read by this method, so the slip always
                // prints.
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Prints the cash register report from totals already computed by the caller as strings.
        /// Only the header and the optional breakdowns are read here. Each discrimina* flag must be
        /// exactly "S" to print its section.
        /// </summary>
        public void impressaoCaixa(string codigoCaixaC, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, string vendaDIN, string vendaCHV, string vendaCHP, string vendaCRC, string vendaCRD, string vendaPIX, string totalVendas, string trocoInicial, string valorRetiradas, string valorAcrescimos, string valorDevolucoes, string valorRealCaixa, string discriminaSangria, string discriminaAcrescimo, string discriminaCartao, string discriminaPIX, string discriminaCrediario, string recebimentoDIN, string recebimentoCHV, string recebimentoCHP, string recebimentoCRC, string recebimentoPIX, string totalRecebimentos)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");

                string terminal = "";
                string dataAbertura = "";
                string dataFechamento = "";
                string codEmp = "";

                // Captura dados de terminal e movimento
                conn.desconectar();
                // Reads only the register header; every total is passed in by the caller as a
                // ready string.
                string sqlInfo = "SELECT CodEmp, Terminal, CONVERT(VARCHAR(10), DataHoraAbertura, 103) + ' '  + convert(VARCHAR(8), DataHoraAbertura, 14) as DataHoraAbertura, CONVERT(VARCHAR(10), DataHoraFechamento, 103) + ' '  + convert(VARCHAR(8), DataHoraFechamento, 14) as DataHoraFechamento from CaixaC where Codigo = @codigo";
                SqlCommand cmdInfo = new SqlCommand(sqlInfo, conn.conectar());
                cmdInfo.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrInfo = cmdInfo.ExecuteReader();
                if (dtrInfo.HasRows)
                {
                    while (dtrInfo.Read())
                    {
                        terminal = dtrInfo["Terminal"].ToString();
                        dataAbertura = dtrInfo["DataHoraAbertura"].ToString();
                        dataFechamento = dtrInfo["DataHoraFechamento"].ToString();
                        // codEmp must be numeric, because it is parsed as int for the per-company
                        // product list setting near the end.
                        codEmp = dtrInfo["CodEmp"].ToString();
                    }
                }
                conn.desconectar();

                // Cabeçalho da impressão
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> IMPRESSÃO DO CAIXA</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Terminal/PDV : " + terminal + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário Impressão: " + parametros.usuario + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Abertura: " + dataAbertura + " </N>\n";

                // A still-open register has a null closing time. The CONVERT concatenation then
                // yields NULL, which reads as "", and the line is left out.
                if (dataFechamento != "")
                {
                    textoImprimir = textoImprimir + "</c><n> Data Fechamento: " + dataFechamento + " </N>\n";
                }

                // Vendas
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Vendas</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                // Values print as given. The label padding lines them up only when the strings
                // have similar lengths.
                textoImprimir = textoImprimir + "</c><n> Dinheiro :             " + vendaDIN + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Chque a Vista :        " + vendaCHV + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Chque a Prazo :        " + vendaCHP + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cartão :               " + vendaCRC + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Crediário :            " + vendaCRD + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PIX :                  " + vendaPIX + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Total Vendas :         " + totalVendas + "</N>\n";

                // Recebimentos
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Recebimentos</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Dinheiro :             " + recebimentoDIN + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Chque a Vista :        " + recebimentoCHV + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Chque a Prazo :        " + recebimentoCHP + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cartão :               " + recebimentoCRC + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PIX :                  " + recebimentoPIX + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Total Recebimentos :   " + totalRecebimentos + "</N>\n";

                // Resumo do caixa
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Resumo</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                // The opening change, withdrawals and surcharges print twice, once under Resumo
                // and again under Totais.
                textoImprimir = textoImprimir + "</c><n> Troco Inicial :        " + trocoInicial + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Retiradas :            " + valorRetiradas + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Acréscimos :           " + valorAcrescimos + "</N>\n";

                // Totais
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Totais</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Troco Inicial :        " + trocoInicial + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Retiradas :            " + valorRetiradas + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Acréscimos :           " + valorAcrescimos + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Devoluções :           " + valorDevolucoes + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Valor em Caixa :       " + valorRealCaixa + "</N>\n";

                // Discriminação das retiradas
                if (discriminaSangria == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Discriminação das Retiradas:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    // Withdrawals are listed one per CaixaD row as amount and NomeCli, with no
                    // grouping by name.
                    string sqlRetiradas = "SELECT DIN, NomeCli from CaixaD where CodCaixaC = @codigo and Tipo = 'RETIRADA'";
                    SqlCommand cmdRetiradas = new SqlCommand(sqlRetiradas, conn.conectar());
                    cmdRetiradas.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrRetiradas = cmdRetiradas.ExecuteReader();
                    if (dtrRetiradas.HasRows)
                    {
                        while (dtrRetiradas.Read())
                        {
                            // A null DIN on a RETIRADA row reads as "" and float.Parse throws,
                            // ending the report in the message box.
                            float valor = float.Parse(dtrRetiradas["DIN"].ToString());
                            string nomeCliente = dtrRetiradas["NomeCli"].ToString();
                            textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Discriminação dos acréscimos
                if (discriminaAcrescimo == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Discriminação dos Acréscimos:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    string sqlAcrescimos = "SELECT DIN, NomeCli from CaixaD where CodCaixaC = @codigo and Tipo = 'ACRESCIMO'";
                    SqlCommand cmdAcrescimos = new SqlCommand(sqlAcrescimos, conn.conectar());
                    cmdAcrescimos.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrAcrescimos = cmdAcrescimos.ExecuteReader();
                    if (dtrAcrescimos.HasRows)
                    {
                        while (dtrAcrescimos.Read())
                        {
                            float valor = float.Parse(dtrAcrescimos["DIN"].ToString());
                            string nomeCliente = dtrAcrescimos["NomeCli"].ToString();
                            textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Discriminação do cartão
                if (discriminaCartao == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Discriminação dos Cartões:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    // Card and PIX entries are grouped by client name, so repeated payments by one
                    // client print as one summed line.
                    string sqlCartao = "select nomeCli, sum(CRC) CRC from CaixaD where CRC > 0 and CodCaixaC = @codigo group by nomecli";
                    SqlCommand cmdCartao = new SqlCommand(sqlCartao, conn.conectar());
                    cmdCartao.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrCartao = cmdCartao.ExecuteReader();
                    if (dtrCartao.HasRows)
                    {
                        while (dtrCartao.Read())
                        {
                            float valor = float.Parse(dtrCartao["CRC"].ToString());
                            string nomeCliente = dtrCartao["NomeCli"].ToString();
                            textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Discriminação do PIX
                if (discriminaPIX == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Discriminação dos PIX:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    string sqlPix = "select nomeCli, sum(PIX) PIX from CaixaD where PIX > 0 and CodCaixaC = @codigo group by nomecli";
                    SqlCommand cmdPix = new SqlCommand(sqlPix, conn.conectar());
                    cmdPix.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrPix = cmdPix.ExecuteReader();
                    if (dtrPix.HasRows)
                    {
                        while (dtrPix.Read())
                        {
                            float valor = float.Parse(dtrPix["PIX"].ToString());
                            string nomeCliente = dtrPix["NomeCli"].ToString();
                            textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Discriminação do crediário
                if (discriminaCrediario == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Discriminação do Crediário:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    // Crediário entries are listed one per sale row with a non-null CRD, not
                    // grouped by client like card and PIX.
                    string sqlCred = "SELECT CRD, NomeCli from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA' and CRD is not null";
                    SqlCommand cmdCred = new SqlCommand(sqlCred, conn.conectar());
                    cmdCred.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrCred = cmdCred.ExecuteReader();
                    if (dtrCred.HasRows)
                    {
                        while (dtrCred.Read())
                        {
                            float valor = float.Parse(dtrCred["CRD"].ToString());
                            string nomeCliente = dtrCred["NomeCli"].ToString();
                            // Crediário names are cut to 25 characters to keep each line on the
                            // slip. Other breakdowns are not cut.
                            if (nomeCliente.Length > 25) nomeCliente = nomeCliente.Substring(0, 25);
                            textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Produtos vendidos no caixa
                string imprimeProdutovendido = pd.buscaParametroDinamico("IMPRIME_PRODUTO_VENDIDO_CAIXA", int.Parse(codEmp), "CAIXA", "IMPRIME QUANTIDADE DE PRODUTOS QUE FORAM VENDIDOS NO CAIXA. S = SIM, N = NÃO. PADRÃO = N", "N");
                if (imprimeProdutovendido == "S")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Produtos Vendidos por Quantidade:</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    conn.desconectar();
                    // Product quantities for the register are summed over every sale linked
                    // through CaixaD.CodVenda, grouped by product and sorted by name.
                    string sqlProdutos = "select CodProduto, NomeProduto, sum(isnull(Quantidade,0)) Quantidade from CaixaC cx join CaixaD cxd on cxd.CodCaixaC = cx.Codigo join VendaD d on d.CodigoVendaC = cxd.CodVenda where cx.Codigo = @codigo group by CodProduto, NomeProduto order by NomeProduto";
                    SqlCommand cmdProdutos = new SqlCommand(sqlProdutos, conn.conectar());
                    cmdProdutos.Parameters.AddWithValue("@codigo", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dtrProdutos = cmdProdutos.ExecuteReader();
                    if (dtrProdutos.HasRows)
                    {
                        while (dtrProdutos.Read())
                        {
                            // Quantities print with two decimals before the product name, for
                            // example "3,00 - ARROZ".
                            float quantidade = float.Parse(dtrProdutos["Quantidade"].ToString());
                            textoImprimir = textoImprimir + "</c><n> " + quantidade.ToString("N2") + " - " + dtrProdutos["NomeProduto"].ToString() + "</N>\n";
                        }
                    }
                    conn.desconectar();
                }

                // Linhas para espaço final
                textoImprimir = textoImprimir + "\n";
                textoImprimir = textoImprimir + "</c><n>       _____________________________     </N>\n";
                textoImprimir = textoImprimir + "</c><n>                " + parametros.usuario + "</N>\n";
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                if (visualizaVenda == "S")
                {
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else
                {
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints the blind-close report: for each payment type it shows what the operator typed,
        /// what the system computed, and the difference (typed minus computed).
        /// </summary>
        public void impressaoCaixaCego(string codigoCaixaC, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, string terminal)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                // The shared command is reused with one @codigo parameter for all the sum queries
                // below. Each query only changes CommandText.
                comando.Connection = conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codigo", codigoCaixaC);

                // Each sum below repeats one pattern: desconectar, conectar, set CommandText,
                // execute, call Read once, parse Valor, desconectar.
                conn.desconectar(); conn.conectar();
                // Each CASE returns 0 when the sum is null or zero. The later VENDA/RECEBIMENTO
                // queries have no branch for a negative sum, so a negative sum gives NULL, "" and
                // then a float.Parse failure.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'ABERTURA'";
                // An aggregate without GROUP BY always returns exactly one row, so Read is called
                // once without checking.
                SqlDataReader dtrAbertura = comando.ExecuteReader(); dtrAbertura.Read();
                // trocoInicial is the opening cash taken from ABERTURA rows.
                float trocoInicial = float.Parse(dtrAbertura["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                // From here the same CASE is applied to VENDA rows column by column: DIN, CRD,
                // CHV, CHP, CRC, PIX and TKT.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaDIN = comando.ExecuteReader(); dtrVendaDIN.Read();
                float somaDIN = float.Parse(dtrVendaDIN["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CRD) is null then 0 when sum(CRD) > 0 then sum(CRD) when sum(CRD) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaCRD = comando.ExecuteReader(); dtrVendaCRD.Read();
                float somaCRD = float.Parse(dtrVendaCRD["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaCHV = comando.ExecuteReader(); dtrVendaCHV.Read();
                float somaCHV = float.Parse(dtrVendaCHV["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaCHP = comando.ExecuteReader(); dtrVendaCHP.Read();
                float somaCHP = float.Parse(dtrVendaCHP["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaCRC = comando.ExecuteReader(); dtrVendaCRC.Read();
                float somaCRC = float.Parse(dtrVendaCRC["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(PIX) is null then 0 when sum(PIX) > 0 then sum(PIX) when sum(PIX) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaPIX = comando.ExecuteReader(); dtrVendaPIX.Read();
                float somaPIX = float.Parse(dtrVendaPIX["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(TKT) is null then 0 when sum(TKT) > 0 then sum(TKT) when sum(TKT) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'VENDA'";
                SqlDataReader dtrVendaTKT = comando.ExecuteReader(); dtrVendaTKT.Read();
                float somaTKT = float.Parse(dtrVendaTKT["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoDIN = comando.ExecuteReader(); dtrRecebimentoDIN.Read();
                float somaDINRecebimento = float.Parse(dtrRecebimentoDIN["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoCHV = comando.ExecuteReader(); dtrRecebimentoCHV.Read();
                float somaCHVRecebimento = float.Parse(dtrRecebimentoCHV["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoCHP = comando.ExecuteReader(); dtrRecebimentoCHP.Read();
                float somaCHPRecebimento = float.Parse(dtrRecebimentoCHP["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoCRC = comando.ExecuteReader(); dtrRecebimentoCRC.Read();
                float somaCRCRecebimento = float.Parse(dtrRecebimentoCRC["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(PIX) is null then 0 when sum(PIX) > 0 then sum(PIX) when sum(PIX) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoPIX = comando.ExecuteReader(); dtrRecebimentoPIX.Read();
                float somaPIXRecebimento = float.Parse(dtrRecebimentoPIX["Valor"].ToString()); conn.desconectar();

                conn.desconectar(); conn.conectar();
                comando.CommandText = "select case when sum(TKT) is null then 0 when sum(TKT) > 0 then sum(TKT) when sum(TKT) = 0 then 0 end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RECEBIMENTO'";
                SqlDataReader dtrRecebimentoTKT = comando.ExecuteReader(); dtrRecebimentoTKT.Read();
                float somaTKTRecebimento = float.Parse(dtrRecebimentoTKT["Valor"].ToString()); conn.desconectar();

                float somaVendas = somaDIN + somaCRD + somaCHV + somaCHP + somaCRC + somaPIX + somaTKT;
                float somaRecebimentos = somaDINRecebimento + somaCHVRecebimento + somaCHPRecebimento + somaCRCRecebimento + somaPIXRecebimento + somaTKTRecebimento;

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN)end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'RETIRADA'";
                SqlDataReader dtrRetiradas = comando.ExecuteReader(); dtrRetiradas.Read();
                float somaRetiradas = float.Parse(dtrRetiradas["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN)end as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'ACRESCIMO'";
                SqlDataReader dtrAcrescimo = comando.ExecuteReader(); dtrAcrescimo.Read();
                float somaAcrescimo = float.Parse(dtrAcrescimo["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                // Returns use isnull, so a register without DEVOLUCAO rows gives 0.
                comando.CommandText = "select isnull(sum(DIN), 0) as Valor from CaixaD where CodCaixaC = @codigo and Tipo = 'DEVOLUCAO'";
                SqlDataReader dtrDevolucao = comando.ExecuteReader(); dtrDevolucao.Read();
                float somaDevolucao = float.Parse(dtrDevolucao["Valor"].ToString());
                conn.desconectar();

                // Cash expected in the drawer = cash sales + cash receipts + opening change +
                // surcharges − withdrawals − returns. Example: 500 + 50 + 100 + 20 − 80 − 30 =
                // 560.
                float valorRealCaixa = somaDIN + somaDINRecebimento + trocoInicial + somaAcrescimo - somaRetiradas - somaDevolucao;
                float valorRealCaixaDIN = valorRealCaixa;
                // Non-cash expected values add the sales and receipts of the same column: 300 in
                // card sales plus 50 in card receipts give 350.
                float valorRealCHV = somaCHV + somaCHVRecebimento;
                float valorRealCHP = somaCHP + somaCHPRecebimento;
                float valorRealCRC = somaCRC + somaCRCRecebimento;
                // Crediário has no receipts part; only sales count toward its expected value.
                float valorRealCRD = somaCRD;
                float valorRealPIX = somaPIX + somaPIXRecebimento;

                float digitadoDIN = 0;
                float digitadoCHV = 0;
                float digitadoCHP = 0;
                float digitadoCRC = 0;
                float digitadoCRD = 0;
                float digitadoPIX = 0;
                
                conn.desconectar();

                // Typed amounts are stored on the register header. isnull turns missing ones into
                // 0, so an untyped column shows minus its expected value: typed 0 against 350
                // prints −350,00.
                string sqlCaixa = "SELECT isnull(DigitadoDIN,0) DigitadoDIN, isnull(DigitadoCHV,0) DigitadoCHV, isnull(DigitadoCHP,0) DigitadoCHP, isnull(DigitadoCRC,0) DigitadoCRC, isnull(DigitadoCRD,0) DigitadoCRD, isnull(DigitadoPIX,0) DigitadoPIX from CaixaC where Codigo = @codigo";
                SqlCommand cmdCaixa = new SqlCommand(sqlCaixa, conn.conectar());
                cmdCaixa.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrCaixa = cmdCaixa.ExecuteReader();
                if (dtrCaixa.HasRows)
                {
                    while (dtrCaixa.Read())
                    {
                        digitadoDIN = float.Parse(dtrCaixa["DigitadoDIN"].ToString());
                        digitadoCHV = float.Parse(dtrCaixa["DigitadoCHV"].ToString());
                        digitadoCHP = float.Parse(dtrCaixa["DigitadoCHP"].ToString());
                        digitadoCRC = float.Parse(dtrCaixa["DigitadoCRC"].ToString());
                        digitadoCRD = float.Parse(dtrCaixa["DigitadoCRD"].ToString());
                        digitadoPIX = float.Parse(dtrCaixa["DigitadoPIX"].ToString());
                    }
                }
                conn.desconectar();

                // A positive difference means the operator counted more than expected. Example:
                // typed 570, expected 560, prints 10,00.
                float diferencaDIN = digitadoDIN - valorRealCaixaDIN;
                float diferencaCHV = digitadoCHV - valorRealCHV;
                float diferencaCHP = digitadoCHP - valorRealCHP;
                float diferencaCRC = digitadoCRC - valorRealCRC;
                float diferencaCRD = digitadoCRD - valorRealCRD;
                float diferencaPIX = digitadoPIX - valorRealPIX;

                conn.desconectar();
                string dataHoraAbertura = "";
                string dataHoraFechamento = "";
                string sqlBuscaData = "SELECT CONVERT(VARCHAR(10), DataHoraAbertura, 103) + ' '  + convert(VARCHAR(8), DataHoraAbertura, 14) as DataHoraAbertura, CONVERT(VARCHAR(10), DataHoraFechamento, 103) + ' '  + convert(VARCHAR(8), DataHoraFechamento, 14) as DataHoraFechamento from CaixaC where Codigo = @codigo";
                SqlCommand cmdBuscaData = new SqlCommand(sqlBuscaData, conn.conectar());
                cmdBuscaData.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrBuscaData = cmdBuscaData.ExecuteReader();
                if (dtrBuscaData.HasRows)
                {
                    while (dtrBuscaData.Read())
                    {
                        dataHoraFechamento = dtrBuscaData["DataHoraFechamento"].ToString();
                        dataHoraAbertura = dtrBuscaData["DataHoraAbertura"].ToString();
                    }
                }
                conn.desconectar();

                // Cabeçalho da impressão
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> IMPRESSÃO DO CAIXA</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Terminal/PDV : " + terminal + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário Impressão: " + parametros.usuario + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora Abertura: " + dataHoraAbertura + " </N>\n";
                // The closing time prints even when empty, while impressaoCaixa leaves that line
                // out.
                textoImprimir = textoImprimir + "</c><n> Data Hora Fechamento: " + dataHoraFechamento + " </N>\n";

                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Dinheiro</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoDIN.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealCaixaDIN.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaDIN.ToString("N2") + "</N>\n";

                // The cheque and crediário sections can each be hidden per company. The cash, card
                // and PIX sections always print.
                string ocultaChv = pd.buscaParametroDinamico("OCULTA_CHV_CAIXA_CEGO", parametros.CodEmpresa, "CAIXA", "OCULTAR O CAMPO DE CHEQUE A VISTA PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
                // Only exactly "N" shows the section; any other value, not just "S", hides it. The
                // same holds for the CHP and CRD sections below.
                if (ocultaChv == "N")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Cheque a Vista</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoCHV.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealCHV.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaCHV.ToString("N2") + "</N>\n";
                }

                string ocultaChp = pd.buscaParametroDinamico("OCULTA_CHP_CAIXA_CEGO", parametros.CodEmpresa, "CAIXA", "OCULTAR O CAMPO DE CHEQUE A PRAZO PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
                if (ocultaChp == "N")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Cheque a Prazo</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoCHP.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealCHP.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaCHP.ToString("N2") + "</N>\n";
                }

                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Cartão</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoCRC.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealCRC.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaCRC.ToString("N2") + "</N>\n";

                string ocultaCrd = pd.buscaParametroDinamico("OCULTA_CRD_CAIXA_CEGO", parametros.CodEmpresa, "CAIXA", "OCULTAR O CAMPO DE CREDIÁRIO PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
                if (ocultaCrd == "N")
                {
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Crediário</N>\n";
                    textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoCRD.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealCRD.ToString("N2") + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaCRD.ToString("N2") + "</N>\n";
                }
                
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> PIX</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Digitado :             " + digitadoPIX.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Real :                 " + valorRealPIX.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Diferença :            " + diferencaPIX.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                // The withdrawal total prints before its itemised rows, which follow one per
                // CaixaD entry.
                textoImprimir = textoImprimir + "</c><n> Retiradas:             " + somaRetiradas.ToString("N2") + "</N>\n";

                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                conn.desconectar();

                // Discriminação das retiradas
                string sqlRetiradas = "SELECT DIN, NomeCli from CaixaD where CodCaixaC = @codigo and Tipo = 'RETIRADA'";
                SqlCommand cmdRetiradas = new SqlCommand(sqlRetiradas, conn.conectar());
                cmdRetiradas.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrRetiradasD = cmdRetiradas.ExecuteReader();
                if (dtrRetiradasD.HasRows)
                {
                    while (dtrRetiradasD.Read())
                    {
                        float valor = float.Parse(dtrRetiradasD["DIN"].ToString());
                        string nomeCliente = dtrRetiradasD["NomeCli"].ToString();
                        textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                    }
                    // The connection is closed here only when rows were found. The
                    // conn.desconectar before the next query covers the empty case.
                    conn.desconectar();
                }

                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Acréscimos:            " + somaAcrescimo.ToString("N2") + "</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                conn.desconectar();
                // Discriminação dos acréscimos
                string sqlAcrescimos = "SELECT DIN, NomeCli from CaixaD where CodCaixaC = @codigo and Tipo = 'ACRESCIMO'";
                SqlCommand cmdAcrescimos = new SqlCommand(sqlAcrescimos, conn.conectar());
                cmdAcrescimos.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrAcrescimosD = cmdAcrescimos.ExecuteReader();
                if (dtrAcrescimosD.HasRows)
                {
                    while (dtrAcrescimosD.Read())
                    {
                        float valor = float.Parse(dtrAcrescimosD["DIN"].ToString());
                        string nomeCliente = dtrAcrescimosD["NomeCli"].ToString();
                        textoImprimir = textoImprimir + "</c><n> " + valor.ToString("N2") + " - " + nomeCliente + "</N>\n";
                    }
                    conn.desconectar();
                }

                conn.desconectar();
                // Counts the VENDA rows of the register, that is, the sale entries recorded in
                // CaixaD.
                string sqlQuantidadeVendas = "select count(Codigo) Codigo from caixad where Tipo = 'VENDA' and CodCaixaC = @codigo";
                SqlCommand cmdQuantidadeVendas = new SqlCommand(sqlQuantidadeVendas, conn.conectar());
                cmdQuantidadeVendas.Parameters.AddWithValue("@codigo", codigoCaixaC);
                conn.conectar();
                SqlDataReader dtrQuantidadeVendas = cmdQuantidadeVendas.ExecuteReader();
                if (dtrQuantidadeVendas.HasRows)
                {
                    while (dtrQuantidadeVendas.Read())
                    {
                        // COUNT always returns one row, so this block prints exactly once.
                        int quantidadeVendas = int.Parse(dtrQuantidadeVendas["Codigo"].ToString());
                        textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                        textoImprimir = textoImprimir + "</c><n> Qtd Vendas:            " + quantidadeVendas.ToString() + "</N>\n";
                        textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                    }
                }
                conn.desconectar();

                // Linhas para espaço final
                textoImprimir = textoImprimir + "\n";
                textoImprimir = textoImprimir + "</c><n>       _____________________________     </N>\n";
                textoImprimir = textoImprimir + "</c><n>                " + parametros.usuario + "</N>\n";


                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                // No preview: the blind-close report always goes straight to the printer.
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Shows the on-screen receipt for a payment of account entries (baixa) in
        /// frmComprovanteBaixa instead of printing on the thermal printer.
        /// </summary>
        public void impressaoBaixaGrafico(string codigoBaixa)
        {
            // consulta na base
            conn.desconectar();
            float valorBaixa = 0, total = 0, acrescimo = 0, desconto = 0;
            string codCliente = "", nomeCliente = "", titulos = "";
            int codEmp = 0;
            string dataBaixa = "";

            string sql = "select isnull(ValorBaixa,0) ValorBaixa, FormaPagamento, convert(varchar, DataBaixa, 103) as DataBaixa, isnull(Acrescimo,0) Acrescimo, isnull(Desconto,0) Desconto, CodCliente, NomeCliente, CodCliente, Titulos, CodEmp from BaixaReceber where Codigo = @codigo";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigoBaixa);
            conn.conectar();
            // The using block disposes the reader at its end, before desconectar is called.
            using (IDataReader dtr = cmd.ExecuteReader())
            {
                // Read is called without checking for a row. An unknown code makes the field reads
                // throw, and this method has no catch.
                dtr.Read();
                valorBaixa = float.Parse(dtr["ValorBaixa"].ToString());
                acrescimo = float.Parse(dtr["Acrescimo"].ToString());
                desconto = float.Parse(dtr["Desconto"].ToString());
                codCliente = dtr["CodCliente"].ToString();
                nomeCliente = dtr["NomeCliente"].ToString();
                titulos = dtr["Titulos"].ToString();
                // codEmp must be numeric. int.Parse throws otherwise, and with no catch in this
                // method the exception reaches the caller.
                codEmp = int.Parse(dtr["CodEmp"].ToString());
                dataBaixa = dtr["DataBaixa"].ToString();
                // The gross amount before adjustments: paid − surcharge + discount. Example: paid
                // 110, surcharge 15, discount 5 gives 100,00.
                total = valorBaixa - acrescimo + desconto;
            }
            conn.desconectar();
            // Titulos of the baixa supplies the settled entries shown in the form's table.
            DataTable dados = buscaDadosImpressaoRecibo(titulos);
            conn.desconectar();
            string cpf = "";
            string sql2 = "SELECT Cpf FROM Cliente WHERE codigo = @codigo";
            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
            cmd2.Parameters.AddWithValue("@codigo", codCliente);
            conn.conectar();
            using (IDataReader dtr = cmd2.ExecuteReader())
            {
                // Read is called without a check, so a client code with no Cliente row makes the
                // Cpf read throw.
                dtr.Read();
                cpf = dtr["Cpf"].ToString();
            }
            conn.desconectar();
            // The form receives the client as "code-name", the entries table, the company, the
            // date, the company code, four amounts in "N2" and the CPF. The using block disposes
            // it after the modal dialog closes.
            using (Relatorios.frmComprovanteBaixa frm = new Relatorios.frmComprovanteBaixa(codCliente + "-" + nomeCliente, dados, parametros.empresa, dataBaixa, codEmp.ToString(), total.ToString("N2"), acrescimo.ToString("N2"), desconto.ToString("N2"), valorBaixa.ToString("N2"), cpf))
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Builds the table of settled entries for the receipt form. Titulos is a comma-separated
        /// list of ContaReceber codes put directly into the IN clause. An empty list makes the SQL
        /// invalid and it throws.
        /// </summary>
        private DataTable buscaDadosImpressaoRecibo(string titulos)
        {
            // Four text columns, filled in the order Codigo, DataMovimento, DataVencimento, Valor.
            DataTable dados = new DataTable();
            dados.Columns.Add("Codigo");
            dados.Columns.Add("DataMovimento");
            dados.Columns.Add("DataVencimento");
            dados.Columns.Add("Valor");
            conn.desconectar();
            string buscaRecibos = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + titulos + ")";
            SqlCommand cmdRecibo = new SqlCommand(buscaRecibos, conn.conectar());
            conn.conectar();
            SqlDataReader dtrRecibo = cmdRecibo.ExecuteReader();
            if (dtrRecibo.HasRows)
            {
                while (dtrRecibo.Read())
                {
                    float movimento = float.Parse(dtrRecibo["Valor"].ToString());
                    // ValorPago must be filled for every listed entry. A null reads as "" and
                    // float.Parse throws.
                    float valorPago = float.Parse(dtrRecibo["ValorPago"].ToString());
                    // The table's Valor column receives ValorPago, the amount paid on the entry,
                    // not its face Valor.
                    dados.Rows.Add(dtrRecibo["Codigo"].ToString(), dtrRecibo["DataMovimento"].ToString(), dtrRecibo["DataVencimento"].ToString(), valorPago.ToString("N2"));
                }
            }
            conn.desconectar();
            return dados;
        }

        /// <summary>
        /// Prints the cash opening slip. The opening amount comes in the parameter named
        /// valorRetirada and is printed as given.
        /// </summary>
        public void impressaoAberturaCaixa(string terminal, string valorRetirada, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> ABERTURA DE CAIXA</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV : " + terminal + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + parametros.usuario + " </N>\n";
                // The opening time is taken from the local clock at printing.
                textoImprimir = textoImprimir + "</c><n> Data Abertura: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Valor Abertura: " + valorRetirada + " </N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Ass:____________________________________</N>\n";
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Prints a cash-addition slip from values typed by the caller, with the local time. Errors
        /// are shown in a message box.
        /// </summary>
        public void impressaoAcrescimo(string terminal, string valorAcrescimo, string motivo, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> ACRÉSCIMO</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV : " + terminal + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + parametros.usuario + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Acréscimo: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Valor Acréscimo: " + valorAcrescimo + " </N>\n";
                textoImprimir = textoImprimir + "</c><n> Motivo: " + motivo + " </N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Ass:____________________________________</N>\n";
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Prints a TEF card receipt as given, adds blank lines, and always cuts the paper with
        /// CortarPapel, whatever CORTA_PAPEL says.
        /// </summary>
        public void impressaoTEF(string impressao, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                // cabeçalho
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                // The TEF text is sent as received, with whatever tags or line breaks it already
                // holds.
                string textoImprimir = impressao;
                // The loop runs while i < n, so exactly the configured number of blank lines is
                // added: 3 configured, 3 added.
                for (int i = 0; i < quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                posPrinter.CortarPapel(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints a quote (orçamento). The CNPJ comes from the caller; the company name comes from
        /// parametros.empresa.
        /// </summary>
        public void impressaoOrcamento(string codigoOrcamento, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, string cnpjEmpresa)
        {
            try
            {
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                buscaProdutosOrcamento(codigoOrcamento);

                string cliente = "";
                float totalOrcamento = 0;
                string dataMovimento = "";
                string usuario = "";
                string statusOrcamento = "";
                string descricao = "";
                conn.desconectar();
                // DescricaoCliente prints as a "Descrição" line when not empty, and the date has
                // no time part.
                string buscaDados = "select Codigo, DescricaoCliente, Status, Usuario, CONVERT(VARCHAR(10), DataMovimento, 103) DataMovimento, isnull(TotalOrcamento,0) TotalOrcamento, CodCliente from OrcamentoC where Codigo = @codigo";
                SqlCommand cmdBuscaDados = new SqlCommand(buscaDados, conn.conectar());
                cmdBuscaDados.Parameters.AddWithValue("@codigo", codigoOrcamento);
                conn.conectar();
                SqlDataReader dtrBuscaDados = cmdBuscaDados.ExecuteReader();
                if (dtrBuscaDados.HasRows)
                {
                    while (dtrBuscaDados.Read())
                    {
                        totalOrcamento = float.Parse(dtrBuscaDados["TotalOrcamento"].ToString());
                        dataMovimento = dtrBuscaDados["DataMovimento"].ToString();
                        cliente = dtrBuscaDados["CodCliente"].ToString();
                        descricao = dtrBuscaDados["DescricaoCliente"].ToString();
                        usuario = dtrBuscaDados["Usuario"].ToString();
                        statusOrcamento = dtrBuscaDados["status"].ToString();
                    }
                }
                conn.desconectar();

                conn.desconectar();

                // busca dados do cliente
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";

                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", cliente);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                    }
                }
                conn.desconectar();
                pagamentoImpressao = "";

                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n>               ORÇAMENTO</N>\n";
                textoImprimir = textoImprimir + "</c><n> Código: " + codigoOrcamento + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Status: " + statusOrcamento + "</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                // cnpjEmpresa is the caller's argument, not a value read from Empresa.
                textoImprimir = textoImprimir + "</c><n> CNPJ: " + cnpjEmpresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataMovimento + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cliente: " + nomeCliente + "</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição     Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>      R$ " + listaProdutos[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoTotal + "\n";
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Total Orçamento: R$ " + totalOrcamento.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                textoImprimir = textoImprimir + "</c><n> " + nomeCliente + "\n\n";

                // The description line is added only when the quote has one; the thanks line
                // always follows.
                if (descricao != "") textoImprimir = textoImprimir + "</c><n> Descrição: " + descricao + "\n";
                textoImprimir = textoImprimir + "\n </c><n> **OBRIGADO PELA PREFERÊNCIA***\n";

                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                // No preview: quotes always print directly.
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Prints a payment receipt for a baixa with the settled entries and the client's remaining
        /// crediário balance.
        /// </summary>
        public void impressaoRecibo(string codigoBaixaReceber, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            // Sets the shared command's connection before the try. A connection failure here is
            // not caught by the message box below.
            comando.Connection = conn.conectar();
            try
            {
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");

                float valorbaixado = 0, valorAcrescimo = 0, valorDesconto = 0, valorTotal = 0;
                string codCliente = "";

                // consulta na base
                conn.desconectar();
                conn.conectar();
                // The shared command may still hold the @codigo added by another method, so its
                // parameters are cleared first.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codigo", codigoBaixaReceber);
                // DataHoraBaixa is formatted in SQL as dd/mm/yyyy hh:mi:ss text.
                comando.CommandText = "select Titulos, isnull(ValorBaixa,0) ValorBaixa, isnull(Acrescimo,0) Acrescimo, isnull(Desconto,0) Desconto, CONVERT(VARCHAR(10), DataHoraBaixa, 103) + ' '  + convert(VARCHAR(8), DataHoraBaixa, 14) as DataHoraBaixa, UsuarioBaixa, CodCliente, NomeCliente, FormaPagamento from BaixaReceber where Codigo = @codigo";
                // Read is called without checking; an unknown code throws and is reported in the
                // message box.
                SqlDataReader dtrBaixa = comando.ExecuteReader(); dtrBaixa.Read();
                // Must be a comma-separated list of ContaReceber codes, because it is placed
                // directly into the IN query below.
                string titulosBaixa = dtrBaixa["Titulos"].ToString();
                string dataBaixa = dtrBaixa["DataHoraBaixa"].ToString();
                string usuario = dtrBaixa["UsuarioBaixa"].ToString();
                string cliente = dtrBaixa["CodCliente"].ToString() + "-" + dtrBaixa["NomeCliente"].ToString();
                codCliente = dtrBaixa["CodCliente"].ToString();
                string formaPagamento = dtrBaixa["FormaPagamento"].ToString();
                valorAcrescimo = float.Parse(dtrBaixa["Acrescimo"].ToString());
                valorDesconto = float.Parse(dtrBaixa["Desconto"].ToString());
                valorbaixado = float.Parse(dtrBaixa["ValorBaixa"].ToString());
                conn.desconectar();

                conn.desconectar();
                float saldoClienteApos = 0;
                string buscaContaReceber = "select isnull(sum(Valor),0) Valor from ContaReceber where codCliente = @codCliente and valorPago is null and DataPagamento is null and TipoPagamento = 'CRD'";
                SqlCommand cmdBuscaContaReceber = new SqlCommand(buscaContaReceber, conn.conectar());
                cmdBuscaContaReceber.Parameters.AddWithValue("@codCliente", codCliente);
                conn.conectar();
                using (IDataReader dtrBuscaContaReceber = cmdBuscaContaReceber.ExecuteReader())
                {
                    dtrBuscaContaReceber.Read();
                    // Remaining balance is read after the payment is recorded, so entries paid in
                    // this baixa are already excluded.
                    saldoClienteApos = float.Parse(dtrBuscaContaReceber["Valor"].ToString());
                }
                conn.desconectar();

                // montar texto
                valorTotal = valorbaixado - valorAcrescimo + valorDesconto;
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir += "</c><n>              RECIBO DE BAIXA</N>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Baixa: " + dataBaixa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cliente: " + cliente + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Forma Pagamento: " + formaPagamento + "</N>\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Título    Movimento  Vencimento  Valor</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";

                int c = 0;
                conn.desconectar();
                // titulosBaixa is put directly into the IN clause, as in
                // buscaDadosImpressaoRecibo. It must be a non-empty comma-separated list of codes.
                string buscaReceber = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + titulosBaixa + ")";
                SqlCommand cmdReceber = new SqlCommand(buscaReceber, conn.conectar());
                conn.conectar();
                SqlDataReader dtrReceber = cmdReceber.ExecuteReader();
                if (dtrReceber.HasRows)
                {
                    while (dtrReceber.Read())
                    {
                        float valor = float.Parse(dtrReceber["Valor"].ToString());
                        // ValorPago must be filled for every listed entry. A null reads as "" and
                        // float.Parse throws into the message box.
                        float valorPago = float.Parse(dtrReceber["ValorPago"].ToString());

                        // Each entry is one line: code, movement date, due date, then the amount
                        // paid on it.
                        textoImprimir = textoImprimir + "</fn> " + dtrReceber["Codigo"].ToString();
                        textoImprimir = textoImprimir + "</fn>    " + dtrReceber["DataMovimento"].ToString();
                        textoImprimir = textoImprimir + "</fn>  " + dtrReceber["DataVencimento"].ToString();
                        textoImprimir = textoImprimir + "</fn>   R$ " + valorPago.ToString("N2") + "\n";
                    }
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n>Pagamentos\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                // Total Geral is paid minus surcharge plus discount: 200 paid with a 20 discount
                // and no surcharge gives 220,00.
                textoImprimir = textoImprimir + "</c><n>Total Geral: R$ " + valorTotal.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</c><n>Acréscimo: R$ " + valorAcrescimo.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</c><n>Desconto: R$ " + valorDesconto.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</c><n>Total Pago: R$ " + valorbaixado.ToString("N2") + "\n\n";
                // Only open CRD entries count toward Restante; other open payment types are left
                // out.
                textoImprimir = textoImprimir + "</c><n>Restante: R$ " + saldoClienteApos.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "\n</c><n> **OBRIGADO PELA PREFERÊNCIA***\n";
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }


                if (visualizaVenda == "S")
                {
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else
                {
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Prints an exchange slip with the returned items, the new items, the totals and the
        /// payments. Returns "OK" or the exception message.
        /// </summary>
        public string impressaoTrocaACBR(string codigoTroca, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                listaPagamento.Clear();
                listaProdutos.Clear();
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");
                string visualizaVenda = iniCentralizador.IniReadValue("PDV", "VISUALIZA");

                // Buscar a venda relacionada à troca
                string codigoVenda = "";
                // This reads codigoVenda, but nothing below uses it. Payments come from
                // ContaReceber by CodTrocaC.
                string sqlVenda = "select CodVendaC from TrocaC where Codigo = @codigo and CodVendaC is not null";
                SqlCommand cmdVenda = new SqlCommand(sqlVenda, conn.conectar());
                cmdVenda.Parameters.AddWithValue("@codigo", codigoTroca);
                conn.conectar();
                SqlDataReader dtrVenda = cmdVenda.ExecuteReader();
                if (dtrVenda.HasRows)
                {
                    while (dtrVenda.Read())
                    {
                        codigoVenda = dtrVenda["CodVendaC"].ToString();
                    }
                }
                conn.desconectar();

                // Buscar produtos da troca (devolvidos e novos)
                buscaProdutosTrocaDevolvidos(codigoTroca);
                listaProdutosTrocaVenda.Clear();
                buscaProdutosTrocaVenda(codigoTroca);
                // Payments are selected by CodTrocaC, so only entries of this exchange are listed.
                buscaPagamentoTroca(codigoTroca);

                // Dados da troca
                string dataTroca = "";
                float totalDevolucao = 0;
                float totalVenda = 0;
                float totalTroca = 0;
                string usuario = "";
                // The cash change column prints this value, which stays 0 because it is never read
                // from the database.
                float troco = 0;
                conn.desconectar();
                // The date and user shown are the DataHoraUltimaGravacao and UsuarioUltimaGravacao
                // columns of TrocaC.
                string buscaDadosTroca = "select CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, isnull(TotalDevolucao,0) TotalDevolucao, isnull(TotalVenda,0) TotalVenda, isnull(TotalTroca,0) TotalTroca, UsuarioUltimaGravacao from TrocaC where Codigo = @codigo";
                SqlCommand cmdBuscaDadosTroca = new SqlCommand(buscaDadosTroca, conn.conectar());
                cmdBuscaDadosTroca.Parameters.AddWithValue("@codigo", codigoTroca);
                conn.conectar();
                SqlDataReader dtrBuscaDadosTroca = cmdBuscaDadosTroca.ExecuteReader();
                if (dtrBuscaDadosTroca.HasRows)
                {
                    while (dtrBuscaDadosTroca.Read())
                    {
                        // The three totals print as stored; none is recomputed from the item
                        // lists.
                        totalTroca = float.Parse(dtrBuscaDadosTroca["TotalTroca"].ToString());
                        totalVenda = float.Parse(dtrBuscaDadosTroca["TotalVenda"].ToString());
                        totalDevolucao = float.Parse(dtrBuscaDadosTroca["TotalDevolucao"].ToString());
                        dataTroca = dtrBuscaDadosTroca["DataHoraUltimaGravacao"].ToString();
                        usuario = dtrBuscaDadosTroca["UsuarioUltimaGravacao"].ToString();
                    }
                }
                conn.desconectar();

                // Determinar forma de pagamento
                string tipoPagamento = "";
                if (listaPagamento.Count == 1)
                {
                    tipoPagamento = listaPagamento[0].tipoPagamento;
                    clienteImpressao = listaPagamento[0].nomeCliente;
                }
                if (tipoPagamento == "DIN") tipoPagamento = "Dinheiro";
                else if (tipoPagamento == "CHV") tipoPagamento = "Cheque a Vista";
                else if (tipoPagamento == "CHP") tipoPagamento = "Cheque a Prazo";
                else if (tipoPagamento == "CRC") tipoPagamento = "Cartão";
                else if (tipoPagamento == "CRD") tipoPagamento = "Crediário";
                else if (tipoPagamento == "PIX") tipoPagamento = "PIX";

                // Buscar cliente da conta
                string clienteConta = "";
                string clienteContaNome = "";
                bool utilizouCrediario = false;
                if (listaPagamento.Count > 0)
                {
                    // Defaults to the first payment's client; the last CRD row overrides it.
                    clienteConta = listaPagamento[0].codCliente;
                    clienteContaNome = listaPagamento[0].nomeCliente;
                }
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        clienteConta = listaPagamento[i].codCliente;
                        clienteContaNome = listaPagamento[i].nomeCliente;
                        utilizouCrediario = true;
                    }
                }
                conn.desconectar();

                // Busca dados do cliente
                string nomeCliente = "";
                string cpfCliente = "";
                string enderecoCliente = "";
                string bairroCliente = "";
                string cidadeCliente = "";
                string buscaDadosCliente = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                SqlCommand cmdBuscaDadosCliente = new SqlCommand(buscaDadosCliente, conn.conectar());
                cmdBuscaDadosCliente.Parameters.AddWithValue("@codigo", clienteConta);
                conn.conectar();
                SqlDataReader dtrBuscaDadosCliente = cmdBuscaDadosCliente.ExecuteReader();
                if (dtrBuscaDadosCliente.HasRows)
                {
                    while (dtrBuscaDadosCliente.Read())
                    {
                        nomeCliente = dtrBuscaDadosCliente["Codigo"].ToString() + " - " + dtrBuscaDadosCliente["Nome"].ToString();
                        cpfCliente = dtrBuscaDadosCliente["Cpf"].ToString();
                        enderecoCliente = dtrBuscaDadosCliente["Endereco"].ToString() + "N. " + dtrBuscaDadosCliente["NumeroEndereco"].ToString();
                        bairroCliente = dtrBuscaDadosCliente["Bairro"].ToString();
                        cidadeCliente = dtrBuscaDadosCliente["Cidade"].ToString();
                    }
                }
                conn.desconectar();
                pagamentoImpressao = "";

                // Construir o texto para impressão
                string textoImprimir = "</linha_dupla>\n";
                // The title line starts with a space before its tags, and the section titles below
                // do the same.
                textoImprimir = textoImprimir + " </c><n> TROCA</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuario + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Troca: " + codigoTroca + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Hora: " + dataTroca + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Cliente: " + clienteContaNome + "</N>\n";
                if (utilizouCrediario)
                {
                    textoImprimir = textoImprimir + "</c><n> Endereço: " + enderecoCliente + "</N>\n";
                    textoImprimir = textoImprimir + "</c><n> Bairro: " + bairroCliente + "</N>\n";
                }

                // Produtos devolvidos
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + " </c><n> PRODUTOS DEVOLVIDOS</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição   Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";

                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutos[i].codigoProduto + "-" + listaProdutos[i].nomeProduto + "\n";
                    textoImprimir = textoImprimir + "</fn>           " + listaProdutos[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>      R$ " + listaProdutos[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutos[i].precoTotal + "\n";
                }

                // Novos produtos (venda)
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + " </c><n> PRODUTOS NOVA VENDA</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> Descrição   Quant     VLUnit     VLTotal</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";

                for (int i = 0; i < listaProdutosTrocaVenda.Count; i++)
                {
                    textoImprimir = textoImprimir + "</fn> " + listaProdutosTrocaVenda[i].codigoProduto + "-" + listaProdutosTrocaVenda[i].nomeProduto + "\n";
                    textoImprimir = textoImprimir + "</fn>           " + listaProdutosTrocaVenda[i].quantidade;
                    textoImprimir = textoImprimir + "</fn>      R$ " + listaProdutosTrocaVenda[i].precoUnitario;
                    textoImprimir = textoImprimir + "</fn>     R$ " + listaProdutosTrocaVenda[i].precoTotal + "\n";
                }

                // Totais
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Pagamentos\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "</c><n> Total Devolucao: R$ " + totalDevolucao.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</c><n> Total Venda:     R$ " + totalVenda.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</c><n> Total Troca:     R$ " + totalTroca.ToString("N2") + "\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";
                textoImprimir = textoImprimir + "<n> Vencimento     Valor     Troco     Pgto</N>\n";
                textoImprimir = textoImprimir + "</linha_simples>\n";

                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        if (listaPagamento[i].tipoPagamento == "DIN")
                        {
                            // Every payment type prints its due date. CHP and CRD values get three
                            // extra spaces of indent in this layout.
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      " + troco.ToString("N2");
                            textoImprimir = textoImprimir + "</fn>      DIN\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHV")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHV\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CHP")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>       " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CHP\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRC")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRC\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "CRD")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>       " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      CRD\n";
                            pagamentoImpressao = "CRD";
                        }
                        if (listaPagamento[i].tipoPagamento == "PIX")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      PIX\n";
                        }
                        if (listaPagamento[i].tipoPagamento == "TKT")
                        {
                            textoImprimir = textoImprimir + "</fn> " + listaPagamento[i].dataVencimento;
                            textoImprimir = textoImprimir + "</fn>    " + listaPagamento[i].valorPago;
                            textoImprimir = textoImprimir + "</fn>      0,00";
                            textoImprimir = textoImprimir + "</fn>      TKT\n";
                        }
                    }
                }
                textoImprimir = textoImprimir + "</linha_simples>\n";

                if (utilizouCrediario)
                {
                    textoImprimir = textoImprimir + "\n</c><n> Assinatura:_______________________________\n";
                    textoImprimir = textoImprimir + "</c><n> " + nomeCliente + "\n";
                    textoImprimir = textoImprimir + "</c><n> CPF/CNPJ: " + cpfCliente + "\n";
                }

                // One more blank line than configured, as with the other documents that use <=.
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                if (visualizaVenda == "S")
                {
                    VisualizarImpressao frm = new VisualizarImpressao(textoImprimir);
                    frm.ShowDialog();
                    if (frm.imprimir == true)
                    {
                        posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                        if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                    }
                }
                else
                {
                    posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                    if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
                }

                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #region BUSCA DADOS PARA IMPRESSÕES

        /// <summary>
        /// Loads the ContaReceber rows of a sale into listaPagamento, formatting values and change
        /// with "N2". The caller must clear the list first, because this method only appends.
        /// </summary>
        private void buscaPagamentoVenda(string codigoVenda)
        {
            conn.desconectar();
            // DataVencimento is converted with style 103 to dd/mm/yyyy, and a null due date
            // becomes "".
            string buscaRecebimentos = "select TipoPagamento, isnull(Troco,0) Troco, convert(varchar, DataVencimento, 103) as DataVencimento, Valor, CodCliente, NomeCliente, isnull(Troco,0) TrocoPagamentoMaior from ContaReceber where CodVendaC = @codigo";
            SqlCommand cmdBuscaRecebimentos = new SqlCommand(buscaRecebimentos, conn.conectar());
            cmdBuscaRecebimentos.Parameters.AddWithValue("@codigo", codigoVenda);
            conn.conectar();
            SqlDataReader dtrBuscaRecebimentos = cmdBuscaRecebimentos.ExecuteReader();
            if (dtrBuscaRecebimentos.HasRows)
            {
                while (dtrBuscaRecebimentos.Read())
                {
                    PagamentoPDV pagamento = new PagamentoPDV();
                    // A null Valor reads as "" and float.Parse throws, failing the whole print.
                    // Troco is protected by isnull in the query.
                    float valorPago = float.Parse(dtrBuscaRecebimentos["Valor"].ToString());
                    float troco = float.Parse(dtrBuscaRecebimentos["Troco"].ToString());
                    // Values are stored as "N2" strings, for example 50 as "50,00", and the
                    // layouts print them as they are.
                    pagamento.valorPago = valorPago.ToString("N2");
                    pagamento.dataVencimento = dtrBuscaRecebimentos["DataVencimento"].ToString();
                    // Kept as the raw code; every layout compares it with exact strings such as
                    // "DIN" or "CRD".
                    pagamento.tipoPagamento = dtrBuscaRecebimentos["TipoPagamento"].ToString();
                    pagamento.codCliente = dtrBuscaRecebimentos["CodCliente"].ToString();
                    pagamento.nomeCliente = dtrBuscaRecebimentos["NomeCliente"].ToString();
                    pagamento.troco = troco.ToString("N2");
                    listaPagamento.Add(pagamento);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Same as buscaPagamentoVenda, but selects rows by exchange code (CodTrocaC).
        /// </summary>
        private void buscaPagamentoTroca(string codigoTrocaC)
        {
            conn.desconectar();
            // Only the WHERE column differs from buscaPagamentoVenda: rows are picked by
            // CodTrocaC.
            string buscaRecebimentos = "select TipoPagamento, isnull(Troco,0) Troco, convert(varchar, DataVencimento, 103) as DataVencimento, Valor, CodCliente, NomeCliente, isnull(Troco,0) TrocoPagamentoMaior from ContaReceber where CodTrocaC = @codigo";
            SqlCommand cmdBuscaRecebimentos = new SqlCommand(buscaRecebimentos, conn.conectar());
            cmdBuscaRecebimentos.Parameters.AddWithValue("@codigo", codigoTrocaC);
            conn.conectar();
            SqlDataReader dtrBuscaRecebimentos = cmdBuscaRecebimentos.ExecuteReader();
            if (dtrBuscaRecebimentos.HasRows)
            {
                while (dtrBuscaRecebimentos.Read())
                {
                    PagamentoPDV pagamento = new PagamentoPDV();
                    float valorPago = float.Parse(dtrBuscaRecebimentos["Valor"].ToString());
                    float troco = float.Parse(dtrBuscaRecebimentos["Troco"].ToString());
                    pagamento.valorPago = valorPago.ToString("N2");
                    pagamento.dataVencimento = dtrBuscaRecebimentos["DataVencimento"].ToString();
                    pagamento.tipoPagamento = dtrBuscaRecebimentos["TipoPagamento"].ToString();
                    pagamento.codCliente = dtrBuscaRecebimentos["CodCliente"].ToString();
                    pagamento.nomeCliente = dtrBuscaRecebimentos["NomeCliente"].ToString();
                    pagamento.troco = troco.ToString("N2");
                    listaPagamento.Add(pagamento);
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Loads the items of a sale. Quantities use three decimals ("N3") so weighed goods show
        /// grams, for example 0,250. Prices and discounts use two.
        /// </summary>
        private void buscaProdutos(string codigoVenda)
        {
            conn.desconectar();
            // Only this loader reads DescontoTotal; the other item loaders leave desconto unset.
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoVenda);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosVenda produto = new produtosVenda();
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    float descontoItem = float.Parse(dtrBuscaProd["DescontoTotal"].ToString());
                    produto.quantidade = quantidadeProd.ToString("N3");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    // desconto is parsed back as a decimal by the full layout to decide whether to
                    // print the DESC line.
                    produto.desconto = descontoItem.ToString("N2");
                    listaProdutos.Add(produto);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Loads the items of a consignment into listaProdutos with two-decimal quantities; the
        /// discount is not set.
        /// </summary>
        private void buscaProdutosCondicional(string codigoCondicional)
        {
            conn.desconectar();
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal from CondicionalD where CodCondicionalC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoCondicional);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosVenda produto = new produtosVenda();
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    // Two decimals, unlike sale items, so 1 prints as "1,00".
                    produto.quantidade = quantidadeProd.ToString("N2");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    listaProdutos.Add(produto);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Loads the items of a quote into listaProdutos with two-decimal quantities; the discount
        /// is not set.
        /// </summary>
        private void buscaProdutosOrcamento(string codigoOrcamento)
        {
            conn.desconectar();
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal from OrcamentoD where CodOrcamentoC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoOrcamento);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosVenda produto = new produtosVenda();
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    produto.quantidade = quantidadeProd.ToString("N2");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    listaProdutos.Add(produto);
                }
            }
            conn.desconectar();
        }



        /// <summary>
        /// Loads the items returned in an exchange (TrocaD) into listaProdutos.
        /// </summary>
        private void buscaProdutosTrocaDevolvidos(string codigoTroca)
        {
            conn.desconectar();
            // Returned items come from TrocaD and share listaProdutos, so impressaoTrocaACBR
            // clears that list first.
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal from TrocaD where CodTrocaC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoTroca);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosVenda produto = new produtosVenda();
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    produto.quantidade = quantidadeProd.ToString("N2");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    listaProdutos.Add(produto);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Loads the new items sold in an exchange (TrocaV) into listaProdutosTrocaVenda, appending
        /// to what is already there.
        /// </summary>
        private void buscaProdutosTrocaVenda(string codigoTroca)
        {
            conn.desconectar();
            // New items come from TrocaV into their own list, so both sections of the exchange
            // slip print from one call.
            string buscaProdutos = "select CodProduto, NomeProduto, isnull(Quantidade,0) Quantidade, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoTotal,0) PrecoTotal from TrocaV where CodTrocaC = @codigo";
            SqlCommand cmdBuscaProd = new SqlCommand(buscaProdutos, conn.conectar());
            cmdBuscaProd.Parameters.AddWithValue("@codigo", codigoTroca);
            conn.conectar();
            SqlDataReader dtrBuscaProd = cmdBuscaProd.ExecuteReader();
            if (dtrBuscaProd.HasRows)
            {
                while (dtrBuscaProd.Read())
                {
                    produtosTrocaVenda produto = new produtosTrocaVenda();
                    float quantidadeProd = float.Parse(dtrBuscaProd["Quantidade"].ToString());
                    float precoVendaProd = float.Parse(dtrBuscaProd["PrecoVenda"].ToString());
                    float totalProd = float.Parse(dtrBuscaProd["PrecoTotal"].ToString());
                    produto.quantidade = quantidadeProd.ToString("N2");
                    produto.precoUnitario = precoVendaProd.ToString("N2");
                    produto.precoTotal = totalProd.ToString("N2");
                    produto.nomeProduto = dtrBuscaProd["NomeProduto"].ToString();
                    produto.codigoProduto = dtrBuscaProd["CodProduto"].ToString();
                    listaProdutosTrocaVenda.Add(produto);
                }
            }
            conn.desconectar();
        }

        #endregion
        /// <summary>
        /// Applies the INI printer settings to the ACBr component and saves them to ACBr's own
        /// config with ConfigGravar. The drawer values are read into fields but not applied here.
        /// </summary>
        public void salvarConfiguracaoImpressora(ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            impressora = iniCentralizador.IniReadValue("PDV", "IMPRESSORA");
            string modeloConfigurado = iniCentralizador.IniReadValue("PDV", "MODELOIMPRESSORA");
            porta = iniCentralizador.IniReadValue("PDV", "PORTA");
            utilizagaveta = iniCentralizador.IniReadValue("PDV", "UTILIZAGAVETA");
            gavetaDIN = iniCentralizador.IniReadValue("PDV", "GAVETADIN");
            gavetaCHV = iniCentralizador.IniReadValue("PDV", "GAVETACHV");
            gavetaCHP = iniCentralizador.IniReadValue("PDV", "GAVETACHP");
            gavetaCRC = iniCentralizador.IniReadValue("PDV", "GAVETACRC");
            gavetaCRD = iniCentralizador.IniReadValue("PDV", "GAVETACRD");
            gavetaPIX = iniCentralizador.IniReadValue("PDV", "GAVETAPIX");
            if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));

            // An unknown or empty model name falls back to ppTexto (plain text).
            posPrinter.Config.Modelo = modeloImpressora(modeloConfigurado);
            // porta is passed as read, so an empty PORTA gives the component an empty port.
            posPrinter.Config.Porta = porta;
            // ControlePorta lets ACBr open and close the port around each job, so the methods here
            // do not need to activate the printer before Imprimir.
            posPrinter.Config.ControlePorta = true;
            // This component setting is independent of the CORTA_PAPEL key, which controls the
            // explicit cut tag after each document.
            posPrinter.Config.CortaPapel = true;
            // Code page 850 is used for printed text, which covers accented Portuguese letters
            // such as ç and ã.
            posPrinter.Config.PaginaDeCodigo = ACBrLib.Core.PosPrinter.PosPaginaCodigo.pc850;
            posPrinter.Config.EspacoEntreLinhas = 0;
            // ACBr itself adds this many lines between documents, besides the blank lines each
            // method appends.
            posPrinter.Config.LinhasEntreCupons = quantidadeLinhasFinalImpressao;
            posPrinter.Config.LinhasBuffer = 0;
            posPrinter.ConfigGravar("");
        }
        /// <summary>
        /// Sets the DANFE to portrait and the NFC-e roll report to the Fortes layout with a right
        /// margin of 8, then saves the ACBr NFe configuration.
        /// </summary>
        public void salvarConfiguracaoImpressoraNFE(ACBrLib.NFe.ACBrNFe ACBrNFe)
        {
            ACBrNFe.Config.DANFe.TipoDANFE = ACBrLib.Core.NFe.TipoDANFE.tiRetrato;
            ACBrNFe.Config.DANFe.NFCe.TipoRelatorioBobina = ACBrLib.Core.NFe.TipoRelatorioBobina.tpFortes;
            ACBrNFe.Config.DANFe.NFCe.MargemDireita = 8;
            ACBrNFe.ConfigGravar("");
        }
        /// <summary>
        /// Maps the model name stored in the INI to the ACBr enum. Names must match exactly,
        /// including case; anything else gives ppTexto.
        /// </summary>
        private ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo modeloImpressora(string modeloImpressora)
        {
            // Starts at ppTexto so any unmatched name keeps it. The names differ, so at most one
            // if below matches.
            ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppTexto;
            if (modeloImpressora == "ppTexto") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppTexto;
            if (modeloImpressora == "ppEscPosEpson") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscPosEpson;
            if (modeloImpressora == "ppEscBematech") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscBematech;
            if (modeloImpressora == "ppEscDaruma") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscDaruma;
            if (modeloImpressora == "ppEscVox") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscVox;
            if (modeloImpressora == "ppEscDiebold") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscDiebold;
            if (modeloImpressora == "ppEscEpsonP2") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscEpsonP2;
            if (modeloImpressora == "ppCustomPos") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppCustomPos;
            if (modeloImpressora == "ppEscPosStar") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscPosStar;
            if (modeloImpressora == "ppEscZJiang") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscZJiang;
            if (modeloImpressora == "ppEscGPrinter") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscGPrinter;
            if (modeloImpressora == "ppEscDatecs") modeloimpressora = ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo.ppEscDatecs;
            return modeloimpressora;
        }

        /// <summary>
        /// Opens the cash drawer connected to the printer. The port is activated and released
        /// around the command, and any failure is ignored so the sale flow goes on.
        /// </summary>
        public void abrirGavetaPDV(ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                // Unlike the print methods, the drawer command activates the printer explicitly
                // and deactivates it afterwards.
                posPrinter.Ativar();
                posPrinter.AbrirGaveta();
                posPrinter.Desativar();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reprints a withdrawal from its CaixaD row. The reason is stored in NomeCli. The printed
        /// date is the current time, not the time of the withdrawal. Failures are ignored silently.
        /// </summary>
        public void impressaoRetirada(string codigoCaixa, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                // Variável para armazenar o total da retirada
                float totalRetirada = 0;
                string terminalCaixa = "";
                string usuarioNome = "";
                string clienteNomeRetirada = "";

                // Buscar as informações no banco de dados
                conn.desconectar();
                // Reads a single CaixaD row by its own code, not by register. With no match, a
                // slip with empty fields and 0,00 is still printed.
                string sql = "select DIN, Terminal, Usuario, NomeCli from CaixaD where Codigo = @codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", codigoCaixa);
                conn.conectar();
                SqlDataReader dtr = cmd.ExecuteReader();
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        totalRetirada = float.Parse(dtr["DIN"].ToString());
                        terminalCaixa = dtr["Terminal"].ToString();
                        clienteNomeRetirada = dtr["NomeCli"].ToString();
                        usuarioNome = dtr["Usuario"].ToString();
                    }
                }
                conn.desconectar();


                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + " </c><n> RETIRADA (SANGRIA)</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV: " + terminalCaixa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuarioNome + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Retirada: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</N>\n";
                // The total is formatted with "N2" here, while the original withdrawal slip prints
                // the caller's string.
                textoImprimir = textoImprimir + "</c><n> Total: " + totalRetirada.ToString("N2") + "</N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Motivo: " + clienteNomeRetirada + "</N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Ass:_______________________________\n\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";

                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                // Enviar a impressão
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reprints a cash addition from its CaixaD row. It is laid out like the withdrawal
        /// reprint, and failures are likewise ignored.
        /// </summary>
        public void impressaoAcrescimo(string codigoCaixa, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            try
            {
                if (iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO") != "") quantidadeLinhasFinalImpressao = int.Parse(iniCentralizador.IniReadValue("PDV", "LINHASFINALIMPRESSAO"));
                cortaPapelImpressora = iniCentralizador.IniReadValue("PDV", "CORTA_PAPEL");

                // Variável para armazenar o total do acréscimo
                float totalAcrescimo = 0;
                string terminalCaixa = "";
                string usuarioNome = "";
                string clienteNomeAcrescimo = "";

                // Buscar as informações no banco de dados
                conn.desconectar();
                // No Tipo filter: the slip prints whatever CaixaD row the code names.
                string sql = "select DIN, Terminal, Usuario, NomeCli from CaixaD where Codigo = @codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", codigoCaixa);
                conn.conectar();
                SqlDataReader dtr = cmd.ExecuteReader();
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        totalAcrescimo = float.Parse(dtr["DIN"].ToString());
                        terminalCaixa = dtr["Terminal"].ToString();
                        clienteNomeAcrescimo = dtr["NomeCli"].ToString();
                        usuarioNome = dtr["Usuario"].ToString();
                    }
                }
                conn.desconectar();


                // cabeçalho
                string textoImprimir = "</linha_dupla>\n";
                textoImprimir = textoImprimir + " </c><n> ACRÉSCIMO (ENTRADA)</N>\n";
                textoImprimir = textoImprimir + "</linha_dupla>\n";
                textoImprimir = textoImprimir + "</c><n> " + parametros.empresa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> PDV: " + terminalCaixa + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Usuário: " + usuarioNome + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Data Acréscimo: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</N>\n";
                textoImprimir = textoImprimir + "</c><n> Total: " + totalAcrescimo.ToString("N2") + "</N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Motivo: " + clienteNomeAcrescimo + "</N>\n\n";
                textoImprimir = textoImprimir + "</c><n> Ass:_______________________________\n\n";
                textoImprimir = textoImprimir + "</ae></linha_simples>\n";
                for (int i = 0; i <= quantidadeLinhasFinalImpressao; i++)
                {
                    textoImprimir = textoImprimir + "\n";
                }

                // Enviar a impressão
                posPrinter.Imprimir(textoImprimir, false, true, true, 1);
                if (cortaPapelImpressora == "S") posPrinter.ImprimirLinha("</corte_total>");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One printed item line. All values are already-formatted strings, so the layouts
        /// concatenate them directly and any parsing reads them back in the current culture.
        /// </summary>
        public class produtosVenda
        {
            public string nomeProduto { get; set; }
            /// <summary>
            /// "N3" text for sale items, "N2" for every other document.
            /// </summary>
            public string quantidade { get; set; }
            public string precoUnitario { get; set; }
            public string precoTotal { get; set; }
            public string codigoProduto { get; set; }
            /// <summary>
            /// Set only by buscaProdutos; the other loaders leave it null, and only the sale
            /// layouts read it.
            /// </summary>
            public string desconto { get; set; }
        }

        /// <summary>
        /// The same shape as produtosVenda without a discount, used only for the new items of an
        /// exchange.
        /// </summary>
        public class produtosTrocaVenda
        {
            public string nomeProduto { get; set; }
            /// <summary>
            /// Two-decimal strings from buscaProdutosTrocaVenda.
            /// </summary>
            public string quantidade { get; set; }
            public string precoUnitario { get; set; }
            public string precoTotal { get; set; }
            public string codigoProduto { get; set; }
        }
    }
}
