/*
 * Settles a customer's checked receivable instalments, with one menu handler that records a cash
 * (DIN) payment and one that records an on-the-spot cheque (CHV). Each handler checks the grid and
 * opens FormaPagamentoBaixaReceber to collect the amounts. It then walks the grid in order, paying
 * ContaReceber rows out of the paid amount and splitting the last row that amount only partly
 * covers into a paid part and a new 'RESTANTE' receivable. Next it records where the money went,
 * inserts a BaixaReceber row, prints a receipt and resets the screen. Both handlers share the form
 * fields baixa, codigoselecionado, CodigoCaixa and codigobaixareceber, and the conn/comando pair
 * that is connected and disconnected around each SQL statement.
 */
using Principal.Aplicacoes;
using Principal.Properties;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using RestSharp.Extensions;
using Principal.Classes;
using MetroFramework.Controls;
using System.Media;
using System.Linq;
using System.Drawing.Printing;
using System.Xml.Linq;
using System.Collections.Generic;

using System.Security.Cryptography;
using System.Management;
using Newtonsoft.Json;
using System.Net.Http;

namespace Principal
{
    public partial class BaixaReceber : Form
    {

        #region Methods

        /// <summary>
        /// Cash settlement handler. It stops when the paid or all filter is on, when nothing is
        /// selected, or when a checked row holds a negative value. Otherwise it collects the
        /// amounts from FormaPagamentoBaixaReceber. If ValorPagoDIN is positive, it settles rows
        /// and records the payment against the bank account chosen in the dialog or against the
        /// till. Everything after the dialog runs inside one try, so an exception shows a message
        /// box and skips the remaining steps.
        /// </summary>
        private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioPagos.Checked == true || radioTodos.Checked == true)
            {
                MessageBox.Show("Verifique se os títulos estão baixados!");
                return;
            }

            if (valorselecionado <= 0)
            {
                MessageBox.Show("Selecione um título para efetuar a baixa!");
                return;
            }

            bool temCredito = false;

            // A checked row whose column 6 value parses as negative is a credit, and one such row
            // blocks the whole settlement. Rows whose value does not parse are ignored by this
            // scan.
            foreach (DataGridViewRow row in dgvCliente.Rows)
            {
                bool isChecked = Convert.ToBoolean(row.Cells[0].Value); // índice da coluna de seleção
                if (isChecked)
                {
                    if (decimal.TryParse(row.Cells[6].Value?.ToString(), out decimal valor))
                    {
                        if (valor < 0)
                        {
                            temCredito = true;
                            break;
                        }
                    }
                }
            }

            if (temCredito)
            {
                MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                return;
            }


            // The dialog receives the company, the selected total without and with interest, the
            // payment form DIN, the customer, the interest and the terminal. Its result is read
            // from its baixa field once ShowDialog returns.
            FormaPagamentoBaixaReceber fpbr = new FormaPagamentoBaixaReceber(codigoempresa, valorselecionado, valorselecionadocomjuros, "DIN", txbCodCliente.Text, valorjuros, txbTerminal.Text);

            fpbr.ShowDialog();
            baixa = fpbr.baixa;

