/*
 * Settles a client's selected receivable titles against the client's open ticket balance when the
 * ticket option is chosen from the menu. The handler checks the grid state, opens
 * FormaPagamentoBaixaReceber as a modal dialog and reads its baixa result. It then consumes the
 * paid amount title by title in grid order, updating ContaReceber rows and inserting a remainder
 * title when the money runs out. Finally it writes the cash movement (CAIXAD), the settlement
 * header (BaixaReceber) and the ticket movement (TicketD), prints, and resets the screen. All SQL
 * runs through the shared conn and comando fields, opened and closed around each statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Aplicacoes;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        /// <summary>
        /// Guards run in order: the grid must not be showing paid or all titles, a positive
        /// valorselecionado is required, and txbDataAtual must parse as a date. Only when all three
        /// pass is the payment dialog opened.
        /// </summary>
        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioPagos.Checked == true || radioTodos.Checked == true)
            {
                MessageBox.Show("Verifique se os títulos estão baixados!");
            }
            else
            {
                if (valorselecionado <= 0)
                {
                    MessageBox.Show("Selecione um título para efetuar a baixa!");
                }
                else if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataValida))
                {
                    MessageBox.Show("Data inválida!");
                }
                else
                {                    

                    // Credit titles carry a negative value in column 6. If any checked row holds
                    // one, the whole settlement is refused, because a credit may only be deducted,
                    // not settled.
                    bool temCredito = false;
                    foreach (DataGridViewRow r in this.dgvCliente.Rows)
                    {
                        // Convert.ToBoolean turns a null checkbox value into false, so rows that
                        // were never ticked count as unselected.
                        bool VALORSELECIONADO = System.Convert.ToBoolean(r.Cells[0].Value);
                        if (VALORSELECIONADO == true)
                        {
                            decimal valor;
                            // A value cell that is null or not numeric makes TryParse fail, so
                            // that row is skipped by the credit test rather than blocking it.
                            if (decimal.TryParse(r.Cells[6].Value?.ToString(), out valor))
                            {
                                if (valor < 0)
                                {
                                    temCredito = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (temCredito == true)
                    {
                        MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                    }
                    else
                    {                        
                        // The dialog receives the company, the selected totals with and without
                        // interest, the "TKT" payment code, the client, the interest and the
                        // terminal. After ShowDialog returns, its baixa object carries every
                        // amount used below.
                        FormaPagamentoBaixaReceber FRMPAGAMENTO = new FormaPagamentoBaixaReceber(codigoempresa, valorselecionado, valorselecionadocomjuros, "TKT", txbCodCliente.Text, valorjuros, txbTerminal.Text);                        
                        FRMPAGAMENTO.ShowDialog();
                        baixa = FRMPAGAMENTO.baixa;
                        

                        // Only a result with a positive TotalBaixaDIN goes on. Any other outcome
                        // ends the handler with no message.
                        if (baixa.TotalBaixaDIN > 0)
                        {
                            float saldo = 0;
                            bool existeticket = false;
                            string codigoTicket = "";
                            conn.desconectar();
                            // Reads the client's open tickets. With several rows the loop keeps
                            // the last one read, and without an ORDER BY that row is not fixed.
                            // With no rows, saldo stays 0, so the "no balance" message is the one
                            // shown.
                            var buscaSaldoTicket = "select Codigo, isnull(Saldo,0) Saldo from TicketC where Status = 'A' and CodCliente = @CodCliente";                                
                            SqlCommand cmBuscaSaldoTicket = new SqlCommand(buscaSaldoTicket, conn.conectar());
                            cmBuscaSaldoTicket.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                            conn.conectar();

                            SqlDataReader dtTicket = cmBuscaSaldoTicket.ExecuteReader();
                            if (dtTicket.HasRows)
                            {
                                while (dtTicket.Read())
                                {
                                    saldo = float.Parse(dtTicket["Saldo"].ToString());
                                    codigoTicket = dtTicket["Codigo"].ToString();
                                    existeticket = true;
                                } 
                            }
                            conn.desconectar();
                            if (saldo <= 0)
                            {
                                MessageBox.Show("Cliente sem saldo em ticket para baixar!");
                            }
                            else
                            {
                                if (existeticket == false)
                                {
                                    MessageBox.Show("Cliente sem ticket em aberto para baixar!");
                                }
                                else
                                {
                                    // dataHoje is reformatted as yyyy-MM-dd because it is placed
                                    // as literal text in the SQL below.
                                    var dataHoje = txbDataAtual.Text;
                                    DateTime converteData = DateTime.Parse(txbDataAtual.Text);
                                    dataHoje = converteData.ToString("yyyy-MM-dd");
                                    // Turns a culture-formatted amount into SQL decimal text.
                                    // Under a culture that prints 1234.5 as "1.234,50", the group
                                    // dots are removed ("1234,50") and the comma becomes a point
                                    // ("1234.50"). The same two Replace calls recur for every
                                    // amount written into SQL in this handler.
                                    string totalbaixadinheirostring = baixa.TotalBaixaDIN.ToString("N2");
                                    totalbaixadinheirostring = totalbaixadinheirostring.Replace(".", "");
                                    totalbaixadinheirostring = totalbaixadinheirostring.Replace(',', '.');
                                    valorliquido = baixa.ValorLiquido;

                                    // valorDocliente keeps the amount the client paid and is used
                                    // for checks and the final records. valortotalpago is a copy
                                    // that the row loop consumes title by title.
                                    float valorDocliente = baixa.ValorPagoDIN;
                                    float valortotalpago = baixa.ValorPagoDIN;
                                    if (valorDocliente <= 0)
                                    {
                                        MessageBox.Show("Valor pago não pode ser zero!!!");
                                    }
                                    else
                                    {                                            

                                        progressBar1.Minimum = 0;
                                        // Maximum is Count - 1 because contador is assigned before
                                        // it is incremented, so its values run from 0 to Count -
                                        // 1.
                                        progressBar1.Maximum = dgvCliente.Rows.Count - 1;

                                        float valorOriginal = baixa.ValorOriginal;
                                        float desconto = baixa.Desconto;
                                        float acrescimo = baixa.Acrescimo; 
                                        float saldoTicket = baixa.SaldoAtualTicket; 


                                        // The paid amount is checked against SaldoAtualTicket from
                                        // the dialog result, not against the saldo read from
                                        // TicketC above.
                                        if (valorDocliente > saldoTicket)
                                        {
                                            MessageBox.Show("Valor pago maior que o saldo disponível!");
                                        }
                                        else
                                        {
                                            int contador = 0;
                                            int contadorbaixa = 0;
                                            foreach (DataGridViewRow r in this.dgvCliente.Rows)
                                            {
                                                progressBar1.Value = contador;
                                                // Column 0 must be a checkbox column or this cast
                                                // throws.
                                                DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)r.Cells[0];

                                                // Inverts the checkbox. A ticked cell becomes false
                                                // and an unticked or null cell becomes true, so the
                                                // test below picks the rows the user selected. It
                                                // also leaves the unselected rows ticked afterwards.
                                                c.Value = !(c.Value != null && (bool)c.Value);

                                                object showChecked = c.Value;
                                                if (showChecked is bool && ((bool)showChecked) == false)
                                                {
                                                    // contadorbaixa counts the titles touched and is
                                                    // passed to impressaobaixa at the end.
                                                    contadorbaixa++;
                                                    int codigoreceber = int.Parse(dgvCliente.Rows[c.RowIndex].Cells[2].Value.ToString());
                                                    string valortitulo = dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString();
                                                    valortitulo = valortitulo.Replace(".", "");
                                                    valortitulo = valortitulo.Replace(',', '.');

                                                    // Column 5 holds the due date. It is stored as
                                                    // DataVencimentoAnterior on the settled title.
                                                    string datavencimentoanterior = dgvCliente.Rows[c.RowIndex].Cells[5].Value.ToString();
                                                    DateTime converteData2 = DateTime.Parse(dgvCliente.Rows[c.RowIndex].Cells[5].Value.ToString());
                                                    datavencimentoanterior = converteData2.ToString("yyyy-MM-dd");


                                                    // A row is settled while payment remains. After the
                                                    // payment reaches zero or below, a row can still be
                                                    // settled if a discount exists and payment plus
                                                    // discount, rounded to 2 places, covers the title
                                                    // value. For example, with payment 0, discount 5 and
                                                    // a title of 5, 0 + 5 >= 5 lets the row through.
                                                    if (valortotalpago > 0 || (baixa.Desconto > 0 && System.Math.Round((double)valortotalpago + (double.Parse(baixa.Desconto.ToString("N2"))), 2) >= double.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString())))
                                                    {
                                                        // Each settled title code is appended with a
                                                        // trailing comma. The list is stored later in
                                                        // CAIXAD.CodReceber and BaixaReceber.Titulos.
                                                        codigoselecionado += dgvCliente.Rows[c.RowIndex].Cells[2].Value.ToString() + ",";
                                                        double valorcomdesconto = System.Math.Round((double)valortotalpago + (double.Parse(baixa.Desconto.ToString("N2"))), 2);
                                                        double CalcValorTitulo = double.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString());
                                                        // Partial case: the title is worth more than payment
                                                        // plus discount, so it is split into a paid part and
                                                        // a new open title.
                                                        if (CalcValorTitulo > valorcomdesconto)
                                                        {
                                                            int codigotitulo = int.Parse(dgvCliente.Rows[c.RowIndex].Cells[2].Value.ToString());
                                                            string dataoriginal = dgvCliente.Rows[c.RowIndex].Cells[4].Value.ToString();
                                                            DateTime converteData1 = DateTime.Parse(dgvCliente.Rows[c.RowIndex].Cells[4].Value.ToString());
                                                            dataoriginal = converteData1.ToString("yyyy-MM-dd");
                                                            string datahojestring = dgvCliente.Rows[c.RowIndex].Cells[5].Value.ToString();
                                                            DateTime converteData3 = DateTime.Parse(dgvCliente.Rows[c.RowIndex].Cells[5].Value.ToString());
                                                            datahojestring = converteData3.ToString("yyyy-MM-dd");
                                                            string valorpago = valortotalpago.ToString();
                                                            valorpago = valorpago.Replace(".", "");
                                                            valorpago = valorpago.Replace(',', '.');
                                                            // Worked example: a title of 100, payment left 60
                                                            // and discount 0 give a restante of 40. The original
                                                            // title is then rewritten to 60, and a new title of
                                                            // 40 is inserted.
                                                            float restante = (float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString()) - valortotalpago - desconto);
                                                            string valorrestante = restante.ToString();
                                                            valorrestante = valorrestante.Replace(".", "");
                                                            valorrestante = valorrestante.Replace(',', '.');

                                                            float valorrestantefloat = float.Parse(valorrestante);

                                                            conn.conectar();
                                                            comando.Parameters.Clear();
                                                            comando.Parameters.AddWithValue("@Usuario", Convert.ToString(parametros.usuario) ?? "");
                                                            // Both Valor and ValorPago are set to the amount
                                                            // paid, so the original title shrinks to exactly
                                                            // what was received.
                                                            comando.CommandText = ("update ContaReceber set Valor = '" + valorpago + "', DataPagamento = '" + dataHoje + "', ValorPago = '" + valorpago + "', TipoPagamento = 'CRD', DataVencimentoAnterior = '" + datavencimentoanterior + "', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo =   " + codigoreceber);
                                                            comando.ExecuteNonQuery();
                                                            conn.desconectar();

                                                            conn.conectar();
                                                            comando.Parameters.Clear();
                                                            // Reads the account type of the original title so
                                                            // the remainder title is inserted under the same
                                                            // type.
                                                            comando.CommandText = ("select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = '" + codigotitulo + "'");
                                                            SqlDataReader dr = comando.ExecuteReader();
                                                            dr.Read();
                                                            int contaId = int.Parse(dr["CodTipoConta"].ToString());
                                                            string nomeTipo = dr["NomeTipoConta"].ToString();
                                                            conn.desconectar();

                                                            conn.desconectar();
                                                            conn.conectar();

                                                            comando.Parameters.Clear();
                                                            comando.Parameters.AddWithValue("@NomeTipoConta", nomeTipo);
                                                            comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                                            comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                                            comando.Parameters.AddWithValue("@Usuario", Convert.ToString(parametros.usuario) ?? "");
                                                            comando.Parameters.AddWithValue("@Parcela", dgvCliente.Rows[c.RowIndex].Cells[8].Value.ToString());
                                                            comando.Parameters.AddWithValue("@TotalParcela", dgvCliente.Rows[c.RowIndex].Cells[9].Value.ToString());
                                                            comando.Parameters.AddWithValue("@CodVendaC", dgvCliente.Rows[c.RowIndex].Cells[3].Value.ToString());
                                                            // The remainder title copies the original's movement
                                                            // date (column 4), due date (column 5), installment
                                                            // numbers (columns 8 and 9) and sale code (column
                                                            // 3). Its Observacao names the title it came from.
                                                            comando.CommandText = ("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES ('" + contaId + "', @NomeTipoConta,'" + dataoriginal + "', '" + datahojestring + "', @CodCliente, @NomeCliente, '" + valorrestante + "', @Parcela, @TotalParcela, 'RESTANTE DO TÍTULO " + codigotitulo + "','CRD' , '" + codigoempresa.ToString() + "', getdate(), @Usuario, @CodVendaC)");
                                                            comando.ExecuteNonQuery();
                                                            conn.desconectar();
                                                            // After a split the payment is exhausted, so the
                                                            // loop stops here. Later rows are not visited, and
                                                            // the progress bar stops at this row.
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Full case: the title's face value is taken from
                                                            // the running payment before any discount share is
                                                            // applied. The result can go negative, which sends
                                                            // the next row to the discount-only test above.
                                                            valortotalpago = valortotalpago - float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString());
                                                            string valorpagamento = "";
                                                            if (baixa.Desconto > 0)
                                                            {
                                                                // The discount is shared in proportion to the
                                                                // title's weight in ValorOriginal. For example, a
                                                                // title of 50 with a discount of 10 over an original
                                                                // of 200 gets 2,50 off, so 47.50 is recorded as
                                                                // paid.
                                                                float valordesconto = (float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString()) * desconto) / valorOriginal;
                                                                valorpagamento = ((float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString()) - (valordesconto))).ToString("N2");
                                                                valorpagamento = valorpagamento.Replace(".", "");
                                                                valorpagamento = valorpagamento.Replace(',', '.');
                                                            }
                                                            else if (baixa.Acrescimo > 0)
                                                            {
                                                                float valoracrescimo = (float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString()) * acrescimo) / valorOriginal;
                                                                valorpagamento = ((float.Parse(dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString()) + (valoracrescimo))).ToString("N2");
                                                                valorpagamento = valorpagamento.Replace(".", "");
                                                                valorpagamento = valorpagamento.Replace(',', '.');
                                                            }
                                                            else
                                                            {
                                                                // With no discount or acréscimo, the paid value is
                                                                // the grid text itself, converted to decimal-point
                                                                // form.
                                                                valorpagamento = dgvCliente.Rows[c.RowIndex].Cells[6].Value.ToString();
                                                                valorpagamento = valorpagamento.Replace(".", "");
                                                                valorpagamento = valorpagamento.Replace(',', '.');
                                                            }
                                                            conn.desconectar();
                                                            conn.conectar();
                                                            comando.Parameters.Clear();
                                                            comando.Parameters.AddWithValue("@Usuario", Convert.ToString(parametros.usuario) ?? "");
                                                            comando.CommandText = ("update ContaReceber set DataPagamento = '" + dataHoje + "', ValorPago = '" + valorpagamento + "', TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, DataVencimentoAnterior = '" + datavencimentoanterior + "' where codigo =   " + codigoreceber);
                                                            comando.ExecuteNonQuery();
                                                            conn.desconectar();
                                                        }
                                                    }
                                                }
                                                contador++;
                                            }

                                            //INSERE O TROCO COMO CONTA RECEBER
                                            if (pdPermiteBaixaParcialAcrescimo == "S")
                                            {
                                                // With partial settlement with acréscimo enabled,
                                                // change marked "Restante" and a positive acréscimo,
                                                // a new open title is created for the smaller of
                                                // troco and acréscimo. For example, troco 15 and
                                                // acréscimo 10 give a title of 10.
                                                if (baixa.Troco > 0)
                                                {
                                                    if (baixa.TrocoRestante == "Restante")
                                                    {
                                                        if (baixa.Acrescimo > 0)
                                                        {                                                                
                                                            float trocovalor = baixa.Troco;
                                                            float acrescimovalor = baixa.Acrescimo;
                                                            if (trocovalor > acrescimovalor)
                                                            {
                                                                acrescimovalor = baixa.Acrescimo;
                                                            }
                                                            else
                                                            {
                                                                acrescimovalor = baixa.Troco;
                                                            }
                                                            string valorrestante = acrescimovalor.ToString("N2");                                                                
                                                            valorrestante = valorrestante.Replace(".", "");
                                                            valorrestante = valorrestante.Replace(',', '.');

                                                            DateTime HOJE = DateTime.Now;
                                                            // The round trip through a string drops the time's
                                                            // fractional seconds. Only the yyyy-MM-dd date is
                                                            // used, so movement and due date are both today.
                                                            HOJE = DateTime.Parse(HOJE.ToString());
                                                            string DATAMOV = HOJE.ToString("yyyy-MM-dd");
                                                            DateTime HOJE2 = DateTime.Now;
                                                            HOJE2 = DateTime.Parse(HOJE2.ToString());
                                                            string DATAVEN = HOJE2.ToString("yyyy-MM-dd");

                                                            conn.desconectar();
                                                            conn.conectar();

                                                            comando.Parameters.Clear();
                                                            comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                                            comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                                            comando.Parameters.AddWithValue("@Usuario", Convert.ToString(parametros.usuario) ?? "");
                                                            // The new title is fixed as type 1 'VENDA',
                                                            // installment 1 of 1, and carries no sale code.
                                                            comando.CommandText = ("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA','" + DATAMOV + "', '" + DATAVEN + "', @CodCliente, @NomeCliente, '" + valorrestante + "', '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , '" + codigoempresa.ToString() + "', getdate(), @Usuario)");
                                                            comando.ExecuteNonQuery();
                                                            conn.desconectar();                                                                   
                                                        }                                                            
                                                    }
                                                }
                                            }

                                            conn.desconectar();
                                            // Finds the open cash register for this terminal and
                                            // company. The last row read wins. With no rows,
                                            // CodigoCaixa keeps whatever value the form field
                                            // already held.
                                            var buscacodigocaixa = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";                                                
                                            SqlCommand cmCodigoCaixa = new SqlCommand(buscacodigocaixa, conn.conectar());
                                            cmCodigoCaixa.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                                            conn.conectar();
                                            SqlDataReader dtCaixa = cmCodigoCaixa.ExecuteReader();
                                            if (dtCaixa.HasRows)
                                            {
                                                while (dtCaixa.Read())
                                                {
                                                    CodigoCaixa = Convert.ToString(dtCaixa["Codigo"]);
                                                };
                                                conn.desconectar();
                                            }
                                            // When the client paid no more than the settled total,
                                            // the amount recorded in cash, settlement and ticket
                                            // becomes the paid amount. For example, with a total
                                            // of 100 and a payment of 80, 80 is recorded.
                                            if (valorDocliente <= baixa.TotalBaixaDIN)
                                            {
                                                string valorclienteformatado = valorDocliente.ToString();
                                                valorclienteformatado = valorclienteformatado.Replace(".", "");
                                                valorclienteformatado = valorclienteformatado.Replace(',', '.');
                                                totalbaixadinheirostring = valorclienteformatado;
                                            }
                                            string acrescimoformatado = acrescimo.ToString();
                                            acrescimoformatado = acrescimoformatado.Replace(".", "");
                                            acrescimoformatado = acrescimoformatado.Replace(',', '.');
                                            string descontoformatado = desconto.ToString();
                                            descontoformatado = descontoformatado.Replace(".", "");
                                            descontoformatado = descontoformatado.Replace(',', '.');
                                            // Strips the trailing comma, so "12,15," becomes
                                            // "12,15". This expects the loop to have appended at
                                            // least one code.
                                            codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);


                                            conn.desconectar();                                             

                                            conn.conectar();
                                            comando.Parameters.Clear();
                                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                                            comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                            comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                            comando.Parameters.AddWithValue("@Historico", "RECEB. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                                            comando.Parameters.AddWithValue("@CodReceber", codigoselecionado ?? "");
                                            // Records the receipt in the open register's detail.
                                            // The amount goes into the TKT column, and Historico
                                            // combines the client code and name.
                                            comando.CommandText = ("INSERT INTO CAIXAD(CodCaixaC, Tipo, TKT, Terminal, CodCli, NomeCli, CodReceber, DataHora, Historico) VALUES (@CodCaixaC, 'RECEBIMENTO','" + totalbaixadinheirostring + "', @Terminal, @CodCliente, @NomeCliente,  @CodReceber, getdate(), @Historico)");
                                            comando.ExecuteNonQuery();
                                            conn.desconectar();


                                            conn.conectar();
                                            comando.Parameters.Clear();
                                            comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                            comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                            comando.Parameters.AddWithValue("@UsuarioBaixa", Convert.ToString(baixa.usuarioBaixa) ?? "");
                                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                                            comando.Parameters.AddWithValue("@Titulos", codigoselecionado ?? "");
                                            // scope_identity returns the key generated by this
                                            // insert. ExecuteScalar reads it into
                                            // codigobaixareceber, which the receipt printing uses.
                                            comando.CommandText = ("insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa) values (getdate(), @CodCaixaC, '" + totalbaixadinheirostring + "', 'TKT', '" + acrescimoformatado + "', '" + descontoformatado + "', @CodCliente, @NomeCliente, 'N', @Titulos, @UsuarioBaixa, '" + codigoempresa.ToString() + "', getdate()); select cast(scope_identity() as int)");
                                            codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                                            conn.desconectar();


                                            // A missing ticket code only warns. The TicketD insert
                                            // below still runs, with an empty ticket code.
                                            if (codigoTicket == "")
                                            {
                                                MessageBox.Show("Não foi encontrado o ticket para lançamento, verifique com o suporte!");                                                    
                                            }

                                            conn.desconectar();


                                            conn.conectar();
                                            comando.Parameters.Clear();
                                            comando.Parameters.AddWithValue("@UsuarioBaixa", Convert.ToString(baixa.usuarioBaixa) ?? "");
                                            comando.Parameters.AddWithValue("@Observacao", "BAIXA RECEBER CLIENTE: " + txbCodCliente.Text);
                                            comando.Parameters.AddWithValue("@CodTicketC", codigoTicket ?? "");
                                            // Records a ticket movement of type 'S' for the
                                            // settled amount. The ticket is linked through the
                                            // code read from TicketC, and the sale code is fixed
                                            // at 0.
                                            comando.CommandText = ("INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, CodVendaC, Data, Observacao) VALUES (@CodTicketC, 'S', '" + totalbaixadinheirostring + "', getdate(), @UsuarioBaixa, '" + codigoempresa.ToString() + "',  0, getDate(), @Observacao)");
                                            comando.ExecuteNonQuery();
                                            conn.desconectar();

                                            // The payment form is set before printing, so
                                            // impressaobaixa receives it along with the title
                                            // count and the settlement key.
                                            parametros.formapagamentopdv2 = "TKT";
                                            impressaobaixa(contadorbaixa, codigobaixareceber);                                                
                                            
                                            // Reloads the titles after the writes, so the grid
                                            // reflects the new paid and remainder rows.
                                            buscaReceber();

                                            // When chkTitulo is ticked, the reloaded grid is
                                            // emptied and the totals are recalculated from the
                                            // empty grid.
                                            if (chkTitulo.Checked == true)
                                            {
                                                dgvCliente.Rows.Clear();
                                                atualizaTotais();
                                            }

                                            // The sale total is reset before limpatela clears the
                                            // screen and mensagemfinal closes the flow.
                                            valortotalvenda = 0;

                                            limpatela();
                                            mensagemfinal();                                                
                                        }
                                    }
                                }
                            }
                        }
                    }                   
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container only during an explicit dispose (disposing
        /// true) and only if it was created. The base Form disposal then runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
