/*
 * Prints two receipt layouts for the receivables settlement form and resets the form from the
 * client-name box. The settlement receipt handler reads the client's open balance and the settled
 * titles from the database, then draws a fixed-coordinate receipt; the shared field
 * resultadoprodutos carries the y position of the last title row so the totals block lands below
 * it. The invoice handler draws from the rows of dgvCliente, printing only checked rows when
 * impsel is set. impressaofatura shows a print-options dialog and, for the CUPOM choice, sets
 * impsel, sizes the paper from the row count, wires the invoice handler and then previews or
 * prints; the menu item just calls it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.NetworkInformation;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        /// <summary>
        /// Draws the settlement receipt as a single page. It relies on codigobaixareceber naming a
        /// BaixaReceber row whose Titulos text is pasted into an SQL IN list, so it must read like
        /// 12,15.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            
            string formapagamento = "";
            conn.desconectar();
            float valorcrediario = 0;
            // Sums Valor of the client's entries with TipoPagamento 'CRD' that have neither
            // ValorPago nor DataPagamento. An aggregate without GROUP BY always returns one row,
            // and isnull turns an empty set into 0, so the single Read below always has a value.
            string sqlValorCrediario = "select isnull(sum(Valor),0) Valor from ContaReceber where codCliente = @codCliente and valorPago is null and DataPagamento is null and TipoPagamento = 'CRD'";
            SqlCommand commandValorCrediario = new SqlCommand(sqlValorCrediario, conn.conectar());
            commandValorCrediario.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
            conn.conectar();
            using (SqlDataReader crediarioReader = commandValorCrediario.ExecuteReader())
            {
                crediarioReader.Read();
                // The value goes to text and back through the current culture, so the decimal
                // separator survives the round trip; 150.5 becomes "150,5" under pt-BR and parses
                // back to 150.5.
                valorcrediario = float.Parse(crediarioReader["Valor"].ToString());

            }
            conn.desconectar();

            // Maps the payment code to a label; CHV and CHP both print as Cheque, and any other
            // code leaves the PAGAMENTO line blank.
            if (parametros.formapagamentopdv2 == "DIN" ) { formapagamento = "Dinheiro"; }
            if (parametros.formapagamentopdv2 == "CRC") { formapagamento = "Cartão"; }
            if (parametros.formapagamentopdv2 == "CHV" || parametros.formapagamentopdv2 == "CHP") { formapagamento = "Cheque"; }
            if (parametros.formapagamentopdv2 == "PIX") { formapagamento = "PIX"; }

            Font titulo = new Font("Segoe UI", 17, FontStyle.Bold);
            Font font = new Font("Segoe UI", 8, FontStyle.Bold);
            Font produtos = new Font("Segoe UI", 7, FontStyle.Regular);

            // Header lines sit at x=5 and step down 15 units from y=10 to y=115; the column
            // headings below use x positions 5, 60, 130 and 220, which the title rows reuse.
            ev.Graphics.DrawString("-----------------------RECIBO DE BAIXA-----------------------", font, Brushes.Black, new Point(5, 10));

            ev.Graphics.DrawString(parametros.empresa, font, Brushes.Black, new Point(5, 25));

            ev.Graphics.DrawString("CAIXA : " + txbTerminal.Text, produtos, Brushes.Black, new Point(5, 40));

            ev.Graphics.DrawString("USUÁRIO : " + parametros.usuario, produtos, Brushes.Black, new Point(5, 55));

            // "hh:mm:ss t" gives a 12-hour clock with a one-letter AM/PM designator from the
            // current culture, while the date comes from txbDataAtual rather than the clock.
            ev.Graphics.DrawString("HORA DA BAIXA: " + System.DateTime.Now.ToString("hh:mm:ss t"), produtos, Brushes.Black, new Point(5, 70));

            ev.Graphics.DrawString("DATA DA BAIXA: " + txbDataAtual.Text, produtos, Brushes.Black, new Point(5, 85));

            ev.Graphics.DrawString("CLIENTE : " + txbCodCliente.Text + "-" + txbNomeCliente.Text, produtos, Brushes.Black, new Point(5, 100));
            ev.Graphics.DrawString("PAGAMENTO : " + formapagamento, produtos, Brushes.Black, new Point(5, 115));

            ev.Graphics.DrawString("---------------------------TÍTULOS---------------------------", font, Brushes.Black, new Point(5, 130));

            ev.Graphics.DrawString("Título", font, Brushes.Black, new Point(5, 145));
            ev.Graphics.DrawString("Movimento", font, Brushes.Black, new Point(60, 145));
            ev.Graphics.DrawString("Vencimento", font, Brushes.Black, new Point(130, 145));
            ev.Graphics.DrawString("Valor", font, Brushes.Black, new Point(220, 145));

            ev.Graphics.DrawString("--------------------------------------------------------------------", font, Brushes.Black, new Point(5, 160));


            // busca os títulos do recibo de baixa
            conn.conectar();
            // Reads the comma-separated title codes stored for this settlement; the text is used
            // unchanged in the next query.
            comando.CommandText = "select Titulos from BaixaReceber where Codigo = '" + codigobaixareceber.ToString() + "'";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();
            string idreceber = reader["Titulos"].ToString();
            
            conn.desconectar();


            int i = 0;
            conn.desconectar(); 
            // Style 103 in convert formats both dates as dd/mm/yyyy text, so they are drawn
            // without further formatting.
            string sql = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + idreceber + ")";
            SqlCommand command = new SqlCommand(sql, conn.conectar());
            conn.conectar();

            SqlDataReader titulosReader = command.ExecuteReader();
            if (titulosReader.HasRows)
            {
                while (titulosReader.Read())
                {
                    float valor = float.Parse(titulosReader["Valor"].ToString());
                    // A NULL ValorPago arrives as empty text, which float.Parse rejects with an
                    // exception, so every listed title must already carry a paid value.
                    float valorpago = float.Parse(titulosReader["ValorPago"].ToString());

                    ev.Graphics.DrawString(titulosReader["Codigo"].ToString() ?? "", produtos, Brushes.Black, new Point(5, 175 + i * 15));
                    ev.Graphics.DrawString(titulosReader["DataMovimento"].ToString() ?? "", produtos, Brushes.Black, new Point(60, 175 + i * 15));
                    ev.Graphics.DrawString(titulosReader["DataVencimento"].ToString() ?? "", produtos, Brushes.Black, new Point(130, 175 + i * 15));
                    // The column headed Valor shows ValorPago with two decimals, not the original
                    // Valor.
                    ev.Graphics.DrawString(valorpago.ToString("N2") ?? "", produtos, Brushes.Black, new Point(220, 175 + i * 15));

                    // Keeps the y just below the row drawn; with three titles the rows sit at 175,
                    // 190 and 205 and this ends at 220, putting the PAGAMENTO banner at 235. With
                    // no rows the field keeps its earlier value.
                    resultadoprodutos = (190 + i * 15);
                    i++;

                }
            }
                     
           // Every footer line is offset from resultadoprodutos, from +15 to +145, so the footer
           // moves with the number of titles.
           ev.Graphics.DrawString("---------------------------PAGAMENTO-------------------------", font, Brushes.Black, new Point(5, resultadoprodutos + 15));
           ev.Graphics.DrawString("Total Geral: ", produtos, Brushes.Black, new Point(5, resultadoprodutos + 30));
           // Total Geral is taken from the label text as shown, while Acréscimo, Desconto and
           // Total Pago come from the baixa object and are formatted with N2.
           ev.Graphics.DrawString("R$ " + lblValorSelecinado.Text, produtos, Brushes.Black, new Point(90, resultadoprodutos + 30));

           ev.Graphics.DrawString("Acréscimo: ", produtos, Brushes.Black, new Point(5, resultadoprodutos + 45));
           ev.Graphics.DrawString("R$ " + baixa.Acrescimo.ToString("N2"), produtos, Brushes.Black, new Point(90, resultadoprodutos + 45));

           ev.Graphics.DrawString("Desconto: ", produtos, Brushes.Black, new Point(5, resultadoprodutos + 60));
           ev.Graphics.DrawString("R$ " + baixa.Desconto.ToString("N2"), produtos, Brushes.Black, new Point(90, resultadoprodutos + 60));

           ev.Graphics.DrawString("Total Pago: ", font, Brushes.Black, new Point(5, resultadoprodutos + 75));
           ev.Graphics.DrawString("R$ " + baixa.ValorPagoDIN.ToString("N2"), font, Brushes.Black, new Point(90, resultadoprodutos + 75));

           ev.Graphics.DrawString("----------------------------------------------------------------", font, Brushes.Black, new Point(5, resultadoprodutos + 90));
            // Restante is the open balance queried at the start of this handler.
            ev.Graphics.DrawString("Restante: R$" + valorcrediario.ToString("N2"), font, Brushes.Black, new Point(5, resultadoprodutos + 105));
            ev.Graphics.DrawString("**********Este não é documento fiscal**********", font, Brushes.Black, new Point(20, resultadoprodutos + 130));
           ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", font, Brushes.Black, new Point(5, resultadoprodutos + 145));

            



        }

        /// <summary>
        /// Draws the client invoice by moving one layout rectangle down the page: each line adds to
        /// rect.Y, resets rect.X to 5 and draws left-aligned inside a 527-wide box.
        /// </summary>
        private void ImpressaoFatura_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;

            Font font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontsplit = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonttelefone = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontendereco = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonttitulos = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonttotal = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontcodigotitulo = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontmototal = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush redBrush = new SolidBrush(Color.Red);

            // The width taken from largura here is replaced by 527 before any drawing, so only the
            // starting Y of 10 and the height of 30 matter.
            Rectangle rect = new Rectangle(0, 10, largura, 30);

            string charactertofit = " . ";
            SizeF charactruetofitsize =
                ev.Graphics.MeasureString(charactertofit, fontendereco);

            rect.Width = 527;

            StringFormat sfR = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Far
            };
            StringFormat sfC = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            StringFormat sfL = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };

           

            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString("------------------FATURA DO CLIENTE--------------------------", font, blackBrush, rect, sfL);

            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString(parametros.empresa, font, blackBrush, rect, sfL);


            rect.Y += 20;
            rect.X = 5 ;
            ev.Graphics.DrawString("CAIXA: " + txbTerminal.Text, font, blackBrush, rect, sfL);

            rect.Y += 20;
            rect.X = 5 ;
            ev.Graphics.DrawString("USUÁRIO: " + parametros.usuario, font, blackBrush, rect, sfL);

            rect.Y += 20;
            rect.X = 5 ;
            ev.Graphics.DrawString("CLIENTE: " + txbNomeCliente.Text, font, blackBrush, rect, sfL);

            string guardatraco = "----------------------------------------------------------------------";


            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString("----------------------TÍTULOS------------------------------------------", font, blackBrush, rect, sfL);

            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString("V.Origi   Movimento     Vencimento     V.Pagar", fontsplit, blackBrush, rect, sfL);

            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString(guardatraco, font, blackBrush, rect, sfL);


            // i advances in step with the foreach, so Rows[i] is always the same row as j; g
            // counts the rows actually printed.
            int i = 0;
            int g = 0;
            float totalpreco = 0;
            foreach (DataGridViewRow j in dgvCliente.Rows)
            {
                // Column 7 holds the amount to pay and column 6 the title code; columns 4 and 5
                // hold the movement and due dates drawn further down.
                precovenda = System.Convert.ToString(dgvCliente.Rows[i].Cells[7].Value);
                String codTitulo = System.Convert.ToString(dgvCliente.Rows[i].Cells[6].Value);

                // When impsel is set only rows with a ticked checkbox in column 0 print; otherwise
                // every row prints.
                bool pode = false;
                if (impsel)
                {

                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)j.Cells[0];
                    object value = cell.Value;
                    // The bool type test treats a null or unset checkbox value as unchecked rather
                    // than failing the cast.
                    if (value is bool && (bool)value)
                    {
                        pode = true;
                    }
                    else
                    pode = false;

                }
                else
                    pode = true;

                if (pode)
                {
                    // The total sums only the printed rows; an empty amount cell makes float.Parse
                    // throw.
                    totalpreco += float.Parse( precovenda);

                    rect.Y += 15;
                    rect.X = 5;
                    ev.Graphics.DrawString(codTitulo, fontsplit, blackBrush, rect, sfL);

                    rect.X = 70 ;
                    // The date cells of a printed row must hold a value, since ToString is called
                    // on them directly.
                    ev.Graphics.DrawString(dgvCliente.Rows[i].Cells[4].Value.ToString(), fontsplit, blackBrush, rect, sfL);

                    rect.X = 140 ;
                    ev.Graphics.DrawString(dgvCliente.Rows[i].Cells[5].Value.ToString(), fontsplit, blackBrush, rect, sfL);

                    rect.X = 220 ;
                    ev.Graphics.DrawString(precovenda, fontsplit, blackBrush, rect, sfL);
                    g++;
                }
                i++;
            }


            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString("--------------------VALOT TOTAL-----------------------------", font, blackBrush, rect, sfL);

            // The total sits 40 units below the banner, leaving a gap before the closing dashed
            // line.
            rect.Y += 40;
            rect.X = 5 ;
            ev.Graphics.DrawString("TOTAL A PAGAR: R$ " + totalpreco.ToString("N2"), font, blackBrush, rect, sfL);

            rect.Y += 15;
            rect.X = 5 ;
            ev.Graphics.DrawString(guardatraco, font, blackBrush, rect, sfL);
        }

        /// <summary>
        /// The ImpressaoVendas dialog sets parametros.impressaovenda; only CUPOM leads to printing,
        /// and GRÁFICA or any other value returns without output.
        /// </summary>
        private void impressaofatura()
        {
            ImpressaoVendas imp = new ImpressaoVendas(false);
            imp.ShowDialog();
            impressao = parametros.impressaovenda.ToString();
            if (impressao == "GRÁFICA")
            {
            }
            if (impressao == "CUPOM")
            {
                // impsel starts false and becomes true only when imprimirselecionados is "S" and
                // at least one row is ticked, so with nothing ticked the whole grid prints.
                impsel = false;
                if (imprimirselecionados == "S")
                {
                    foreach (DataGridViewRow j in dgvCliente.Rows)
                    {

                        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)j.Cells[0];
                        object value = cell.Value;
                        if (value is bool && (bool)value)
                        {
                            impsel = true;
                        }

                    }
                }
                PrintDocument printDocument = new PrintDocument();
                // Printer name and preview choice come from the IMPRESSORA section of the INI
                // file; preview happens only when VISUALIZA is exactly "Sim".
                string printimpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string printvisualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                printDocument.PrinterSettings.PrinterName = printimpressora;
                printDocument.DocumentName = "Cupom";
                int produtos = dgvCliente.Rows.Count;
                // The page is 285 by 390 plus 30 per grid row, in hundredths of an inch; 5 rows
                // give 540. With 0 rows or more than 1000 the printer's default size stays.
                if (produtos > 0 && produtos <= 1000)
                {
                    printDocument.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 390 + (produtos *  30));

                }
                // A new PrintDocument is built on each call, so the handler is attached once and
                // runs for its single page.
                printDocument.PrintPage += new PrintPageEventHandler(this.ImpressaoFatura_PrintPage);


                if (printvisualiza == "Sim")
                {

                    previaImpressao.Document = printDocument;
                    previaImpressao.WindowState = FormWindowState.Maximized;
                    previaImpressao.ShowDialog();
                }
                else
                {
                    printDocument.Print();
                }
            }

        }

        private void imprimirFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            impressaofatura();
        }

        /// <summary>
        /// Backspace and Enter both empty the grid, clear the form and recompute the totals, so
        /// editing or confirming the name always starts a fresh search.
        /// </summary>
        private void txbNomeCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {

                dgvCliente.Rows.Clear();
                limpatela();
                atualizaTotais();
            }
            if (e.KeyCode == Keys.Return)
            {

                dgvCliente.Rows.Clear();
                limpatela();
                atualizaTotais();
            }
        }

    }
}