            // When ValorPagoDIN is zero or negative the handler ends without a message and writes
            // nothing.
            if (baixa.ValorPagoDIN > 0)
            {
                try
                {
                    // An open till is demanded only when no bank account was chosen. With a
                    // CodConta set, the money is meant for the bank and the till check is skipped.
                    if (this.baixa.CodConta == "")
                    {
                        if (verificarcaixaaberto() == false)
                        {
                            MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                            return;
                        }
                    }

                    if (baixa.ValorPagoDIN == 0)
                    {
                        MessageBox.Show("Não pode baixar valor zerado!");
                        return;
                    }

                    // An empty value marks the till path. It is set to "S" only once the bank
                    // movement is written, and the till entries at the end are skipped then.
                    baixanobanco = "";

                    string data = txbDataAtual.Text;
                    // The screen date is rewritten as yyyy-MM-dd text. It becomes DataPagamento of
                    // each settled title and the dates of the bank movement.
                    data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                    // The total goes to SQL as dot-decimal text. In a culture that writes 1234.5
                    // with N2 as 1.234,50, removing the dots and swapping the comma gives 1234.50.
                    String DINFinal = baixa.TotalBaixaDIN.ToString("N2");
                    DINFinal = DINFinal.Replace(".", "");
                    DINFinal = DINFinal.Replace(',', '.');
                    valorliquido = baixa.ValorLiquido;

                    // existente keeps the paid amount for the final comparison with TotalBaixaDIN.
                    // troco is the balance the loop spends row by row, and it can fall below zero.
                    float existente = baixa.ValorPagoDIN;
                    float troco = baixa.ValorPagoDIN;

                    if (existente <= 0)
                    {
                        MessageBox.Show("Valor pago não pode ser zero!!!");
                        return;
                    }

                    // The bar is stepped once per grid row, so its maximum is the last row index.
                    progressBar1.Minimum = 0;
                    progressBar1.Maximum = dgvCliente.Rows.Count - 1;

                    // These are snapshots of the dialog's totals. Desconto and Acrescimo are later
                    // spread over the rows in proportion to each row's share of ValorOriginal.
                    float ValorOriginal = baixa.ValorOriginal;
                    float Desconto = baixa.Desconto;
                    float Acrescimo = baixa.Acrescimo;


                    // chrr stays N unless a bank account is chosen. In that case the answer from
                    // MensagemCompensarBanco is passed on as the eighth argument of
                    // insereMovimentacaoBancaria.
                    string chrr = "N";
                    if (baixa.CodConta != "")
                    {
                        MensagemCompensarBanco mm = new MensagemCompensarBanco();
                        mm.ShowDialog();
                        if (mm.opcao == "S")
                            chrr = "S";
                        else
                            chrr = "N";
                    }

                    // linha drives the progress bar. tit counts every checked row the loop
                    // reaches, including rows left unpaid once troco is used up, and is passed to
                    // impressaobaixa.
                    int linha = 0;
                    int tit = 0;
                    foreach (DataGridViewRow Row in dgvCliente.Rows)
                    {
                        progressBar1.Value = linha;



                        DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)Row.Cells[0];
                        // The checkbox is inverted in place. A checked row becomes false and is
                        // therefore the one processed, while an unchecked or null cell becomes
                        // true. Every visited row ends up showing the opposite of its earlier
                        // state, and rows after a split's break keep theirs.
                        chk.Value = !(chk.Value != null && (bool)chk.Value);

                        object chTest = chk.Value;


                        if (chTest is bool chBoolValid && chBoolValid == false)
                        {
                            tit += 1;
                            // Column 2 holds the title code used in the WHERE of both updates.
                            // Column 5 holds the due date, which is written to
                            // DataVencimentoAnterior.
                            int i = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                            string valo = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                            valo = valo.Replace(".", "");
                            valo = valo.Replace(',', '.');
                            string vi = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                            vi = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                            // Rows are consumed in grid order until the paid amount (troco) runs
                            // out. With a discount, a row is still settled once troco has reached
                            // zero or below, but only when the discount covers the whole row.
                            if (troco > 0 || (baixa.Desconto > 0 && Math.Round(troco + double.Parse(baixa.Desconto.ToString("N2")), 2) >= double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString())))
                            {
                                // Each settled or split title code is appended with a trailing
                                // comma. The last comma is cut after the loop, and the list is
                                // stored as Titulos and CodReceber.
                                codigoselecionado += dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString() + ",";

                                // t1 is the balance plus the discount, rounded to cents, and t2 is
                                // the row's full value. Example: troco 40, Desconto 0, a row of 80
                                // and TotalBaixaDIN 140. Here t2 is 80, which is within 140 and
                                // above t1 40, so the row is split.
                                double t1 = Math.Round(troco + double.Parse(baixa.Desconto.ToString("N2")), 2);
                                double t2 = double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                                // The split is considered only when the row's value does not
                                // exceed the settlement total plus the discount.
                                if (t2 <= Math.Round(baixa.TotalBaixaDIN + baixa.Desconto, 2))
                                {
                                    // This is the partial payment. The row is rewritten to be
                                    // worth exactly the remaining balance, with Valor and
                                    // ValorPago both set to troco. A new title is inserted for the
                                    // rest: row value minus troco minus the whole Desconto. In the
                                    // example the row becomes 40 paid and a new title of 80 - 40 -
                                    // 0 = 40 is created.
                                    if (t2 > t1)
                                    {
                                        int cod = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                                        string dtE = dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString();
                                        dtE = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");
                                        String dtV = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                                        dtV = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");
                                        // troco is formatted with the current culture and without
                                        // N2, then turned into dot-decimal text. In a
                                        // comma-decimal culture 40,5 becomes 40.5.
                                        String valo2 = troco.ToString();
                                        valo2 = valo2.Replace(".", "");
                                        valo2 = valo2.Replace(',', '.');
                                        float subtracao = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - troco - Desconto);
                                        String valconvert = subtracao.ToString();
                                        valconvert = valconvert.Replace(".", "");
                                        valconvert = valconvert.Replace(',', '.');
                                        float valoconv = float.Parse(valconvert);

                                        conn.desconectar();
                                        conn.conectar();
                                        // The original title is closed for the partial amount
                                        // only, with its Valor reduced to match what was paid.
                                        comando.CommandText = "update ContaReceber set Valor = @valor, DataPagamento = @data, ValorPago = @valor, TipoPagamento = 'CRD', DataVencimentoAnterior = @vencimento, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario where codigo =   " + i + "";
                                        comando.Parameters.Clear();
                                        comando.Parameters.AddWithValue("@valor", valo2);
                                        comando.Parameters.AddWithValue("@data", data);
                                        comando.Parameters.AddWithValue("@vencimento", vi);
                                        comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                        comando.ExecuteNonQuery();
                                        conn.desconectar();

                                        conn.conectar();
                                        // The type code and name are read from the original title
                                        // so the remainder keeps its classification. Read is
                                        // called without checking its result, so the code relies
                                        // on the row existing.
                                        comando.CommandText = "select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = '" + cod + "'";
                                        SqlDataReader rdTitulo = comando.ExecuteReader();
                                        rdTitulo.Read();
                                        int codTipoConta = int.Parse(rdTitulo["CodTipoConta"].ToString());
                                        string nomeTipo = rdTitulo["NomeTipoConta"].ToString();
                                        conn.desconectar();

                                        conn.conectar();
                                        // The remainder inherits the instalment number and total
                                        // (columns 8 and 9), the sale code (column 3) and the
                                        // dates in columns 4 and 5. Its Observacao names the
                                        // original title code.
                                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES ('" + codTipoConta.ToString() + "', @nomeTipo, @dataMovimento, @dataVencimento, @codCliente, @nomeCliente, @valor, @parcela, @totalParcela, 'RESTANTE DO TÍTULO " + cod.ToString() + "','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario, @codVenda)";
                                        comando.Parameters.Clear();
                                        comando.Parameters.AddWithValue("@nomeTipo", nomeTipo);
                                        comando.Parameters.AddWithValue("@dataMovimento", dtE);
                                        comando.Parameters.AddWithValue("@dataVencimento", dtV);
                                        comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                                        comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                                        comando.Parameters.AddWithValue("@valor", valconvert);
                                        comando.Parameters.AddWithValue("@parcela", dgvCliente.Rows[chk.RowIndex].Cells[8].Value.ToString());
                                        comando.Parameters.AddWithValue("@totalParcela", dgvCliente.Rows[chk.RowIndex].Cells[9].Value.ToString());
                                        comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                        comando.Parameters.AddWithValue("@codVenda", dgvCliente.Rows[chk.RowIndex].Cells[3].Value.ToString());
                                        comando.ExecuteNonQuery();
                                        conn.desconectar();
                                        // After a split, break ends the whole loop because the
                                        // balance is used up. Later rows are neither settled nor
                                        // toggled, and tit and the progress bar stop here.
                                        break;
                                    }
                                }
                                // This is the full settlement. The row's value is taken from the
                                // balance, which can go negative. With troco 100 and a row of 60,
                                // 40 is left for the next row.
                                troco -= float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                                string finalFinal;

                                // ValorPago gets the row's value adjusted by its share of the
                                // discount or surcharge, and the discount wins when both are set.
                                // Example: a row of 60, Desconto 10 and ValorOriginal 200 give 60
                                // * 10 / 200 = 3, so 57.00 is written.
                                if (baixa.Desconto > 0)
                                {
                                    float vfinaldesconto = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * Desconto / ValorOriginal;



                                    finalFinal = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - vfinaldesconto).ToString("N2");
                                    finalFinal = finalFinal.Replace(".", "");
                                    finalFinal = finalFinal.Replace(',', '.');
                                }
                                else if (baixa.Acrescimo > 0)
                                {
                                    // Surcharge example: a row of 50, Acrescimo 8 and
                                    // ValorOriginal 200 give 2, so 52.00 is written.
                                    float vfinalacrescimo = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * Acrescimo / ValorOriginal;

                                    finalFinal = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) + vfinalacrescimo).ToString("N2");
                                    finalFinal = finalFinal.Replace(".", "");
                                    finalFinal = finalFinal.Replace(',', '.');
                                }
                                else
                                {
                                    // With no adjustment, the cell text is used as shown and only
                                    // converted to dot-decimal form.
                                    finalFinal = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                                    finalFinal = finalFinal.Replace(".", "");
                                    finalFinal = finalFinal.Replace(',', '.');

                                }


