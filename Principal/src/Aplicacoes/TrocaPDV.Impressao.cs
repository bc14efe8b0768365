/*
 * Prints a swap or return receipt for a point-of-sale terminal and holds a few database lookups
 * used by the exchange form. The print-page handler draws the whole receipt onto one page from the
 * returned-item and sold-item grids, the total text boxes and the payment list. While drawing, it
 * queries the database for ticket balances and, when a credit payment is present, for the
 * customer's details. Every drawn line moves a shared rectangle down the page, so the order of the
 * drawing calls is the layout. Each query goes through the shared conn object, which is
 * disconnected and connected again around the reader it opens.
 */
using Principal.Classes;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        #region funçoes
        /// <summary>
        /// Returns this terminal's highest Codigo in VendaC as text, or "0" when it has none, because
        /// isnull turns the NULL from max into 0. It returns on the first row read, so the closing
        /// desconectar below runs only when no row comes back.
        /// </summary>
        private string buscaCodigoVendaC()
        {
            conn.desconectar();
            string sql = "select isnull(max(codigo),0) as Codigo from VendaC where Terminal = @Terminal";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            // The terminal number is bound exactly as typed in the form's text box, so whitespace
            // or an empty box filters on that literal text.
            adicionaParametro(cmd, "@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows == true)
            {
                while (dr.Read())
                {
                    return dr["Codigo"].ToString();
                }
            }
            conn.desconectar();
            return "";
        }

        /// <summary>
        /// Computes an account's balance as the sum of non-reversed credits minus the sum of
        /// non-reversed debits for codigoconta, and returns it as text with a dot as the decimal
        /// mark.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            decimal totalC = 0;
            decimal totalD = 0;

            // Rows with estornado other than 'N' are left out, and isnull turns an empty SUM into
            // 0. That means the account's first query yields a row holding 0 rather than NULL, and
            // the Parse below gets a number.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta + "'";
            SqlDataReader dr = comando.ExecuteReader();
            // Read is not checked because an aggregate query without GROUP BY returns exactly one
            // row, even when no movement matches.
            dr.Read();
            // The value round-trips through ToString and decimal.Parse under the current culture,
            // so both steps must agree on the decimal separator.
            totalC = decimal.Parse(dr["Valor"].ToString());
            conn.desconectar();

            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta + "'";
            SqlDataReader dr2 = comando.ExecuteReader();
            dr2.Read();
            totalD = decimal.Parse(dr2["Valor"].ToString());
            conn.desconectar();

            // For example, credits of 500,00 and debits of 120,25 give 379,75.
            decimal total = totalC - totalD;  // SALDO ANTERIOR

            // The replacements assume a culture that writes a comma as the decimal mark: -150,75
            // becomes -150.75. Under a culture that uses a dot, the first Replace would remove the
            // decimal point instead.
            string totfinal = total.ToString();
            totfinal = totfinal.Replace(".", "");
            totfinal = totfinal.Replace(',', '.');

            return totfinal;
        }
        /// <summary>
        /// Looks up the open cash register (Status 'A') for this terminal and company and stores
        /// its Codigo in CodigoCaixa. If several rows match, the last one read wins; if none match,
        /// CodigoCaixa keeps its previous value.
        /// </summary>
        public void VerificaCaixa()
        {
            string sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codemp";
            SqlCommand cm = new SqlCommand(sql, conn.conectar());
            cm.Parameters.AddWithValue("@terminal", txbTerminal.Text);
            // The company code is passed as a string, so the comparison with CodEmp relies on SQL
            // Server converting the types implicitly.
            cm.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cm.ExecuteReader();
            if (dr.HasRows == true)
            {
                while (dr.Read())
                {
                    CodigoCaixa = Convert.ToString(dr["Codigo"]);
                }
                conn.desconectar();
            }
        }
        #endregion

        /// <summary>
        /// impressaoVendaPagamentos sets this to "CRD" whenever it prints a credit payment, and
        /// that value decides whether the signature and customer block is drawn. The handler never
        /// clears it, so the value carries over to later calls.
        /// </summary>
        public string pagamentoImpressao { get; set; }
        /// <summary>
        /// Overwritten by the print handler with the customer name, but only when the payment list
        /// holds exactly one entry.
        /// </summary>
        public string clienteImpressao { get; set; }
        public string vencimentoImpressao { get; set; }

        /// <summary>
        /// PrintPage handler that draws the receipt top to bottom on a single page. It prints a
        /// header, the returned items, the sold items if there are any, and the totals read from
        /// the text boxes. Then come the payment rows, with a ticket balance per ticket payment and
        /// a signature plus customer block when a credit payment appears. A closing message ends
        /// the page, chosen by utilizaobservacao.
        /// </summary>
        private void impressaoVendaPagamentos(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen lapiz = new Pen(System.Drawing.Color.Black, 1);
            lapiz.DashPattern = dashValues;
            Font fonteArial = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial12Bold = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial25 = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial12 = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteDetalhe = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);

            Font fonteProdVenda = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteValorDin = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteTotal = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);

            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            // The rectangle starts 10 px from the top. Its width is replaced by 527 just below,
            // and every later line reuses the same rectangle by moving Y and X.
            Rectangle posicao = new Rectangle(0, 10, largura, 30);

            string totalTexto = " . ";
            SizeF size = ev.Graphics.MeasureString(totalTexto, fonteArial12);

            posicao.Width = 527;
            StringFormat alinhamentodireita = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Far
            };
            StringFormat alinhamentocentralizado = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            StringFormat alinhamentoesquerda = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };

            // The payment label is filled only when there is exactly one payment. With zero or
            // several payments, the "Pagamento:" line prints empty, because "" matches none of the
            // codes below.
            string pagamento = "";
            if (listaPagamento.Count == 1)
            {
                pagamento = listaPagamento[0].tipoPagamento;
                clienteImpressao = listaPagamento[0].nomeCliente;
            }
            // Translates known payment codes into readable names. Any other code, such as TKT, is
            // printed as the raw code.
            if (pagamento == "DIN")
                pagamento = "Dinheiro";
            else if (pagamento == "CHV")
                pagamento = "Cheque a Vista";
            else if (pagamento == "CHP")
                pagamento = "Cheque a Prazo";
            else if (pagamento == "CRC")
                pagamento = "Cartão";
            else if (pagamento == "CRD")
                pagamento = "Crediário";
            else if (pagamento == "PIX")
                pagamento = "PIX";

            // The customer defaults to the first payment's customer, and each CRD payment
            // overrides it, so the last CRD entry wins. For example, with payments [DIN cust 10,
            // CRD cust 20, CRD cust 30], customer 30 is used for the signature block.
            string codClienteFinal = "", nomeClienteFinal = "";
            if (listaPagamento.Count > 0)
            {
                codClienteFinal = listaPagamento[0].codCliente;
                nomeClienteFinal = listaPagamento[0].nomeCliente;
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        codClienteFinal = listaPagamento[i].codCliente;
                        nomeClienteFinal = listaPagamento[i].nomeCliente;
                    }
                }
            }

            // Header lines step 15 px down, and each step resets X to 5. Section headers step 25
            // px instead to leave a gap.
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("-----------------TROCA/DEVOLUÇÃO--------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString(fantasiaemitente, fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("PDV : " + txbTerminal.Text, fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Usuário: " + parametros.usuario, fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Troca: " + codigotroca.ToString(), fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Pagamento: " + pagamento, fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 25; posicao.X = 5;
            ev.Graphics.DrawString("---------------PRODUTOS DEVOLVIDOS------------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            string cab = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(cab, fonteArial, corpreta, posicao, alinhamentoesquerda);

            //Impressão da Devolução
            for (int i = 0; i < dgvDevolucao.RowCount; i++)
            {
                posicao.Y += 15; posicao.X = 5;
                // Cells 1 and 2 are joined as the item label. Cell 5 holds the quantity, cell 4
                // the unit price and cell 6 the line total, matching the "Nome - Quant - VrUnit -
                // VrTotal" header. A null cell value throws here.
                ev.Graphics.DrawString(dgvDevolucao.Rows[i].Cells[1].Value.ToString() + "-" + dgvDevolucao.Rows[i].Cells[2].Value.ToString(), fonteValorDin, corpreta, posicao, alinhamentoesquerda);
                // Only the quantity is parsed and reformatted with two decimals. The price cells
                // are printed as their raw cell values after "R$ ".
                decimal qtde = decimal.Parse(dgvDevolucao.Rows[i].Cells[5].Value.ToString());
                // Each item takes two lines: the label at X 5, then quantity, unit price and total
                // at X 30, 90 and 180 on the next line.
                posicao.Y += 15; posicao.X = 30;
                ev.Graphics.DrawString(qtde.ToString("N2"), fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                posicao.X = 90;
                ev.Graphics.DrawString("R$ " + dgvDevolucao.Rows[i].Cells[4].Value, fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                posicao.X = 180;
                ev.Graphics.DrawString("R$ " + dgvDevolucao.Rows[i].Cells[6].Value, fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
            }

            //Impressão da Venda
            if (dgvVenda.Rows.Count > 0)
            {
                posicao.Y += 25; posicao.X = 5;
                ev.Graphics.DrawString("---------------PRODUTOS VENDA------------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15; posicao.X = 5;
                ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonteArial, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15; posicao.X = 5;
                ev.Graphics.DrawString(cab, fonteArial, corpreta, posicao, alinhamentoesquerda);
                for (int i = 0; i < dgvVenda.RowCount; i++)
                {
                    posicao.Y += 15; posicao.X = 5;
                    ev.Graphics.DrawString(dgvVenda.Rows[i].Cells[1].Value.ToString() + "-" + dgvVenda.Rows[i].Cells[2].Value.ToString(), fonteValorDin, corpreta, posicao, alinhamentoesquerda);
                    decimal qtde = decimal.Parse(dgvVenda.Rows[i].Cells[5].Value.ToString());
                    posicao.Y += 15; posicao.X = 30;
                    ev.Graphics.DrawString(qtde.ToString("N2"), fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                    posicao.X = 90;
                    ev.Graphics.DrawString("R$ " + dgvVenda.Rows[i].Cells[4].Value, fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                    posicao.X = 180;
                    ev.Graphics.DrawString("R$ " + dgvVenda.Rows[i].Cells[6].Value, fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                }
            }

            // The totals are parsed from the text boxes under the current culture. An empty or
            // non-numeric box throws a FormatException, and the page stops drawing at that point.
            decimal TotDevolucao = decimal.Parse(txbTotalDevolucao.Text);
            decimal TotVenda = decimal.Parse(txbTotalVenda.Text);
            decimal TotResultado = decimal.Parse(txbTotal.Text);

            posicao.Y += 25; posicao.X = 5;
            ev.Graphics.DrawString("---------------------TOTAIS-------------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Total Devolução: R$ " + TotDevolucao.ToString("N2"), fonteTotal, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("Total Venda: R$ " + TotVenda.ToString("N2"), fonteTotal, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            // The caption comes from lblResultado, so the wording of the result line follows
            // whatever text the form put in that label.
            ev.Graphics.DrawString(lblResultado.Text + ":  R$ " + TotResultado.ToString("N2"), fonteArial, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15; posicao.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
            // The payment table is drawn only when at least one payment exists, so the credit
            // signature block also depends on this check.
            if (listaPagamento.Count > 0)
            {
                posicao.Y += 15; posicao.X = 5;
                ev.Graphics.DrawString("Vencimento   -  VL Pago  -  Troco   -   Pgto", fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                if (listaPagamento.Count > 0)
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        // Each payment code is tested with its own if. An entry whose code matches
                        // none of them prints no row at all.
                        if (listaPagamento[i].tipoPagamento == "DIN")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            // Only cash payments print the entry's own change value. The other
                            // payment types print a fixed "0,00" in the change column.
                            ev.Graphics.DrawString(listaPagamento[i].troco, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("DIN", fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                        if (listaPagamento[i].tipoPagamento == "CHV")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("CHV", fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                        if (listaPagamento[i].tipoPagamento == "CHP")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("CHP", fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                        if (listaPagamento[i].tipoPagamento == "CRC")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("CRC", fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                        if (listaPagamento[i].tipoPagamento == "CRD")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("CRD", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            // Setting this flag while looping is what later triggers the signature
                            // and customer section below.
                            pagamentoImpressao = "CRD";
                        }
                        if (listaPagamento[i].tipoPagamento == "PIX")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("PIX", fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                        // Ticket payments also look up the ticket's current balance and print it
                        // on an extra line under the payment row.
                        if (listaPagamento[i].tipoPagamento == "TKT")
                        {
                            posicao.Y += 15; posicao.X = 5;
                            ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 90;
                            ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 160;
                            ev.Graphics.DrawString("0,00", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            posicao.X = 220;
                            ev.Graphics.DrawString("TKT", fonteArial, corpreta, posicao, alinhamentoesquerda);
                            decimal saldorestante = 0;

                            conn.desconectar();
                            string sqlticket = "select Codigo, Saldo from TicketC where NumeroTicket = @numeroticket and CodEmp = @codemp and Status = 'A'";
                            SqlCommand cmdticket = new SqlCommand(sqlticket, conn.conectar());
                            // Concatenating with "" turns a null ticket number into an empty
                            // string, so the parameter is never null.
                            cmdticket.Parameters.AddWithValue("@numeroticket", "" + listaPagamento[i].numeroTicket);
                            cmdticket.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader drticket = cmdticket.ExecuteReader();
                            // Only active tickets of this company match. With no match,
                            // saldorestante stays 0 and the line shows 0,00; with several matches,
                            // the last balance read is printed.
                            if (drticket.HasRows == true)
                            {
                                while (drticket.Read())
                                {
                                    saldorestante = decimal.Parse(drticket["Saldo"].ToString());
                                }
                            }
                            posicao.Y += 20; posicao.X = 5;
                            ev.Graphics.DrawString("Saldo Restante: R$ " + saldorestante.ToString("N2"), fonteArial, corpreta, posicao, alinhamentoesquerda);
                        }
                    }
                }
                posicao.Y += 15; posicao.X = 5;
                ev.Graphics.DrawString("---------------------------------------------------------------------", fonteArial, corpreta, posicao, alinhamentoesquerda);
                // The signature line and customer identification are printed only after a credit
                // payment has set pagamentoImpressao.
                if (pagamentoImpressao == "CRD")
                {
                    posicao.Y += 25; posicao.X = 5;
                    ev.Graphics.DrawString("Assinatura:____________________________________________________", fonteArial, corpreta, posicao, alinhamentoesquerda);

                    conn.desconectar();
                    string codigo = "", cpfcnpj = "", endereco = "", bairro = "", cidade = "";
                    string sqlclientefinal = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codigo";
                    SqlCommand cmdclientefinal = new SqlCommand(sqlclientefinal, conn.conectar());
                    // The ?? "" keeps the parameter from being null when no customer code was
                    // taken from the payments.
                    cmdclientefinal.Parameters.AddWithValue("@codigo", codClienteFinal ?? "");
                    conn.conectar();
                    SqlDataReader drclientefinal = cmdclientefinal.ExecuteReader();
                    // With no matching customer, codigo and cpfcnpj stay empty, so a blank line
                    // and a bare "CPF: " are printed.
                    if (drclientefinal.HasRows == true)
                    {
                        while (drclientefinal.Read())
                        {
                            // The first printed line reads as "code - name", for example "15 -
                            // Maria".
                            codigo = drclientefinal["Codigo"].ToString() + " - " + drclientefinal["Nome"].ToString();
                            cpfcnpj = drclientefinal["Cpf"].ToString();
                            endereco = drclientefinal["Endereco"].ToString() + "N. " + drclientefinal["NumeroEndereco"].ToString();
                            bairro = drclientefinal["Bairro"].ToString();
                            cidade = drclientefinal["Cidade"].ToString();
                        }
                    }
                    conn.desconectar();
                    posicao.Y += 20; posicao.X = 5;
                    ev.Graphics.DrawString(codigo, fonteArial, corpreta, posicao, alinhamentoesquerda);
                    posicao.Y += 15; posicao.X = 5;
                    ev.Graphics.DrawString("CPF: " + cpfcnpj, fonteArial, corpreta, posicao, alinhamentoesquerda);
                }
            }
            // With "N", only the thank-you line is printed. With "S", the configured observation
            // is printed wrapped before it. Any other value prints neither.
            if (utilizaobservacao == "N")
            {
                posicao.Y += 20; posicao.X = 5;
                ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteArial, corpreta, posicao, alinhamentoesquerda);
            }
            else if (utilizaobservacao == "S")
            {
                if (!string.IsNullOrEmpty(parametros.observacaovenda))
                {
                    posicao.Y += 20; posicao.X = 5;
                    // The returned rectangle already sits below the last wrapped line, so the
                    // following 20 px step starts after the observation.
                    posicao = AjustartextoImpresso(ev, fonteProdVenda, corpreta, posicao, alinhamentoesquerda, parametros.observacaovenda);
                }
                posicao.Y += 20; posicao.X = 5;
                ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteArial, corpreta, posicao, alinhamentoesquerda);
            }
        }
        /// <summary>
        /// Draws Texto in upper case as consecutive lines of 33 characters, with the last line
        /// taking whatever remains, and returns the rectangle moved below them. The line count is
        /// the length divided by 35, plus one when there is a remainder, truncated. For a length of
        /// 40 that gives 2 lines: characters 0 to 32, then 33 to 39.
        /// </summary>
        private static Rectangle AjustartextoImpresso(PrintPageEventArgs e, Font fonteArial12Regu, SolidBrush corpreta, Rectangle posicao, StringFormat alinhamentoesquerda, string Texto)
        {
            string txtFuncao = Texto;

            // Adds a 5 px gap before the first wrapped line, on top of the caller's own step.
            posicao.Y = posicao.Y + 5;

            decimal QuantCaracter = Convert.ToDecimal(txtFuncao.Length);

            decimal QuantLinhas = QuantCaracter / 35.00m;
            // Examples: a length of 70 gives 70/35 = 2 with no remainder, so 2 lines. A length of
            // 100 gives 2.857 + 1, truncated to 3 lines.
            if ((QuantCaracter % 35m) > 0) QuantLinhas += 1;
            decimal QuantJa = 0;
            int subCaracter = 33;

            for (int i = 1; i <= Math.Truncate(QuantLinhas); i++)
            {
                // On the last line, subCaracter becomes every remaining character. With 100
                // characters, that is 100 - 66 = 34, so the final line can be longer than 33.
                if (i == Math.Truncate(QuantLinhas)) subCaracter = Convert.ToInt32(QuantCaracter - QuantJa);

                // The text is upper-cased before slicing; the length used in the arithmetic is the
                // length of the text before upper-casing. An empty Texto gives zero lines and
                // draws nothing.
                e.Graphics.DrawString(txtFuncao.ToUpper().Substring(Convert.ToInt32(QuantJa), subCaracter), fonteArial12Regu, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15;
                // The offset moves by 33 while the line count was computed with 35, so the last
                // line takes up the extra characters.
                QuantJa += 33;
            }
            return posicao;
        }

        private void previaImpressao_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
