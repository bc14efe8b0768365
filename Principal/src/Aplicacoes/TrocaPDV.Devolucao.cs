/*
 * Handles the money and stock side of a product exchange or return at the point of sale. It totals
 * the cash balance of the terminal's open register, records the exchange through insereTroca,
 * calls the stock routines, shows the ImpressaoPDV screen and can print a receipt.
 * geraTrocaMesmoValor does this without checking the register. geraDevolucao first needs an open
 * register and enough cash, then adds a 'DEVOLUCAO' cash entry linked to the exchange and stamps
 * the register code on the TrocaC row. Both share form state: conn, comando, codigotroca,
 * CodigoCaixa, saldocaixa and the total text boxes.
 */
using Conexoes;
using Principal.Classes;
using Principal.Cupom;
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        #region Métodos
        /// <summary>
        /// Reads the terminal from Parametros.ini in the current directory and finds that
        /// terminal's open register (Status 'A') in CaixaC. It then sums CaixaD columns by Tipo for
        /// that register, one query per column and Tipo, each on the shared comando, and leaves the
        /// cash balance in saldocaixa.
        /// </summary>
        private void buscaSaldoCaixa()
        {
            // saldocaixa is only assigned again at the end, so if any query below throws, it stays
            // 0 and does not keep an earlier balance.
            saldocaixa = 0;
            IniFile iniTerminal = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string buscaterminal = iniTerminal.IniReadValue("CAIXA", "Terminal");
            // The terminal goes into the text box first because the queries below read it back
            // from there, and geraDevolucao later writes the same text into the cash entry.
            txbTerminal.Text = buscaterminal;

            string sql_verificacaixa = "SELECT Codigo, convert(varchar, Data, 103) as Data from CaixaC where Terminal = @Terminal and Status = 'A'";
            var verificacaixa = new SqlCommand(sql_verificacaixa, conn.conectar());
            verificacaixa.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
            conn.conectar();
            var registroscx = verificacaixa.ExecuteReader();
            if (registroscx.HasRows)
            {
                // If several open registers exist for the terminal, the last row read wins. If
                // none exists, CodigoCaixa keeps whatever value it already had.
                while (registroscx.Read())
                {
                    CodigoCaixa = Convert.ToString(registroscx["Codigo"]);
                }
                conn.desconectar();
            }

            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
            // A null register code is sent as an empty string, so the sums below come from rows
            // whose CodCaixaC is empty.
            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");

            conn.conectar();
            // The CASE turns a null sum, which comes from no matching rows, into 0, so
            // decimal.Parse below gets a number. The same pattern repeats for every column and
            // Tipo that follows.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ABERTURA'";
            var valordinabert = comando.ExecuteReader();
            valordinabert.Read();
            var valorabert = decimal.Parse(valordinabert["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            var valorDINvenda = comando.ExecuteReader();
            valorDINvenda.Read();
            var valDINvenda = decimal.Parse(valorDINvenda["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRD) is null then 0 when sum(CRD) > 0 then sum(CRD) when sum(CRD) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            var valorCRDvenda = comando.ExecuteReader();
            valorCRDvenda.Read();
            var valCRDvenda = decimal.Parse(valorCRDvenda["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            var valorCHVvenda = comando.ExecuteReader();
            valorCHVvenda.Read();
            var valCHVvenda = decimal.Parse(valorCHVvenda["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            var valorCHPvenda = comando.ExecuteReader();
            valorCHPvenda.Read();
            var valCHPvenda = decimal.Parse(valorCHPvenda["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            var valorCRCvenda = comando.ExecuteReader();
            valorCRCvenda.Read();
            var valCRCvenda = decimal.Parse(valorCRCvenda["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            var valorDINrec = comando.ExecuteReader();
            valorDINrec.Read();
            var valDINrec = decimal.Parse(valorDINrec["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            var valorCHVrec = comando.ExecuteReader();
            valorCHVrec.Read();
            var valCHVrec = decimal.Parse(valorCHVrec["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            var valorCHPrec = comando.ExecuteReader();
            valorCHPrec.Read();
            var valCHPrec = decimal.Parse(valorCHPrec["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD " +
                                      "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            var valorCRCrec = comando.ExecuteReader();
            valorCRCrec.Read();
            var valCRCrec = decimal.Parse(valorCRCrec["Valor"].ToString());
            conn.desconectar();

            var valoresVendaCx = (valDINvenda + valCRDvenda + valCHVvenda + valCHPvenda + valCRCvenda);
            var valoresVendaReceb = (valDINrec + valCHVrec + valCHPrec + valCRCrec);

            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD " +
                          "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RETIRADA'";
            var valorretirada = comando.ExecuteReader();
            valorretirada.Read();
            var valretirada = decimal.Parse(valorretirada["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD " +
                          "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ACRESCIMO'";
            var valoracrescimo = comando.ExecuteReader();
            valoracrescimo.Read();
            var valacrescimo = decimal.Parse(valoracrescimo["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            // isnull gives the same zero-on-no-rows result as the CASE form above.
            comando.CommandText = "select isnull(sum(DIN), 0) as Valor from CaixaD " +
                          "where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'DEVOLUCAO'";
            var valorDevolucao = comando.ExecuteReader();
            valorDevolucao.Read();
            var valDevolucao = decimal.Parse(valorDevolucao["Valor"].ToString());
            conn.desconectar();
            // Parameters are cleared here so the next use of the shared comando does not inherit
            // @Terminal and @CodCaixaC.
            comando.Parameters.Clear();

            // Only cash (DIN) enters the balance; the CRD, CHV, CHP and CRC sums take no part in
            // it. Example: opening 100, cash sales 250, cash receipts 50, additions 20,
            // withdrawals 80, earlier returns 40 gives 100+250+50+20-80-40 = 300.
            saldocaixa = valDINvenda + valDINrec + valorabert + valacrescimo - valretirada - valDevolucao;
        }
        /// <summary>
        /// Records an exchange, writes stock through InsereEstoque and InsereEstoqueRetirada, then
        /// shows and optionally prints the receipt. It does not check whether a register is open or
        /// how much cash it holds.
        /// </summary>
        private void geraTrocaMesmoValor()
        {
            string datamovimento;
            DateTime data_venda = DateTime.Now;
            datamovimento = data_venda.ToString();
            data_venda = DateTime.Now;
            data_venda = DateTime.Parse(data_venda.ToString());
            // Only this last assignment matters. datamovimento ends up as the date alone, in yyyy-MM-dd
            // form.
            datamovimento = data_venda.ToString("yyyy-MM-dd");
            // These three values are changed from the display form to dot-decimal text for
            // insereTroca. For example "1.234,56" loses its thousands dot and becomes "1234.56".
            string valordevolucao = txbTotalDevolucao.Text;
            valordevolucao = valordevolucao.Replace(".", "");
            valordevolucao = valordevolucao.Replace(',', '.');
            string valorvenda = txbTotalVenda.Text;
            valorvenda = valorvenda.Replace(".", "");
            valorvenda = valorvenda.Replace(',', '.');
            string valortotal = Convert.ToString(txbTotal.Text);
            valortotal = valortotal.Replace(".", "");
            valortotal = valortotal.Replace(',', '.');
            // The comparison parses the raw box text with the current culture, not the normalized
            // strings above.
            decimal valortroca = decimal.Parse(txbTotalDevolucao.Text);
            decimal valorvendatroca = decimal.Parse(txbTotalVenda.Text);
            // sinal is "D" when the returned value is below the new sale value, "C" when it is
            // above, and stays empty when they are equal. Example: returned 50, sale 80 gives "D".
            string sinal = "";
            if (valortroca < valorvendatroca)
            {
                sinal = "D";
            }
            else if (valortroca > valorvendatroca)
            {
                sinal = "C";
            }
            // The customer is fixed as code "1", "VENDA A VISTA". A codigotroca of 0 after the
            // call stops the method before any stock or print step runs.
            insereTroca(valordevolucao, valorvenda, datamovimento, valortotal, sinal, "1", "VENDA A VISTA");
            if (codigotroca == 0) return;
            InsereEstoque();
            InsereEstoqueRetirada();
            // The ImpressaoPDV screen is shown modally before any printing, so printing waits
            // until it closes.
            ImpressaoPDV venda = new ImpressaoPDV("0");
            venda.ShowDialog();
            // Printing only happens when parametros.imprimepdv is "S". The printer name and the
            // preview choice come from the IMPRESSORA section of ini.
            if (parametros.imprimepdv == "S")
            {
                PrintDocument p = new PrintDocument();
                string buscaimpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string buscavisualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                p.PrinterSettings.PrinterName = buscaimpressora;
                p.DocumentName = "Cupom";
                // The paper height grows with the number of lines, in hundredths of an inch.
                // Example: 2 returned rows, 1 payment and 3 sale rows give i = 6, so the height is
                // 330 + 45*6 = 600 at width 285. When i is 0 or over 1000, the printer's default
                // paper is kept.
                int i = (dgvDevolucao.Rows.Count + listaPagamento.Count + dgvVenda.Rows.Count);
                if (i > 0 && i <= 1000)
                {
                    p.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 330 + 45 * (i));
                }
                p.PrintPage += new PrintPageEventHandler(impressaoVendaPagamentos);
                // These fields are emptied before the PrintPage handler reads them, so nothing
                // left over from an earlier print shows up.
                pagamentoImpressao = "";
                clienteImpressao = "";
                vencimentoImpressao = "";
                // "Sim" opens a maximized preview, from which the user prints. Any other value
                // prints straight to the printer.
                if (buscavisualiza == "Sim")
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
            //Forca valortotalvenda zerado pois ja foi usado na impresssao 
            valortotalvenda = 0;
            // The form closes once the exchange is done, whether or not a receipt was printed.
            this.Close();
            return;
        }
        /// <summary>
        /// Like geraTrocaMesmoValor, but the refund is paid from the register. It runs only with an
        /// open register whose cash balance covers txbTotal. It writes a DEVOLUCAO cash entry, and
        /// of the stock routines it calls only InsereEstoqueRetirada.
        /// </summary>
        private void geraDevolucao()
        {
            string datamovimento;
            DateTime data_venda = DateTime.Now;
            datamovimento = data_venda.ToString();
            data_venda = DateTime.Now;
            data_venda = DateTime.Parse(data_venda.ToString());
            datamovimento = data_venda.ToString("yyyy-MM-dd");
            string valordevolucao = txbTotalDevolucao.Text;
            valordevolucao = valordevolucao.Replace(".", "");
            valordevolucao = valordevolucao.Replace(',', '.');
            string valorvenda = txbTotalVenda.Text;
            valorvenda = valorvenda.Replace(".", "");
            valorvenda = valorvenda.Replace(',', '.');
            string valortotal = Convert.ToString(txbTotal.Text);
            valortotal = valortotal.Replace(".", "");
            valortotal = valortotal.Replace(',', '.');
            decimal valortroca = decimal.Parse(txbTotalDevolucao.Text);
            decimal valorvendatroca = decimal.Parse(txbTotalVenda.Text);
            string sinal = "";
            if (valortroca < valorvendatroca)
            {
                sinal = "D";
            }
            else if (valortroca > valorvendatroca)
            {
                sinal = "C";
            }
            // With no open register, nothing is written and the form stays open.
            if (verificarcaixaaberto() == false)
            {
                MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
            }
            else
            {
                // buscaSaldoCaixa must run here, before the comparison, because it recomputes
                // saldocaixa and sets CodigoCaixa and txbTerminal, which the cash entry below
                // uses.
                buscaSaldoCaixa();
                VerificaCaixa();
                // Example: balance 300 and a total of 350 shows the message and writes nothing.
                // With a total of 300 or less the return goes ahead.
                if (saldocaixa < decimal.Parse(txbTotal.Text))
                {
                    MessageBox.Show("Não existe saldo suficiente para gerar a devolução");
                }
                else
                {
                    insereTroca(valordevolucao, valorvenda, datamovimento, valortotal, sinal, "1", "VENDA A VISTA");
                    if (codigotroca == 0) return;
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // This cash row has Tipo 'DEVOLUCAO' and uses the normalized refund text as
                    // DIN. It is the amount the next buscaSaldoCaixa subtracts from the balance,
                    // and CodTrocaC links it to the exchange just created.
                    comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                    comando.Parameters.AddWithValue("@DIN", valordevolucao);
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca.ToString());
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodCli, NomeCli, DataHora, CodTrocaC) VALUES (@CodCaixaC, 'DEVOLUCAO', @DIN, @Terminal, '1', 'VENDA A VISTA', getdate(), @CodTrocaC)";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.desconectar();
                    conn.conectar();
                    // The update reuses the parameters bound for the insert, so it must run before
                    // the Clear that follows it.
                    comando.CommandText = "update TrocaC set CodCaixaC = @CodCaixaC where Codigo = @CodTrocaC";
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                    // Only InsereEstoqueRetirada is called on this path. geraTrocaMesmoValor also
                    // calls InsereEstoque.
                    InsereEstoqueRetirada();
                    ImpressaoPDV venda = new ImpressaoPDV("0");
                    venda.ShowDialog();
                    if (parametros.imprimepdv == "S")
                    {
                        PrintDocument p = new PrintDocument();
                        string buscaimpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                        string buscavisualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                        p.PrinterSettings.PrinterName = buscaimpressora;
                        p.DocumentName = "Cupom";
                        int i = (dgvDevolucao.Rows.Count + listaPagamento.Count + dgvVenda.Rows.Count);
                        if (i > 0 && i <= 1000)
                        {
                            p.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 330 + 45 * (i));
                        }
                        p.PrintPage += new PrintPageEventHandler(impressaoVendaPagamentos);
                        pagamentoImpressao = "";
                        clienteImpressao = "";
                        vencimentoImpressao = "";
                        if (buscavisualiza == "Sim")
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
                    //Forca valortotalvenda zerado pois ja foi usado na impresssao
                    valortotalvenda = 0;
                    // The form closes only when the return was recorded. The two failure messages
                    // above leave it open.
                    this.Close();
                }
            }
        }
        #endregion
        #region Eventos
        /// <summary>
        /// Adding rows triggers nothing, so totals here are refreshed only when rows are removed.
        /// </summary>
        private void dgvVenda_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        /// <summary>
        /// Removing a row from either grid recomputes the totals through atualizaTotais.
        /// </summary>
        private void dgvVenda_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        private void dgvDevolucao_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }
        private void TrocaPDV_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void produtoGeladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set only when tipomensagemgelado is "F1". Any other value leaves
            // produtoGeladoF1 unchanged.
            if (tipomensagemgelado == "F1")
            {
                produtoGeladoF1 = true;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The form's components are disposed only on an explicit dispose (disposing true). The
            // base Form cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
