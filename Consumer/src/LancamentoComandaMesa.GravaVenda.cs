/*
 * Records a comanda as a sale. gravaVendaPagamentos first turns the form's formatted totals into
 * dot-decimal strings. It then writes one VendaC header whose FormaPagamento comes from the first
 * payment entry, gets the new sale code through BuscaCodigoVenda, and for each payment entry
 * writes receivables (ContaReceber), cash-drawer lines (CAIXAD), PIX bank movements and fees, and
 * ticket debits. After that it calls InsereVendaD and InsereEstoque, may produce recipes, and uses
 * the text of lblSAT as a flag to choose between a plain receipt, SAT emission or NFC-e. Every SQL
 * statement runs on the shared comando and conn objects, reconnecting before and disconnecting
 * after each one, and the method ends by clearing the screen and closing the form.
 */
using ACBrLib.Core;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using MetroFramework;
using Principal;
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
        /// <summary>
        /// Runs the close-out in a fixed order: observation, comanda update, header, sale code,
        /// cashback, payment rows, items and stock, recipes, receipt or fiscal document, WhatsApp
        /// summary, cleanup. The order matters because every row after the header carries
        /// codigovenda, which is only set once BuscaCodigoVenda has run. A failing header insert
        /// shows the error and returns early. Most later statements have no try/catch, so an
        /// exception there propagates with the rows already executed left in place and the form
        /// still open.
        /// </summary>
        void gravaVendaPagamentos()
        {
            // With no product rows in the grid the sale is refused with a message, and nothing is
            // written to the database.
            if (dgvProduto.RowCount > 0)
            {
                // codigovenda is zeroed so that a value from an earlier sale on this form cannot
                // reach the rows below. It is filled again only after the header insert.
                codigovenda = 0;
                // imprimepdv is cleared so the receipt printing further down only happens when it
                // is set to S after this point, during this call.
                Principal.parametros.imprimepdv = "";

                // valores da venda
                string TotalVenda = txbValorTotalVenda.Text;
                // Screen amounts use dot grouping and comma decimals. Removing the dots and then
                // turning the comma into a dot gives a plain dot-decimal string, for example
                // "1.234,56" becomes "1234,56" and then "1234.56". The same two-step conversion is
                // repeated for every amount in this method.
                TotalVenda = TotalVenda.Replace(".", "");
                TotalVenda = TotalVenda.Replace(',', '.');

                // Convert.ToString formats the decimal with the current culture, so the
                // replacement pair only produces a dot decimal when that culture writes a comma
                // separator and dot grouping.
                string ValorTotal = Convert.ToString(valortotalvenda);
                ValorTotal = ValorTotal.Replace(".", "");
                ValorTotal = ValorTotal.Replace(',', '.');

                // The subtotal, discount and service amounts come from labels and text boxes, so
                // they carry exactly what the screen shows. An empty box stays an empty string
                // through the conversion and is sent as such.
                string ValorCompare = lblSubTotal.Text;
                ValorCompare = ValorCompare.Replace(".", "");
                ValorCompare = ValorCompare.Replace(',', '.');

                // lblDesconto feeds VendaC.Desconto. It is converted the same way as the subtotal.
                string Desconto = lblDesconto.Text;
                Desconto = Desconto.Replace(".", "");
                Desconto = Desconto.Replace(',', '.');

                // The text of txbTaxaServicoEntrega is stored in the Acrescimo column of the
                // header.
                string valorServico = txbTaxaServicoEntrega.Text;
                valorServico = valorServico.Replace(".", "");
                valorServico = valorServico.Replace(',', '.');

                // valores do troco
                string valorTroco = "0,00";
                // Each pass overwrites valorTroco, so only the last payment entry's troco reaches
                // the header. For example, with entries whose troco is "0,00" and then "5,00", the
                // header gets "5.00". With an empty list the default "0,00" would stay and become
                // "0.00".
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    // troco is read as a string in the same comma-decimal format as the other
                    // amounts.
                    valorTroco = listaPagamento[i].troco;
                }
                string ValorTroco = valorTroco;
                ValorTroco = ValorTroco.Replace(".", "");
                ValorTroco = ValorTroco.Replace(',', '.');

                // valores do cliente
                String CodCliente = listaPagamento[0].codCliente;
                // The header's client defaults to the first payment entry, so listaPagamento must
                // hold at least one entry by now; indexing an empty list throws
                // ArgumentOutOfRangeException.
                String NomeCliente = listaPagamento[0].nomeCliente;
                // A client code typed on the form overrides the payment's client, but only for the
                // header and the cashback calls. ContaReceber, CAIXAD and the PIX client lookup
                // still use each payment entry's own codCliente.
                if (txbCodClienteInicioVendas.Text != "")
                {
                    CodCliente = txbCodClienteInicioVendas.Text;
                    // The client name is fetched from the Cliente table's Nome field through
                    // buscaCampoTabela, using the typed code.
                    NomeCliente = campo.buscaCampoTabela("Nome", "Cliente", txbCodClienteInicioVendas.Text);
                }

                #region OBSERVAÇÃO DA VENDA
                // Stays empty unless the observation screen is enabled and returns text. It is
                // passed to atualizaComandaC below.
                String ObservacaoVenda = "";
                // buscaParametroDinamico is given the parameter key, company, group, description
                // and the default N. Only an S result opens the observation screen.
                if (pd.buscaParametroDinamico("UTILIZA_OBSERVACAO_VENDA", Principal.parametros.CodEmpresaConsumer, "VENDA", "UTILIZA OBSERVAÇÃO NA VENDA (APRESENTA TELA DE OBSERVAÇÃO NO FINAL DA VENDA). S=SIM, N=NÃO, PADRÃO=N", "N") == "S")
                {
                    // The shared observacaovenda is cleared before the modal dialog, so text left
                    // by an earlier sale is not reused when nothing new is entered.
                    Principal.parametros.observacaovenda = "";
                    // The dialog is modal. observacaovenda is read only after ShowDialog returns.
                    Principal.ObservacaoVenda ov = new Principal.ObservacaoVenda("", true);
                    ov.ShowDialog();
                    // An empty result leaves ObservacaoVenda as the empty string set above.
                    if (Principal.parametros.observacaovenda != "")
                        ObservacaoVenda = Principal.parametros.observacaovenda;
                }
                #endregion

                // atualiza banco
                atualizaComandaC(ObservacaoVenda);

                // F is the default status written to VendaC.Status. Delivery or balcao sales get A
                // instead.
                string StatusCaixa = "F";
                // The same two flags later decide whether CAIXAD lines are written for the payment
                // entries (all types but TKT).
                if (delivery || balcao)
                {
                    StatusCaixa = "A";
                }

                // sql insert venda cabecalho
                if (listaPagamento[0].tipoPagamento == "DIN")
                {
                    // Header insert when the first payment is DIN. The seven branches are
                    // identical except for the FormaPagamento literal and the lblSAT flag set in
                    // the CRC and PIX branches, so any change to the VendaC columns must be
                    // repeated in each one. If the first payment type matches none of the seven,
                    // no VendaC row is written and the method carries on to the remaining steps.
                    try
                    {
                        // The connection is closed and reopened before each statement. Parameters
                        // are cleared because the same comando object is reused for every insert,
                        // and parameters left from the previous statement would otherwise stay on
                        // it.
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // DataMovimento, DataVencimento and DataHora all take the database
                        // server's getdate(), not the terminal's clock.
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                            "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                            "VALUES (@CodCliente, @NomeCliente, 'DIN', @TotalVenda, getdate(), getdate(), @CodEmp," +
                            " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        // A null client code or name is sent as an empty string. AddWithValue
                        // infers the SQL type from the .NET value, so the amounts go as strings
                        // and the server converts them to the column types.
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        // TotalVenda is the dot-decimal text of txbValorTotalVenda, prepared
                        // above.
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        // codigocomanda ties the sale header to the comanda being closed.
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        // The terminal identifier is taken from txbTerminal as typed, with no
                        // conversion.
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        // The connection is closed right after the insert. BuscaCodigoVenda runs
                        // next on a fresh connection.
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        // A header failure is shown as a message and the method returns before
                        // BuscaCodigoVenda. No payment, item or stock rows are written, but
                        // atualizaComandaC has already run.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CHV")
                {
                    // Same header insert as the DIN branch, with FormaPagamento CHV.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'CHV', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CHP")
                {
                    // Same header insert, with FormaPagamento CHP.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'CHP', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CRC")
                {
                    // For a CRC first payment, lblSAT is set to SAT when emitesatcartao is S and
                    // emitesat is true. lblSAT.Text works as the flag that later chooses SAT
                    // emission and skips the plain receipt.
                    if (emitesatcartao == "S" && emitesat)
                    {
                        lblSAT.Text = "SAT";
                    }

                    // Same header insert, with FormaPagamento CRC. The SAT flag above does not
                    // depend on whether this insert succeeds.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'CRC', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CRD")
                {
                    // Same header insert, with FormaPagamento CRD. No fiscal flag is set for this
                    // type.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'CRD', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "PIX")
                {
                    // For a PIX first payment, the SAT flag depends on emitesatpix instead of the
                    // card setting.
                    if (emitesatpix == "S" && emitesat)
                    {
                        lblSAT.Text = "SAT";
                    }

                    // Same header insert, with FormaPagamento PIX.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'PIX', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "TKT")
                {
                    // Same header insert, with FormaPagamento TKT. No fiscal flag is set here.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, " +
                        "CodEmp, SubTotal, Desconto, DataHora, Usuario, CodComandaC, Terminal, Acrescimo, Status, Troco) " +
                        "VALUES (@CodCliente, @NomeCliente, 'TKT', @TotalVenda, getdate(), getdate(), @CodEmp," +
                        " @SubTotal, @Desconto, getdate(), @Usuario, @CodComandaC, @Terminal, @Acrescimo, @Status, @Troco)";
                        comando.Parameters.AddWithValue("@CodCliente", CodCliente ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", NomeCliente ?? "");
                        comando.Parameters.AddWithValue("@TotalVenda", TotalVenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@SubTotal", ValorCompare);
                        comando.Parameters.AddWithValue("@Desconto", Desconto);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodComandaC", codigocomanda);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Acrescimo", valorServico);
                        comando.Parameters.AddWithValue("@Status", StatusCaixa);
                        comando.Parameters.AddWithValue("@Troco", ValorTroco);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }

                // busca e define codigovenda
                BuscaCodigoVenda();

                // With codigovenda known, the cashback credit below posts TotalVenda as type C
                // when utilizacashback is S. int.Parse(CodCliente) throws FormatException if the
                // client code is empty or not numeric.
                conn.desconectar();

                // insere cashback
                if (utilizacashback == "S")
                    cash.insereCashbach("C", TotalVenda, codigovenda, parametros.CodEmpresaConsumer, "Crédito da Venda: " + codigovenda, int.Parse(CodCliente), parametros.usuarioConsumer);

                // debita cashback
                if (utilizacashback == "S" && valorCashBack != "")
                {
                    // The debit runs only when a cashback amount was entered. decimal.Parse uses
                    // the current culture and throws on text it cannot read.
                    decimal valorCash = decimal.Parse(valorCashBack);
                    // The entered amount is divided by pdConversorCashBack to get a currency
                    // value. For example, "50" with a conversor of 10 gives 5. A zero conversor
                    // throws DivideByZeroException.
                    decimal valorRealCash = valorCash / pdConversorCashBack;
                    // The valorCashBack field itself is overwritten with the converted,
                    // N2-formatted value, so later readers of that field see 5,00 rather than 50
                    // (under a comma-decimal culture).
                    valorCashBack = valorRealCash.ToString("N2");
                    string ValorCash = valorCashBack;
                    ValorCash = ValorCash.Replace(".", "");
                    ValorCash = ValorCash.Replace(',', '.');
                    cash.insereCashbach("D", ValorCash, codigovenda, parametros.CodEmpresaConsumer, "Débito da Venda: " + codigovenda + " Desc Aplic: " + valorCash.ToString("N2"), int.Parse(CodCliente), parametros.usuarioConsumer);
                }

                // laço para gravar as parcelas e caixas
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    // Each payment entry produces its own rows. The due date is parsed with the
                    // current culture and rewritten as yyyy-MM-dd, and an unparsable date throws
                    // FormatException before any row for that entry is written.
                    string DataVencimento = DateTime.Parse(listaPagamento[i].dataVencimento).ToString("yyyy-MM-dd");
                    // valorsemconvert is the entry's paid amount in dot-decimal form. It is reused
                    // for ContaReceber, CAIXAD and TicketD.
                    string valorsemconvert = listaPagamento[i].valorPago;
                    valorsemconvert = valorsemconvert.Replace(".", "");
                    valorsemconvert = valorsemconvert.Replace(',', '.');

                    // A DIN entry is stored as already settled, with DataPagamento set to
                    // getdate() and ValorPago equal to Valor, as one parcel of one. The entries
                    // are tested with separate ifs, but each entry has a single type, so at most
                    // one branch runs.
                    if (listaPagamento[i].tipoPagamento == "DIN")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', getdate(), @Valor, 'DIN', @CodEmp, @CodVendaC, getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        // codCliente must be numeric here, since int.Parse throws on empty or
                        // non-digit text.
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // balcao and delivery sales skip the CAIXAD line. Otherwise VerificaCaixa
                        // runs first, and the CodigoCaixa value read right after it is written as
                        // CodCaixaC, with null turned into an empty string.
                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The amount goes into the CAIXAD column named after the payment type
                            // (DIN here). The other type columns are left out of the insert.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // CHV is stored as settled like DIN, but its DataVencimento is getdate()
                    // rather than the entry's parsed date.
                    if (listaPagamento[i].tipoPagamento == "CHV")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // The cheque fields (CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque)
                        // are copied from the entry, with nulls turned into empty strings.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                            "VALUES ('1','VENDA', getdate(), getdate(), @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', getdate(), @Valor, 'CHV', @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque, @CodEmp, @CodVendaC, getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@CPFCNPJ", listaPagamento[i].cpfCheque ?? "");
                        comando.Parameters.AddWithValue("@Agencia", listaPagamento[i].agenciaCheque ?? "");
                        comando.Parameters.AddWithValue("@Conta", listaPagamento[i].contaCheque ?? "");
                        comando.Parameters.AddWithValue("@NumeroCheque", listaPagamento[i].numeroCheque ?? "");
                        comando.Parameters.AddWithValue("@NomeCheque", listaPagamento[i].nomeCheque ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // CHP leaves out DataPagamento and ValorPago, so the receivable stays open and
                    // falls due on the entry's DataVencimento.
                    if (listaPagamento[i].tipoPagamento == "CHP")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // The cheque detail columns match the CHV insert, but there is no payment
                        // date or paid value.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CHP', @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque, @CodEmp, @CodVendaC, getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@CPFCNPJ", listaPagamento[i].cpfCheque ?? "");
                        comando.Parameters.AddWithValue("@Agencia", listaPagamento[i].agenciaCheque ?? "");
                        comando.Parameters.AddWithValue("@Conta", listaPagamento[i].contaCheque ?? "");
                        comando.Parameters.AddWithValue("@NumeroCheque", listaPagamento[i].numeroCheque ?? "");
                        comando.Parameters.AddWithValue("@NomeCheque", listaPagamento[i].nomeCheque ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // Each card entry can raise the fiscal flag again. This makes the flag depend
                    // on the entries, not only on the first one.
                    if (listaPagamento[i].tipoPagamento == "CRC")
                    {
                        // The SAT check runs before the NFCE check, so when both are enabled for
                        // cards NFCE wins. A later entry of another type can overwrite the flag
                        // again.
                        if (emitesatcartao == "S" && emitesat)
                        {
                            lblSAT.Text = "SAT";
                        }

                        // NFCE is chosen when emiteNFCECartao is S and emitenfce is true.
                        if (emiteNFCECartao == "S" && emitenfce)
                        {
                            lblSAT.Text = "NFCE";
                        }

                        // When baixacartaoautomatico is S, the card receivable is written as paid
                        // (DataPagamento getdate(), ValorPago = Valor). Any other value leaves it
                        // open. Both forms store the card authorization, with null as an empty
                        // string.
                        if (baixacartaoautomatico == "S")
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao) " +
                                "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', getdate(), @Valor, 'CRC', @CodEmp, @CodVendaC, getdate(), @Usuario, @AutorizacaoCartao)";
                            comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                            comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                            comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                            comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                            comando.Parameters.AddWithValue("@AutorizacaoCartao", listaPagamento[i].autorizacaoCartao ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        else
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // This open form differs from the paid one only by the missing
                            // DataPagamento and ValorPago.
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao) " +
                                "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CRC', @CodEmp, @CodVendaC, getdate(), @Usuario, @AutorizacaoCartao)";
                            comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                            comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                            comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                            comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                            comando.Parameters.AddWithValue("@AutorizacaoCartao", listaPagamento[i].autorizacaoCartao ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }

                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // CRD receivables are always written open, with no payment date or paid value,
                    // due on the entry's date.
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CRD', @CodEmp, @CodVendaC, getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // PIX entries raise the fiscal flag with the PIX settings, and NFCE again wins
                    // over SAT when both apply.
                    if (listaPagamento[i].tipoPagamento == "PIX")
                    {
                        if (emitesatpix == "S" && emitesat)
                        {
                            lblSAT.Text = "SAT";
                        }

                        // emiteNFCEPIX and emitenfce must both hold for NFCE.
                        if (emiteNFCEPIX == "S" && emitenfce)
                        {
                            lblSAT.Text = "NFCE";
                        }

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // PIX receivables are written as paid. DataPagamento is the entry's due
                        // date rather than getdate(), and ValorPago repeats Valor.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento) " +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'PIX', @CodEmp, @CodVendaC, getdate(), @Usuario, @Valor, @DataVencimento)";
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // The code returned by buscaCodigoReceber goes into TitulosBaixa of both
                        // bank movements below.
                        int cr = buscaCodigoReceber();
                        // codContaPIX must parse as an int. This lookup, like the one above, runs
                        // even when bank movements are disabled.
                        string saldoanterior = buscaSaldoAnterior(int.Parse(listaPagamento[i].codContaPIX));

                        // The bank movement and fee posting happen only when
                        // inserepixmovimentacaobancaria is S.
                        if (inserepixmovimentacaobancaria == "S")
                        {
                            string codPlanoPix = "";
                            string codCentroPix = "";
                            string codFornecedorPix = "";
                            string fornecedorPIX = "";
                            decimal taxaVenda = 0;
                            conn.desconectar();
                            // The paying client's record supplies the accounting plan, cost
                            // center, supplier and fee percentage. isnull turns missing values
                            // into an empty string or 0.
                            string sqlbuscapix = "select isnull(CodPlanoContas, '') as CodPlanoContas, isnull(CodCentroCusto,0) as CodCentroCusto, isnull(CodFornecedor, 0) as CodFornecedor, isnull(TaxaCartao, 0) TaxaCartao from Cliente where Codigo = @Codigo";
                            // The command is built on the connection returned by conectar, with
                            // the client code as a string parameter.
                            SqlCommand comandopix = new SqlCommand(sqlbuscapix, conn.conectar());
                            comandopix.Parameters.AddWithValue("@Codigo", listaPagamento[i].codCliente ?? "");
                            conn.conectar();
                            SqlDataReader lerpix = comandopix.ExecuteReader();
                            // If several rows came back, the last one read would supply the
                            // values. With no row, taxaVenda stays 0 and no fee is posted.
                            if (lerpix.HasRows)
                            {
                                while (lerpix.Read())
                                {
                                    codPlanoPix = lerpix["CodPlanoContas"].ToString();
                                    codCentroPix = lerpix["CodCentroCusto"].ToString();
                                    codFornecedorPix = lerpix["CodFornecedor"].ToString();
                                    fornecedorPIX = campo.buscaCampoTabela("Nome", "Fornecedor", codFornecedorPix);
                                    // TaxaCartao is parsed with the current culture, and a value
                                    // it cannot read throws.
                                    taxaVenda = decimal.Parse(lerpix["TaxaCartao"].ToString());
                                }
                            }
                            conn.desconectar();

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // Credit movement of the received amount into the PIX account. It is
                            // marked compensated and not reversed, with DataCompensacao on the due
                            // date.
                            comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                "values(@CodConta, @Historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', getdate(), @DataVencimento, 'S', 'N', @DataVencimento, @SaldoAntComp, @Valor, 1, 'S', @TitulosBaixa)";
                            comando.Parameters.AddWithValue("@CodConta", int.Parse(listaPagamento[i].codContaPIX));
                            comando.Parameters.AddWithValue("@Historico", listaPagamento[i].nomeCliente + " VENDA: " + codigovenda);
                            comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                            // SaldoAntComp takes the balance returned by buscaSaldoAnterior for
                            // that account.
                            comando.Parameters.AddWithValue("@SaldoAntComp", saldoanterior ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@TitulosBaixa", cr.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            // A fee is posted only when the client's TaxaCartao is non-zero.
                            if (taxaVenda != 0)
                            {
                                // The fee is computed from the raw valorPago string, parsed with
                                // the current culture, not from the converted valorsemconvert.
                                decimal tr = decimal.Parse(listaPagamento[i].valorPago);
                                // Fee is the amount times the rate divided by 100. For example,
                                // 200,00 at 1,5 gives 3,00, sent as "3.00" after the replacement
                                // pair.
                                decimal ts = (tr * taxaVenda) / 100;
                                string vlr = ts.ToString("N2");
                                vlr = vlr.Replace(".", "");
                                vlr = vlr.Replace(',', '.');

                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                // The fee becomes a paid ContaPagar entry for the client's
                                // supplier. All three dates are the entry's DataVencimento. This
                                // insert uses parametros.CodEmpresa and parametros.usuario, while
                                // the receivable above uses the Consumer variants.
                                comando.CommandText = "INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodCentroCusto, CodPlanoContas, CodConta, NomeConta, DataPagamento, ValorPago) " +
                                    "VALUES (@DataVencimento, @DataVencimento, @CodFornecedor, @NomeFornecedor, @Valor, 1, 1, @Observacao, @CodEmp, getdate(), @Usuario, @CodCentroCusto, @CodPlanoContas, @CodConta, @NomeConta, @DataVencimento, @Valor)";
                                comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                                comando.Parameters.AddWithValue("@CodFornecedor", codFornecedorPix);
                                comando.Parameters.AddWithValue("@NomeFornecedor", fornecedorPIX ?? "");
                                comando.Parameters.AddWithValue("@Valor", vlr);
                                comando.Parameters.AddWithValue("@Observacao", "TAXA DO PIX VENDA: " + codigovenda);
                                // The plan, cost center and supplier codes are sent as the strings
                                // read from the client record.
                                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@CodCentroCusto", codCentroPix);
                                comando.Parameters.AddWithValue("@CodPlanoContas", codPlanoPix);
                                comando.Parameters.AddWithValue("@CodConta", listaPagamento[i].codContaPIX ?? "");
                                comando.Parameters.AddWithValue("@NomeConta", listaPagamento[i].nomeCliente ?? "");
                                comando.ExecuteNonQuery();
                                conn.desconectar();

                                // buscaCodigoPagar's result links the debit movement to the
                                // payable through CodContaPagar.
                                int cp = buscaCodigoPagar();
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                // Debit movement for the fee. SaldoAntComp and ValorMovimento both
                                // receive the fee value, and TitulosBaixa repeats the receivable
                                // code cr.
                                comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                    "values(@CodConta, @Historico, @CodContaPagar, 2, 'SAIDA PAGAMENTO', 'D', @DataVencimento, @DataVencimento, 'S', 'N', @DataVencimento, @Valor, @Valor, 1, 'S', @TitulosBaixa)";
                                comando.Parameters.AddWithValue("@CodConta", listaPagamento[i].codContaPIX ?? "");
                                comando.Parameters.AddWithValue("@Historico", fornecedorPIX + " - TAXA PIX VENDA: " + codigovenda);
                                comando.Parameters.AddWithValue("@CodContaPagar", cp.ToString());
                                comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                                comando.Parameters.AddWithValue("@Valor", vlr);
                                comando.Parameters.AddWithValue("@TitulosBaixa", cr.ToString());
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }

                        // PIX CAIXAD line, skipped for balcao and delivery like the other types.
                        if (!balcao && !delivery)
                        {
                            VerificaCaixa();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                            comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                            comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // TKT receivables are settled, and the ticket number goes into Observacao.
                    // This insert uses parametros.CodEmpresa and parametros.usuario rather than
                    // the Consumer values.
                    if (listaPagamento[i].tipoPagamento == "TKT")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // Observacao is a parameter here, while the other receivable inserts use
                        // the literal VENDA PDV.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                            "VALUES ('1','VENDA', getdate(), @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, getdate(), @Valor, 'TKT', @CodEmp, @CodVendaC, getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@Observacao", "VENDA PDV TICKET: " + listaPagamento[i].numeroTicket);
                        // CodEmp follows parametros.CodEmpresa, the same company used by the
                        // ticket lookup below.
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuario ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // The TKT CAIXAD line is written without checking balcao or delivery,
                        // unlike every other payment type.
                        VerificaCaixa();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, TKT, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                            "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                        comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVenda", codigovenda);
                        comando.Parameters.AddWithValue("@CodCli", int.Parse(listaPagamento[i].codCliente));
                        comando.Parameters.AddWithValue("@NomeCli", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // Looks up the ticket with status A whose number is the entry's
                        // numeroTicket, in parametros.CodEmpresa. The last matching row's Codigo
                        // is kept.
                        string CodTicket = "";
                        conn.desconectar();
                        // Saldo is selected but only Codigo is read from the result.
                        string sqlTicket = "select Codigo, Saldo from TicketC where NumeroTicket = @NumeroTicket and CodEmp = @CodEmp and Status = 'A'";
                        SqlCommand comandoTicket = new SqlCommand(sqlTicket, conn.conectar());
                        comandoTicket.Parameters.AddWithValue("@NumeroTicket", listaPagamento[i].numeroTicket ?? "");
                        comandoTicket.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa);
                        conn.conectar();
                        SqlDataReader leTicket = comandoTicket.ExecuteReader();
                        // If no ticket matches, CodTicket stays empty and the TicketD insert below
                        // still runs with it.
                        if (leTicket.HasRows)
                        {
                            while (leTicket.Read())
                            {
                                CodTicket = leTicket["Codigo"].ToString();
                            }
                        }
                        conn.desconectar();

                        conn.conectar();
                        comando.Parameters.Clear();
                        // Writes a TicketD movement of type S for the amount used, linked to this
                        // sale. This row uses the Consumer company and user.
                        comando.CommandText = "INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, CodVendaC, Data) " +
                            "VALUES (@CodTicketC, 'S', @Valor, getdate(), @Usuario, @CodEmp, @CodVendaC, getdate())";
                        // CodTicketC is sent as the string read from TicketC.Codigo.
                        comando.Parameters.AddWithValue("@CodTicketC", CodTicket);
                        comando.Parameters.AddWithValue("@Valor", valorsemconvert);
                        comando.Parameters.AddWithValue("@Usuario", Principal.parametros.usuarioConsumer ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                }

                // Item rows are inserted only after every payment row. An exception in the payment
                // loop ends the method before they are written.
                InsereVendaD();
                // InsereEstoque follows InsereVendaD, so stock is handled after the items are
                // stored.
                InsereEstoque();

                //produz a receita automaticamente se a propriedade PRODUZIR_RECEITA_AUTOMATICAMENTE estiver marcada como S, e parametrizado no produto a receita
                if (pd.buscaParametroDinamico("PRODUZIR_RECEITA_AUTOMATICAMENTE", Principal.parametros.CodEmpresaConsumer, "RECEITA", "PRODUZIR RECEITA AUTOMATICAMENTE QUANDO O PRODUTO SAIR POR VENDAS: S=SIM, N=NÃO PADRÃO: N", "N") == "S")
                {
                    // When PRODUZIR_RECEITA_AUTOMATICAMENTE is S, each grid row's product code
                    // (column 1) is checked for an active recipe in the Consumer company. A local
                    // comando declared here hides the shared field inside this loop.
                    for (int contaProdutor = 0; contaProdutor < dgvProduto.Rows.Count; contaProdutor++)
                    {
                        // 0 means no active recipe was found for this row.
                        int cod = 0;

                        conn.desconectar();
                        string sql = "select Codigo from Receitac where Inativo = 'N' and CodProduto = @CodProduto and CodEmp = @CodEmp";
                        SqlCommand comando = new SqlCommand(sql, conn.conectar());
                        comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[contaProdutor].Cells[1].Value.ToString());
                        comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaConsumer);
                        conn.conectar();
                        SqlDataReader ler = comando.ExecuteReader();
                        if (ler.HasRows)
                        {
                            while (ler.Read())
                            {
                                // If several active recipes match, the last row read wins. A
                                // non-numeric Codigo would throw.
                                cod = int.Parse(ler["Codigo"].ToString());
                            }
                        }
                        conn.desconectar();

                        // Rows without a recipe are skipped.
                        if (cod != 0)
                        {
                            // The value in column 5 goes to produzReceita as a float, after a
                            // decimal-to-string-to-float round trip that uses the current culture
                            // in both steps. The product code and sale code are passed as strings.
                            decimal vlr = decimal.Parse(dgvProduto.Rows[contaProdutor].Cells[5].Value.ToString());
                            string msgReceita = receita.produzReceita(cod, Principal.parametros.CodEmpresaConsumer, float.Parse(vlr.ToString()), dgvProduto.Rows[contaProdutor].Cells[1].Value.ToString(), codigovenda.ToString());
                        }
                    }
                }

                // The plain receipt path runs only when lblSAT is neither SAT nor NFCE, since
                // those paths produce their own documents further down.
                if (lblSAT.Text != "SAT")
                {
                    if (lblSAT.Text != "NFCE")
                    {
                        // The print dialog opens only when pdImpressaoFinalServidor is S or N. For
                        // any other value, imprimepdv keeps the empty value set at the top and
                        // nothing is printed here.
                        if (pdImpressaoFinalServidor == "S" || pdImpressaoFinalServidor == "N")
                        {
                            Principal.ImpressaoPDV ip = new Principal.ImpressaoPDV("");
                            ip.ShowDialog();
                        }

                        // Printing happens only when imprimepdv was set to S after the reset at
                        // the start of the method.
                        if (Principal.parametros.imprimepdv == "S")
                        {
                            // S queues the receipt on the server through insereImpressao, passing
                            // the comanda code, the change text and the table label. Any other
                            // value prints on this machine.
                            if (pdImpressaoFinalServidor == "S")
                            {
                                //envia a impressão para tabela...
                                if (!comanda.insereImpressao(codigocomanda.ToString(), "COMPROVANTE", "TESTE", "", Principal.parametros.CodEmpresaConsumer, valorTroco, lblComandaMesa.Text))
                                {
                                    // A false return from insereImpressao only shows this message.
                                    // The sale stays recorded.
                                    MessageBox.Show("Não foi possível enviar a impressão para o servidor");
                                }
                            }
                            else
                            {
                                try
                                {
                                    // The printer name and the preview choice come from the
                                    // IMPRESSORA section of the ini file.
                                    PrintDocument printdoc = new PrintDocument();
                                    String printName = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                                    String visuliza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                                    printdoc.PrinterSettings.PrinterName = printName;
                                    printdoc.DocumentName = "Cupom";

                                    //tamanho personalizado da impressora de tiket...
                                    int qtdeNota = dgvProduto.Rows.Count + listaPagamento.Count;
                                    // The custom size applies only to 1 to 1000 combined product
                                    // and payment lines. Outside that range the printer's default
                                    // paper size is kept.
                                    if (qtdeNota > 0 && qtdeNota <= 1000)
                                    {
                                        // PaperSize works in hundredths of an inch. The width is
                                        // 285 and the height grows by 30 per line. For example, 4
                                        // products and 2 payments give 330 + 6 × 30 = 510.
                                        printdoc.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 330 + (qtdeNota * 30));

                                    }

                                    // impressaoVendaPagamentos draws each page when Print or the
                                    // preview asks for it.
                                    printdoc.PrintPage += new PrintPageEventHandler(impressaoVendaPagamentos);

                                    // These fields are cleared before printing starts, so nothing
                                    // from an earlier print remains in them.
                                    pagamentoImpressao = "";
                                    clienteImpressao = "";
                                    vencimentoImpressao = "";

                                    // VISUALIZA equal to Sim shows a maximized preview. Any other
                                    // value sends the document straight to the printer.
                                    if (visuliza == "Sim")
                                    {
                                        previaImpressao.Document = printdoc;
                                        previaImpressao.WindowState = FormWindowState.Maximized;
                                        previaImpressao.ShowDialog();
                                    }
                                    else
                                    {
                                        // Any exception raised while printing is swallowed by the
                                        // empty catch, so the sale flow continues to the fiscal
                                        // steps.
                                        printdoc.Print();
                                    }
                                }

                                catch
                                {

                                }
                            }
                        }
                    }
                }

                // formapagamentopdv is set to 01 before pontoImpressao runs.
                Principal.parametros.formapagamentopdv = "01";
                // pontoImpressao receives the sequence text shown on the form.
                pontoImpressao(txbSequencia.Text);

                // SAT emission runs after the sale and items are stored, and it uses codigovenda
                // as the document key.
                if (lblSAT.Text == "SAT")
                {
                    // The EnviandoSAT form is shown without blocking while emitirSAT runs, and it
                    // is hidden afterwards.
                    Principal.Aplicacoes.EnviandoSAT env = new Principal.Aplicacoes.EnviandoSAT();
                    env.Show();
                    string retornoSat = "";
                    // emitirSAT reports its result through retornoSat.
                    doc.emitirSAT(parametros.CodEmpresaConsumer, codigovenda.ToString(), parametros.usuarioConsumer, out retornoSat);
                    // Any result other than OK is shown with the returned text. The sale rows are
                    // kept.
                    if (retornoSat != "OK")
                    {
                        MessageBox.Show("Ocorreu um erro ao validar a SAT! \n" + retornoSat);
                    }
                    env.Hide();
                }

                // NFC-e emission asks for the buyer's CPF first, then emits for this sale.
                if (lblSAT.Text == "NFCE")
                {
                    Principal.Aplicacoes.EnviandoSAT env = new Principal.Aplicacoes.EnviandoSAT();
                    env.Show();
                    string retornoSat = "";
                    // The modal CPFClientePDV dialog supplies cpf.cpfCliente, which is passed to
                    // emitirNFCE.
                    Principal.CPFClientePDV cpf = new Principal.CPFClientePDV("");
                    cpf.ShowDialog();
                    // The two false arguments are passed as given, and the outcome comes back in
                    // retornoSat.
                    doc.emitirNFCE(parametros.CodEmpresaConsumer, codigovenda.ToString(), parametros.usuarioConsumer, cpf.cpfCliente, false, false, out retornoSat);
                    try
                    {
                        // A result other than OK is shown with its text, and nothing is printed.
                        if (retornoSat != "OK")
                        {
                            MessageBox.Show("Ocorreu um erro ao validar a NFCE! \n\n" + retornoSat);
                        }
                        else
                        {
                            // After a successful emission, the stored XMLNFE for this sale is
                            // read. If several rows match, the last one wins.
                            string xml = "";
                            conn.desconectar();
                            // NotaFiscalC is matched on CodVendaC, using the sale code as a
                            // string.
                            string sqlNFCE = "select XMLNFE from NotaFiscalC where CodVendaC = @CodVendaC";
                            SqlCommand comandoNFCE = new SqlCommand(sqlNFCE, conn.conectar());
                            comandoNFCE.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                            conn.conectar();
                            SqlDataReader leNFCE = comandoNFCE.ExecuteReader();
                            if (leNFCE.HasRows)
                            {
                                while (leNFCE.Read())
                                {
                                    xml = leNFCE["XMLNFE"].ToString();
                                }
                            }
                            conn.desconectar();

                            // The same ini printer used for the plain receipt receives the DANFE.
                            string printName = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                            
                            string marginRight = ini.IniReadValue("IMPRESSORA", "MARGEMDIREITANFCE");
                            string marginLeft = ini.IniReadValue("IMPRESSORA", "MARGEMESQUERDANFCE");
                            // Missing margins default to 0 on the left and 8 on the right. A
                            // non-numeric value makes int.Parse throw, and the catch below shows
                            // it as a message.
                            if (marginLeft == "")
                                marginLeft = "0";
                            if (marginRight == "")
                                marginRight = "8";


                            if (impressaonfce == "I")
                            {
                                ACBrNFe.Config.DANFe.NFCe.MargemDireita = int.Parse(marginRight);
                                ACBrNFe.Config.DANFe.NFCe.MargemEsquerda = int.Parse(marginLeft);
                                ACBrNFe.Config.DANFe.MostraStatus = false;
                                // LimparLista runs before CarregarXML, so only this sale's note is
                                // printed, one copy.
                                ACBrNFe.LimparLista();
                                ACBrNFe.CarregarXML(xml);
                                ACBrNFe.Imprimir(printName, 1, "", false);
                            }
                            else if (impressaonfce == "V")
                            {
                                // The ImprimirNFCE dialog's imprimir field decides whether the
                                // DANFE is printed.
                                Principal.Aplicacoes.ImprimirNFCE imp = new Principal.Aplicacoes.ImprimirNFCE();
                                imp.ShowDialog();
                                if (imp.imprimir)
                                {
                                    ACBrNFe.Config.DANFe.NFCe.MargemDireita = int.Parse(marginRight);
                                    ACBrNFe.Config.DANFe.NFCe.MargemEsquerda = int.Parse(marginLeft);
                                    ACBrNFe.Config.DANFe.MostraStatus = false;
                                    ACBrNFe.LimparLista();
                                    ACBrNFe.CarregarXML(xml);
                                    ACBrNFe.Imprimir(printName, 1, "", false);
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the XML lookup, margin parsing or ACBr printing are shown as
                        // a message, and the method continues to the cleanup.
                        MessageBox.Show(ex.Message);

                    }

                    // The sending form is hidden whether or not emission or printing succeeded.
                    env.Hide();
                }

                // Sends a summary through enviarWhats only when pdResumoPedidoWhats is S.
                if (pdResumoPedidoWhats == "S")
                {
                    // The first payment's code is mapped to a readable label. TKT has no mapping
                    // and is passed on as TKT.
                    string FormaPgto = listaPagamento[0].tipoPagamento;
                    if (FormaPgto == "DIN")
                        FormaPgto = "Dinheiro";
                    if (FormaPgto == "CHV")
                        FormaPgto = "Cheque a Vista";
                    if (FormaPgto == "CHP")
                        FormaPgto = "Cheque a Prazo";
                    if (FormaPgto == "CRC")
                        FormaPgto = "Cartão";
                    if (FormaPgto == "CRD")
                        FormaPgto = "Crediário";
                    if (FormaPgto == "PIX")
                        FormaPgto = "PIX";
                    // Only the first payment's label is sent, even when the sale has several
                    // payment entries.
                    enviarWhats(FormaPgto);
                }


                // Final cleanup: comanda print, SAT deactivation, screen reset, then the running
                // total.
                chamaimpressaocomanda();
                desativasat();
                LimpaTela();
                // valortotalvenda is zeroed so the next sale on this form starts from 0.
                valortotalvenda = 0;

                // The form closes only when every step above finished without an uncaught
                // exception.
                this.Close();
            }
            else
            {
                // This message is the only effect when the product grid is empty.
                MessageBox.Show("Não pode gravar venda sem produto!");
            }
        }


    }
}
