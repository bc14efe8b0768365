/*
 * Turns sales, cancellations and cash-register closings stored in SQL Server tables into JSON
 * payloads for a remote retail API, sends them with RestSharp, and reads back resend requests and
 * promotion lists. criarVendas, criarCancelamentoVendas and criarReenvioCancelamentoVendas each
 * read one header row and then call the item, payment and description helpers, which run their own
 * queries for the same sale code. A list of the resulting VendaJson objects is what
 * enviaLoteVendasScanntech posts, while enviaFechamento does its own querying and posting for one
 * cash session. Every query method shares the conn field and calls desconectar before and after
 * its reader. All REST methods but ConsultaPromocaoRejeitadas build version headers by inserting
 * dots into Principal.Variaveis.Versao.versao, and outcomes come back in a GenericResult whose
 * Json holds the response text when one was read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using RestSharp;

namespace Principal.Classes
{
    /// <summary>
    /// Holds no connection settings or credentials itself: base URL, company id, store, terminal,
    /// user and password are passed into each REST method, and the payload builders need only a
    /// sale code.
    /// </summary>
    public class Scanntech
    {
        /// <summary>
        /// Last response from enviaFechamento, ConsultaPromocao or ConsultaPromocaoRejeitadas; each
        /// call overwrites it. enviaLoteVendasScanntech and the two solicitacao methods use a local
        /// variable of the same name instead.
        /// </summary>
        private RestResponse response;
        /// <summary>
        /// Anonymous closing body last built by enviaFechamento; it stays on the instance and is
        /// replaced on each call.
        /// </summary>
        private object body;

        /// <summary>
        /// Error detail inside one entry of RetornoLote.errores; url and message are typed object
        /// so any JSON value shape deserializes into them.
        /// </summary>
        public class Error
        {
            public string appErrorCode { get; set; }
            public object url { get; set; }
            public object message { get; set; }
        }

        /// <summary>
        /// One entry of the batch response's error list: fecha and numero identify the movement,
        /// error carries the detail.
        /// </summary>
        public class Errore
        {
            public object fecha { get; set; }
            public object numero { get; set; }
            public Error error { get; set; }

        }

        /// <summary>
        /// Target of deserialization for the 200 response of the batch post in
        /// enviaLoteVendasScanntech.
        /// </summary>
        public class RetornoLote
        {
            public string idLote { get; set; }
            public bool Sucess { get; set; }
            public List<Errore> errores { get; set; }
        }

        /// <summary>
        /// Holder for one sale code read from CaixaD in enviaFechamento, kept as the text of
        /// CodVenda.
        /// </summary>
        private class VendaC
        {
            public string codigoVendaC { get; set; }
        }

        /// <summary>
        /// Element type of the list both solicitacao methods deserialize; CodigoCaja is nullable so
        /// an entry without a register number gives null instead of 0.
        /// </summary>
        public class retornoReenvio
        {
            public int? CodigoCaja { get;  set; }
            public DateTime Fecha { get;  set; }
            public string Tipo { get;  set; }
        }

        /// <summary>
        /// Same fields as retornoReenvio, but Fecha is kept as raw text rather than parsed into a
        /// DateTime.
        /// </summary>
        public class Movimento
        {
            public string Fecha { get; set; }
            public int? CodigoCaja { get; set; }
            public string Tipo { get; set; }
        }



        //Classe de erro Scanntech
        private class erro
        { 
            public string appErrorCode { get; set; }
            public Object url { get; set; }
            public string message { get; set; }
        }
        #region PromoçãoPorDia - Resposta Scanntech

        /// <summary>
        /// A product named in a promotion condition or benefit, identified by codigoBarras.
        /// </summary>
        public class Articulo
        {
            public string nombre { get; set; }
            public string codigoBarras { get; set; }
        }

        public class Autor
        {
            public string descripcion { get; set; }
        }

        /// <summary>
        /// Benefit side of a promotion; uses the same Item shape as Condiciones.
        /// </summary>
        public class Beneficios
        {
            public List<Item> items { get; set; }
        }

        public class Condiciones
        {
            public List<Item> items { get; set; }
        }

        /// <summary>
        /// Promotion details; precio, descuento and paga are nullable, so when the JSON omits them
        /// they become null rather than 0.
        /// </summary>
        public class Detalles
        {
            public Condiciones condiciones { get; set; }
            public Beneficios beneficios { get; set; }
            public double? precio { get; set; }
            public double? descuento { get; set; }
            public int? paga { get; set; }
        }

        /// <summary>
        /// Pairs a quantity with the list of products it applies to.
        /// </summary>
        public class Item
        {
            public int cantidad { get; set; }
            public List<Articulo> articulos { get; set; }
        }

        /// <summary>
        /// One promotion as returned by the promotions endpoints, with its validity window and
        /// per-ticket limit.
        /// </summary>
        public class Result
        {
            public int id { get; set; }
            public string titulo { get; set; }
            public string descripcion { get; set; }
            public string tipo { get; set; }
            public Autor autor { get; set; }
            public Detalles detalles { get; set; }
            public DateTime vigenciaDesde { get; set; }
            public DateTime vigenciaHasta { get; set; }
            public int limitePromocionesPorTicket { get; set; }
        }

        /// <summary>
        /// Top-level promotions response; enviaFechamento also deserializes a failed closing's body
        /// into this type.
        /// </summary>
        public class Root
        {
            public int total { get; set; }
            public List<Result> results { get; set; }
        }

        #endregion

        #region Envio - Venda e Fechamento

        /// <summary>
        /// Property names match the anonymous body that enviaFechamento serializes.
        /// </summary>
        public class fechamentoDiario
        {
            public double montoVentaLiquida { get; set; }
            public double montoCancelaciones { get; set; }
            public int cantidadMovimientos { get; set; }
            public DateTime fechaVentas { get; set; }
            public int cantidadCancelationes { get; set; }
        }

        /// <summary>
        /// One line of a sale, filled by itens or itensCancelamento; importe is the line total
        /// after its discount and importeUnitario the list price.
        /// </summary>
        public class Detalle
        {
            public double importe { get; set; }
            public double recargo { get; set; }
            public double cantidad { get; set; }
            public double descuento { get; set; }
            public string codigoBarras { get; set; }
            public string codigoArticulo { get; set; }
            public double importeUnitario { get; set; }
            public string descripcionArticulo { get; set; }
        }

        /// <summary>
        /// One payment of a sale; codigoTipoPago is the remote code mapped from the local
        /// TipoPagamento.
        /// </summary>
        public class Pago
        {
            public double importe { get; set; }
            public int cotizacion { get; set; }
            public string codigoMoneda { get; set; }
            public int codigoTipoPago { get; set; }
        }

        /// <summary>
        /// Serialized by Json.NET with these property names as JSON keys; a list of them forms the
        /// body of the batch post.
        /// </summary>
        public class VendaJson
        {
            public string fecha { get; set; }
            public List<Pago> pagos { get; set; }
            public double total { get; set; }
            public string numero { get; set; }
            public List<Detalle> detalles { get; set; }
            public double cotizacion { get; set; }
            public bool cancelacion { get; set; }
            public string codigoMoneda { get; set; }
            public double recargoTotal { get; set; }
            public double descuentoTotal { get; set; }
            public int codigoCanalVenta { get; set; }
            public string descripcionCanalVenta { get; set; }
        }

        #endregion

        /// <summary>
        /// Returns an HTTP Basic header value: user and password joined by a colon, UTF-8 encoded,
        /// then Base64, so user and pw give Basic dXNlcjpwdw==. On any exception it returns the
        /// sentinel Erro, which Requisita checks for.
        /// </summary>
        public string Converte_Base_64(string Usuario, string Senha)
        {
            try
            {

                string credenciais = Usuario + ":" + Senha;
                byte[] dados = null;
                dados = Encoding.UTF8.GetBytes(credenciais);
                string base64 = Convert.ToBase64String(dados); //AUTH64                   
                return "Basic " + base64;
            }
            catch (Exception e)
            {
                return "Erro";
            }
        }

        /// <summary>
        /// Prepares, but does not send, a JSON request carrying Basic authorization; the caller
        /// writes the body and reads the response. Returns null when the header cannot be built or
        /// when WebRequest.Create throws, for example on a malformed URI.
        /// </summary>
        public HttpWebRequest Requisita(string Usuario, string Senha, string Caminho, string Operacao)
        {
            HttpWebRequest httpwebrequest = null;
            try
            {
                string Auth = Converte_Base_64(Usuario, Senha);

                if (Auth != "Erro")
                {
                    httpwebrequest = (HttpWebRequest)WebRequest.Create(Caminho);
                    httpwebrequest.ContentType = "application/json";
                    httpwebrequest.Accept = "application/json";
                    httpwebrequest.Method = Operacao;
                    httpwebrequest.Headers.Add("Authorization", Auth);
                    return httpwebrequest;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// UTF-8 bytes of J for use as a request body; a null J makes GetBytes throw, so the result
        /// is then null.
        /// </summary>
        public byte[] Encoda(string J)
        {
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                return encoding.GetBytes(J);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #region Criar - venda

        /// <summary>
        /// Shared by every query method below; each one calls desconectar before opening its
        /// command and again after reading.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Builds a sale payload for the VendaC row with code codigoVendaC. The header loop keeps
        /// the last row read; if no row matches, the totals stay 0 and the date falls back to the
        /// current time, yet the helpers still run their own queries.
        /// </summary>
        public VendaJson criarVendas(string codigoVendaC)
        {
            conn.desconectar();
            double SubTotal = 0;
            double desconto = 0;
            double TotalVenda = 0;
            DateTime dhVenda = DateTime.Now;

            string SQL_cons_cabecalho = "select Codigo, DataHora, SubTotal, isnull(Desconto,0) Desconto, TotalVenda from VendaC where Codigo = @codigoVendaC";
            SqlCommand com_cons_cabecalho = new SqlCommand(SQL_cons_cabecalho, conn.conectar());
            // A null codigoVendaC is bound as empty text instead of a null parameter.
            com_cons_cabecalho.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_cabecalho = com_cons_cabecalho.ExecuteReader();
            if (dr_cons_cabecalho.HasRows)
            {
                while (dr_cons_cabecalho.Read())
                {
                    SubTotal = double.Parse(dr_cons_cabecalho["SubTotal"].ToString());
                    desconto = double.Parse(dr_cons_cabecalho["Desconto"].ToString());
                    TotalVenda = double.Parse(dr_cons_cabecalho["TotalVenda"].ToString());
                    dhVenda = DateTime.Parse(dr_cons_cabecalho["DataHora"].ToString());
                }
            }
            conn.desconectar();

            // DateTime.ToString drops milliseconds, so .fff always yields 000, and parsing that
            // text with DateTimeOffset.Parse attaches this machine's local offset.
            var dataHora = DateTimeOffset.Parse(dhVenda.ToString()).ToString("yyyy-MM-ddTHH:mm:ss.fff");
            // The offset is written without its colon, so -03:00 becomes -0300 and fecha ends like
            // T14:05:09.000-0300.
            var fusoHorario = DateTimeOffset.Parse(dhVenda.ToString()).ToString("zzz").Replace(":", "");
            // Each helper below runs its own query on the same code; a helper that finds no rows
            // contributes an empty list, serialized as [].
            VendaJson venda = new VendaJson()
                                        {
                                            fecha = dataHora + fusoHorario,
                                            numero = codigoVendaC, //Recebe chave primaria da venda (VendaC)
                                            descuentoTotal = desconto,
                                            recargoTotal = 0,
                                            codigoMoneda = "986", //Padrão. Deve ser consultado o padrão negociado.
                                            cotizacion = 1, //Padrão. Deve ser consultado o padrão negociado.
                                            total = TotalVenda,
                                            cancelacion = false,
                                            codigoCanalVenta = 1, //Padrão. Deve ser consultado o padrão negociado.
                                            descripcionCanalVenta = criaDescricao(codigoVendaC),
                                            detalles = itens(codigoVendaC),
                                            pagos = pagamentos(codigoVendaC)
                                        };
            return venda;
        }


        /// <summary>
        /// Builds the cancellation payload for sale codigoVendaC from VendaCancelamentoC, but only
        /// a cancellation row at most three months old by the SQL server's clock is read; otherwise
        /// totals stay 0 and the date is now, while items and payments are still read without that
        /// limit.
        /// </summary>
        public VendaJson criarCancelamentoVendas(string codigoVendaC)
        {
            conn.desconectar();
            double SubTotal = 0;
            double desconto = 0;
            double TotalVenda = 0;
            DateTime dhVenda = DateTime.Now;

            string SQL_cons_cabecalho = "select Codigo, DataHora, SubTotal, isnull(Desconto,0) Desconto, TotalVenda from VendaCancelamentoC where CodVendaC = @codigoVendaC and DataHora >= DATEADD(MONTH, -3, GETDATE())";
            SqlCommand com_cons_cabecalho = new SqlCommand(SQL_cons_cabecalho, conn.conectar());
            com_cons_cabecalho.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_cabecalho = com_cons_cabecalho.ExecuteReader();
            if (dr_cons_cabecalho.HasRows)
            {
                while (dr_cons_cabecalho.Read())
                {
                    SubTotal = double.Parse(dr_cons_cabecalho["SubTotal"].ToString());
                    desconto = double.Parse(dr_cons_cabecalho["Desconto"].ToString());
                    TotalVenda = double.Parse(dr_cons_cabecalho["TotalVenda"].ToString());
                    dhVenda = DateTime.Parse(dr_cons_cabecalho["DataHora"].ToString());
                }
            }
            conn.desconectar();

            var dataHora = DateTimeOffset.Parse(dhVenda.ToString()).ToString("yyyy-MM-ddTHH:mm:ss.fff");
            var fusoHorario = DateTimeOffset.Parse(dhVenda.ToString()).ToString("zzz").Replace(":", "");
            // cancelacion is true here, and the description still comes from the sale's
            // ContaReceber rows, not from the cancellation payments.
            VendaJson venda = new VendaJson()
            {
                fecha = dataHora + fusoHorario,
                numero = "-" + codigoVendaC, //Recebe chave primaria do cancelamento (VendaCancelamentoC) com o codigo venda ("-000000065"), excluir o código de cancelamento.
                descuentoTotal = desconto,
                recargoTotal = 0,
                codigoMoneda = "986", //Padrão. Deve ser consultado o padrão negociado.
                cotizacion = 1, //Padrão. Deve ser consultado o padrão negociado.
                total = TotalVenda,
                cancelacion = true,
                codigoCanalVenta = 1, //Padrão. Deve ser consultado o padrão negociado.
                descripcionCanalVenta = criaDescricao(codigoVendaC),
                detalles = itensCancelamento(codigoVendaC),
                pagos = pagamentosCancelamentos(codigoVendaC, TotalVenda)
            };
            return venda;
        }

        /// <summary>
        /// Rebuilds a cancelled sale as an ordinary sale from the cancellation tables, so the same
        /// code can be sent once as a sale here and once, with a leading minus, by
        /// criarCancelamentoVendas.
        /// </summary>
        public VendaJson criarReenvioCancelamentoVendas(string codigoVendaC)
        {
            conn.desconectar();
            double SubTotal = 0;
            double desconto = 0;
            double TotalVenda = 0;
            DateTime dhVenda = DateTime.Now;

            // Same query as criarCancelamentoVendas without the three-month filter.
            string SQL_cons_cabecalho = "select Codigo, DataHora, SubTotal, isnull(Desconto,0) Desconto, TotalVenda from VendaCancelamentoC where CodVendaC = @codigoVendaC";
            SqlCommand com_cons_cabecalho = new SqlCommand(SQL_cons_cabecalho, conn.conectar());
            com_cons_cabecalho.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_cabecalho = com_cons_cabecalho.ExecuteReader();
            if (dr_cons_cabecalho.HasRows)
            {
                while (dr_cons_cabecalho.Read())
                {
                    SubTotal = double.Parse(dr_cons_cabecalho["SubTotal"].ToString());
                    desconto = double.Parse(dr_cons_cabecalho["Desconto"].ToString());
                    TotalVenda = double.Parse(dr_cons_cabecalho["TotalVenda"].ToString());
                    dhVenda = DateTime.Parse(dr_cons_cabecalho["DataHora"].ToString());
                }
            }
            conn.desconectar();

            var dataHora = DateTimeOffset.Parse(dhVenda.ToString()).ToString("yyyy-MM-ddTHH:mm:ss.fff");
            var fusoHorario = DateTimeOffset.Parse(dhVenda.ToString()).ToString("zzz").Replace(":", "");
            // numero has no minus and cancelacion is false, so the server receives this as a
            // normal sale.
            VendaJson venda = new VendaJson()
            {
                fecha = dataHora + fusoHorario,
                numero = codigoVendaC, //Recebe chave primaria venda (VendaCancelamentoC) sem o codigo venda ("000000065"), excluir o código de cancelamento.
                descuentoTotal = desconto,
                recargoTotal = 0,
                codigoMoneda = "986", //Padrão. Deve ser consultado o padrão negociado.
                cotizacion = 1, //Padrão. Deve ser consultado o padrão negociado.
                total = TotalVenda,
                cancelacion = false,
                codigoCanalVenta = 1, //Padrão. Deve ser consultado o padrão negociado.
                descripcionCanalVenta = criaDescricao(codigoVendaC),
                detalles = itensCancelamento(codigoVendaC),
                pagos = pagamentosCancelamentos(codigoVendaC, TotalVenda)
            };
            return venda;
        }

        /// <summary>
        /// Turns each ContaReceber row of the sale into one Pago, in query order. DIN and PIX map
        /// to 9, CHV and CHP to 11, CRD and TKT to 12, and CRC to 13 when DebitoCredito is D or to
        /// 10 otherwise.
        /// </summary>
        private List<Pago> pagamentos(string codigoVendaC)
        {
            List<Pago> pagamento = new List<Pago>();
            conn.desconectar();
            string TipoPagamento = "";
            int codigoTipoPago = 0;
            double Valor_pg = 0;
            string DebeCred = "";
            double Troco = 0;
            double ValorPagar = 0;

            string SQL_cons_pagamento = "select TipoPagamento, Valor, DebitoCredito, isnull(Troco,0) Troco from ContaReceber where CodVendaC = @codigoVendaC";
            SqlCommand com_cons_pagamento = new SqlCommand(SQL_cons_pagamento, conn.conectar());
            com_cons_pagamento.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_pagamento = com_cons_pagamento.ExecuteReader();
            if (dr_cons_pagamento.HasRows)
            {
                while (dr_cons_pagamento.Read())
                { 
                    DebeCred = dr_cons_pagamento["DebitoCredito"].ToString();
                    TipoPagamento = dr_cons_pagamento["TipoPagamento"].ToString();
                    // codigoTipoPago is declared outside the loop, so a type not listed keeps the
                    // code of the previous row, or 0 on the first row.
                    if (TipoPagamento == "DIN")
                        codigoTipoPago = 9;
                    else if (TipoPagamento == "CHV")
                        codigoTipoPago = 11;
                    else if (TipoPagamento == "CHP")
                        codigoTipoPago = 11;
                    else if (TipoPagamento == "CRC")
                    {
                        if (DebeCred == "D")
                            codigoTipoPago = 13;
                        else
                            codigoTipoPago = 10;
                    }
                    else if (TipoPagamento == "CRD")
                        codigoTipoPago = 12;
                    else if (TipoPagamento == "PIX")
                        codigoTipoPago = 9;
                    else if (TipoPagamento == "TKT")
                        codigoTipoPago = 12;
                    // Change is subtracted so importe is what the payment actually covered: Valor
                    // 50 with Troco 7.5 gives 42.5.
                    Valor_pg = double.Parse(dr_cons_pagamento["Valor"].ToString());
                    Troco = double.Parse(dr_cons_pagamento["Troco"].ToString());
                    ValorPagar = Valor_pg - Troco;
                    pagamento.Add(new Pago()
                    {
                        codigoTipoPago = codigoTipoPago,
                        codigoMoneda = "986",//Padrão. Deve ser consultado o padrão negociado.
                        importe = ValorPagar,
                        cotizacion = 1//Padrão. Deve ser consultado o padrão negociado.
                    });
                }
            }
            conn.desconectar();
            return pagamento;
        }

        /// <summary>
        /// Starts from VENDA NA LOJA and appends one label per ContaReceber row using the same type
        /// mapping as pagamentos; types not listed add nothing. A sale paid with DIN and a debit
        /// CRC gives VENDA NA LOJA - DINHEIRO  - CARTÃO DE DÉBITO with a doubled inner space and a
        /// trailing space.
        /// </summary>
        private string criaDescricao(string codigoVendaC)
        {
            string descricao = "VENDA NA LOJA";
            List<Pago> pagamento = new List<Pago>();
            conn.desconectar();
            string TipoPagamento = "";
            string DebCred = "";

            string SQL_cons_pagamento = "select TipoPagamento, Valor, DebitoCredito from ContaReceber where CodVendaC = @codigoVendaC";
            SqlCommand com_cons_pagamento = new SqlCommand(SQL_cons_pagamento, conn.conectar());
            com_cons_pagamento.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_pagamento = com_cons_pagamento.ExecuteReader();
            if (dr_cons_pagamento.HasRows)
            {
                while (dr_cons_pagamento.Read())
                {
                    DebCred = dr_cons_pagamento["DebitoCredito"].ToString();
                    TipoPagamento = dr_cons_pagamento["TipoPagamento"].ToString();
                    if (TipoPagamento == "DIN")
                        descricao += " - DINHEIRO ";
                    else if (TipoPagamento == "CHV")
                        descricao += " - CHEQUE A VISTA ";
                    else if (TipoPagamento == "CHP")
                        descricao += " - CHEQUE A PRAZO ";
                    else if (TipoPagamento == "CRC")
                    {
                        if (DebCred == "D")
                            descricao += " - CARTÃO DE DÉBITO ";
                        else
                            descricao += " - CARTÃO DE CRÉDITO ";
                    }
                    else if (TipoPagamento == "CRD")
                        descricao += " - CREDIÁRIO ";
                    else if (TipoPagamento == "PIX")
                        descricao += " - PIX ";
                    else if (TipoPagamento == "TKT")
                        descricao += " - TICKET ";
                }
            }
            conn.desconectar();
            return descricao;
        }

        /// <summary>
        /// Each cancelled payment row is sent with the row's own value as its amount. A null
        /// DebitoCredito reads as 'C', which maps CRC to credit.
        /// </summary>
        private List<Pago> pagamentosCancelamentos(string codigoVendaC, double valorVenda)
        {
            List<Pago> pagamento = new List<Pago>();
            conn.desconectar();
            string TipoPagamento = "";
            int codigoTipoPago = 0;
            double Valor_pg = 0;
            string DebeCred = "";
            double Troco = 0;
            double ValorPagar = 0;

            string SQL_cons_pagamento = "select TipoPagamento, Valor, isnull(DebitoCredito,'C') DebitoCredito from ContaReceberCancelamento where CodVendaC = @codigoVendaC";
            SqlCommand com_cons_pagamento = new SqlCommand(SQL_cons_pagamento, conn.conectar());
            com_cons_pagamento.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_pagamento = com_cons_pagamento.ExecuteReader();
            if (dr_cons_pagamento.HasRows)
            {
                while (dr_cons_pagamento.Read())
                { 
                    DebeCred = dr_cons_pagamento["DebitoCredito"].ToString();
                    TipoPagamento = dr_cons_pagamento["TipoPagamento"].ToString();
                    // Same type mapping, with the same carry-over of codigoTipoPago across rows,
                    // as pagamentos.
                    if (TipoPagamento == "DIN")
                        codigoTipoPago = 9;
                    else if (TipoPagamento == "CHV")
                        codigoTipoPago = 11;
                    else if (TipoPagamento == "CHP")
                        codigoTipoPago = 11;
                    else if (TipoPagamento == "CRC")
                    {
                        if (DebeCred == "D")
                            codigoTipoPago = 13;
                        else
                            codigoTipoPago = 10;
                    }
                    else if (TipoPagamento == "CRD")
                        codigoTipoPago = 12;
                    else if (TipoPagamento == "PIX")
                        codigoTipoPago = 9;
                    else if (TipoPagamento == "TKT")
                        codigoTipoPago = 12;
                    pagamento.Add(new Pago()
                    {
                        codigoTipoPago = codigoTipoPago,
                        codigoMoneda = "986",//Padrão. Deve ser consultado o padrão negociado.
                        importe = double.Parse(dr_cons_pagamento["Valor"].ToString()),
                        cotizacion = 1//Padrão. Deve ser consultado o padrão negociado.
                    });
                }
            }
            conn.desconectar();
            return pagamento;
        }

        /// <summary>
        /// Builds one Detalle per VendaD row of the sale. importe is the line total minus its
        /// discount, rounded to cents: PrecoTotal 30.00 with DescontoTotal 2.50 gives 27.5, while
        /// descuento keeps the 2.50.
        /// </summary>
        private List<Detalle> itens(string codigoVendaC)
        {
            List<Detalle> item = new List<Detalle>();
            conn.desconectar();
            string CodProduto = "";
            string CodigoBarras = "";
            string NomeProduto = "";
            double Quantidade = 0;
            double PrecoVenda = 0;
            double PrecoTotal = 0;
            double Desconto = 0;

            string SQL_cons_itens = "select d.CodProduto, isnull(d.CodigoBarras, '') CodigoBarras, NomeProduto, Quantidade, PrecoVenda, PrecoTotal, isnull(DescontoTotal,0) DescontoTotal from VendaD d where CodigoVendaC =  @codigoVendaC";
            SqlCommand com_cons_itens = new SqlCommand(SQL_cons_itens, conn.conectar());
            com_cons_itens.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_itens = com_cons_itens.ExecuteReader();
            if (dr_cons_itens.HasRows)
            {
                while (dr_cons_itens.Read())
                {
                    CodProduto = dr_cons_itens["CodProduto"].ToString();
                    CodigoBarras = dr_cons_itens["CodigoBarras"].ToString();
                    // A line with no barcode is sent with its product code in codigoBarras, so
                    // sale lines never carry an empty barcode.
                    if (CodigoBarras == "")
                        CodigoBarras = CodProduto;

                    NomeProduto = dr_cons_itens["NomeProduto"].ToString();
                    // Numbers round-trip through text with the current culture on both ToString
                    // and double.Parse.
                    Quantidade = double.Parse(dr_cons_itens["Quantidade"].ToString());
                    PrecoVenda = double.Parse(dr_cons_itens["PrecoVenda"].ToString());
                    Desconto = double.Parse(dr_cons_itens["DescontoTotal"].ToString());
                    PrecoTotal = double.Parse(dr_cons_itens["PrecoTotal"].ToString());
                    double vlTotal = Math.Round(PrecoTotal - Desconto, 2);
                    double vlUnitario = Desconto / Quantidade;
                    item.Add(new Detalle()
                    {
                        codigoArticulo = CodProduto,
                        codigoBarras = CodigoBarras,
                        descripcionArticulo = NomeProduto,
                        cantidad = Quantidade,
                        importeUnitario = PrecoVenda,
                        importe = vlTotal, 
                        descuento = Desconto,
                        recargo = 0,
                       
                    });
                          
                }
            }
            conn.desconectar();
            return item;
        }

        /// <summary>
        /// Same shape as itens but reads VendaCancelamentoD by CodVendaC, and an empty barcode
        /// stays empty instead of falling back to the product code.
        /// </summary>
        private List<Detalle> itensCancelamento(string codigoVendaC)
        {
            List<Detalle> item = new List<Detalle>();
            conn.desconectar();
            string CodProduto = "";
            string CodigoBarras = "";
            string NomeProduto = "";
            double Quantidade = 0;
            double PrecoVenda = 0;
            double PrecoTotal = 0;
            double Desconto = 0;

            string SQL_cons_itens = "select d.CodProduto, isnull(d.CodigoBarras, '') CodigoBarras, NomeProduto, Quantidade, PrecoVenda, PrecoTotal, isnull(DescontoTotal,0) DescontoTotal from VendaCancelamentoD d where CodVendaC = @codigoVendaC";
            SqlCommand com_cons_itens = new SqlCommand(SQL_cons_itens, conn.conectar());
            com_cons_itens.Parameters.AddWithValue("@codigoVendaC", codigoVendaC ?? "");
            conn.conectar();
            SqlDataReader dr_cons_itens = com_cons_itens.ExecuteReader();
            if (dr_cons_itens.HasRows)
            {
                while (dr_cons_itens.Read())
                {
                    CodProduto = dr_cons_itens["CodProduto"].ToString();
                    CodigoBarras = dr_cons_itens["CodigoBarras"].ToString();
                    NomeProduto = dr_cons_itens["NomeProduto"].ToString();
                    Quantidade = double.Parse(dr_cons_itens["Quantidade"].ToString());
                    PrecoVenda = double.Parse(dr_cons_itens["PrecoVenda"].ToString());
                    Desconto = double.Parse(dr_cons_itens["DescontoTotal"].ToString());
                    PrecoTotal = double.Parse(dr_cons_itens["PrecoTotal"].ToString());
                    double vlTotal = Math.Round(PrecoTotal - Desconto, 2);
                    double vlUnitario = Desconto / Quantidade;
                    item.Add(new Detalle()
                    {
                        codigoArticulo = CodProduto,
                        codigoBarras = CodigoBarras,
                        descripcionArticulo = NomeProduto,
                        cantidad = Quantidade,
                        importeUnitario = PrecoVenda,
                        importe = vlTotal,
                        descuento = Desconto,
                        recargo = 0
                    });
                }
            }
            conn.desconectar();
            return item;
        }
        #endregion

        #region Enviar - Venda

        /// <summary>
        /// Posts listaLoteVendas as one JSON array to the register's movimientos/lotes endpoint
        /// with Basic auth. On 200 the body is parsed into RetornoLote, whose errores lists
        /// per-movement errors; any other status leaves Result unset, prints the body to the
        /// console and records the status, so StatusCode is set only on that path.
        /// </summary>
        public GenericResult<RetornoLote> enviaLoteVendasScanntech(string url, string IDEmpresa, int loja, string usuario, string senha, List<VendaJson> listaLoteVendas, int terminal)
        {
            GenericResult<RetornoLote> RetornoScanntech = new GenericResult<RetornoLote>();


            #region RestSharp
            var client = new RestClient(url);
            // With IDEmpresa 10, loja 2 and terminal 3 the path is
            // /api-minoristas/api/v2/minoristas/10/locales/2/cajas/3/movimientos/lotes.
            var request = new RestRequest("/api-minoristas/api/v2/minoristas/" + IDEmpresa + "/locales/" + loja + "/cajas/" + terminal + "/movimientos/lotes", Method.Post);
            request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);
            request.AddHeader("Content-Type", "application/json");

            // Converte a classe em json
            string objetoJson = JsonConvert.SerializeObject(listaLoteVendas);
            string versao = Principal.Variaveis.Versao.versao.ToString();
            // Dotted form comes from inserting a dot at index 2 and then at index 5 of the longer
            // string: 1234567 becomes 12.34567 and then 12.34.567. Version text shorter than 4
            // characters makes an Insert throw, and this method has no try.
            versao = versao.Insert(2, ".");
            versao = versao.Insert(5, ".");


            request.AddParameter("application/json", objetoJson, ParameterType.RequestBody);
            request.AddHeader("pdv-version", versao);
            request.AddHeader("backEnd-version", versao);
            RestResponse response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // Result is set only here; a 200 body that is not valid JSON makes
                // DeserializeObject throw out of this method.
                RetornoScanntech.Result = JsonConvert.DeserializeObject<RetornoLote>(response.Content);
                RetornoScanntech.Success = true;
                RetornoScanntech.Json = response.Content;
            }
            else //Retorno se ouver algum erro que não seja 200. Ex.: 500 erro no server.
            {
                Console.WriteLine("Erro: " + response.Content);
                RetornoScanntech.Success = false;
                RetornoScanntech.Json = response.Content;
                RetornoScanntech.StatusCode = response.StatusCode;
            }

            return RetornoScanntech;

            #endregion
        }
        #endregion

        #region Enviar - Fechamento Diario
        /// <summary>
        /// Sends the daily closing for cash session codigoCaixaC as register numeroTerminal: it
        /// lists the session's sale codes, sums their VendaC totals, counts cancellations flagged
        /// as already sent, and posts those figures. If the session has no sales nothing is sent
        /// and the result is returned as created. Any exception inside the try is swallowed, so the
        /// caller gets whatever was filled in before it.
        /// </summary>
        public GenericResult<Root> enviaFechamento(string url, string IDEmpresa, int loja, string usuario, string senha, int numeroTerminal, int codigoCaixaC)
        {
            GenericResult<Root> RetornoScanntech = new GenericResult<Root>();

            try
            {
                List<VendaC> listaCodigos = new List<VendaC>(); ;
                conn.desconectar();
                double montoVenda = 0;
                int cantMovimientos = 0;
                DateTime dataAbertura = DateTime.Now;

                // Rows are grouped by Data, opening time and CodVenda; only this session's VENDA
                // rows with a positive CodVenda are included.
                string SQL_cons_cod_vendas = "select CodVenda, isnull(sum(DIN),0) DIN, isnull(sum(CHV),0) CHV, isnull(sum(CHP),0) CHP, isnull(sum(CRD),0) CRD, " +
                    "isnull(sum(CRC),0) CRC, isnull(sum(PIX),0) PIX, isnull(sum(TKT),0) TKT, count(c.Codigo) Codigo, Data, " +
                    "c.DataHoraAbertura " +
                    "from CaixaD d " +
                    "inner join CaixaC c on c.Codigo = d.CodCaixaC " +
                    "where c.Codigo = @codigoCaixaC and Tipo = 'VENDA' and CodVenda > 0 group by Data, c.DataHoraAbertura, d.CodVenda";
                SqlCommand com_cons_cod_vendas = new SqlCommand(SQL_cons_cod_vendas, conn.conectar());
                com_cons_cod_vendas.Parameters.AddWithValue("@codigoCaixaC", codigoCaixaC);
                conn.conectar();
                SqlDataReader dr_cons_cod_vendas = com_cons_cod_vendas.ExecuteReader();
                if (dr_cons_cod_vendas.HasRows)
                {
                    while (dr_cons_cod_vendas.Read())
                    {
                        VendaC cod_vendas = new VendaC();
                        cod_vendas.codigoVendaC = dr_cons_cod_vendas["CodVenda"].ToString();
                        // Every row carries the session's opening time, so the last one read
                        // becomes fechaVentas.
                        dataAbertura = DateTime.Parse(dr_cons_cod_vendas["DataHoraAbertura"].ToString());
                        listaCodigos.Add(cod_vendas);
                    }
                }
                conn.desconectar();
                if (listaCodigos.Count > 0)
                {
                    // The running total is rounded to 2 places only when the body is built.
                    double totalValor = 0.0;
                    // One query per code; a code without a VendaC row adds nothing to the sum but
                    // is still counted in cantMovimientos.
                    for (int i = 0; i < listaCodigos.Count; i++)
                    {
                        conn.desconectar();

                        string SQL_cons_valor = "Select isnull(TotalVenda,0) TotalVenda from VendaC where Codigo = @codigoVendaC";
                        SqlCommand com_cons_valor = new SqlCommand(SQL_cons_valor, conn.conectar());
                        com_cons_valor.Parameters.AddWithValue("@codigoVendaC", listaCodigos[i].codigoVendaC ?? "");
                        conn.conectar();
                        SqlDataReader dr_cons_valor = com_cons_valor.ExecuteReader();
                        if (dr_cons_valor.HasRows)
                        {
                            while (dr_cons_valor.Read())
                            {
                                totalValor += double.Parse(dr_cons_valor["TotalVenda"].ToString());
                            }
                        }
                        conn.desconectar();

                    }
                    // montoVenda keeps the unrounded sum, for example 0.1 + 0.2 =
                    // 0.30000000000000004, which becomes 0.3 only in the body.
                    montoVenda = totalValor;
                    cantMovimientos = listaCodigos.Count;

                    conn.desconectar();
                    int cantCancelamentos = 0;
                    double montoCancelamentos = 0;
                    // An aggregate without GROUP BY always returns one row, so both values are set
                    // even when nothing matches (count 0, sum 0 through isnull). Only rows with
                    // Status F and VendaEnviadaScanntechAnteriormente S are counted.
                    string SQL_cancelamentos = "select count(Codigo) Codigo, isnull(sum(TotalVenda),0) TotalVenda from VendaCancelamentoC where CodCaixaC = @codigoCaixaC and Status = 'F' and isnull(VendaEnviadaScanntechAnteriormente, 'N') = 'S'";
                    SqlCommand com_cons_cancelamentos = new SqlCommand(SQL_cancelamentos, conn.conectar());
                    com_cons_cancelamentos.Parameters.AddWithValue("@codigoCaixaC", codigoCaixaC);
                    conn.conectar();
                    SqlDataReader dr_cons_cancelamentos = com_cons_cancelamentos.ExecuteReader();
                    if (dr_cons_cancelamentos.HasRows)
                    {
                        while (dr_cons_cancelamentos.Read())
                        {
                            cantCancelamentos = int.Parse(dr_cons_cancelamentos["Codigo"].ToString());
                            montoCancelamentos = double.Parse(dr_cons_cancelamentos["TotalVenda"].ToString());
                        }
                    }
                    conn.desconectar();

                    // cantidadMovimientos counts sales and these cancellations together: 12 sales
                    // and 2 cancellations give 14.
                    cantMovimientos += cantCancelamentos;

                    var client = new RestClient(url);
                    var request = new RestRequest("/api-minoristas/api/v2/minoristas/" + IDEmpresa + "/locales/" + loja + "/cajas/" + numeroTerminal + "/cierresDiarios", Method.Post);
                    request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);

                    //body
                    double montoVendaArredondado = Math.Round(montoVenda,2);
                    // fechaVentas holds the session opening date read from the query.
                    body = new { montoVentaLiquida = montoVendaArredondado, montoCancelaciones = montoCancelamentos, cantidadMovimientos = cantMovimientos, fechaVentas = dataAbertura, cantidadCancelationes = cantCancelamentos };
                    // Json.NET writes the anonymous object's property names as keys and
                    // fechaVentas in its default ISO 8601 date form.
                    string objetoJson = JsonConvert.SerializeObject(body);
                    string versao = Principal.Variaveis.Versao.versao.ToString();
                    versao = versao.Insert(2, ".");
                    versao = versao.Insert(5, ".");

                    request.AddParameter("application/json", objetoJson, ParameterType.RequestBody);
                    request.AddHeader("pdv-version", versao);
                    request.AddHeader("backEnd-version", versao);
                    response = client.Execute(request);
                    // Only a failed closing has its body deserialized, into Root; content that
                    // Json.NET cannot read as Root throws into the catch, leaving Success and Json
                    // unset.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        RetornoScanntech.Success = true;
                        RetornoScanntech.Json = response.Content;
                    }
                    else
                    {
                        RetornoScanntech.Result = JsonConvert.DeserializeObject<Root>(response.Content);
                        RetornoScanntech.Success = false;
                        RetornoScanntech.Json = response.Content;
                    }
                    // Set on both outcomes, unlike in enviaLoteVendasScanntech.
                    RetornoScanntech.StatusCode = response.StatusCode;
                }
               
            }
            catch (Exception ex) { }
            return RetornoScanntech;
        }
        #endregion

        #region SolicitacaoReenvio
        /// <summary>
        /// Asks the API which movements it wants resent for store loja via GET
        /// solicitudes/movimientos. A 200 with an empty body or [] yields Result null rather than
        /// an empty list, so callers test for null; Success is true for any 200. There is no try,
        /// so a failing version Insert or unreadable JSON propagates to the caller.
        /// </summary>
        public GenericResult<List<retornoReenvio>> solicitacaoReenvioVendas(string url, string IDEmpresa, int loja, string usuario, string senha)
        {
            GenericResult<List<retornoReenvio>> RetornoScanntech = new GenericResult<List<retornoReenvio>>();

            #region RestSharp
            var client = new RestClient(url);
            var request = new RestRequest(string.Format("/api-minoristas/api/v2/minoristas/{0}/locales/{1}/solicitudes/movimientos", IDEmpresa, loja), Method.Get);
            request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);
            string versao = Principal.Variaveis.Versao.versao.ToString();
            versao = versao.Insert(2, ".");
            versao = versao.Insert(5, ".");
            request.AddHeader("pdv-version", versao);
            request.AddHeader("backEnd-version", versao);

            RestResponse response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (!string.IsNullOrEmpty(response.Content) && response.Content != "[]")
                {
                    RetornoScanntech.Result = JsonConvert.DeserializeObject<List<retornoReenvio>>(response.Content);
                }
                else
                {
                    RetornoScanntech.Result = null;
                }
                RetornoScanntech.Success = true;
            }
            else //Retorno se ouver algum erro que não seja 200. Ex.: 500 erro no server.
            {
                RetornoScanntech.Result = null;
                RetornoScanntech.Success = false;
            }
            RetornoScanntech.StatusCode = response.StatusCode;
            RetornoScanntech.Json = response.Content;

            return RetornoScanntech;

            #endregion
        }

        /// <summary>
        /// Same flow as solicitacaoReenvioVendas but for GET solicitudes/cierresDiarios, wrapped in
        /// a try: an exception sets Success false and StatusCode 500 locally, with Json left unset.
        /// </summary>
        public GenericResult<List<retornoReenvio>> solicitacaoReenvioMovimentos(string url, string IDEmpresa, int loja, string usuario, string senha)
        {
            GenericResult<List<retornoReenvio>> RetornoScanntech = new GenericResult<List<retornoReenvio>>();
            try
            {
                #region RestSharp
                var client = new RestClient(url);
                var request = new RestRequest(string.Format("/api-minoristas/api/v2/minoristas/{0}/locales/{1}/solicitudes/cierresDiarios", IDEmpresa, loja), Method.Get);
                request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);
                string versao = Principal.Variaveis.Versao.versao.ToString();
                versao = versao.Insert(2, ".");
                versao = versao.Insert(5, ".");
                request.AddHeader("pdv-version", versao);
                request.AddHeader("backEnd-version", versao);
                RestResponse response = client.Execute(request);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.Content) && response.Content != "[]")
                    {
                        RetornoScanntech.Result = JsonConvert.DeserializeObject<List<retornoReenvio>>(response.Content);
                    }
                    else
                    {
                        RetornoScanntech.Result = null;
                    }
                    RetornoScanntech.Success = true;
                }
                else //Retorno se ouver algum erro que não seja 200. Ex.: 500 erro no server.
                {
                    RetornoScanntech.Result = null;
                    RetornoScanntech.Success = false;
                }
                RetornoScanntech.StatusCode = response.StatusCode;
                RetornoScanntech.Json = response.Content;
                #endregion
            }
            catch (Exception e)
            {
                RetornoScanntech.Success = false;
                RetornoScanntech.StatusCode = HttpStatusCode.InternalServerError;
            }
            return RetornoScanntech;
        }
        #endregion

        #region Consulta Promoção
        /// <summary>
        /// Fetches promotions in estado ACEPTADA for store loja, passed as text here, from the
        /// /pmkt-rest-api base and keeps the response in the response field. Both branches
        /// deserialize into Root, so an error body whose fields do not match gives a Root with
        /// total 0 and results null, and a body that is not valid JSON throws.
        /// </summary>
        public GenericResult<Root> ConsultaPromocao(string url, string IDEmpresa, string loja, string usuario, string senha)
        {
            GenericResult<Root> RetornoScanntech = new GenericResult<Root>();

            #region RestSharp
            var client = new RestClient(url);
            var request = new RestRequest("/pmkt-rest-api/minoristas/" + IDEmpresa + "/locales/" + loja + "/promocionesConLimitePorTicket?estado=ACEPTADA", Method.Get);
            request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);
            string versao = Principal.Variaveis.Versao.versao.ToString();
            versao = versao.Insert(2, ".");
            versao = versao.Insert(5, ".");
            request.AddHeader("pdv-version", versao);
            request.AddHeader("backEnd-version", versao);
            response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                RetornoScanntech.Result = JsonConvert.DeserializeObject<Root>(response.Content);
                RetornoScanntech.Success = true;
                RetornoScanntech.Json = response.Content;
            }
            else //Retorno se ouver algum erro que não seja 200. Ex.: 500 erro no server.
            {
                RetornoScanntech.Result = JsonConvert.DeserializeObject<Root>(response.Content);
                RetornoScanntech.Success = false;
                RetornoScanntech.Json = response.Content;
            }
            RetornoScanntech.StatusCode = response.StatusCode;
            return RetornoScanntech;

            #endregion
        }

        /// <summary>
        /// Same as ConsultaPromocao but for estado RECHAZADA, and no pdv-version or backEnd-version
        /// headers are added.
        /// </summary>
        public GenericResult<Root> ConsultaPromocaoRejeitadas(string url, string IDEmpresa, string loja, string usuario, string senha)
        {
            GenericResult<Root> RetornoScanntech = new GenericResult<Root>();

            #region RestSharp
            var client = new RestClient(url);
            var request = new RestRequest("/pmkt-rest-api/minoristas/" + IDEmpresa + "/locales/" + loja + "/promocionesConLimitePorTicket?estado=RECHAZADA", Method.Get);
            request.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(usuario, senha);
            response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                RetornoScanntech.Result = JsonConvert.DeserializeObject<Root>(response.Content);
                RetornoScanntech.Success = true;
                RetornoScanntech.Json = response.Content;
            }
            else //Retorno se ouver algum erro que não seja 200. Ex.: 500 erro no server.
            {
                RetornoScanntech.Result = JsonConvert.DeserializeObject<Root>(response.Content);
                RetornoScanntech.Success = false;
                RetornoScanntech.Json = response.Content;
            }
            RetornoScanntech.StatusCode = response.StatusCode;
            return RetornoScanntech;


            #endregion
        }
        #endregion
    }
}