                                conn.conectar();
                                // The title keeps its Valor. Only DataPagamento, ValorPago, the
                                // type CRD and the audit columns change, and the due date is
                                // copied to DataVencimentoAnterior.
                                comando.CommandText = "update ContaReceber set DataPagamento = @data, ValorPago = @valorPago, TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario, DataVencimentoAnterior = @vencimento where codigo =   " + i + "";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@data", data);
                                comando.Parameters.AddWithValue("@valorPago", finalFinal);
                                comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@vencimento", vi);
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                        linha++;
                    }

                    // This runs when partial surcharge settlement is enabled and the dialog marked
                    // the change as Restante. The smaller of Troco and Acrescimo becomes a new
                    // receivable for the customer. Example: Troco 15 and Acrescimo 10 give a 10.00
                    // title, while Troco 6 with the same surcharge gives 6.00.
                    if (pdPermiteBaixaParcialAcrescimo == "S")
                    {
                        if (baixa.Troco > 0)
                        {
                            if (baixa.TrocoRestante == "Restante")
                            {
                                if (baixa.Acrescimo > 0)
                                {
                                    float v1 = baixa.Troco;
                                    float v2 = baixa.Acrescimo;

                                    if (v1 > v2)
                                        v2 = baixa.Acrescimo;
                                    else
                                        v2 = baixa.Troco;

                                    string retornofinal = v2.ToString("N2");
                                    retornofinal = retornofinal.Replace(".", "");
                                    retornofinal = retornofinal.Replace(',', '.');


                                    // Both dates are today in yyyy-MM-dd form. The new title is a
                                    // single instalment of type 1, VENDA, under the current
                                    // company.
                                    string dt = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                    string dt2 = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                    conn.desconectar();
                                    conn.conectar();
                                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA', @dataMovimento, @dataVencimento, @codCliente, @nomeCliente, @valor, '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario)";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@dataMovimento", dt);
                                    comando.Parameters.AddWithValue("@dataVencimento", dt2);
                                    comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                                    comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                                    comando.Parameters.AddWithValue("@valor", retornofinal);
                                    comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();
                                }
                            }
                        }
                    }

                    // The amount recorded is the smaller of what was paid and TotalBaixaDIN. With
                    // a total of 140 and a payment of 150, the N2 text 140.00 is kept. A payment
                    // of 100 gives 100, formatted by float ToString without N2.
                    if (existente <= baixa.TotalBaixaDIN)
                    {
                        String DIN = existente.ToString();
                        DIN = DIN.Replace(".", "");
                        DIN = DIN.Replace(',', '.');
                        DINFinal = DIN;
                    }
                    else
                        DINFinal = DINFinal;

                    // This drops the trailing comma. If the list is empty, Remove throws, and the
                    // outer catch shows the message after the title updates are already written.
                    codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);

                    // The bank movement is inserted first. Its code is kept and the till code
                    // reloaded so the BaixaReceber row below can refer to them.
                    if (this.baixa.CodConta != "")
                    {
                        if (baixa.CodConta != "")
                        {
                            try
                            {
                                // The bank movement gets the account, the customer name, the date
                                // in three places, chrr, the amount and the title list. Its return
                                // value is the new movement code.
                                Classes.MovimentacaoBancaria conexao = new Classes.MovimentacaoBancaria();

                                int codigomovimentacao = conexao.insereMovimentacaoBancaria(baixa.CodConta.ToString(), txbNomeCliente.Text, "-1", "1", "C", data, data, chrr, "N", data, DINFinal, "", "", "S", "", "1", codigoselecionado);
                                // A failed insert returns 0; the amount then goes to the till below.
                                if (codigomovimentacao == 0)
                                    throw new Exception("Movimentação bancária não gravada, o valor vai para o caixa.");
                                baixanobanco = "S";
                                codigomovimentacaobancaria = codigomovimentacao;
                                buscaCodigoCaixa();
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the insert is shown and swallowed, not only
                                // the zero-code case. Execution continues with baixanobanco still
                                // empty.
                                MessageBox.Show(ex.Message, "Não inseriu no banco");
                            }

                        }
                    }

                    // Discount and surcharge are written as dot-decimal text using float's default
                    // formatting, not N2.
                    string Acrescimofinal = Acrescimo.ToString();
                    Acrescimofinal = Acrescimofinal.Replace(".", "");
                    Acrescimofinal = Acrescimofinal.Replace(',', '.');
                    string Descontofinal = Desconto.ToString();
                    Descontofinal = Descontofinal.Replace(".", "");
                    Descontofinal = Descontofinal.Replace(',', '.');

                    if (baixanobanco == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        // This settlement row also stores the bank account in CodContaBancaria.
                        // scope_identity returns the new BaixaReceber code, which is kept for the
                        // receipt.
                        comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, CodContaBancaria, DataBaixa) values (getdate(), @codCaixa, @valorBaixa, 'DIN', @acrescimo, @desconto, @codCliente, @nomeCliente, 'N', @titulos, @usuarioBaixa, '" + codigoempresa.ToString() + "', @codConta, getdate()); select cast(scope_identity() as int)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@codCaixa", CodigoCaixa ?? "");
                        comando.Parameters.AddWithValue("@valorBaixa", DINFinal);
                        comando.Parameters.AddWithValue("@acrescimo", Acrescimofinal);
                        comando.Parameters.AddWithValue("@desconto", Descontofinal);
                        comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@titulos", codigoselecionado);
                        comando.Parameters.AddWithValue("@usuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                        comando.Parameters.AddWithValue("@codConta", (object)baixa.CodConta ?? "");
                        codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }



                    // The till path runs when no bank account was chosen or when the bank insert
                    // did not complete.
                    if (baixanobanco == "")
                    {
                        // buscaCodigoCaixa runs before both inserts because each writes
                        // CodigoCaixa as CodCaixaC.
                        buscaCodigoCaixa();

                        try
                        {
                            conn.desconectar();
                            conn.conectar();
                            // The till entry puts the amount in the DIN column and lists the
                            // settled title codes in CodReceber.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodCli, NomeCli,CodReceber, DataHora, Historico) VALUES (@codCaixa, 'RECEBIMENTO', @valor, @terminal, @codCliente, @nomeCliente, @codReceber, getdate(), @historico)";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@codCaixa", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@valor", DINFinal);
                            comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                            comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                            comando.Parameters.AddWithValue("@codReceber", codigoselecionado);
                            comando.Parameters.AddWithValue("@historico", "RECEB. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            conn.conectar();
                            comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa) values (getdate(), @codCaixa, @valorBaixa, 'DIN', @acrescimo, @desconto, @codCliente, @nomeCliente, 'N', @titulos, @usuarioBaixa, '" + codigoempresa.ToString() + "', getdate()); select cast(scope_identity() as int)";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@codCaixa", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@valorBaixa", DINFinal);
                            comando.Parameters.AddWithValue("@acrescimo", Acrescimofinal);
                            comando.Parameters.AddWithValue("@desconto", Descontofinal);
                            comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                            comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                            comando.Parameters.AddWithValue("@titulos", codigoselecionado);
                            comando.Parameters.AddWithValue("@usuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                            codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                            conn.desconectar();
                        }
                        catch (Exception ex)
                        {
                            // A failure is only shown. Printing and the screen reset below still
                            // run, and codigobaixareceber keeps whatever value it held before the
                            // failing insert.
                            MessageBox.Show("Não inseriu no caixa! " + ex.Message);

                        }
                    }


                    // formapagamentopdv2 is set before impressaobaixa, which gets the count of
                    // rows reached and the new settlement code.
                    parametros.formapagamentopdv2 = "DIN";
                    impressaobaixa(tit, codigobaixareceber);


                    // The list is reloaded after all writes. With chkTitulo checked, the grid is
                    // emptied instead and the totals are recalculated.
                    buscaReceber();
                    if (chkTitulo.Checked == true)
                    {
                        dgvCliente.Rows.Clear();
                        atualizaTotais();
                    }


                    // Form state is reset before the closing message, so the next settlement
                    // starts from a cleared screen.
                    valortotalvenda = 0;
                    limpatela();

                    mensagemfinal();
                }
                catch (Exception msg)
                {
                    // Any exception from the bank check through printing lands here. No
                    // transaction is opened in this handler, so statements that ran before the
                    // failure stay written.
                    MessageBox.Show(msg.Message);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Settles the checked instalments with an on-the-spot cheque. The rows are settled the
        /// same way as for cash. The cheque is then registered as its own receivable, a CHV till
        /// entry and the settlement are recorded, and a receipt is printed. There is no
        /// bank-account path here, and an open till is required before anything is written.
        /// </summary>
        private void chequeAVistaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioPagos.Checked == true || radioTodos.Checked == true)
            {
                MessageBox.Show("Verifique se os títulos estão baixados!");
                return;
            }

            if (valorselecionado <= 0)
            {
                MessageBox.Show("Selecione um título para efetuar a baixa!");
                return;
            }

            bool temCredito = false;

            foreach (DataGridViewRow row in dgvCliente.Rows)
            {
                // This is the same credit scan as for cash: one checked row with a negative column
                // 6 value stops the cheque settlement.
                bool isChecked = Convert.ToBoolean(row.Cells[0].Value); // índice da coluna de seleção
                if (isChecked)
                {
                    if (decimal.TryParse(row.Cells[6].Value?.ToString(), out decimal valor))
                    {
                        if (valor < 0)
                        {
                            temCredito = true;
                            break;
                        }
                    }
                }
            }

            if (temCredito)
            {
                MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                return;
            }

            // The screen date is validated up front because the DateTime.Parse of the same text
            // below has no other guard.
            if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataValida))
            {
                MessageBox.Show("Data inválida!");
                return;
            }

            // This is the same dialog as for cash, with payment form CHV. The cheque's CPF/CNPJ,
            // agency, account, number and holder name come back in baixa.
            FormaPagamentoBaixaReceber fpbr = new FormaPagamentoBaixaReceber(codigoempresa, valorselecionado, valorselecionadocomjuros, "CHV", txbCodCliente.Text, valorjuros, txbTerminal.Text);
            fpbr.ShowDialog();
            baixa = fpbr.baixa;

            // Here the gate is TotalBaixaDIN rather than ValorPagoDIN, and an open till is
            // required every time. No try/catch surrounds the writes, so an exception escapes the
            // handler after the earlier statements have already run.
            if (baixa.TotalBaixaDIN > 0)
            {
                if (verificarcaixaaberto() == false)
                {
                    MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                    return;
                }

                // The date and DINFinal are prepared as in the cash handler: yyyy-MM-dd text and
                // the N2 total in dot-decimal form.
                string data = txbDataAtual.Text;
                data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                String DINFinal = baixa.TotalBaixaDIN.ToString("N2");
                DINFinal = DINFinal.Replace(".", "");
                DINFinal = DINFinal.Replace(',', '.');
                valorliquido = baixa.ValorLiquido;

                // existente and troco both start as the cheque amount. troco is the balance the
                // loop spends.
                float existente = baixa.ValorPagoDIN;
                float troco = baixa.ValorPagoDIN;


                if (existente <= 0)
                {
                    MessageBox.Show("Valor pago não pode ser zero!!!");
                    return;
                }

                progressBar1.Minimum = 0;
                progressBar1.Maximum = dgvCliente.Rows.Count - 1;

                float ValorOriginal = baixa.ValorOriginal;
                float Desconto = baixa.Desconto;
                float Acrescimo = baixa.Acrescimo;

                // linha and tit play the same roles as in the cash handler, and tit is passed on
                // to impressaobaixa.
                int linha = 0;
                int tit = 0;
                foreach (DataGridViewRow Row in dgvCliente.Rows)
                {
                    progressBar1.Value = linha;
                    DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)Row.Cells[0];
                    // This is the same in-place inversion: processed rows are the ones that were
                    // checked, and each visited row ends up showing the opposite state.
                    chk.Value = !(chk.Value != null && (bool)chk.Value);

                    object chTest = chk.Value;


                    if (chTest is bool chBoolValid && chBoolValid == false)
                    {
                        tit += 1;

                        // The title code from column 2 identifies the row to update, and the due
                        // date from column 5 becomes DataVencimentoAnterior.
                        int i = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                        string valo = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                        valo = valo.Replace(".", "");
                        valo = valo.Replace(',', '.');
                        string vi = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                        vi = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                        // Rows are consumed in grid order until the cheque amount runs out. With
                        // a discount, a row is still settled once troco has reached zero or
                        // below, but only when the discount covers the whole row.
                        if (troco > 0 || (baixa.Desconto > 0 && Math.Round(troco + double.Parse(baixa.Desconto.ToString("N2")), 2) >= double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString())))
                        {
                            // Title codes accumulate with trailing commas for Titulos and
                            // CodReceber.
                            codigoselecionado += dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString() + ",";
                            double t1 = Math.Round(troco + double.Parse(baixa.Desconto.ToString("N2")), 2);
                            double t2 = double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                            // A row is split only when it fits within TotalBaixaDIN plus Desconto
                            // and exceeds the balance plus the discount. Example: balance 30,
                            // discount 0, and a row of 50 within a 120 total. The row is rewritten
                            // to 30 and a remainder title of 20 is inserted.
                            if (t2 <= Math.Round(baixa.TotalBaixaDIN + baixa.Desconto, 2))
                            {
                                if (t2 > t1)
                                {
                                    int cod = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                                    string dtE = dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString();
                                    dtE = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");
                                    String dtV = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                                    dtV = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");
                                    String valo2 = troco.ToString();
                                    valo2 = valo2.Replace(".", "");
                                    valo2 = valo2.Replace(',', '.');
                                    float subtracao = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - troco - Desconto);
                                    String valconvert = subtracao.ToString();
                                    valconvert = valconvert.Replace(".", "");
                                    valconvert = valconvert.Replace(',', '.');
                                    float valoconv = float.Parse(valconvert);

                                    conn.conectar();
                                    // The original title is closed for the partial amount only,
                                    // with Valor reduced to the balance.
                                    comando.CommandText = "update ContaReceber set Valor = @valor, DataPagamento = @data, ValorPago = @valor, TipoPagamento = 'CRD', DataVencimentoAnterior = @vencimento, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario where codigo =   " + i + "";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@valor", valo2);
                                    comando.Parameters.AddWithValue("@data", data);
                                    comando.Parameters.AddWithValue("@vencimento", vi);
                                    comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();

                                    conn.conectar();
                                    // The type code and name are copied from the original title to
                                    // the remainder.
                                    comando.CommandText = "select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = '" + cod + "'";
                                    SqlDataReader rdTitulo = comando.ExecuteReader();
                                    rdTitulo.Read();
                                    int codTipoConta = int.Parse(rdTitulo["CodTipoConta"].ToString());
                                    string nomeTipo = rdTitulo["NomeTipoConta"].ToString();
                                    conn.desconectar();
                                    conn.desconectar();

                                    conn.conectar();
                                    // The remainder keeps the instalment data, sale code and dates
                                    // of the original row, and its Observacao names the original
                                    // title code.
                                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES ('" + codTipoConta.ToString() + "', @nomeTipo, @dataMovimento, @dataVencimento, @codCliente, @nomeCliente, @valor, @parcela, @totalParcela, 'RESTANTE DO TÍTULO " + cod.ToString() + "','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario, @codVenda)";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@nomeTipo", nomeTipo);
                                    comando.Parameters.AddWithValue("@dataMovimento", dtE);
                                    comando.Parameters.AddWithValue("@dataVencimento", dtV);
                                    comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                                    comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                                    comando.Parameters.AddWithValue("@valor", valconvert);
                                    comando.Parameters.AddWithValue("@parcela", dgvCliente.Rows[chk.RowIndex].Cells[8].Value.ToString());
                                    comando.Parameters.AddWithValue("@totalParcela", dgvCliente.Rows[chk.RowIndex].Cells[9].Value.ToString());
                                    comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                    comando.Parameters.AddWithValue("@codVenda", dgvCliente.Rows[chk.RowIndex].Cells[3].Value.ToString());
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();
                                    // The balance is used up, so the loop ends here and later rows
                                    // are left unsettled and untoggled.
                                    break;
                                }
                            }
                            // This is a full settlement: the row's value is subtracted from the
                            // balance, and rows keep being consumed while troco stays positive.
                            troco -= float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                            string finalFinal;

                            // This is the same proportional adjustment as for cash: the discount
                            // first, then the surcharge, each computed as row value * adjustment /
                            // ValorOriginal.
                            if (baixa.Desconto > 0)
                            {
                                float vfinaldesconto = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * Desconto / ValorOriginal;



                                finalFinal = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - vfinaldesconto).ToString("N2");
                                finalFinal = finalFinal.Replace(".", "");
                                finalFinal = finalFinal.Replace(',', '.');
                            }
                            else if (baixa.Acrescimo > 0)
                            {
                                float vfinalacrescimo = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * Acrescimo / ValorOriginal;

                                finalFinal = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) + vfinalacrescimo).ToString("N2");
                                finalFinal = finalFinal.Replace(".", "");
                                finalFinal = finalFinal.Replace(',', '.');
                            }
                            else
                            {
                                finalFinal = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                                finalFinal = finalFinal.Replace(".", "");
                                finalFinal = finalFinal.Replace(',', '.');

                            }


                            conn.desconectar();
                            conn.conectar();
                            // Only the payment columns change, and the title's Valor is left as it
                            // was.
                            comando.CommandText = "update ContaReceber set DataPagamento = @data, ValorPago = @valorPago, TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario, DataVencimentoAnterior = @vencimento where codigo =   " + i + "";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@data", data);
                            comando.Parameters.AddWithValue("@valorPago", finalFinal);
                            comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                            comando.Parameters.AddWithValue("@vencimento", vi);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    linha++;
                }

                // This is the same extra receivable as for cash: with the option on and the change
                // marked Restante, the smaller of Troco and Acrescimo becomes a new title.
                if (pdPermiteBaixaParcialAcrescimo == "S")
                {
                    if (baixa.Troco > 0)
                    {
                        if (baixa.TrocoRestante == "Restante")
                        {
                            if (baixa.Acrescimo > 0)
                            {
                                float v1 = baixa.Troco;
                                float v2 = baixa.Acrescimo;

                                if (v1 > v2)
                                    v2 = baixa.Acrescimo;
                                else
                                    v2 = baixa.Troco;

                                string retornofinal = v2.ToString("N2");
                                retornofinal = retornofinal.Replace(".", "");
                                retornofinal = retornofinal.Replace(',', '.');


                                string dt = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                string dt2 = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                conn.desconectar();
                                conn.conectar();
                                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA', @dataMovimento, @dataVencimento, @codCliente, @nomeCliente, @valor, '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario)";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@dataMovimento", dt);
                                comando.Parameters.AddWithValue("@dataVencimento", dt2);
                                comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                                comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                                comando.Parameters.AddWithValue("@valor", retornofinal);
                                comando.Parameters.AddWithValue("@usuario", (object)parametros.usuario ?? "");
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }
                }

                conn.desconectar();
                // The open till for this terminal and company is looked up inline. CodigoCaixa
                // takes the Codigo of the last row read and keeps its earlier value if no row
                // matches.
                String returnquery = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
                SqlCommand ccmd = new SqlCommand(returnquery, conn.conectar());
                ccmd.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                conn.conectar();
                SqlDataReader readerc = ccmd.ExecuteReader();

                if (readerc.HasRows)
                {
                    while (readerc.Read())
                    {
                        CodigoCaixa = Convert.ToString(readerc["Codigo"]);
                    }
                    conn.desconectar();
                }

                // The recorded amount is the smaller of the cheque amount and TotalBaixaDIN, as in
                // the cash handler.
                if (existente <= baixa.TotalBaixaDIN)
                {
                    String DIN = existente.ToString();
                    DIN = DIN.Replace(".", "");
                    DIN = DIN.Replace(',', '.');
                    DINFinal = DIN;
                }
                else
                    DINFinal = DINFinal;

                // With automatic cheque settlement on, the cheque title is inserted already paid
                // today. Otherwise it stays open, carrying the cheque data for later settlement.
                // Either insert returns the cheque title's own code, stored in TituloCHVGerado to
                // link the settlement to its cheque.
                int chtitGerado;
                if (pdBaixaChequeVistaAutomatico == "S")
                {
                    conn.desconectar();
                    conn.conectar();
                    // The cheque title is worth DINFinal, so when the cheque exceeds the total,
                    // the title holds the total. Troco is stored as zero, and the sale code comes
                    // from codigovenda.
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', getdate(), getdate(), @codCliente, @nomeCliente, @valor, '1', '1', 'BAIXA RECEBER', getdate(), @valor, 'CHV', @cpf, @agencia, @conta, @numeroCheque, @nomeCheque , '" + codigoempresa.ToString() + "' , '" + codigovenda.ToString() + "', getdate(), @usuarioBaixa, 0); select cast(scope_identity() as int)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                    comando.Parameters.AddWithValue("@valor", DINFinal);
                    comando.Parameters.AddWithValue("@cpf", (object)baixa.CPFCHV ?? "");
                    comando.Parameters.AddWithValue("@agencia", (object)baixa.AgenciaCHV ?? "");
                    comando.Parameters.AddWithValue("@conta", (object)baixa.ContaCHV ?? "");
                    comando.Parameters.AddWithValue("@numeroCheque", (object)baixa.NumeroChequeCHV ?? "");
                    comando.Parameters.AddWithValue("@nomeCheque", (object)baixa.NomeCHV ?? "");
                    comando.Parameters.AddWithValue("@usuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                    chtitGerado = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();
                }
                else
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', getdate(), getdate(), @codCliente, @nomeCliente, @valor, '1', '1', 'BAIXA RECEBER','CHV', @cpf, @agencia, @conta, @numeroCheque, @nomeCheque , '" + codigoempresa.ToString() + "' , '" + codigovenda.ToString() + "', getdate(), @usuarioBaixa, 0); select cast(scope_identity() as int)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                    comando.Parameters.AddWithValue("@valor", DINFinal);
                    comando.Parameters.AddWithValue("@cpf", (object)baixa.CPFCHV ?? "");
                    comando.Parameters.AddWithValue("@agencia", (object)baixa.AgenciaCHV ?? "");
                    comando.Parameters.AddWithValue("@conta", (object)baixa.ContaCHV ?? "");
                    comando.Parameters.AddWithValue("@numeroCheque", (object)baixa.NumeroChequeCHV ?? "");
                    comando.Parameters.AddWithValue("@nomeCheque", (object)baixa.NomeCHV ?? "");
                    comando.Parameters.AddWithValue("@usuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                    chtitGerado = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();
                }

                // This cuts the trailing comma. An empty list makes Remove throw, and that
                // exception leaves the handler after the cheque title is already inserted.
                codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);


                conn.desconectar();
                conn.conectar();
                // The till entry records the amount in the CHV column instead of DIN, using the
                // CodigoCaixa found above.
                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodCli, NomeCli, CodReceber, DataHora, Historico) VALUES (@codCaixa, 'RECEBIMENTO', @valor, @terminal, @codCliente, @nomeCliente, @codReceber, getdate(), @historico)";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codCaixa", CodigoCaixa ?? "");
                comando.Parameters.AddWithValue("@valor", DINFinal);
                comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                comando.Parameters.AddWithValue("@codReceber", codigoselecionado);
                comando.Parameters.AddWithValue("@historico", "RECEB. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();


                // Discount and surcharge become dot-decimal text through float's default
                // formatting.
                string Acrescimofinal = Acrescimo.ToString();
                Acrescimofinal = Acrescimofinal.Replace(".", "");
                Acrescimofinal = Acrescimofinal.Replace(',', '.');
                string Descontofinal = Desconto.ToString();
                Descontofinal = Descontofinal.Replace(".", "");
                Descontofinal = Descontofinal.Replace(',', '.');

                conn.conectar();
                // TituloCHVGerado stores the cheque title's code, and scope_identity gives the
                // settlement code used for the receipt.
                comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa, TituloCHVGerado) values (getdate(), @codCaixa, @valorBaixa, 'CHV', @acrescimo, @desconto, @codCliente, @nomeCliente, 'N', @titulos, @usuarioBaixa, '" + codigoempresa.ToString() + "', getdate(), '" + chtitGerado.ToString() + "'); select cast(scope_identity() as int)";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codCaixa", CodigoCaixa ?? "");
                comando.Parameters.AddWithValue("@valorBaixa", DINFinal);
                comando.Parameters.AddWithValue("@acrescimo", Acrescimofinal);
                comando.Parameters.AddWithValue("@desconto", Descontofinal);
                comando.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                comando.Parameters.AddWithValue("@nomeCliente", txbNomeCliente.Text);
                comando.Parameters.AddWithValue("@titulos", codigoselecionado);
                comando.Parameters.AddWithValue("@usuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();



                // The payment form is set to CHV before printing the receipt for the rows reached
                // and this settlement.
                parametros.formapagamentopdv2 = "CHV";
                impressaobaixa(tit, codigobaixareceber);


                // The list is reloaded, or emptied with its totals recalculated when chkTitulo is
                // checked, and then the form state is cleared.
                buscaReceber();
                if (chkTitulo.Checked == true)
                {
                    dgvCliente.Rows.Clear();
                    atualizaTotais();
                }


                valortotalvenda = 0;
                limpatela();

                mensagemfinal();
            }
        }
        #endregion
    }
}
