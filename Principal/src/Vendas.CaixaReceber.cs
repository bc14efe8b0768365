/*
 * Writes the financial records of a finished sale and handles the cash-register menu actions of
 * the sales form. After a sale, insereReceber writes receivable rows in ContaReceber for the
 * agent's commission and for each entry in formasPagamento. For PIX entries it can also write bank
 * movements and a fee payable. insereCaixa writes one CAIXAD row per entry, and InsereEstoque
 * writes stock exits for the grid rows. Every database step shares the form's conn and comando,
 * brackets its work with conectar/desconectar and clears comando.Parameters before reuse.
 */
using MarketPlace;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Principal.Classes;
using Principal.Controle;
using Principal.ControleWhatsApp;
using Principal.ControleWhatsApp.Classes;
using Principal.ControleWhatsApp.Funcoes;
using Principal.Controles;
using Principal.Forms;
using QRCoder;
using RestSharp;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Timers;
using System.Web.Security;
using System.Windows.Forms;
using unimake.unidanfe;
using static System.IO.Path;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static Unimake.Dfe.Utility.Extension;
using Message = Principal.ControleWhatsApp.Classes.Message;

namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Central helper for binding every SQL parameter in this file, so all values reach the
        /// server in the same way.
        /// </summary>
        private static void parametroSql(SqlCommand cmd, string nome, object valor)
        {
            // A null value becomes an empty string and any other value is sent through ToString(),
            // so every parameter goes to SQL Server as a string that the server converts to the
            // column type. This is why amounts below are first reshaped into text with '.' as the
            // decimal separator.
            cmd.Parameters.AddWithValue(nome, valor == null ? "" : valor.ToString());
        }

        /// <summary>
        /// Receives the sale code and total, and reads the payment entries from the form's
        /// formasPagamento list. Amounts and dates are written as text: '.' grouping marks are
        /// removed and ',' becomes '.', and dates use yyyy-MM-dd. The commission block runs first
        /// and on its own, and then each payment entry adds its own rows by its pagto code.
        /// </summary>
        private void insereReceber(int codigoVendaC, decimal totalVenda)
        {
            #region Insere comissao na conta do agente vendedor

            // The commission is considered only when an agent code is filled in and is not "0".
            // Both checks must pass before any lookup is made.
            if (txbCodAgenteVendedor.Text != "")
            {
                if (txbCodAgenteVendedor.Text != "0")
                {
                    conn.desconectar();

                    decimal comissao = 0;
                    string codcliente = "";
                    string str = "Select Codigo, CodCliente, Comissao from AgenteVendedor where Codigo = @Codigo";
                    SqlCommand sc = new SqlCommand(str, conn.conectar());
                    parametroSql(sc, "@Codigo", txbCodAgenteVendedor.Text);
                    conn.conectar();
                    // If the agent code matched several rows, the values from the last row read
                    // would win. If it matched none, comissao stays 0 and codcliente stays "", so
                    // the warning below shows and no credit is written.
                    SqlDataReader dr = sc.ExecuteReader();
                    while (dr.Read())
                    {
                        // decimal.Parse uses the current culture, so the stored commission text
                        // must follow that culture's number format.
                        comissao = decimal.Parse(dr["Comissao"].ToString());
                        codcliente = dr["CodCliente"].ToString();
                    }
                    conn.desconectar();
                    // This warning is shown when the agent has no linked customer, and no credit
                    // is written below in that case.
                    if (codcliente == "")
                    {
                        MessageBox.Show("Agente vendedor sem dados do cliente no cadastro para gerar o crédito!\nNão foi gerado o crédito para o agente vendedor!");
                    }
                    // A credit is written only when the percentage is positive and the agent has a
                    // linked customer. A commission of 0 leaves no row and shows no message.
                    if (comissao > 0 && codcliente != "")
                    {
                        // Both dates come out as today's date in yyyy-MM-dd form. The round trip
                        // through ToString and Parse drops nothing but sub-second precision before
                        // formatting.
                        string dataFormatada2 = "";
                        DateTime dat = DateTime.Now;
                        dat = DateTime.Parse(dat.ToString());
                        dataFormatada2 = dat.ToString("yyyy-MM-dd");

                        string dataFormatada3 = "";
                        dat = DateTime.Now;
                        dat = DateTime.Parse(dat.ToString());
                        dataFormatada3 = dat.ToString("yyyy-MM-dd");

                        // Worked example: totalVenda 200 and comissao 5 give 10, which is negated
                        // to -10. Under a culture with ',' decimals, N2 gives "-10,00", which
                        // becomes "-10.00" for the Valor parameter.
                        decimal valorcomissao = (totalVenda * comissao) / 100;
                        valorcomissao = -valorcomissao;
                        string valorFormatado4 = valorcomissao.ToString("N2");
                        valorFormatado4 = valorFormatado4.Replace(".", "");
                        valorFormatado4 = valorFormatado4.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        // The commission row goes to the agent's linked customer with
                        // TipoPagamento 'CRE', DebitoCredito 'C', and parcel 1 of 1. It has no
                        // DataPagamento or ValorPago, so it is stored unpaid, and both dates are
                        // today.
                        comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito) VALUES ('1','VENDA', '" + dataFormatada2 + "', '" + dataFormatada3 + "', @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, 'CRE', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario, 'C' )";
                        comando.Parameters.Clear();
                        parametroSql(comando, "@CodCliente", codcliente);
                        parametroSql(comando, "@NomeCliente", tb.buscaCampoTabela("Nome", "Cliente", codcliente));
                        parametroSql(comando, "@Valor", valorFormatado4);
                        parametroSql(comando, "@Observacao", parametros.observacaovenda);
                        parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                        parametroSql(comando, "@Usuario", parametros.usuario);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }
            }
            #endregion

            // Each payment entry is matched against the codes DIN, CRC, CRD and PIX. An entry with
            // any other code writes nothing here.
            for (int i = 0; i < formasPagamento.Count; i++)
            {
                string dataFormatada = "";
                // DateTime.Parse uses the current culture, so movimento and vencimento must be
                // date strings in that culture's format or the whole method throws here.
                DateTime data = DateTime.Parse(formasPagamento[i].movimento);
                dataFormatada = data.ToString("yyyy-MM-dd");

                string dataFormatada3 = "";
                DateTime data3 = DateTime.Parse(formasPagamento[i].vencimento);
                dataFormatada3 = data3.ToString("yyyy-MM-dd");

                // The entry's amount is kept as text. For example "1.234,56" loses the dot to
                // become "1234,56", and the comma then becomes '.', giving "1234.56".
                string valorFormatado4 = formasPagamento[i].valor;
                valorFormatado4 = valorFormatado4.Replace(".", "");
                valorFormatado4 = valorFormatado4.Replace(',', '.');

                // DIN rows are stored already settled. DataMovimento, DataVencimento and
                // DataPagamento all take the movement date, and ValorPago repeats @Valor.
                if (formasPagamento[i].pagto == "DIN")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', '" + dataFormatada + "', '" + dataFormatada + "', @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, '" + dataFormatada + "', @Valor, 'DIN', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario)";
                    comando.Parameters.Clear();
                    // DIN and CRD rows take the customer from the form's txbCodFornecedor and
                    // txbFornecedor fields. CRC and PIX rows take it from the entry's own
                    // codCliente and nomeCliente.
                    parametroSql(comando, "@CodCliente", txbCodFornecedor.Text);
                    parametroSql(comando, "@NomeCliente", txbFornecedor.Text);
                    parametroSql(comando, "@Valor", valorFormatado4);
                    parametroSql(comando, "@Observacao", parametros.observacaovenda);
                    parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                    parametroSql(comando, "@Usuario", parametros.usuario);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                // CRC rows carry the entry's authorization, NSU and brand fields. Their
                // DebitoCredito value comes from the customer's TipoCartao column.
                if (formasPagamento[i].pagto == "CRC")
                {
                    string tipoCartao = "";
                    conn.desconectar();
                    // isnull turns a NULL TipoCartao into 'C'. If the customer code matches no
                    // row, tipoCartao stays "" and that empty string is what gets stored.
                    string str2 = "select isnull(TipoCartao, 'C') TipoCartao from Cliente where Codigo  = @Codigo";
                    SqlCommand sc2 = new SqlCommand(str2, conn.conectar());
                    parametroSql(sc2, "@Codigo", formasPagamento[i].codCliente);
                    conn.conectar();
                    SqlDataReader dr2 = sc2.ExecuteReader();
                    if (dr2.HasRows)
                    {
                        while (dr2.Read())
                        {
                            tipoCartao = dr2["TipoCartao"].ToString();
                        }
                    }
                    conn.desconectar();
                    // When baixacartaoautomatico is "S", the CRC row is written as paid on the
                    // movement date with ValorPago equal to the amount. Otherwise the otherwise
                    // identical row has no payment fields and stays open until its due date.
                    if (baixacartaoautomatico == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, DebitoCredito, NSUHost, NSUPos, Bandeira) VALUES ('1','VENDA', '" + dataFormatada + "', '" + dataFormatada3 + "', @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao,  '" + dataFormatada + "', @Valor ,'CRC', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario, @Autorizacao, @DebitoCredito, @NSUHost, @NSUPos, @Bandeira)";
                        comando.Parameters.Clear();
                        parametroSql(comando, "@CodCliente", formasPagamento[i].codCliente);
                        parametroSql(comando, "@NomeCliente", formasPagamento[i].nomeCliente);
                        parametroSql(comando, "@Valor", valorFormatado4);
                        parametroSql(comando, "@Observacao", parametros.observacaovenda);
                        parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                        parametroSql(comando, "@Usuario", parametros.usuario);
                        parametroSql(comando, "@Autorizacao", formasPagamento[i].autorizacao);
                        parametroSql(comando, "@DebitoCredito", tipoCartao);
                        parametroSql(comando, "@NSUHost", formasPagamento[i].NSUHost);
                        parametroSql(comando, "@NSUPos", formasPagamento[i].NSUTef);
                        parametroSql(comando, "@Bandeira", formasPagamento[i].bandeira);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, DebitoCredito, NSUHost, NSUPos, Bandeira) VALUES ('1','VENDA', '" + dataFormatada + "', '" + dataFormatada3 + "', @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, 'CRC', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario, @Autorizacao, @DebitoCredito, @NSUHost, @NSUPos, @Bandeira)";
                        comando.Parameters.Clear();
                        parametroSql(comando, "@CodCliente", formasPagamento[i].codCliente);
                        parametroSql(comando, "@NomeCliente", formasPagamento[i].nomeCliente);
                        parametroSql(comando, "@Valor", valorFormatado4);
                        parametroSql(comando, "@Observacao", parametros.observacaovenda);
                        parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                        parametroSql(comando, "@Usuario", parametros.usuario);
                        parametroSql(comando, "@Autorizacao", formasPagamento[i].autorizacao);
                        parametroSql(comando, "@DebitoCredito", tipoCartao);
                        parametroSql(comando, "@NSUHost", formasPagamento[i].NSUHost);
                        parametroSql(comando, "@NSUPos", formasPagamento[i].NSUTef);
                        parametroSql(comando, "@Bandeira", formasPagamento[i].bandeira);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }

                // CRD entries keep their own parcela and totParcela, so a plan of several
                // installments gives one unpaid row per entry, each with its own due date.
                if (formasPagamento[i].pagto == "CRD")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', '" + dataFormatada + "', '" + dataFormatada3 + "', @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, 'CRD', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario )";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCliente", txbCodFornecedor.Text);
                    parametroSql(comando, "@NomeCliente", txbFornecedor.Text);
                    parametroSql(comando, "@Valor", valorFormatado4);
                    parametroSql(comando, "@Parcela", formasPagamento[i].parcela);
                    parametroSql(comando, "@TotalParcela", formasPagamento[i].totParcela);
                    parametroSql(comando, "@Observacao", parametros.observacaovenda);
                    parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                    parametroSql(comando, "@Usuario", parametros.usuario);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // PIX rows are written paid on the due date: DataPagamento is dataFormatada3, not
                // the movement date, and ValorPago equals the amount.
                if (formasPagamento[i].pagto == "PIX")
                {
                    conn.desconectar();
                    conn.conectar();
                    // The trailing SELECT CAST(SCOPE_IDENTITY() AS INT) makes the same batch
                    // return the identity of the row just inserted. ExecuteScalar then yields it
                    // as codigoreceber.
                    comando.CommandText = @"INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento) VALUES ('1','VENDA', '" + dataFormatada + "', '" + dataFormatada3 + "', @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, 'PIX', @CodEmp, '" + codigoVendaC + "', getdate(), @Usuario, @Valor, '" + dataFormatada3 + "'); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCliente", formasPagamento[i].codCliente);
                    parametroSql(comando, "@NomeCliente", formasPagamento[i].nomeCliente);
                    parametroSql(comando, "@Valor", valorFormatado4);
                    parametroSql(comando, "@Observacao", parametros.observacaovenda);
                    parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                    parametroSql(comando, "@Usuario", parametros.usuario);
                    // codigoreceber later links the bank movements back to this receivable through
                    // their TitulosBaixa column.
                    int codigoreceber = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                    // The steps run in this order. The insert above returns the code of the row
                    // it wrote. The balance is read before the bank movement is written, so it
                    // does not include this PIX.
                    string saldoanterior = buscaSaldoAnterior(int.Parse(formasPagamento[i].codconta));
                    #region Grava Movimentacao Bancaria
                    // The bank-movement block runs only when inserepixmovimentacaobancaria is "S".
                    // buscaSaldoAnterior above still runs either way, so a codconta that is not
                    // numeric makes int.Parse throw even when this block is skipped.
                    if (inserepixmovimentacaobancaria == "S")
                    {
                        string CodPlano = "";
                        string CodCentroCusto = "";
                        string CodFornecedorTaxa = "";
                        string NomeFornecedorTaxa = "";
                        decimal taxacartao;
                        taxacartao = 0;

                        conn.desconectar();
                        // The entry's customer row supplies the chart-of-accounts code, cost
                        // center, fee supplier and fee percentage. isnull defaults make missing
                        // values '' or 0, and a customer with no row leaves taxacartao at 0, so no
                        // fee is recorded.
                        string str = "select isnull(CodPlanoContas, '') as CodPlanoContas, isnull(CodCentroCusto,0) as CodCentroCusto, isnull(CodFornecedor, 0) as CodFornecedor, isnull(TaxaCartao, 0) TaxaCartao from Cliente where Codigo = @Codigo";
                        SqlCommand sc = new SqlCommand(str, conn.conectar());
                        parametroSql(sc, "@Codigo", formasPagamento[i].codCliente);
                        conn.conectar();
                        SqlDataReader dr = sc.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                CodPlano = dr["CodPlanoContas"].ToString();
                                CodCentroCusto = dr["CodCentroCusto"].ToString();
                                CodFornecedorTaxa = dr["CodFornecedor"].ToString();
                                // The supplier name is looked up inside the read loop through the
                                // tb helper, using the supplier code from the same row.
                                NomeFornecedorTaxa = tb.buscaCampoTabela("Nome", "Fornecedor", CodFornecedorTaxa);
                                taxacartao = decimal.Parse(dr["TaxaCartao"].ToString());
                            }
                        }
                        conn.desconectar();

                        conn.desconectar();
                        conn.conectar();
                        // This is a credit ('C', operation 1) on the entry's bank account with
                        // CodContaPagar -1 and Compensado 'S'. SaldoAntComp takes the balance
                        // computed before this movement, and TitulosBaixa holds the new
                        // receivable's code.
                        comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)values(@CodConta, @Historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', '" + dataFormatada + "', '" + dataFormatada3 + "', 'S', 'N','" + dataFormatada3 + "' , @SaldoAnterior, @Valor, 1, 'S', '" + codigoreceber + "' )";
                        comando.Parameters.Clear();
                        parametroSql(comando, "@CodConta", formasPagamento[i].codconta);
                        // The history text joins the customer name and sale code, for example
                        // "NAME VENDA: 42".
                        parametroSql(comando, "@Historico", formasPagamento[i].nomeCliente + " VENDA: " + codigoVendaC);
                        parametroSql(comando, "@SaldoAnterior", saldoanterior);
                        parametroSql(comando, "@Valor", valorFormatado4);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // A fee percentage of 0 skips both the payable and its debit movement.
                        // Only the credit above is recorded.
                        if (taxacartao != 0)
                        {
                            // This parses the entry's original amount text with the current
                            // culture, not the reshaped valorFormatado4. For example "150,00" at a
                            // 2% fee gives 3, which becomes "3,00" and then "3.00".
                            decimal x = decimal.Parse(formasPagamento[i].valor);
                            decimal taxacartaoval = ((x) * taxacartao) / 100;
                            string valorFormatado5 = taxacartaoval.ToString("N2");
                            valorFormatado5 = valorFormatado5.Replace(".", "");
                            valorFormatado5 = valorFormatado5.Replace(',', '.');

                            conn.desconectar();
                            conn.conectar();
                            // The fee payable is written already paid on the movement date. It
                            // carries the customer's cost center and plan codes, and its
                            // Observacao names the sale.
                            comando.CommandText = @"INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodCentroCusto, CodPlanoContas, CodConta, NomeConta, DataPagamento, ValorPago) VALUES ('" + dataFormatada + "', '" + dataFormatada + "', @CodFornecedor, @NomeFornecedor, @Valor, 1, 1, 'TAXA DO PIX VENDA: " + codigoVendaC + "', @CodEmp, getdate(), @Usuario, @CodCentroCusto, @CodPlanoContas, @CodConta, @NomeConta, '" + dataFormatada + "', @Valor)";
                            comando.Parameters.Clear();
                            parametroSql(comando, "@CodFornecedor", CodFornecedorTaxa);
                            parametroSql(comando, "@NomeFornecedor", NomeFornecedorTaxa);
                            parametroSql(comando, "@Valor", valorFormatado5);
                            parametroSql(comando, "@CodEmp", parametros.CodEmpresa);
                            parametroSql(comando, "@Usuario", parametros.usuario);
                            parametroSql(comando, "@CodCentroCusto", CodCentroCusto);
                            parametroSql(comando, "@CodPlanoContas", CodPlano);
                            parametroSql(comando, "@CodConta", formasPagamento[i].codconta);
                            parametroSql(comando, "@NomeConta", formasPagamento[i].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // The highest ContaPagar code, read right after the insert, is taken
                            // as the code of the fee row just written. It is used as CodContaPagar
                            // on the debit below.
                            int codigopagar = buscaCodigoPagar();

                            conn.desconectar();
                            conn.conectar();
                            // This is a debit ('D', operation 2) for the fee on the same bank
                            // account, tied to the same receivable through TitulosBaixa. @Valor
                            // fills both SaldoAntComp and ValorMovimento.
                            comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)values(@CodConta, @Historico , '" + codigopagar + "', 2, 'SAIDA PAGAMENTO', 'D', '" + dataFormatada + "', '" + dataFormatada + "', 'S', 'N','" + dataFormatada + "' , @Valor, @Valor, 1, 'S', '" + codigoreceber + "' )";
                            comando.Parameters.Clear();
                            parametroSql(comando, "@CodConta", formasPagamento[i].codconta);
                            parametroSql(comando, "@Historico", NomeFornecedorTaxa + " - TAXA PIX VENDA: " + codigoVendaC);
                            parametroSql(comando, "@Valor", valorFormatado5);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }

                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Returns the largest ContaPagar code, or 0. isnull(max(codigo),0) makes an empty table
        /// yield 0, and the method returns from inside the read loop on the first and only row.
        /// </summary>
        private int buscaCodigoPagar()
        {
            conn.desconectar();
            string str2 = "select isnull(max(codigo),0) as Codigo from ContaPagar";
            SqlCommand sc2 = new SqlCommand(str2, conn.conectar());
            conn.conectar();
            SqlDataReader dr2 = sc2.ExecuteReader();
            if (dr2.HasRows)
            {
                while (dr2.Read())
                {
                    return Convert.ToInt32(dr2["Codigo"]);
                }
            }
            conn.desconectar();

            return 0;
        }

        /// <summary>
        /// Computes an account's balance as the sum of its credits minus the sum of its debits,
        /// counting only movements with estornado = 'N'. It returns the balance as text ready for
        /// the SQL parameter.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            // The two sums use separate queries on the shared comando. isnull makes an account
            // with no movements of a given type count as 0, so dr.Read() always finds one row.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta + "'";
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            decimal SOMA1 = decimal.Parse(dr["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta + "'";
            SqlDataReader dr2 = comando.ExecuteReader();
            dr2.Read();
            decimal SOMA2 = decimal.Parse(dr2["Valor"].ToString());
            conn.desconectar();

            // Worked example: credits of 500,00 and debits of 120,00 give 380,00. The result can
            // be negative when debits exceed credits.
            decimal saldo = SOMA1 - SOMA2;
            // saldo.ToString() follows the current culture, and the two replaces then turn it into
            // '.'-decimal text. Under a ',' culture, "380,00" becomes "380.00".
            string saldoFormatado = saldo.ToString();
            saldoFormatado = saldoFormatado.Replace(".", "");
            saldoFormatado = saldoFormatado.Replace(',', '.');

            return saldoFormatado;
        }

        /// <summary>
        /// Writes one CAIXAD row per payment entry into the open register identified by
        /// CodigoCaixa, linked to the sale through the form field codigovenda. The amount goes into
        /// the column named after the entry's pagto code, and unknown codes write nothing.
        /// </summary>
        private void insereCaixa()
        {
            for (int i = 0; i < formasPagamento.Count; i++)
            {
                // The amount is reshaped the same way as in insereReceber, for example "1.234,56"
                // into "1234.56".
                string valorFormatado = formasPagamento[i].valor;
                valorFormatado = valorFormatado.Replace(".", "");
                valorFormatado = valorFormatado.Replace(',', '.');

                // Unlike insereReceber, these blocks connect without first disconnecting, so they
                // rely on conn being closed when insereCaixa starts.
                if (formasPagamento[i].pagto == "DIN")
                {
                    conn.conectar();
                    // Tipo is always 'VENDA', and DataHora is the server's getdate(). The sale
                    // code is concatenated into the SQL text, while the other values are bound as
                    // parameters.
                    comando.CommandText = @"INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora, Historico) VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, '" + codigovenda + "', @CodCli, @NomeCli, getdate(), @Historico)";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCaixaC", CodigoCaixa);
                    parametroSql(comando, "@Valor", valorFormatado);
                    parametroSql(comando, "@Terminal", txbTerminal.Text);
                    parametroSql(comando, "@CodCli", txbCodFornecedor.Text);
                    parametroSql(comando, "@NomeCli", txbFornecedor.Text);
                    parametroSql(comando, "@Historico", "VEND. " + txbCodFornecedor.Text + "-" + txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "CRC")
                {
                    conn.conectar();
                    comando.CommandText = @"INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora, Historico) VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, '" + codigovenda + "', @CodCli, @NomeCli, getdate(), @Historico)";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCaixaC", CodigoCaixa);
                    parametroSql(comando, "@Valor", valorFormatado);
                    parametroSql(comando, "@Terminal", txbTerminal.Text);
                    // CRC and PIX rows store the entry's own customer. The Historico text of every
                    // row is still built from the form's customer fields as "VEND. code-name".
                    parametroSql(comando, "@CodCli", formasPagamento[i].codCliente);
                    parametroSql(comando, "@NomeCli", formasPagamento[i].nomeCliente);
                    parametroSql(comando, "@Historico", "VEND. " + txbCodFornecedor.Text + "-" + txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                // CRD rows use the form's customer, the same as DIN rows.
                if (formasPagamento[i].pagto == "CRD")
                {
                    conn.conectar();
                    comando.CommandText = @"INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora, Historico) VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, '" + codigovenda + "', @CodCli, @NomeCli, getdate(), @Historico)";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCaixaC", CodigoCaixa);
                    parametroSql(comando, "@Valor", valorFormatado);
                    parametroSql(comando, "@Terminal", txbTerminal.Text);
                    parametroSql(comando, "@CodCli", txbCodFornecedor.Text);
                    parametroSql(comando, "@NomeCli", txbFornecedor.Text);
                    parametroSql(comando, "@Historico", "VEND. " + txbCodFornecedor.Text + "-" + txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "PIX")
                {
                    conn.conectar();
                    comando.CommandText = @"INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora, Historico) VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, '" + codigovenda + "', @CodCli, @NomeCli, getdate(), @Historico)";
                    comando.Parameters.Clear();
                    parametroSql(comando, "@CodCaixaC", CodigoCaixa);
                    parametroSql(comando, "@Valor", valorFormatado);
                    parametroSql(comando, "@Terminal", txbTerminal.Text);
                    parametroSql(comando, "@CodCli", formasPagamento[i].codCliente);
                    parametroSql(comando, "@NomeCli", formasPagamento[i].nomeCliente);
                    parametroSql(comando, "@Historico", "VEND. " + txbCodFornecedor.Text + "-" + txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                }
            }


        }

        private void btnDin_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// When Enter is pressed, works out the change from the paid amount and the sale total and
        /// shows it in txbTroco. A paid amount below the total only shows a warning.
        /// </summary>
        private void txbValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {

            }

            if (e.KeyCode == Keys.Return)
            {
                // The comparison parses the raw texts with the current culture. Text that is empty
                // or not numeric throws here, before any check runs.
                if (decimal.Parse(txbValorPago.Text) >= decimal.Parse(txbValorTotalVenda.Text))
                {
                    // The grouping dots are stripped before parsing, so "1.000,00" parses as 1000
                    // under a ',' culture.
                    string textoTotal = txbValorTotalVenda.Text;
                    textoTotal = textoTotal.Replace(".", "");

                    string textoPago = txbValorPago.Text;
                    textoPago = textoPago.Replace(".", "");

                    decimal valorPago = decimal.Parse(textoPago);
                    decimal totalVenda = decimal.Parse(textoTotal);
                    // Worked example: 100,00 paid against 87,50 gives 12,50, shown with N2
                    // formatting.
                    decimal troco = valorPago - totalVenda;

                    txbTroco.Text = troco.ToString("N2");
                }
                else
                {
                    MessageBox.Show("Valor pago não pode ser menor que o total da venda !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }



        private void btnCHV_Click(object sender, EventArgs e)
        {

        }

        private void btnCRC_Click(object sender, EventArgs e)
        {

        }


        private void btnCRD_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for a user and password, checks the FECHAR_CAIXA permission, and then opens the
        /// register screen as a modal dialog, so the sales form waits until it closes.
        /// </summary>
        private void fecharCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared permission fields are cleared first so that values left from an earlier
            // prompt are not reused. Whatever the dialog leaves in them is read back right after
            // it closes.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("FECHAR CAIXA");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            // The method stops only when both fields are empty. A user name with an empty
            // password, or the reverse, still goes on to the permission check.
            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            // When insereCampoTabela returns false for permFecharCaixa on Usuario, the method
            // shows a message and stops without checking permission.
            if (!tb.insereCampoTabela("permFecharCaixa", "Usuario", "varchar(1)", "N"))
            {
                MessageBox.Show("Campo permFecharCaixa não encontrado, verifique com o suporte");
                return;
            }
            else
            {
                Classes.buscaPermissaoUsuario bp = new Classes.buscaPermissaoUsuario();
                // The helper's return value "N" denies access. Any other value is treated as
                // allowed.
                string s = bp.permissaoUsuario("permFecharCaixa", "PERMISSAO", "FECHAR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE FECHAR O CAIXA");
                if (s == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // The register screen gets the company code, company name, current user and
                    // posPrinter.
                    Caixa caixa = new Controles.Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                    caixa.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Adds money to the register after a permission check. It uses the
        /// PermAbrirFecharCaixa/ABRIR_CAIXA permission, not a separate one.
        /// </summary>
        private void acréscimoNoCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("Acréscimo no Caixa");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            Principal.Classes.buscaPermissaoUsuario bp = new Principal.Classes.buscaPermissaoUsuario();
            // "N" denies access, and any other result opens the screen.
            string s = bp.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (s == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // The screen is opened with Show, not ShowDialog, so the sales form stays usable
                // while it is open. It receives the name of the authorizing user, not the
                // logged-in user.
                AcrescimoCaixa acrescimo = new AcrescimoCaixa(nomeusuariopermissao, parametros.CodEmpresa,posPrinter);
                acrescimo.Show();
            }
        }

        /// <summary>
        /// Takes money out of the register, with the same prompt, permission key and modeless
        /// opening as the addition action above.
        /// </summary>
        private void retiradaDoCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("Retirada do Caixa");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            Principal.Classes.buscaPermissaoUsuario bp = new Principal.Classes.buscaPermissaoUsuario();
            // The same ABRIR_CAIXA check used for additions guards withdrawals.
            string s = bp.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (s == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // The authorizing user's name is passed to the withdrawal screen.
                RetiradaCaixa retirada = new RetiradaCaixa(nomeusuariopermissao, parametros.CodEmpresa, posPrinter);
                retirada.Show();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        private void button5_Click(object sender, EventArgs e)
        {
        }

        private void button6_Click(object sender, EventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Button version of the register screen. Unlike the menu item, it uses the ABRIR_CAIXA
        /// permission and opens the screen without blocking, and the prompt has an empty caption.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            Principal.Classes.buscaPermissaoUsuario bp = new Principal.Classes.buscaPermissaoUsuario();
            string s = bp.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (s == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {

                // Show returns at once, so several register windows can be open together.
                Caixa caixa = new Controles.Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                caixa.Show();
            }
        }

        /// <summary>
        /// Button version of the register-addition action, with an empty prompt caption and the
        /// same ABRIR_CAIXA check.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            Principal.Classes.buscaPermissaoUsuario bp = new Principal.Classes.buscaPermissaoUsuario();
            string s = bp.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (s == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                AcrescimoCaixa acrescimo = new AcrescimoCaixa(nomeusuariopermissao,parametros.CodEmpresa,posPrinter);
                acrescimo.Show();
            }
        }

        /// <summary>
        /// Button version of the register-withdrawal action, with an empty prompt caption and the
        /// same ABRIR_CAIXA check.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuariosenha = new UsuarioSenha("");
            usuariosenha.ShowDialog();

            string nomeusuariopermissao = parametros.permissaousuario;
            string senhausuariopermissao = parametros.permissaosenha;

            if ((nomeusuariopermissao == "") && (senhausuariopermissao == "")) return;

            Principal.Classes.buscaPermissaoUsuario bp = new Principal.Classes.buscaPermissaoUsuario();
            string s = bp.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", nomeusuariopermissao, senhausuariopermissao, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (s == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                RetiradaCaixa retirada = new RetiradaCaixa(nomeusuariopermissao,parametros.CodEmpresa,posPrinter);
                retirada.Show();
            }
        }

        /// <summary>
        /// Resets the sales screen for a new sale: the customer data, product grid, payment and
        /// cheque fields, totals, installment grid and per-sale state fields. It then reapplies the
        /// default customer and the code-field setting.
        /// </summary>
        public void LimpaTela()
        {
            limpaInformacoesCliente();
            panelImagemProduto.Visible = false;
            txbEstoque.Text = "";
            lblBaseICMS.Text = "0,00";
            lblValorICMS.Text = "0,00";
            lblBaseICMSST.Text = "0,00";
            lblValorICMSST.Text = "0,00";
            txbCodigo.Text = "";
            txbNumeroAFV.Text = "";
            codigoVendasIntegracaoC = "";
            descontoCashBack = "";
            radioPrecoVista.Checked = true;
            dgvProduto.Rows.Clear();
            txbNomeProduto.Text = "";
            txbCodAgenteVendedor.Text = "";
            txbNomeAgenteVendedor.Text = "";
            txbDataVenda.Text = "";
            txbValorTotalVenda.Text = "0,00";
            txbTroco.Text = "0,00";
            txbValorPago.Text = "";
            lblQuantidade.Text = "0";
            txbVenda.Text = "";
            txbCPFCHV.Text = "";
            txbAgenciaCHV.Text = "";
            txbContaCHV.Text = "";
            txbNomeCHV.Text = "";
            txbChequeCHV.Text = "";
            txbAgenciaCHP.Text = "";
            txbContaCHP.Text = "";
            txbNomeCHP.Text = "";
            txbAgenciaCHP.Text = "";
            txbChequeCHP.Text = "";
            txbCodCartao.Text = "";
            txbNomeCartao.Text = "";
            lblTipo.Text = "";
            txbVencimentoCartao.Text = "";
            txbBomPara.Text = "";
            txbVencimentoCrediario.Text = "";
            txbCodFornecedor.Text = "";
            txbFornecedor.Text = "";
            lblQntEntrada.Text = "0";
            lblDesconto.Text = "0,00";
            // The item counter restarts at 1 for the next sale's first product.
            iten = 1;
            dgvParcelas.Rows.Clear();
            txbParcela.Text = "";
            txbValorTotalCrediario.Text = "";
            txbCodigo.Enabled = true;

            // Focus goes to the product code box when it is visible and to the customer field when
            // it is not.
            if (txbCodigo.Visible) txbCodigo.Focus();
            else txbFornecedor.Focus();

            cpfcliente = "";
            txbTotalVenda.Text = "";
            qtdentrada = 0;
            lblSAT.Text = "";
            txbNomeVendedor.Text = "";
            txbCodVendedor.Text = "";
            toolUsuarioData.Text = "";
            txbDataAtual.Text = DateTime.Now.ToShortDateString();

            // A default customer code other than "0" is reloaded into the cleared customer fields
            // through clientePadraoVendas.
            if (codigoclientepadrao != "0")
            {
                clientePadraoVendas();
            }

            // This check comes after txbCodigo.Enabled = true above, so the "N" setting always has
            // the final say over whether the code box can be used.
            if (utilizacodigotelavendas == "N")
            {
                txbCodigo.Enabled = false;
            }
        }
        /// <summary>
        /// Writes a stock exit for each row of dgvProduto and tags it with the sale code and the
        /// given date. Grid column 1 holds the product code and column 5 the quantity.
        /// </summary>
        public void InsereEstoque(string dataVendaFormatada)
        {
            conn.desconectar();
            string strInsereEstoque = @"insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
            try
            {
                conn.conectar();
                // A failure on any row jumps to the catch, so the rows after it get no stock
                // movement. Rows already written stay in the table.
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    // A new SqlCommand is created for each row so its parameters start empty.
                    // Reusing one command would add duplicate parameter names on the second row.
                    SqlCommand cmd = new SqlCommand(strInsereEstoque, conn.conectar());

                    // The quantity is reshaped like the amounts, for example "1.500,250" into
                    // "1500.250". Composite products get the unchanged cell text instead.
                    string qtdFormatada = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    qtdFormatada = qtdFormatada.Replace(".", "");
                    qtdFormatada = qtdFormatada.Replace(',', '.');

                    // Products that verificaSeComponentes reports as "S" are handed to the
                    // componentes helper with the raw quantity, the sale code, the date, the
                    // company and "VENDA". This method writes no row of its own for them.
                    if (componentes.verificaSeComponentes(Int32.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(Int32.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()), dgvProduto.Rows[i].Cells[5].Value.ToString(), codigovenda.ToString(), dataVendaFormatada, parametros.CodEmpresa, "VENDA", 0);
                    }
                    else
                    {
                        // Other products get one 'S' movement with an empty Entrada, the sale code
                        // in Venda, and Observacao "VENDA".
                        cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                        cmd.Parameters.AddWithValue("@TipoMovimento", "S");
                        cmd.Parameters.AddWithValue("@Quantidade", qtdFormatada);
                        cmd.Parameters.AddWithValue("@Entrada", "");
                        cmd.Parameters.AddWithValue("@Venda", codigovenda);
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@Data", dataVendaFormatada);
                        cmd.Parameters.AddWithValue("@Observacao", "VENDA");
                        cmd.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        cmd.CommandText = strInsereEstoque;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception erro)
            {
                // The error is only shown to the user. It is not rethrown, so the caller continues
                // as if stock had been written.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
