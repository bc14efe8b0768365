/*
 * Finishes a product exchange at the point-of-sale form. It registers the exchange through
 * insereTroca, creates and fills a VENDAC sale header, and then goes through listaPagamento. For
 * each payment it writes a ContaReceber receivable, a CAIXAD cash-register line, and records that
 * depend on the payment type. Where a payment left change, geraTrocoPagamentos checks the cash
 * balance before writing the withdrawal. Every statement reuses the shared conn and comando, and
 * the fields codigotroca, codigovenda and CodigoCaixa carry keys from one step to the next. Money
 * text is turned from "1.234,56" into "1234.56" before it is sent as a SQL parameter.
 */
using Principal.Classes;
using ACBrLib.PosPrinter;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        /// <summary>
        /// Runs the whole exchange-to-sale sequence in a fixed order: exchange row, sale header,
        /// header update, payments, stock, exchange-to-sale link, printing, then Close. Each
        /// statement is executed on its own. So any return partway through leaves in place every
        /// row written before it, and skips everything after it, including closing the form.
        /// </summary>
        private void gravaVendaPagamentos()
        {
            // Nothing is written unless the returned-items grid has at least one row. With zero
            // rows only the message in the final else branch appears.
            if (dgvDevolucao.RowCount > 0)
            {
                string combo = "N";
                // Reset to zero here. It gets the new sale code only after the header update
                // succeeds, and every later insert keys on that code.
                codigovenda = 0;
                // Cleared before the dialogs run. The cupom block near the end prints only if this
                // value reads "S" once ImpressaoPDV has closed.
                parametros.imprimepdv = "";
                // Starts false. Together with pdImprimeDuasViasCrediario it decides whether the
                // PrintDocument path runs a second time at the end.
                bool impreborderodois = false;

                // VALIDAR INFORMAÇÕES DA VENDA.....................................
                string valordev = txbTotal.Text;
                // Turns Brazilian money text into an invariant decimal string. For example
                // "1.234,56" loses its dot and becomes "1234,56", and then the comma turns into a
                // dot, giving "1234.56". The order matters: swapping the comma first would let the
                // dot removal erase the decimal point as well.
                valordev = valordev.Replace(".", "");
                valordev = valordev.Replace(",", ".");

                // Convert.ToString formats the decimal field with the current culture, and then
                // the same two replacements run on that text.
                string totalvendaFinal = Convert.ToString(valortotalvenda);
                totalvendaFinal = totalvendaFinal.Replace(".", "");
                totalvendaFinal = totalvendaFinal.Replace(",", ".");

                // The converted sale total is passed to atualizaVendaC as the header's total
                // value.
                string valortotal = txbTotalVenda.Text;
                valortotal = valortotal.Replace(".", "");
                valortotal = valortotal.Replace(",", ".");

                // The fixed "0,00" becomes "0.00". That is the informed value given to the header
                // update.
                string valorinformado = "0,00";
                valorinformado = valorinformado.Replace(".", "");
                valorinformado = valorinformado.Replace(",", ".");


                // Keeps "0" only if the change loop below does not run. Otherwise the loop
                // overwrites it with each payment's converted change.
                string trocapag = "0";

                // DADOS DA VENDA E PAGAMENTOS..........................................
                // PEGA OS DADOS DO CLIENTE....
                string codCli, nomeCli;

                // SE O TROCO NÃO FOR 0, MOSTRA COBRANÇA
                for (int j = 0; j < listaPagamento.Count; j++)
                {
                    // Each pass overwrites trocapag, so after the loop it holds the converted
                    // change of the last payment, even when that change is zero. This value goes
                    // to atualizaVendaC and to the ImpressaoPDV dialog.
                    trocapag = listaPagamento[j].troco;
                    trocapag = trocapag.Replace(".", "");
                    trocapag = trocapag.Replace(",", ".");

                    // The empty-text check keeps Decimal.Parse from reading "". The parse reads
                    // the unconverted text with the current culture. When several payments have
                    // nonzero change, the label ends up showing the last one.
                    if (listaPagamento[j].troco != "")
                    {
                        if (Decimal.Parse(listaPagamento[j].troco) != 0)
                        {
                            lblTrocoFinal.Visible = true;
                            lblTrocoFinal.Text = "TROCO: " + listaPagamento[j].troco;
                        }
                    }
                }

                // GERAL.....
                parametros.observacaovenda = "";
                // With observations enabled, the dialog is modal and blocks until it closes.
                // parametros.observacaovenda, cleared just above, is what atualizaVendaC receives
                // afterwards.
                if (utilizaobservacao == "S")
                {
                    ObservacaoVenda frmOS = new ObservacaoVenda("", true);
                    frmOS.ShowDialog();
                }


                // The first payment supplies the default client, so listaPagamento must hold at
                // least one entry by this point.
                codCli = (listaPagamento[0].codCliente);
                nomeCli = (listaPagamento[0].nomeCliente);

                // A "CRD" payment overrides the client, and with several the last one wins. For
                // example, payments DIN for client 1 and CRD for client 7 give codCli "7". codCli
                // is later read with Int32.Parse for cashback, so it must be numeric text when
                // cashback is on.
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        codCli = (listaPagamento[i].codCliente);
                        nomeCli = (listaPagamento[i].nomeCliente);
                    }
                }

                // HORA DO SISTEMA....
                DateTime dataHora = DateTime.Now;
                // Only the date part is used. The round trip through ToString and Parse keeps the
                // same day, and data ends as four-digit year, month and day joined by hyphens,
                // which insereTroca receives.
                string data = dataHora.ToString();
                dataHora = DateTime.Now;
                dataHora = DateTime.Parse(dataHora.ToString());
                data = dataHora.ToString("yyyy-MM-dd");

                // TRATA O VALOR EM STRING
                string tratavalor = txbTotalDevolucao.Text;
                // The returned total, the sale total and txbTotal are each converted the same way.
                // They go to insereTroca in that order.
                tratavalor = tratavalor.Replace(".", "");
                tratavalor = tratavalor.Replace(",", ".");

                string tratavalor2 = txbTotalVenda.Text;
                tratavalor2 = tratavalor2.Replace(".", "");
                tratavalor2 = tratavalor2.Replace(",", ".");

                string tratavalorValorInformado = Convert.ToString(txbTotal.Text);
                tratavalorValorInformado = tratavalorValorInformado.Replace(".", "");
                tratavalorValorInformado = tratavalorValorInformado.Replace(",", ".");

                // These parses read the raw box text with the current culture, not the converted
                // strings. They exist only to compare the two totals.
                decimal valorDevolvido = Decimal.Parse(txbTotalDevolucao.Text);
                decimal valorVenda = Decimal.Parse(txbTotalVenda.Text);

                string completarTexto = "";
                // The flag is "D" when less was returned than bought, "C" when more was returned,
                // and empty when the two are equal. For example, returned 50,00 against a sale of
                // 80,00 gives "D", and 120,00 against 80,00 gives "C".
                if (valorDevolvido < valorVenda)
                {
                    completarTexto = "D";
                }
                else if (valorDevolvido > valorVenda)
                {
                    completarTexto = "C";
                }

                // insereTroca gets the converted totals, the date, the difference flag and the
                // client. codigotroca is read right after the call, and zero stops the method
                // before any sale row exists.
                insereTroca(tratavalor, tratavalor2, data, tratavalorValorInformado, completarTexto, codCli, nomeCli);
                if (codigotroca == 0) return;

                // The connection is closed and reopened around each statement throughout this
                // method. comando is shared, so Parameters.Clear must run before each new
                // statement text, or parameters from the previous statement would be sent again.
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // Writes the sale header with the server date for both the movement and the
                // timestamp. Its observation ties it to the exchange, for example "TROCA: 57".
                comando.CommandText = "INSERT INTO VENDAC(DataMovimento, Terminal, CodEmp, DataHora, Usuario, Observacao) VALUES (getdate(), @Terminal, @CodEmp, getdate(), @Usuario, @Observacao)";
                adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                adicionaParametro(comando, "@Usuario", parametros.usuario);
                adicionaParametro(comando, "@Observacao", "TROCA: " + codigotroca.ToString());
                comando.ExecuteNonQuery();
                conn.desconectar();

                // buscaCodigoVendaC puts the new header's code into txbVenda. That text is both
                // the key for atualizaVendaC and, once parsed, codigovenda.
                txbVenda.Text = buscaCodigoVendaC();
                // The header records the type of the first payment only, even when several
                // payments exist.
                string tipopag = (listaPagamento[0].tipoPagamento);

                // Fills the header with the client, payment type, converted totals, observation,
                // incentive code and last change value. A false result shows the message and
                // returns, leaving the exchange row and the VENDAC row already inserted.
                bool carregavendacabec = vendas.atualizaVendaC(txbVenda.Text, codCli, nomeCli, tipopag, valordev, valortotal, valorinformado, parametros.observacaovenda, (codigoincentivoaplicado).ToString(), "F", trocapag, "N", 0);
                if (carregavendacabec == false)
                {
                    MessageBox.Show("Não atualizou informações do cabeçalho do pedido, entre em contato com o suporte!");
                    return;
                }
                else
                {
                    // Int32.Parse needs txbVenda to hold an integer. From here on codigovenda keys
                    // the receivables, cash lines, ticket entries, cashback, the bank history text
                    // and the TrocaC link.
                    codigovenda = Int32.Parse(txbVenda.Text);
                    // Both calls run after codigovenda is set. CodigoCaixa, which every CAIXAD
                    // insert in the payment loop uses as CodCaixaC, is first read after these
                    // calls.
                    atualizaVendaD();
                    VerificaCaixa();

                    // The credit cashback entry uses valordev, the converted txbTotal, and
                    // Int32.Parse(codCli). A non-numeric client code throws here.
                    if (utilizacashback == "S") cash.insereCashbach("C", valordev, codigovenda, parametros.CodEmpresa, "Crédito da Venda: " + codigovenda.ToString(), Int32.Parse(codCli), parametros.usuario);

                    // A debit cashback entry is written only when a discount text exists. It is
                    // converted the same way before being sent.
                    if (utilizacashback == "S" && descontoCashBack != "")
                    {
                        string descontocb = descontoCashBack;
                        descontocb = descontocb.Replace(".", "");
                        descontocb = descontocb.Replace(",", ".");

                        cash.insereCashbach("D", descontocb, codigovenda, parametros.CodEmpresa, "Débito da Venda: " + codigovenda.ToString(), Int32.Parse(codCli), parametros.usuario);
                    }


                    // Each payment goes through a chain of separate ifs on tipoPagamento. Because
                    // the codes differ, at most one branch runs per payment, and a code matching
                    // none of them writes nothing for that payment.
                    for (int k = 0; k < listaPagamento.Count; k++)
                    {
                        // CONTA A RECEBER
                        dataHora = DateTime.Parse(listaPagamento[k].dataVencimento);
                        string data2 = dataHora.ToString("yyyy-MM-dd");
                        // The converted paid value is the amount of every receivable, cash line,
                        // bank movement and ticket entry for this payment.
                        string tratavalord = listaPagamento[k].valorPago;
                        tratavalord = tratavalord.Replace(".", "");
                        tratavalord = tratavalord.Replace(",", ".");

                        // The converted change is sent only in the CRC receivable's Troco column.
                        // The change checks below parse the raw text instead.
                        string tratavalordtro = listaPagamento[k].trocoPagamentoMaior;
                        tratavalordtro = tratavalordtro.Replace(".", "");
                        tratavalordtro = tratavalordtro.Replace(",", ".");


                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A DINHEIRO
                        if (listaPagamento[k].tipoPagamento == "DIN")
                        {
                            // DIN writes a receivable already settled: DataPagamento is the server
                            // date and ValorPago equals Valor. The due date is data2, with parcel
                            // 1 of 1.
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) " +
                                        "VALUES ('1" +
                                        "','VENDA" +
                                        "', getdate()" +
                                        ", @DataVencimento" +
                                        ", @CodCliente" +
                                        ", @NomeCliente" +
                                        ", @Valor" +
                                        ", '1'" +
                                        ", '1'" +
                                        ", 'VENDA PDV'" +
                                        ", getdate()" +
                                        ", @Valor" +
                                        ", 'DIN'" +
                                        ", @CodEmp" +
                                        ", @CodVendaC" +
                                        ", getdate(), @Usuario" +
                                        ", @CodTrocaC" +
                                        " )";
                            adicionaParametro(comando, "@DataVencimento", data2);
                            // int.Parse requires a numeric client code. A failure throws and ends
                            // the method after the rows already written.
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();


                            // INSERE NO CAIXAD
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                // The drawer opens only when both flags are "S". Any exception is
                                // caught and reported, and the loop goes on. The DIN branch has no
                                // change withdrawal.
                                if ((utilizagaveta == "S") && (gavetaDIN == "S")) posPrinter.AbrirGaveta();
                                  
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }
                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A CHEQUE A VISTA
                        if (listaPagamento[k].tipoPagamento == "CHV")
                        {
                            // CHV writes a settled receivable whose due date is the server date,
                            // not data2. It also stores the cheque holder document, branch,
                            // account, number and name.
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque," +
                                "CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) VALUES ('1','VENDA', getdate(), getdate(), @CodCliente" +
                            ", @NomeCliente" +
                            ", @Valor" +
                            ", '1'" +
                            ", '1'" +
                            ", 'VENDA PDV'" +
                            ", getdate()" +
                            ", @Valor" +
                            ", 'CHV'" +
                            ", @CPFCNPJ" +
                            ", @Agencia" +
                            ", @Conta" +
                            ", @NumeroCheque" +
                            ", @NomeCheque" +
                            " , @CodEmp" +
                            " , @CodVendaC" +
                            ", getdate(), @Usuario" +
                            ", @CodTrocaC" +
                            ")";
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@CPFCNPJ", listaPagamento[k].cpfCheque);
                            adicionaParametro(comando, "@Agencia", listaPagamento[k].agenciaCheque);
                            adicionaParametro(comando, "@Conta", listaPagamento[k].contaCheque);
                            adicionaParametro(comando, "@NumeroCheque", listaPagamento[k].numeroCheque);
                            adicionaParametro(comando, "@NomeCheque", listaPagamento[k].nomeCheque);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // INSERE NO CAIXAD
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The amount lands in the CHV column. The cash balance for change sums
                            // only the DIN column, so cheques do not count toward it.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // SE HOUVER TROCO, RETIRA DO CAIXA.......
                            if (Decimal.Parse(listaPagamento[k].trocoPagamentoMaior)  > 0)
                            {
                                if (!geraTrocoPagamentos("CHV", codigovenda.ToString(), listaPagamento[k].trocoPagamentoMaior)) return;
                            }

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                // Same drawer handling as DIN, gated by gavetaCHV.
                                if ((utilizagaveta == "S") && (gavetaCHV == "S")) posPrinter.AbrirGaveta();
                                  
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }

                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A CHEQUE A PRAZO
                        if (listaPagamento[k].tipoPagamento == "CHP")
                        {
                            // CONTA A RECEBER
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // CHP leaves out DataPagamento and ValorPago, so the receivable stays
                            // open until data2. It keeps the same cheque details as CHV.
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque," +
                                "CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) VALUES ('1','VENDA', getdate(), @DataVencimento" +
                        ", @CodCliente" +
                        ", @NomeCliente" +
                        ", @Valor" +
                        ", '1'" +
                        ", '1'" +
                        ", 'VENDA PDV'" +
                        ", 'CHP'" +
                        ", @CPFCNPJ" +
                        ", @Agencia" +
                        ", @Conta" +
                        ", @NumeroCheque" +
                        ", @NomeCheque" +
                        ", @CodEmp" +
                        ", @CodVendaC" +
                        ", getdate(), @Usuario" +
                        ", @CodTrocaC" +
                        ")";
                            adicionaParametro(comando, "@DataVencimento", data2);
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@CPFCNPJ", listaPagamento[k].cpfCheque);
                            adicionaParametro(comando, "@Agencia", listaPagamento[k].agenciaCheque);
                            adicionaParametro(comando, "@Conta", listaPagamento[k].contaCheque);
                            adicionaParametro(comando, "@NumeroCheque", listaPagamento[k].numeroCheque);
                            adicionaParametro(comando, "@NomeCheque", listaPagamento[k].nomeCheque);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // INSERE NO CAIXAD
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The amount is recorded in the CHP column of the cash register line.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // SE HOUVER TROCO, RETIRA DO CAIXA.......
                            if (Decimal.Parse(listaPagamento[k].trocoPagamentoMaior) > 0)
                            {
                                if (!geraTrocoPagamentos("CHP", codigovenda.ToString(), listaPagamento[k].trocoPagamentoMaior)) return;
                            }

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                if ((utilizagaveta == "S") && (gavetaCHP == "S")) posPrinter.AbrirGaveta();
                                   
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }
                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A CARTÃO CRÉDITO
                        if (listaPagamento[k].tipoPagamento == "CRC")
                        {
                            // Stays empty when the client lookup returns no row. The empty text is
                            // then stored as DebitoCredito.
                            string tipoCartao = "";

                            conn.desconectar();

                            // isnull turns a null TipoCartao into 'C'. If the query returned
                            // several rows, the loop below would keep the last one.
                            string buscaCliente = "select isnull(TipoCartao, 'C') TipoCartao from Cliente where Codigo  = @Codigo";

                            SqlCommand EncontraCliente = new SqlCommand(buscaCliente, conn.conectar());
                            adicionaParametro(EncontraCliente, "@Codigo", listaPagamento[k].codCliente);
                            conn.conectar();
                            SqlDataReader readerC = EncontraCliente.ExecuteReader();

                            if (readerC.HasRows)
                            {
                                while (readerC.Read())
                                {
                                    tipoCartao = readerC["TipoCartao"].ToString();
                                }
                            }

                            conn.desconectar();

                            // With automatic card settlement set to "S", the receivable is written
                            // settled, with the server date and ValorPago. Otherwise it stays open
                            // until data2. Both forms carry the same card fields.
                            if (baixacartaoautomatico == "S")
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, CodTrocaC," +
                            "Troco, DebitoCredito, NSUHost, NSUPos, Bandeira)" +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento" +
                            ", @CodCliente" +
                            ", @NomeCliente" +
                            ", @Valor" +
                            ", '1'" +
                            ", '1'" +
                            ", 'VENDA PDV'" +
                            ",  getdate()" +
                            ", @Valor" +
                            " ,'CRC'" +
                            ", @CodEmp" +
                            ", @CodVendaC" +
                            ", getdate(), @Usuario" +
                            ", @AutorizacaoCartao" +
                            ", @CodTrocaC" +
                            ", @Troco" +
                            ", @DebitoCredito" +
                            ", @NSUHost" +
                            ", @NSUPos" +
                            ", @Bandeira" +
                            ")";
                                adicionaParametro(comando, "@DataVencimento", data2);
                                adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                                adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                                adicionaParametro(comando, "@Valor", tratavalord);
                                adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                                adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                                adicionaParametro(comando, "@Usuario", parametros.usuario);
                                adicionaParametro(comando, "@AutorizacaoCartao", listaPagamento[k].autorizacaoCartao);
                                adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                                // Troco gets the converted change and DebitoCredito the client
                                // card type. NSUPos is filled from NSUTef.
                                adicionaParametro(comando, "@Troco", tratavalordtro);
                                adicionaParametro(comando, "@DebitoCredito", tipoCartao);
                                adicionaParametro(comando, "@NSUHost", listaPagamento[k].NSUHost);
                                adicionaParametro(comando, "@NSUPos", listaPagamento[k].NSUTef);
                                adicionaParametro(comando, "@Bandeira", listaPagamento[k].bandeira);
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            else
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, " +
                            "TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, CodTrocaC, Troco, DebitoCredito, " +
                            "NSUHost, NSUPos, Bandeira)" +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento" +
                            ", @CodCliente" +
                            ", @NomeCliente" +
                            ", @Valor" +
                            ", '1'" +
                            ", '1'" +
                            ", 'VENDA PDV'" +
                            ", 'CRC'" +
                            ", @CodEmp" +
                            ", @CodVendaC" +
                            ", getdate(), @Usuario" +
                            ", @AutorizacaoCartao" +
                            ", @CodTrocaC" +
                            ", @Troco" +
                            ", @DebitoCredito" +
                            ", @NSUHost" +
                            ", @NSUPos" +
                            ", @Bandeira" +
                            ")";
                                adicionaParametro(comando, "@DataVencimento", data2);
                                adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                                adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                                adicionaParametro(comando, "@Valor", tratavalord);
                                adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                                adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                                adicionaParametro(comando, "@Usuario", parametros.usuario);
                                adicionaParametro(comando, "@AutorizacaoCartao", listaPagamento[k].autorizacaoCartao);
                                adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                                adicionaParametro(comando, "@Troco", tratavalordtro);
                                adicionaParametro(comando, "@DebitoCredito", tipoCartao);
                                adicionaParametro(comando, "@NSUHost", listaPagamento[k].NSUHost);
                                adicionaParametro(comando, "@NSUPos", listaPagamento[k].NSUTef);
                                adicionaParametro(comando, "@Bandeira", listaPagamento[k].bandeira);
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The card amount goes into the CRC column of the cash register line.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // SE HOUVER TROCO, RETIRA DO CAIXA.......
                            if (Decimal.Parse(listaPagamento[k].trocoPagamentoMaior) > 0)
                            {
                                if (!geraTrocoPagamentos("CRC", codigovenda.ToString(), listaPagamento[k].trocoPagamentoMaior)) return;
                            }

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                if ((utilizagaveta == "S") && (gavetaCRC == "S")) posPrinter.AbrirGaveta();
                                  
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }
                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A CARTAO DEBITO
                        if (listaPagamento[k].tipoPagamento == "CRD")
                        {
                            // CONTA A RECEBER
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // CRD writes an open receivable due on data2, with no card detail
                            // columns and no change withdrawal.
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento" +
                                ", CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) VALUES ('1','VENDA', getdate(), @DataVencimento" +
                        ", @CodCliente" +
                        ", @NomeCliente" +
                        ", @Valor" +
                        ", '1'" +
                        ", '1'" +
                        ", 'VENDA PDV'" +
                        ", 'CRD'" +
                        ", @CodEmp" +
                        ", @CodVendaC" +
                        ", getdate(), @Usuario" +
                        ", @CodTrocaC" +
                        " )";
                            adicionaParametro(comando, "@DataVencimento", data2);
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // INSERE NO CAIXAD
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                if ((utilizagaveta == "S") && (gavetaCRD == "S")) posPrinter.AbrirGaveta();
                                  
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }

                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A PIX
                        if (listaPagamento[k].tipoPagamento == "PIX")
                        {
                            // CONTA A RECEBER
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // PIX stores ValorPago and uses the due date data2 as DataPagamento.
                            // The batch ends with a SELECT of SCOPE_IDENTITY, so ExecuteScalar
                            // returns the identity generated by this insert.
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento, CodTrocaC) VALUES ('1','VENDA', getdate(), " +
                        "@DataVencimento" +
                        ", @CodCliente" +
                        ", @NomeCliente" +
                        ", " +
                        "@Valor" +
                        ", '1'" +
                        ", '1'" +
                        ", 'VENDA PDV'" +
                        ", 'PIX'" +
                        ", @CodEmp" +
                        ", @CodVendaC" +
                        ", getdate(), @Usuario" +
                        ", " +
                        "@Valor" +
                        ", @DataVencimento" +
                        " , @CodTrocaC" +
                        "); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                            adicionaParametro(comando, "@DataVencimento", data2);
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            // The insert returns the code of the PIX receivable it wrote. The
                            // code is stored as TitulosBaixa on the bank movement.
                            int codreceberpix = Convert.ToInt32(comando.ExecuteScalar());
                            conn.desconectar();
                            // buscaSaldoAnterior gets the PIX account code and runs even when the
                            // bank movement below is off. codContaPIX must be numeric text for
                            // int.Parse.
                            string saldoanterior = buscaSaldoAnterior(int.Parse(listaPagamento[k].codContaPIX));

                            // The bank movement is written only when this setting reads "S".
                            if (inserepixmovimentacaobancaria == "S")
                            {
                                //INSERE MOVIMENTACAO BANCARIA REFERENTE SE O CONTROLE BANCARIO FOR S
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                // Writes a compensated credit ('C', Compensado 'S', Estornado 'N')
                                // on the PIX account. It uses CodContaPagar -1, operation 1,
                                // CodTipoConta 1, ProvenienteDeBaixa 'S' and the due date as
                                // compensation date. The earlier balance comes from
                                // buscaSaldoAnterior.
                                comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                                    "values(@CodConta, @Historico, -1" +
                                                    ", 1" +
                                                    ", 'ENTRADA RECEBIMENTO'" +
                                                    ", 'C'" +
                                                    ", getdate()" +
                                                    ", @DataVencimento" +
                                                    ", 'S', 'N'," +
                                                    "@DataVencimento" +
                                                    " ,@SaldoAntComp, @ValorMovimento, 1" +
                                                    ", 'S', @TitulosBaixa )";
                                adicionaParametro(comando, "@CodConta", int.Parse(listaPagamento[k].codContaPIX));
                                // The history reads the client name followed by " VENDA: " and the
                                // sale code, for example "<name> VENDA: 123".
                                adicionaParametro(comando, "@Historico", listaPagamento[k].nomeCliente + " VENDA: " + codigovenda);
                                adicionaParametro(comando, "@DataVencimento", data2);
                                adicionaParametro(comando, "@SaldoAntComp", saldoanterior);
                                adicionaParametro(comando, "@ValorMovimento", tratavalord);
                                adicionaParametro(comando, "@TitulosBaixa", codreceberpix.ToString());
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }


                            // INSERE NO CAIXAD
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The amount goes into the PIX column of the cash register line.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // SE HOUVER TROCO, RETIRA DO CAIXA.......
                            if (Decimal.Parse(listaPagamento[k].trocoPagamentoMaior) > 0)
                            {
                                // Same change withdrawal as the other card and cheque branches,
                                // labelled "PIX".
                                if (!geraTrocoPagamentos("PIX", codigovenda.ToString(), listaPagamento[k].trocoPagamentoMaior)) return;
                            }

                            // ABRE GAVETA CASO TENHA CONFIGURADO..........
                            try
                            {
                                if ((utilizagaveta == "S") && (gavetaPIX == "S")) posPrinter.AbrirGaveta();
                                   
                            }
                            catch
                            {
                                MessageBox.Show("Não abriu a gaveta");
                            }
                        }

                        // SE A FORMA DE PAGAMENTO DA CONTA FOR IGUAL A TICKET
                        if (listaPagamento[k].tipoPagamento == "TKT")
                        {
                            // CONTA A RECEBER
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // TKT writes a settled receivable whose observation carries the ticket
                            // number, for example "VENDA PDV TICKET: 1001".
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC," +
                                "DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) VALUES ('1','VENDA', getdate(), @DataVencimento" +
                        ", @CodCliente" +
                        ", @NomeCliente" +
                        ", @Valor" +
                        ", '1'" +
                        ", '1'" +
                        ", @Observacao" +
                        ", getdate()" +
                        ", @Valor" +
                        ", 'TKT'" +
                        ", @CodEmp" +
                        ", @CodVendaC" +
                        ", getdate(), @Usuario" +
                        ", @CodTrocaC" +
                        " )";
                            adicionaParametro(comando, "@DataVencimento", data2);
                            adicionaParametro(comando, "@CodCliente", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCliente", listaPagamento[k].nomeCliente);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Observacao", "VENDA PDV TICKET: " + listaPagamento[k].numeroTicket);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodTrocaC", codigotroca.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();


                            // INSERE NO CAIXAD
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, TKT, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES (@CodCaixaC" +
                            ", 'VENDA', @Valor" +
                            ", @Terminal" +
                            ", @CodVenda" +
                            ", @CodCli" +
                            ", @NomeCli" +
                            ", getdate())";
                            adicionaParametro(comando, "@CodCaixaC", CodigoCaixa);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                            adicionaParametro(comando, "@CodVenda", codigovenda.ToString());
                            adicionaParametro(comando, "@CodCli", int.Parse(listaPagamento[k].codCliente));
                            adicionaParametro(comando, "@NomeCli", listaPagamento[k].nomeCliente);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // INSERI NA T_ICKETD
                            string codTicketC = "";
                            conn.desconectar();
                            // Looks up the open ('A') ticket with this number for the company. If
                            // more than one matches, the last Codigo read wins. With no match,
                            // codTicketC stays empty and is sent as is to TicketD.
                            string busca2 = "select Codigo, Saldo from TicketC where NumeroTicket = @NumeroTicket and CodEmp = @CodEmp and Status = 'A'";

                            SqlCommand EncontraSaldo2 = new SqlCommand(busca2, conn.conectar());
                            adicionaParametro(EncontraSaldo2, "@NumeroTicket", listaPagamento[k].numeroTicket);
                            adicionaParametro(EncontraSaldo2, "@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader readerLS2 = EncontraSaldo2.ExecuteReader();

                            if (readerLS2.HasRows)
                            {
                                while (readerLS2.Read())
                                {
                                    codTicketC = Convert.ToString(readerLS2["Codigo"]);
                                }
                            }

                            conn.desconectar();

                            conn.conectar();
                            comando.Parameters.Clear();
                            // Adds a 'S' movement on the ticket with the paid value and the sale
                            // code. DataHora and Data both take the server date.
                            comando.CommandText = "INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, CodVendaC, Data) VALUES (@CodTicketC" +
                            ", 'S', @Valor" +
                            ", getdate(), @Usuario" +
                            ", @CodEmp" +
                            ", @CodVendaC" +
                            ", getDate())";
                            adicionaParametro(comando, "@CodTicketC", codTicketC);
                            adicionaParametro(comando, "@Valor", tratavalord);
                            adicionaParametro(comando, "@Usuario", parametros.usuario);
                            adicionaParametro(comando, "@CodEmp", parametros.CodEmpresa.ToString());
                            adicionaParametro(comando, "@CodVendaC", codigovenda.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }

                    // INSERE A ENTRADA DE ESTOQUE DOS PRODUTOS E QUANTIDADES QUE VIRAM A MAIOR......
                    InsereEstoque();
                    InsereEstoqueRetirada();

                    // ATUALIZA A VENDA DA DEVOLUÇÃO
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // Links the exchange to the new sale. Both codes are integers formatted into
                    // the statement text as quoted strings.
                    comando.CommandText = "update TrocaC set CodVendaC = '" + codigovenda.ToString() +
                        "' where Codigo = '" + codigotroca +
                        "'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();


                    // IMPRIME COMPROVANTE
                    int copias = 1;

                    

                    // With the central printer on, card receipts print before the ImpressaoPDV
                    // dialog opens.
                    if (impressaocentralizador == "S")
                    {

                        try
                        {
                            for (int cont = 0; cont < listaPagamento.Count; cont++)
                            {
                                // Payments whose client receipt is null or empty are skipped.
                                // Otherwise the client receipt prints first, then the
                                // establishment receipt. An exception stops the remaining receipts
                                // and shows the message.
                                if (listaPagamento[cont].comprovanteCartaoCliente != null)
                                {

                                    if(listaPagamento[cont].comprovanteCartaoCliente != "")
                                    {
                                        Principal.Classes.ImpressaoACBR imp = new Principal.Classes.ImpressaoACBR();
                                        imp.impressaoTEF(listaPagamento[cont].comprovanteCartaoCliente, posPrinter);
                                        imp.impressaoTEF(listaPagamento[cont].comprovanteCartaoEstabelecimento, posPrinter);
                                    }
                                   

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Não foi possível imprimir o TEF, verifique a impressora: " + ex.Message);
                        }                              

                    }



                    // The dialog receives the last converted change value. copias is read only
                    // after it closes.
                    ImpressaoPDV frm = new ImpressaoPDV(trocapag);
                    frm.ShowDialog();
                    copias = frm.copias;

                    // IMPRIME O CUPOM....]
                    if (parametros.imprimepdv == "S")
                    {
                        if (impressaocentralizador =="S")
                        {
                            try
                            {
                                // Prints the exchange receipt by codigotroca once per copy, so
                                // copias zero prints nothing. An exception stops the remaining
                                // copies.
                                for (int cont = 0; cont < copias; cont++)
                                {
                                    Principal.Classes.ImpressaoACBR impressao = new Principal.Classes.ImpressaoACBR();
                                    string tipoimp = impressao.impressaoTrocaACBR(codigotroca.ToString(), posPrinter);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Não foi possível imprimir, verifique a impressora: " + ex.Message);
                            }                          
                        }
                        else
                        {
                            // Without the central printer, a PrintDocument is built and drawn by
                            // impressaoVendaPagamentos. This path prints or previews once,
                            // whatever copias holds.
                            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

                            // The printer name and the preview flag come from the IMPRESSORA
                            // section of the ini file. Only the exact text "Sim" turns on preview.
                            string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                            string imprimirvisualizar = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                            pd.PrinterSettings.PrinterName = impressora;
                            pd.DocumentName = "Cupom";

                            // The page height grows with the returned rows, payments and sale
                            // rows. For example 3 + 2 + 4 = 9 lines gives 330 + 9 × 45 = 735.
                            int linhas = dgvDevolucao.Rows.Count + listaPagamento.Count + dgvVenda.Rows.Count;
                            if (linhas > 0)
                            {
                                // Counts above 1000 keep the printer's default paper size instead
                                // of a custom one.
                                if (linhas <= 1000)
                                {
                                    // PaperSize uses hundredths of an inch, so the page is 2.85
                                    // inches wide. Nine lines give 7.35 inches of height.
                                    pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, (330 + (linhas * 45)));
                                }
                            }
                            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.impressaoVendaPagamentos);

                            // These fields are reset right before printing. Being fields, they
                            // would otherwise keep text from an earlier print run.
                            pagamentoImpressao = "";
                            clienteImpressao = "";
                            vencimentoImpressao = "";

                            if (imprimirvisualizar == "Sim")
                            {
                                // The preview dialog shows the same PrintDocument, so printing
                                // from the preview goes through the same handler.
                                previaImpressao.Document = pd;
                                previaImpressao.WindowState = FormWindowState.Maximized;
                                previaImpressao.ShowDialog();
                            }
                            else
                            {

                                pd.Print();
                            }

                            // SE NA OPÇÃO, PADRÃO, IMPRIMIR 2 VIAS crediário.....
                            if (impreborderodois)
                            {
                                // The second run reuses the same document and handler. It happens
                                // only when impreborderodois is true and the setting reads "S".
                                if (pdImprimeDuasViasCrediario == "S")
                                {
                                    if (imprimirvisualizar == "Sim")
                                    {
                                        previaImpressao.Document = pd;
                                        previaImpressao.WindowState = FormWindowState.Maximized;
                                        previaImpressao.ShowDialog();
                                    }
                                    else
                                    {

                                        pd.Print();
                                    }
                                }
                            }
                        }
                    }
                    

                    // The running sale total is reset before the form closes, so Close is reached
                    // only when every step above completed.
                    valortotalvenda = 0;
                    Close();
                }
            }
            else
            {
                // Reached only when the returned-items grid is empty. Nothing has been written at
                // this point.
                MessageBox.Show("Não pode gravar venda sem produto!");
            }
        }
        #region
        // METODO QUE REALIZA RETIRADA DE TROCO DO CAIXA
        private bool geraTrocoPagamentos(string formaPagamento, string codigoVenda, string valorTroco)
        {
            // PEGA O CODIGO DO CAIXA
            decimal saldodin = 0;
            // Withdraws change from the open cash register of this terminal and company. It sums
            // the DIN column for ABERTURA, VENDA, RECEBIMENTO and ACRESCIMO, subtracts RETIRADA,
            // and writes a RETIRADA row only when the change fits in that balance. It returns
            // false, after showing a message, when the sums fail or the balance is too low.
            string codigoCaixaC = "";
            // Status 'A' limits the lookup to an open cash register for this terminal and company.
            string buscaCaixa = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";

            SqlCommand EncontraProduto = new SqlCommand(buscaCaixa, conn.conectar());
            adicionaParametro(EncontraProduto, "@Terminal", txbTerminal.Text);
            adicionaParametro(EncontraProduto, "@CodEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader readerLS = EncontraProduto.ExecuteReader();

            // With several rows the last Codigo wins. With none, codigoCaixaC stays empty and the
            // sums below run with an empty code.
            if (readerLS.HasRows)
            {
                while (readerLS.Read())
                {
                    codigoCaixaC = Convert.ToString(readerLS["Codigo"]);
                }

                conn.desconectar();
            }

            // BUSCA O SALDO DE DINHEIRO DO CAIXA
            decimal valor;
            try
            {

                // BUSCA NO CAIXA O TOTAL DA ABERTURA...
                conn.conectar();
                // The two parameters are added once. All five queries reuse them, and only
                // CommandText changes between them.
                comando.Parameters.Clear();
                adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                adicionaParametro(comando, "@CodCaixaC", codigoCaixaC);
                // isnull makes the sum 0 when no ABERTURA rows exist, so decimal.Parse always gets
                // a number here.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ABERTURA'";
                SqlDataReader dr = comando.ExecuteReader();
                dr.Read();
                // The value goes through ToString and decimal.Parse with the current culture. A
                // failure jumps to the catch.
                decimal ABERTURA = decimal.Parse(dr["Valor"].ToString());
                conn.desconectar();

                // BUSCA NO CAIXA O TOTAL DA VENDA EM DINHEIRO......
                conn.conectar();
                // Counts the cash of VENDA rows, including the DIN payments this exchange has
                // already written.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
                SqlDataReader dr2 = comando.ExecuteReader();
                dr2.Read();
                decimal VENDA = decimal.Parse(dr2["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                // This CASE has no ELSE branch: a null or zero sum gives 0, a positive sum gives
                // its value, and a negative sum gives NULL. NULL turns into empty text,
                // decimal.Parse throws, and the catch reports that there is no value and returns
                // false. The same holds for RETIRADA and ACRESCIMO.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
                SqlDataReader dr3 = comando.ExecuteReader();
                dr3.Read();
                decimal RECEBIMENTO = decimal.Parse(dr3["Valor"].ToString());
                conn.desconectar();

                // BUSCA NO CAIXA O TOTAL DA RETIRADA.....
                conn.conectar();
                // RETIRADA rows include earlier change withdrawals, so each accepted withdrawal
                // lowers the balance seen by the next call.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RETIRADA'";
                SqlDataReader dr5 = comando.ExecuteReader();
                dr5.Read();
                decimal RETIRADA = decimal.Parse(dr5["Valor"].ToString());
                conn.desconectar();

                // BUSCA NO CAIXA O TOTAL DO ACRESCIMO.....
                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ACRESCIMO'";
                SqlDataReader dr6 = comando.ExecuteReader();
                dr6.Read();
                decimal ACRESCIMO = decimal.Parse(dr6["Valor"].ToString());
                conn.desconectar();

                // REALIZA A SOMA DE TODAS AS INFORMAÇÕES ENCONTRADAS
                saldodin = (VENDA + RECEBIMENTO + ABERTURA + ACRESCIMO) - RETIRADA;
            }
            catch
            {
                // Any failure in the lookups or parses, including the NULL result of a negative
                // sum, ends here with false. The caller then returns too.
                MessageBox.Show("Não existe valor a ser retirado");
                return false;
            }
            
            // TRATA O VALOR DO TROCO E COLOCA EM UMA VARIAVEL DECIMAL
            valor = decimal.Parse(valorTroco);
            
            // SE HOUVER SALDO NO CAIXA REALIZA A OPERAÇÃO
            if (valor <= saldodin)
            {
                string tratavalor = valorTroco;
                tratavalor = tratavalor.Replace(".", "");
                tratavalor = tratavalor.Replace(",", ".");

                // INSERE O DINHEIRO RETIRADO DO CAIXA, DE ACORDO COM O VALOR A SER DEVOLVIDO NO TROCO
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // The withdrawal is stored in the DIN column with Tipo 'RETIRADA' and NomeCli such
                // as "TROCO PGTO CHV". It carries the sale code so it can be traced back to the
                // sale.
                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, CodVenda) VALUES (@CodCaixaC" +
                    ", 'RETIRADA', @Valor" +
                    ", @Terminal" +
                    ", @NomeCli, getdate(), @Usuario, @CodVenda)";
                adicionaParametro(comando, "@CodCaixaC", codigoCaixaC);
                adicionaParametro(comando, "@Valor", tratavalor);
                adicionaParametro(comando, "@Terminal", txbTerminal.Text);
                adicionaParametro(comando, "@NomeCli", "TROCO PGTO " + formaPagamento);
                adicionaParametro(comando, "@Usuario", parametros.usuario);
                adicionaParametro(comando, "@CodVenda", codigoVenda);
                comando.ExecuteNonQuery();
                conn.desconectar();

                // true lets the payment loop go on with the drawer opening and the next payment.
                return true;
            }
            else
            {
                // CASO NÃO HOUVER SALDO SUFICIENTE NO CAIXA
                MessageBox.Show("Valor da retirada não permitido! \nSaldo insuficiente para troco!", "Retirada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // false makes the caller stop the whole exchange after this message.
                return false;
            }


        }

        // ADICIONA UM PARAMETRO AO COMANDO, VALORES NULOS VIRAM TEXTO VAZIO
        private static void adicionaParametro(SqlCommand cmd, string nome, object valor)
        {
            // AddWithValue infers the SQL type from the runtime value: strings go as nvarchar and
            // ints as int. This is why the money values are first converted to "1234.56" text,
            // which SQL Server can convert into numeric columns.
            cmd.Parameters.AddWithValue(nome, valor ?? "");
        }

        #endregion
    }
}
