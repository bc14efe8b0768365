/*
 * Writes and maintains sale records in SQL Server: sale headers in VendaC and items in VendaD, the
 * receivable each payment form creates in ContaReceber, an optional bank credit for PIX payments,
 * copies of cancelled sales, and orders received from delivery platforms in the VendaIntegracao
 * tables. The VendaC code returned by insereVendaC is the key the other sale methods match in
 * VendaC.Codigo, VendaD.CodigoVendaC and ContaReceber.CodVendaC. Every method uses the one Conexao
 * and the one SqlCommand held by the instance. Each statement sets CommandText, usually clears and
 * refills Parameters, and is preceded by a desconectar/conectar pair. Monetary and quantity text
 * arrives with ',' as the decimal separator and is rewritten with '.' before it is bound.
 */
using System;
using System.Data.SqlClient;
using MercadoPago.Config;
using MercadoPago.Client.Preference;
using MercadoPago.Client.Payment;
using Newtonsoft.Json;
using QRCoder;
using System.Windows.Forms;
using Principal.Formularios;
using Principal.prevendabalcao.classes;

namespace Principal.Classes
{
    /// <summary>
    /// An instance keeps a single command, so its methods must run one after another: each call
    /// overwrites the CommandText and Parameters left by the previous one.
    /// </summary>
    public class Vendas
    {
        /// <summary>
        /// Connection wrapper used by every method. Statements call desconectar and conectar on it
        /// around each execution, and the duplicate checks in the integration methods build their
        /// own SqlCommand on it.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Single command reused for every statement. Parameters persist between statements, so
        /// most blocks clear them before adding their own. The blocks that skip Clear run with the
        /// parameters already present.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Reads dynamic parameters; only the PIX branch of insereVendaPagamento consults it, to
        /// decide whether to write the bank movement.
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        /// <summary>
        /// Every value is bound as a string and SQL Server converts it to the column's type.
        /// Numeric text must therefore already use '.' for decimals, which is why callers rewrite
        /// '1.234,56' to '1234.56' first.
        /// </summary>
        private static void adicionaParametro(SqlCommand cmd, string nome, string valor)
        {
            // A null argument is bound as an empty string rather than DBNull, so the column
            // receives '' instead of NULL.
            cmd.Parameters.AddWithValue(nome, valor ?? "");
        }

        /// <summary>
        /// Inserts a sale header and returns its new code as text, or "0" when the insert throws or
        /// the row can't be read back. DataMovimento, DataVencimento and DataHora come from the
        /// server clock. The fiscal note type, the destination operation and their names are fixed
        /// constants in the statement.
        /// </summary>
        public string insereVendaC(string codigocliente, string nomecliente, string formapagamento, string totalvenda, string subtotalvenda, string desconto, string codigoempresa, string usuariovenda, string observacao, string codigoincentivo, string divergencia, string status, string terminal, string codigoVendaIntegracaoC, string codigoVendedor)
        {
            // Binds the shared command to the connection before the reconnect pair below.
            comando.Connection = conn.conectar();
            string codigoNovo = "0";
            try
            {
                // This desconectar/conectar pair precedes every statement in the class; the
                // command keeps using the connection object assigned above.
                conn.desconectar();
                conn.conectar();
                // The trailing SELECT CAST(SCOPE_IDENTITY() AS INT) returns, in the same batch,
                // the identity value generated by this insert, which ExecuteScalar reads.
                comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, Desconto, DataHora, Usuario, Observacao, CodIncentivoC, Divergencia, Status, Terminal, CodVendaIntegracaoC, CodVendedor, CodTipoNotaFiscal, NomeTipoNotaFiscal, CodDestinoOperacao, NomeDestinoOperacao) VALUES (@CodCliente, @NomeCliente, @FormaPagamento, @TotalVenda, getdate(), getdate(), @CodEmp, @SubTotal, @Desconto, getdate(), @Usuario, @Observacao, @CodIncentivoC, @Divergencia, @Status, @Terminal, @CodVendaIntegracaoC, @CodVendedor, 1, 'VENDA', 1, '1 - Operação Interna'); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@CodCliente", codigocliente);
                // A space is appended to the customer name, so a null name is stored as a single
                // space.
                adicionaParametro(comando, "@NomeCliente", nomecliente + " ");
                adicionaParametro(comando, "@FormaPagamento", formapagamento);
                adicionaParametro(comando, "@TotalVenda", totalvenda);
                adicionaParametro(comando, "@CodEmp", codigoempresa);
                adicionaParametro(comando, "@SubTotal", subtotalvenda);
                adicionaParametro(comando, "@Desconto", desconto);
                adicionaParametro(comando, "@Usuario", usuariovenda);
                adicionaParametro(comando, "@Observacao", observacao);
                adicionaParametro(comando, "@CodIncentivoC", codigoincentivo);
                adicionaParametro(comando, "@Divergencia", divergencia);
                adicionaParametro(comando, "@Status", status);
                adicionaParametro(comando, "@Terminal", terminal);
                adicionaParametro(comando, "@CodVendaIntegracaoC", codigoVendaIntegracaoC);
                adicionaParametro(comando, "@CodVendedor", codigoVendedor);
                // Convert.ToString turns the identity into the code string; for example, 1523
                // becomes "1523".
                codigoNovo = Convert.ToString(comando.ExecuteScalar());
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // An insert failure is reported only through the "0" sentinel, and the exception
                // is discarded.
                return "0";
            }
            conn.desconectar();
            conn.conectar();

            // The new code is the identity value returned by the insert above, read back from
            // VendaC.
            comando.CommandText = "select Codigo from VendaC where Codigo = @Codigo";
            comando.Parameters.Clear();
            adicionaParametro(comando, "@Codigo", codigoNovo);
            // The read-back runs outside the try, so an error here propagates to the caller
            // instead of producing "0".
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            int total = 0;
            // HasRows is checked after Read. When the inserted row isn't found, "0" is returned
            // just as for an insert failure.
            if (dr.HasRows)
            {
                // Returns the code of the row just inserted.
                return dr["Codigo"].ToString();
            }
            else
                return "0";
        }

        /// <summary>
        /// Copies a sale into the cancellation tables: the header goes to VendaCancelamentoC, its
        /// items to VendaCancelamentoD and its receivables to ContaReceberCancelamento. Rows are
        /// copied with INSERT ... SELECT from VendaC, VendaD and ContaReceber, so this must run
        /// while those rows still exist, before cancelaVenda deletes them.
        /// </summary>
        public void gravaLogCancelamentoVenda(string codigoVendaC, string usuarioCancelamento, int codigoEmpresa, int terminal)
        {
            comando.Connection = conn.conectar();

            // Stays 0 when no open register is found, and that 0 is then stored on the cancelled
            // header.
            int codigoCaixa = 0;
            conn.desconectar();
            conn.conectar();
            // Looks for the register with Status 'A' for this terminal and company; its code is
            // stamped on the cancelled header as CodCaixaC.
            comando.CommandText = "select Codigo from CaixaC where Status = 'A' and Terminal = '" + terminal.ToString() + "' and CodEmp = '" + codigoEmpresa.ToString() + "'";
            // This lookup is outside any try, so a query failure propagates and none of the copies
            // below run.
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            if (dr.HasRows)
            {
                codigoCaixa = int.Parse(dr["Codigo"].ToString());
            }
            conn.desconectar();

            // Each of the three copies has its own try. A failure in one is swallowed and the next
            // still runs, and the caller gets no indication of which copies succeeded.
            try
            {   
                conn.desconectar();
                conn.conectar();
                // The cancelling user comes from the parameter, and DataCancelamento and
                // DataHoraCancelamento come from the server clock. The header's sent flag is
                // copied as 'N' when it is null.
                comando.CommandText = "insert into VendaCancelamentoC(CodVendaC, CodCliente, NomeCliente, SubTotal, Desconto, CodVendedor, Usuario, DataHora,CodNotaFiscalC, CodOrdemServicoC, Status, Terminal, Acrescimo, TotalVenda, UsuarioCancelamento, DataHoraCancelamento, CodEmp, DataCancelamento, CodCaixaC, DataMovimento, VendaEnviadaScanntechAnteriormente) select Codigo, CodCliente, NomeCliente, SubTotal, Desconto, CodVendedor, Usuario, DataHora,CodNotaFiscalC, CodOrdemServicoC, Status, Terminal, Acrescimo, TotalVenda, @UsuarioCancelamento, getdate(), CodEmp, getdate(), '" + codigoCaixa.ToString() + "', DataMovimento, isnull(EnviadoScanntech, 'N') EnviadoScanntech from VendaC as prd where prd.Codigo = @CodVendaC ";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@UsuarioCancelamento", usuarioCancelamento);
                adicionaParametro(comando, "@CodVendaC", codigoVendaC);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

            try
            {
                conn.desconectar();
                conn.conectar();
                // Copies every item row of the sale; a sale with no items copies nothing and
                // raises no error.
                comando.CommandText = "insert into VendaCancelamentoD(CodVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, AcrescimoTotal, CodigoBarras) select CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, AcrescimoTotal, CodigoBarras from VendaD as prd where prd.CodigoVendaC = @CodVendaC";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@CodVendaC", codigoVendaC);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

            try
            {
                conn.desconectar();
                conn.conectar();
                // Copies every receivable linked to the sale through CodVendaC, whatever its
                // payment form, and stamps the cancelling user and the cancellation date and time.
                comando.CommandText = "insert into ContaReceberCancelamento(CodContaReceber, CodCliente, NomeCliente, Valor, ValorPago, DataMovimento, DataVencimento, DataPagamento, CodEmp, Observacao, TipoPagamento, CodVendaC, DataCancelamento, DataHoraCancelamento, UsuarioCancelamento, DebitoCredito) select Codigo, CodCliente, NomeCliente, Valor, ValorPago, DataMovimento, DataVencimento, DataPagamento, CodEmp, Observacao, TipoPagamento, CodVendaC, getdate(), getdate(), @UsuarioCancelamento, DebitoCredito from ContaReceber as prd where prd.CodVendaC = @CodVendaC";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@UsuarioCancelamento", usuarioCancelamento);
                adicionaParametro(comando, "@CodVendaC", codigoVendaC);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Returns the product's cost price for the company, formatted with "N2" in the current
        /// culture, or "0" when no price row exists. Under a culture using ',' decimals, 1234.5
        /// becomes "1.234,50".
        /// </summary>
        public string verificaCustoProduto(string codigoProduto, int codigoEmpresa)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select PrecoCusto from ProdutoPreco where CodProduto = @CodProduto and CodEmp = '"+ codigoEmpresa.ToString() +"'";
            comando.Parameters.Clear();
            adicionaParametro(comando, "@CodProduto", codigoProduto);
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            if (dr.HasRows)
            {
                return float.Parse(dr["PrecoCusto"].ToString()).ToString("N2");
            }
            else
                return "0";
        }

        /// <summary>
        /// Rewrites a sale header's customer, payment form, totals, status, change and delivery
        /// fields, sets the seller code and name, and appends the new observation. It then re-reads
        /// the totals and, when SubTotal exceeds TotalVenda, replaces Desconto with their
        /// difference. Returns false if either update throws.
        /// </summary>
        public bool atualizaVendaC(string codigovenda, string codigocliente, string nomecliente, string formapagamento, string totalvenda, string subtotalvenda, string desconto, string observacao, string codigoincentivo, string status, string troco, string delivery, int codigovendedor)
        {
            comando.Connection = conn.conectar();
            // Its result for ("Nome", "Vendedor", seller code) is bound as @NomeVendedor.
            BuscaCampoTabela pegaNomeVendedor = new BuscaCampoTabela();
            try
            {
                conn.desconectar();
                conn.conectar();
                // Observacao accumulates across calls: the new text is added after what is already
                // stored, with ' - ' between them. For example, 'A' followed by 'B' gives 'A - B'.
                comando.CommandText = "update VendaC set CodCliente = @CodCliente, NomeCliente = @NomeCliente, FormaPagamento = @FormaPagamento, TotalVenda = @TotalVenda, SubTotal = @SubTotal, Desconto = @Desconto, Observacao = Observacao + ' - ' + @Observacao, CodIncentivoC = @CodIncentivoC, Status = @Status, Troco = @Troco, Delivery = @Delivery, CodVendedor = '" + codigovendedor.ToString() + "', NomeVendedor = @NomeVendedor where Codigo = @Codigo ";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@CodCliente", codigocliente);
                adicionaParametro(comando, "@NomeCliente", nomecliente);
                adicionaParametro(comando, "@FormaPagamento", formapagamento);
                adicionaParametro(comando, "@TotalVenda", totalvenda);
                adicionaParametro(comando, "@SubTotal", subtotalvenda);
                adicionaParametro(comando, "@Desconto", desconto);
                adicionaParametro(comando, "@Observacao", observacao);
                adicionaParametro(comando, "@CodIncentivoC", codigoincentivo);
                adicionaParametro(comando, "@Status", status);
                adicionaParametro(comando, "@Troco", troco);
                adicionaParametro(comando, "@Delivery", delivery);
                adicionaParametro(comando, "@NomeVendedor", pegaNomeVendedor.buscaCampoTabela("Nome", "Vendedor", codigovendedor.ToString()));
                adicionaParametro(comando, "@Codigo", codigovenda);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // A failure of the main update returns false, and the exception detail is dropped.
                return false;
            }


            conn.desconectar();
            conn.conectar();

            float valortotal = 0;
            float valorsubtotal = 0;
            // The totals are read back from the table rather than taken from the arguments, so the
            // discount below reflects what the update stored. This read is outside a try, so its
            // errors reach the caller.
            comando.CommandText = "select TotalVenda, SubTotal from VendaC where Codigo = @Codigo";
            comando.Parameters.Clear();
            adicionaParametro(comando, "@Codigo", codigovenda);
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            if (dr.HasRows)
            {
                // Parsed with the current culture. If the sale isn't found, both values stay 0 and
                // no discount is written.
                valortotal = float.Parse(dr["TotalVenda"].ToString());
                valorsubtotal = float.Parse(dr["SubTotal"].ToString());
            }
            conn.desconectar();

            // Only a positive difference rewrites Desconto. When SubTotal is equal to or below
            // TotalVenda, the desconto argument written above stays.
            if(valorsubtotal > valortotal)
            {
                // Example: SubTotal 100 and TotalVenda 92.5 give 7.5, which is formatted as "7,50"
                // under a ',' decimal culture and rewritten to "7.50" for the SQL text.
                float valordientoDiferenca = valorsubtotal - valortotal;
                string valordesconto = valordientoDiferenca.ToString("N2");
                valordesconto = valordesconto.Replace(".", "");
                valordesconto = valordesconto.Replace(",", ".");

                try
                {

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update VendaC set Desconto = '" + valordesconto + "' where Codigo = @Codigo ";
                    comando.Parameters.Clear();
                    adicionaParametro(comando, "@Codigo", codigovenda);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Returns false when the recomputed discount can't be written, although the
                    // main update has already been applied.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts one sale item and returns true, or false if the insert throws. Quantity, unit
        /// price, total and cost are rewritten from ',' decimal text first; the discount and the
        /// other values are bound unchanged.
        /// </summary>
        public bool insereVendaD(string codigovenda, string codproduto, string nomeproduto, string quantidade, string precovendaunitario, string unidade, string iten, string codigoempresa, string precototalproduto, string precocustoproduto, string descontototal, string codigocomanda, string ean)
        {
            comando.Connection = conn.conectar();

            // Example: "1.234,56" loses its thousands dot to become "1234,56" and then becomes
            // "1234.56". The input must use ',' for decimals, since every '.' is removed as a
            // thousands separator.
            string subtotalProduto = System.Convert.ToString(precototalproduto);
            subtotalProduto = subtotalProduto.Replace(".", "");
            subtotalProduto = subtotalProduto.Replace(',', '.');

            string precounitarioProduto = System.Convert.ToString(precovendaunitario);
            precounitarioProduto = precounitarioProduto.Replace(".", "");
            precounitarioProduto = precounitarioProduto.Replace(',', '.');

            string precocusto = System.Convert.ToString(precocustoproduto);
            precocusto = precocusto.Replace(".", "");
            precocusto = precocusto.Replace(',', '.');

            string quantidadeproduto = System.Convert.ToString(quantidade);
            quantidadeproduto = quantidadeproduto.Replace(".", "");
            quantidadeproduto = quantidadeproduto.Replace(',', '.');

            try
            {

                conn.desconectar();
                conn.conectar();
                comando.CommandText = "insert into VendaD (CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, CodComanda, CodigoBarras) values (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal, @CodComanda, @CodigoBarras)";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@CodigoVendaC", codigovenda);
                adicionaParametro(comando, "@CodProduto", codproduto);
                adicionaParametro(comando, "@NomeProduto", nomeproduto);
                adicionaParametro(comando, "@Quantidade", quantidadeproduto);
                adicionaParametro(comando, "@PrecoVenda", precounitarioProduto);
                adicionaParametro(comando, "@Unidade", unidade);
                adicionaParametro(comando, "@Iten", iten);
                adicionaParametro(comando, "@CodEmp", codigoempresa);
                adicionaParametro(comando, "@PrecoTotal", subtotalProduto);
                adicionaParametro(comando, "@PrecoCusto", precocusto);
                adicionaParametro(comando, "@DescontoTotal", descontototal);
                adicionaParametro(comando, "@CodComanda", codigocomanda);
                adicionaParametro(comando, "@CodigoBarras", ean);
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception ex)
            {
                string msgg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Records one payment of a sale as a receivable in ContaReceber, choosing columns by the
        /// payment form code: DIN, CHV, CHP, CRC, CRD or PIX. Any other code inserts nothing and
        /// still returns true. Every exception is caught and turned into false, but inserts already
        /// made stay in place.
        /// </summary>
        public bool insereVendaPagamento(string codigoVendaC, string formaPagamento, DateTime dataMovimentoVenda, DateTime dataVencimento, string valor, int codigoEmpresa, string usuario, int codigoCliente, string nomeCliente, string observacaoTitulo)
        {
            try
            {
                comando.Connection = conn.conectar();

                // Example: "1.050,00" becomes "1050.00".
                string valorRecebimento = System.Convert.ToString(valor);
                valorRecebimento = valorRecebimento.Replace(".", "");
                valorRecebimento = valorRecebimento.Replace(',', '.');

                // Both dates go into the SQL text as yyyy-MM-dd, so only the date part of each
                // DateTime is kept.
                string dtmovimento = dataMovimentoVenda.ToString("yyyy-MM-dd");
                string dtvencimento = dataVencimento.ToString("yyyy-MM-dd");

                // The shared parameters are bound once here and used by whichever branch runs; the
                // CRC and PIX branches add their own on top without clearing.
                comando.Parameters.Clear();
                adicionaParametro(comando, "@NomeCliente", nomeCliente);
                adicionaParametro(comando, "@Valor", valorRecebimento);
                adicionaParametro(comando, "@Observacao", observacaoTitulo);
                adicionaParametro(comando, "@CodVendaC", codigoVendaC);
                adicionaParametro(comando, "@Usuario", usuario);

                // Cash is stored as already received: DataPagamento comes from the server clock
                // and ValorPago equals Valor. DataMovimento also comes from getdate(), and
                // DataVencimento is the sale's movement date.
                if (formaPagamento == "DIN")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', getdate(), '" + dtmovimento + "', '" + codigoCliente.ToString() + "', @NomeCliente, @Valor, '1', '1', @Observacao, getdate(), @Valor, 'DIN', '" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, 0)";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // Settled like cash, but DataMovimento and DataVencimento are both the sale's
                // movement date.
                if (formaPagamento == "CHV")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtmovimento + "', '" + codigoCliente.ToString() + "', @NomeCliente, @Valor, '1', '1', @Observacao, getdate(), @Valor, 'CHV', '" + codigoEmpresa.ToString() + "' , @CodVendaC, getdate(), @Usuario, 0)";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // Stored as open: no DataPagamento or ValorPago is written, and it is due on
                // dataVencimento.
                if (formaPagamento == "CHP")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtvencimento + "', '" + codigoCliente.ToString() + "', @NomeCliente, @Valor, '1', '1', @Observacao, 'CHP', '" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, 0)";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // Card receivables are recorded against the first active customer whose
                // TipoCliente is 'CARTAO', not against the buyer. If no such customer exists, the
                // code and name stay empty strings.
                if (formaPagamento == "CRC")
                {
                    BuscaParametros busca = new BuscaParametros();
                    string baixaautcostoemcartao = "";
                    // When the BaixaCartaoAutomatico parameter is on, the receivable is inserted
                    // as paid, with DataPagamento and ValorPago. Otherwise it is inserted without
                    // them.
                    if (busca.buscaParamentros("BaixaCartaoAutomatico"))
                        baixaautcostoemcartao = "S";
                    conn.desconectar();
                    conn.conectar();
                    string codigo = "";
                    string nome = "";
                    // top 1 without ORDER BY leaves the choice among several active card customers
                    // to the database.
                    comando.CommandText = "select top 1 Codigo, Nome, CodConta from Cliente where TipoCliente = 'CARTAO' and Inativo = 'N'";
                    SqlDataReader dr = comando.ExecuteReader();
                    dr.Read();
                    if (dr.HasRows)
                    {
                        codigo = dr["Codigo"].ToString();
                        nome = dr["Nome"].ToString();
                    }
                    // Added without Clear, these join the parameters bound before the branch.
                    adicionaParametro(comando, "@CodClienteCartao", codigo);
                    adicionaParametro(comando, "@NomeClienteCartao", nome);

                    if (baixaautcostoemcartao == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtvencimento + "', @CodClienteCartao, @NomeClienteCartao, @Valor, '1', '1', @Observacao,  getdate(), @Valor ,'CRC','" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, '', 0)";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtvencimento + "', @CodClienteCartao, @NomeClienteCartao, @Valor, '1', '1', @Observacao, 'CRC', '" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, '', 0)";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    
                }

                // Like CHP: an open receivable for the buyer, due on dataVencimento.
                if (formaPagamento == "CRD")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtvencimento + "', '" + codigoCliente.ToString() + "', @NomeCliente, @Valor, '1', '1', @Observacao, 'CRD', '" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, 0)";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // PIX receivables go to the first active customer whose TipoCliente is 'PIX'. They
                // are inserted as paid, with DataPagamento set to the due date, and may also
                // produce a bank credit movement.
                if (formaPagamento == "PIX")
                {
                    conn.desconectar();
                    conn.conectar();
                    string codigo = "";
                    string nome = "";
                    string banco = "";
                    comando.CommandText = "select top 1 Codigo, Nome, CodConta from Cliente where TipoCliente = 'PIX' and Inativo = 'N'";
                    SqlDataReader dr = comando.ExecuteReader();
                    dr.Read();
                    if (dr.HasRows)
                    {
                        codigo = dr["Codigo"].ToString();
                        nome = dr["Nome"].ToString();
                        // CodConta on that customer selects the bank account used for the optional
                        // movement below. If no PIX customer exists, banco stays empty and
                        // int.Parse below throws when that movement is enabled, so the method
                        // returns false after the receivable is already inserted.
                        banco = dr["CodConta"].ToString();
                    }
                    conn.desconectar();
                    conn.desconectar();
                    conn.conectar();
                    // The trailing SCOPE_IDENTITY select returns the new receivable's code, so the
                    // bank movement can reference it in TitulosBaixa.
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento, Troco) VALUES ('1','VENDA', '" + dtmovimento + "', '" + dtvencimento + "', @CodClientePix, @NomeClientePix, @Valor, '1', '1', @Observacao, 'PIX', '" + codigoEmpresa.ToString() + "', @CodVendaC, getdate(), @Usuario, @Valor, '" + dtvencimento + "', 0); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                    adicionaParametro(comando, "@CodClientePix", codigo);
                    adicionaParametro(comando, "@NomeClientePix", nome);
                    // Takes the identity value returned by the insert as the receivable to link.
                    int codigoreceber = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                    // The prior balance is computed only when the bank movement is enabled.
                    string saldoAnterior = "";

                    // Reads a per-company switch that defaults to "N"; only "S" creates the
                    // movement.
                    string inseremovimentacao = pd.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", parametros.CodEmpresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");

                    if (inseremovimentacao == "S")
                    {
                        // Stores the account's balance before this credit as SaldoAntComp.
                        saldoAnterior = buscaSaldoAnterior(int.Parse(banco));
                        conn.desconectar();
                        conn.conectar();
                        // Writes a compensated, non-reversed credit of the payment value into the
                        // PIX customer's account, dated with the movement and due dates.
                        comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, " +
                            "TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, " +
                            "CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                            "values('" + banco + "', @Historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', '" + dtmovimento + "', '" + dtvencimento + "', " +
                            "'S', 'N','" + dtvencimento + "' ,'" + saldoAnterior + "', @Valor, 1, 'S', '" + codigoreceber.ToString() + "' )";
                        // The history joins the buyer name and the sale code; for example,
                        // "CLIENTE" and sale 77 give "CLIENTE VENDA: 77".
                        adicionaParametro(comando, "@Historico", nomeCliente + " VENDA: " + codigoVendaC);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }

                // Reached after whichever branch ran, or after none; true only means that no
                // statement threw.
                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Computes an account's balance as the sum of non-reversed credits minus the sum of
        /// non-reversed debits. isnull turns an empty sum into 0, so an account with no movements
        /// yields 0.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta.ToString() + "'";
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            float valor1 = float.Parse(dr["Valor"].ToString());
            conn.desconectar();

            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta.ToString() + "'";
            SqlDataReader dr2 = comando.ExecuteReader();
            dr2.Read();
            float valor2 = float.Parse(dr2["Valor"].ToString());
            conn.desconectar();

            // Example: credits of 500 and debits of 120.5 give 379.5.
            float soma = valor1 - valor2;

            // Under a ',' decimal culture, "379,5" is rewritten to "379.5" so it can be placed in
            // the SQL text.
            string retorno = soma.ToString();
            retorno = retorno.Replace(".", "");
            retorno = retorno.Replace(",", ".");

            return retorno;

        }

        /// <summary>
        /// Rewrites the unit and total price of the item identified by sale code, item number and
        /// product code. Returns false only when the update throws, not when no row matches.
        /// </summary>
        public bool atualizaVendaD(string codigovenda, string item, string codproduto, string precovendaunitario, string precototalproduto)
        {
            comando.Connection = conn.conectar();

            // Same ',' to '.' rewrite as on insert; for example, "12,90" becomes "12.90".
            string subtotalproduto = System.Convert.ToString(precototalproduto);
            subtotalproduto = subtotalproduto.Replace(".", "");
            subtotalproduto = subtotalproduto.Replace(',', '.');

            string precounitarioProduto = System.Convert.ToString(precovendaunitario);
            precounitarioProduto = precounitarioProduto.Replace(".", "");
            precounitarioProduto = precounitarioProduto.Replace(',', '.');

            try
            {

                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update VendaD set PrecoVenda = @PrecoVenda, PrecoTotal = @PrecoTotal where CodigoVendaC = @CodigoVendaC and Iten = @Iten and CodProduto = @CodProduto";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@PrecoVenda", precounitarioProduto);
                adicionaParametro(comando, "@PrecoTotal", subtotalproduto);
                adicionaParametro(comando, "@CodigoVendaC", codigovenda);
                adicionaParametro(comando, "@Iten", item);
                adicionaParametro(comando, "@CodProduto", codproduto);
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception ex)
            {
                string msgg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Deletes one item by sale code, item number and company. Returns true even when nothing
        /// matched, and false only on an exception.
        /// </summary>
        public bool cancelaIten(string codigovenda, string iten, string codigoempresa)
        {
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from VendaD where CodigoVendaC = @CodigoVendaC and Iten = @Iten and CodEmp = @CodEmp";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@CodigoVendaC", codigovenda);
                adicionaParametro(comando, "@Iten", iten);
                adicionaParametro(comando, "@CodEmp", codigoempresa);
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception ex)
            {
                string msgg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores a delivery-platform order header once per platform and external ID. Repeated
        /// calls for an order already stored do nothing, and insert errors reach the caller.
        /// </summary>
        public void insereVendaIntegracaoC(string plataforma, string id, string data, string subtotal, string valorEntrega, string total, string iddisplay, string tipo, string cliente, string documentocliente, string telefonecliente, string situacao, string enderecoentrega, string complementoentrega, string bairroentrega, string cidadeentrega, string cepentrega, string estadoentrega, string referenciaentrega, string preparacao, string datahorapreparacao, string observacao, string codigoCliente, int codigoempresa, string codigoVendedor)
        {
            bool jatem = false;
            comando.Connection = conn.conectar();
            conn.desconectar();
            // Duplicate check: counts rows with this external ID and platform, and any count above
            // 0 skips the insert.
            String query = "select count(Codigo) as Codigo from VendaIntegracaoC where ID = @ID and Plataforma = @Plataforma";
            conn.conectar();
            // The check runs on its own command, so the shared command's parameters stay untouched
            // until the insert clears them.
            SqlCommand daos = new SqlCommand(query, conn.conectar());
            adicionaParametro(daos, "@ID", id);
            adicionaParametro(daos, "@Plataforma", plataforma);
            conn.conectar();
            SqlDataReader resultados = daos.ExecuteReader();
            if (resultados.HasRows)
            {
                while (resultados.Read())
                {
                    // count always returns one row, so the loop runs once and sets the flag only
                    // when the count is above zero.
                    if (int.Parse(resultados["Codigo"].ToString()) > 0)
                        jatem = true;
                }
            }
            // When the order already exists, the method returns without writing anything.
            if (!jatem)
            {
                // Subtotal, delivery fee and total use the ',' decimal format and are rewritten;
                // for example, "45,90" becomes "45.90".
                string subtotalvenda = System.Convert.ToString(subtotal);
                subtotalvenda = subtotalvenda.Replace(".", "");
                subtotalvenda = subtotalvenda.Replace(',', '.');

                string valorEntregalido = System.Convert.ToString(valorEntrega);
                valorEntregalido = valorEntregalido.Replace(".", "");
                valorEntregalido = valorEntregalido.Replace(',', '.');

                string valortotalvenda = System.Convert.ToString(total);
                valortotalvenda = valortotalvenda.Replace(".", "");
                valortotalvenda = valortotalvenda.Replace(',', '.');
                try
                {
                    // Normalizes the preparation mode. Two platform values always give IMEDIATA; a
                    // third maps IMMEDIATE to IMEDIATA and any other value to AGENDADA. Other
                    // platforms keep the value received.
                    if (plataforma == "UaiRango")
                        preparacao = "IMEDIATA";
                    else if (plataforma == "Ifood")
                    {
                        if (preparacao == "IMMEDIATE")
                            preparacao = "IMEDIATA";
                        else
                            preparacao = "AGENDADA";
                    }
                    else if (plataforma == "AnotaAI")
                        preparacao = "IMEDIATA";

                    // Both dates are parsed with the current culture and rewritten as yyyy-MM-dd
                    // HH:mm:ss for SQL Server. An unparsable date throws to the caller.
                    string datapreparacao = DateTime.Parse(datahorapreparacao).ToString("yyyy-MM-dd HH:mm:ss");
                    string datamovimentoPedido = Convert.ToDateTime(data.ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO VendaIntegracaoC(Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, DocumentoCliente, TelefoneCliente, CodEmp, Situacao, EnderecoEntrega, ComplementoEntrega, BairroEntrega, CidadeEntrega, CEPEntrega, EstadoEntrega, ReferenciaEntrega, Tipo, NumeroVenda, Preparacao, DataHoraPreparacao, Observacao, CodCliente, CodVendedor) VALUES (@Plataforma, @ID, '" + datamovimentoPedido + "', @SubTotal, @Entrega, @Total, @Cliente, @DocumentoCliente, @TelefoneCliente, '" + codigoempresa.ToString() + "', @Situacao, @EnderecoEntrega, @ComplementoEntrega, @BairroEntrega, @CidadeEntrega, @CEPEntrega, @EstadoEntrega, @ReferenciaEntrega, @Tipo, @NumeroVenda, @Preparacao, '" + datapreparacao + "', @Observacao, @CodCliente, @CodVendedor)";
                    comando.Parameters.Clear();
                    adicionaParametro(comando, "@Plataforma", plataforma);
                    adicionaParametro(comando, "@ID", id);
                    adicionaParametro(comando, "@SubTotal", subtotalvenda);
                    adicionaParametro(comando, "@Entrega", valorEntregalido);
                    adicionaParametro(comando, "@Total", valortotalvenda);
                    adicionaParametro(comando, "@Cliente", cliente);
                    adicionaParametro(comando, "@DocumentoCliente", documentocliente);
                    adicionaParametro(comando, "@TelefoneCliente", telefonecliente);
                    adicionaParametro(comando, "@Situacao", situacao);
                    adicionaParametro(comando, "@EnderecoEntrega", enderecoentrega);
                    adicionaParametro(comando, "@ComplementoEntrega", complementoentrega);
                    adicionaParametro(comando, "@BairroEntrega", bairroentrega);
                    adicionaParametro(comando, "@CidadeEntrega", cidadeentrega);
                    adicionaParametro(comando, "@CEPEntrega", cepentrega);
                    adicionaParametro(comando, "@EstadoEntrega", estadoentrega);
                    adicionaParametro(comando, "@ReferenciaEntrega", referenciaentrega);
                    adicionaParametro(comando, "@Tipo", tipo);
                    // The platform's display number is stored as NumeroVenda, separately from the
                    // external ID used for the duplicate check.
                    adicionaParametro(comando, "@NumeroVenda", iddisplay);
                    adicionaParametro(comando, "@Preparacao", preparacao);
                    adicionaParametro(comando, "@Observacao", observacao);
                    adicionaParametro(comando, "@CodCliente", codigoCliente);
                    adicionaParametro(comando, "@CodVendedor", codigoVendedor);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Stores one payment of an integrated order once per order ID, platform and index. For
        /// example, payments at indices 0 and 1 become two rows, and a repeated index 1 is skipped.
        /// Value and change are rewritten from ',' decimals, and insert errors propagate to the
        /// caller.
        /// </summary>
        public void insereVendaIntegracaoPagamento(string plataforma, string id, string tipopagamento, string valor, string pagou, string bandeira, int indice, string troco)
        {
            bool jatem = false;
            comando.Connection = conn.conectar();
            conn.desconectar();
            String query = "select count(Codigo) as Codigo from VendaIntegracaoPagamento where IDVendaIntegracaoC = @ID and Plataforma = @Plataforma and Indice = '" + indice.ToString() + "'";
            conn.conectar();
            SqlCommand daos = new SqlCommand(query, conn.conectar());
            adicionaParametro(daos, "@ID", id);
            adicionaParametro(daos, "@Plataforma", plataforma);
            conn.conectar();
            SqlDataReader resultados = daos.ExecuteReader();
            if (resultados.HasRows)
            {
                while (resultados.Read())
                {
                    if (int.Parse(resultados["Codigo"].ToString()) > 0)
                        jatem = true;
                }
            }
            if (!jatem)
            {
                string valorpagamento = System.Convert.ToString(valor);
                valorpagamento = valorpagamento.Replace(".", "");
                valorpagamento = valorpagamento.Replace(',', '.');

                string valortroco = System.Convert.ToString(troco);
                valortroco = valortroco.Replace(".", "");
                valortroco = valortroco.Replace(',', '.');

                try
                {
                    conn.desconectar();
                    conn.conectar();
                    // The index goes into the SQL text as its integer value; the other fields are
                    // bound as parameters.
                    comando.CommandText = "INSERT INTO VendaIntegracaoPagamento(IDVendaIntegracaoC, Plataforma, TipoPagamento, Valor, Pagou, Bandeira, Indice, Troco) VALUES (@ID, @Plataforma, @TipoPagamento, @Valor, @Pagou, @Bandeira, '" + indice.ToString() + "', @Troco)";
                    comando.Parameters.Clear();
                    adicionaParametro(comando, "@ID", id);
                    adicionaParametro(comando, "@Plataforma", plataforma);
                    adicionaParametro(comando, "@TipoPagamento", tipopagamento);
                    adicionaParametro(comando, "@Valor", valorpagamento);
                    adicionaParametro(comando, "@Pagou", pagou);
                    adicionaParametro(comando, "@Bandeira", bandeira);
                    adicionaParametro(comando, "@Troco", valortroco);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Stores one item of an integrated order, skipping it when the order already has a row
        /// with the same platform and IDProduto. If two lines in one order share an IDProduto, only
        /// the first is kept. Prices and quantity are rewritten from ',' decimals, and insert
        /// errors propagate.
        /// </summary>
        public void insereVendaIntegracaoD(string plataforma, string id, string codigoprodutoexterno, string produto, string valorunitario, string quantidade, string valortotal, string unidade, string observacaoitem, string idproduto)
        {
            bool jatem = false;
            comando.Connection = conn.conectar();
            conn.desconectar();
            String query = "select count(Codigo) as Codigo from VendaIntegracaoD where IDVendaIntegracaoC = @ID and Plataforma = @Plataforma and IDProduto = @IDProduto";
            conn.conectar();
            SqlCommand daos = new SqlCommand(query, conn.conectar());
            adicionaParametro(daos, "@ID", id);
            adicionaParametro(daos, "@Plataforma", plataforma);
            adicionaParametro(daos, "@IDProduto", idproduto);
            conn.conectar();
            SqlDataReader resultados = daos.ExecuteReader();
            if (resultados.HasRows)
            {
                while (resultados.Read())
                {
                    if (int.Parse(resultados["Codigo"].ToString()) > 0)
                        jatem = true;
                }
            }
            if (!jatem)
            {
                string precounitarioproduto = System.Convert.ToString(valorunitario);
                precounitarioproduto = precounitarioproduto.Replace(".", "");
                precounitarioproduto = precounitarioproduto.Replace(',', '.');

                string qtde = System.Convert.ToString(quantidade);
                qtde = qtde.Replace(".", "");
                qtde = qtde.Replace(',', '.');

                string precototalproduto = System.Convert.ToString(valortotal);
                precototalproduto = precototalproduto.Replace(".", "");
                precototalproduto = precototalproduto.Replace(',', '.');

                try
                {

                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "INSERT INTO VendaIntegracaoD(Plataforma, IDVendaIntegracaoC, CodProduto, NomeProduto, PrecoUnitario, Quantidade, PrecoTotal, Unidade, ObservacaoItem, IDProduto) VALUES (@Plataforma, @ID, @CodProduto, @NomeProduto, @PrecoUnitario, @Quantidade, @PrecoTotal, @Unidade, @ObservacaoItem, @IDProduto)";
                    comando.Parameters.Clear();
                    adicionaParametro(comando, "@Plataforma", plataforma);
                    adicionaParametro(comando, "@ID", id);
                    adicionaParametro(comando, "@CodProduto", codigoprodutoexterno);
                    adicionaParametro(comando, "@NomeProduto", produto);
                    adicionaParametro(comando, "@PrecoUnitario", precounitarioproduto);
                    adicionaParametro(comando, "@Quantidade", qtde);
                    adicionaParametro(comando, "@PrecoTotal", precototalproduto);
                    adicionaParametro(comando, "@Unidade", unidade);
                    adicionaParametro(comando, "@ObservacaoItem", observacaoitem);
                    adicionaParametro(comando, "@IDProduto", idproduto);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the sale's items and then its header, and returns false if either delete throws.
        /// If the header delete fails, the items are already gone. No cancellation copy is made
        /// here.
        /// </summary>
        public bool cancelaVenda(string codigovenda)
        {
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from VendaD where CodigoVendaC = @Codigo";
                comando.Parameters.Clear();
                adicionaParametro(comando, "@Codigo", codigovenda);
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                // No Parameters.Clear here: the @Codigo bound above is reused for the header
                // delete.
                comando.CommandText = "delete from VendaC where Codigo = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();

                return true;
            }
            catch (Exception ex)
            {
                string msgg = ex.Message;
                return false;
            }
        }
    }
}
