/*
 * Lets the user pick a bank account and a date range, then prints that account's compensated,
 * non-reversed movements as a PDF statement with a running balance. The account is resolved when
 * the name box loses focus, either by exact code or by a description search; when several accounts
 * match, PesquisaContaBancaria opens, and the choice comes back through the parametros fields. The
 * print button reaches gerarRelatorioPDF only after the resolved code and both dates pass
 * validation. The report queries MovimentacaoBancaria and seeds the balance from
 * movimentacao.SaldoConciliadoDecimal for the day before the start date. It writes each row
 * through insereLinha and CriarCelulaTexto. The form previews keystrokes, so Escape closes it and
 * Enter moves focus like Tab.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Diagnostics;
using Principal.Classes;

namespace Principal.Relatorios
{
    public partial class RelExtratoBancario : Form
    {
        /// <summary>
        /// Shared by every font this form builds: Helvetica with the CP1252 encoding. The false
        /// argument means the font is not embedded in the PDF.
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>
        /// Connection helper reused by every query in the form. The query paths call desconectar
        /// before building a command and again after reading it.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Supplies the reconciled opening balance through SaldoConciliadoDecimal to both report
        /// builders.
        /// </summary>
        Classes.MovimentacaoBancaria movimentacao = new Classes.MovimentacaoBancaria();

        public RelExtratoBancario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both dates default to today, so an untouched form prints a single-day statement.
        /// </summary>
        private void RelExtratoBancario_Load(object sender, EventArgs e)
        {
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Turns whatever the user typed into an account code and description. txbCodConta is
        /// disabled, so this handler is what fills it, and btnImprimir_Click refuses to print while
        /// it is empty.
        /// </summary>
        private void txbNomeConta_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, so printing stays blocked until an
                // account is chosen again.
                if(txbNomeConta.Text == "")
                {
                    txbCodConta.Text = "";
                    return;
                }

                // Only the first character decides the mode: "12" is looked up as an exact code,
                // while "CORR" becomes a partial description search.
                if (char.IsDigit(txbNomeConta.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string query = "SELECT Codigo, Descricao FROM ContaBancaria WHERE codigo = @codigo";
                        SqlCommand comando = new SqlCommand(query, conn.conectar());
                        comando.Parameters.AddWithValue("@codigo", this.txbNomeConta.Text);
                        conn.conectar();

                        // Read's result is not checked. When no account has this code, reading the
                        // columns throws, and the catch below handles that as "not found".
                        using (IDataReader registro = comando.ExecuteReader())
                        {
                            registro.Read();
                            txbCodConta.Text = registro[0].ToString();
                            txbNomeConta.Text = registro[1].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure of the code lookup, including a missing account, empties
                        // both boxes, shows the notice and returns focus to the name box.
                        txbNomeConta.Focus();
                        this.txbCodConta.Text = "";
                        this.txbNomeConta.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        txbNomeConta.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The typed text is a parameter wrapped in wildcards inside the SQL, so "CORR"
                    // matches any description containing it.
                    string query = "SELECT Codigo, Descricao FROM ContaBancaria WHERE Descricao like '%' + @descricao + '%'";

                    SqlCommand comando = new SqlCommand(query, conn.conectar());
                    comando.Parameters.AddWithValue("@descricao", txbNomeConta.Text);
                    conn.conectar();
                    SqlDataReader registros = comando.ExecuteReader();

                    // No match at all: both boxes are cleared, the connection is dropped and the
                    // method returns early.
                    if (!registros.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCodConta.Text = "";
                        txbNomeConta.Text = "";
                        conn.desconectar();
                        txbNomeConta.Focus();
                        return;
                    }

                    // Counts the matches while keeping the last one read. The saved pair is used
                    // only when exactly one row came back.
                    int cont = 0;
                    int salvaCodigo = 0;
                    string salvaDescricao = "";

                    while (registros.Read())
                    {
                        salvaCodigo = Convert.ToInt32(registros[0].ToString());
                        salvaDescricao = registros[1].ToString();
                        cont++;
                    }

                    // HasRows already ruled out zero rows, so this branch means several matches.
                    // Before ShowDialog, codigo is reset to 0 and pesquisa is seeded with the
                    // typed text. A nonzero codigo afterwards means the user picked an account,
                    // whose description is then in pesquisa.
                    if (cont != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeConta.Text;
                        PesquisaContaBancaria pesquisa = new PesquisaContaBancaria();
                        pesquisa.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            this.txbNomeConta.Text = parametros.pesquisa;
                            txbCodConta.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            // Closing the dialog without a choice leaves the typed text and the
                            // previous code unchanged and puts focus back on the name box.
                            txbNomeConta.Focus();
                        }
                    }
                    else
                    {
                        this.txbNomeConta.Text = salvaDescricao;
                        txbCodConta.Text = salvaCodigo.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Errors from the description search or the connection calls are shown with their
                // own message.
                MessageBox.Show(ex.Message, "Erro",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Works with KeyPreview, set in the designer, so these keys reach the form before the
        /// focused control sees them.
        /// </summary>
        private void RelExtratoBancario_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Enter acts as Tab and Shift+Enter as Shift+Tab, so the user can walk through the
                // fields with Enter.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Return character as handled, so it doesn't reach the focused control after
        /// KeyDown has already turned Enter into a Tab.
        /// </summary>
        private void RelExtratoBancario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: an account must have been
        /// resolved, both dates must parse, and the start may not be after the end. Equal dates are
        /// allowed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if(txbCodConta.Text == "")
            {
                MessageBox.Show("Conta não pode ficar em branco");
                txbNomeConta.Focus();
                return;
            }

            DateTime inicio;
            DateTime fim;
            // Parsing uses the current culture, the same one ToShortDateString used when
            // RelExtratoBancario_Load filled in the defaults.
            if (!DateTime.TryParse(dateInicio.Text, out inicio) || !DateTime.TryParse(dateFim.Text, out fim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (DateTime.Compare(inicio, fim) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso",
               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                this.gerarRelatorioPDF();
            }
        }

        /// <summary>
        /// Builds the statement PDF at a fixed path under C:\ObvaNo and then starts it. The stream
        /// is declared outside the try, so the finally block can close it even when writing fails
        /// midway.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream stream = null;
            try
            {
                #region ConfigurandoDocumentos
                //Quantidade de paginas devem começar em 1
                int quantidadePaginas = 1;
                int qtdItens = 1;
                // Page count for EventosDePagina: the first page is taken to hold 49 items and
                // each later page 29. For example, 100 items would give 1 + ceil(51 / 29) = 3
                // pages.
                if (qtdItens > 49) quantidadePaginas += (int)Math.Ceiling((qtdItens - 49) / 29f);
                float pixel = 2.8571427f;
                Document pdfDoc = new Document(PageSize.A4, 8 * pixel, 8 * pixel, 8 * pixel, 8 * pixel);
                //Escrevendo o pdf e dando um nome para o mesmo
                var nomeArquivo = "ExtratoBancario.pdf";
                // FileMode.Create overwrites the previous statement. If that file is still open in
                // a viewer, this line throws and the catch reports it.
                stream = new FileStream(@"C:\ObvaNo\" + nomeArquivo, FileMode.Create);
                var pdfWriter = PdfWriter.GetInstance(pdfDoc, stream);
                // The page event is attached before Open, so it applies to every page of the
                // document.
                pdfWriter.PageEvent = new EventosDePagina(quantidadePaginas);
                pdfDoc.Open();
                //Texto
                iTextSharp.text.Font fonteTitulo = new iTextSharp.text.Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                var nome = new Paragraph("Extrato Bancário", fonteTitulo);
                nome.Alignment = Element.ALIGN_LEFT;
                nome.SpacingAfter = 1;
                pdfDoc.Add(nome);
                iTextSharp.text.Font fonteCabecalho = new iTextSharp.text.Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // The header lines combine the company name from parametros, the resolved account
                // code and name, and the date text exactly as typed.
                var referencia = new Paragraph("Empresa: " + parametros.empresa + "\nBanco: " + txbCodConta.Text + "-" + txbNomeConta.Text + " \nPeríodo de  " + dateInicio.Text + " até " + dateFim.Text, fonteCabecalho);
                referencia.Alignment = Element.ALIGN_LEFT;
                referencia.SpacingAfter = 4;
                pdfDoc.Add(referencia);

                #endregion

                // consulta sql Movimentação bancária para montar o relatório

                String data = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                // Both ends of the range are sent as year-month-day text, not in the display
                // format.
                String data2 = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                // A one-column placeholder. When the query returns nothing, it stays empty, so the
                // PDF holds only the title and the header paragraph.
                PdfPTable tabela = new PdfPTable(1);

                conn.desconectar();
                // Lists only compensated, non-reversed movements of the chosen account, ordered by
                // compensation date. Style 103 turns the date into day/month/year text for the
                // Data column.
                string query = "select Historico, TipoCreditoDebito, ValorMovimento, convert(varchar, DataCompensacao, 103) as DataCompensacao, SaldoAntComp from MovimentacaoBancaria where CodConta = @codConta and Estornado = 'N' and Compensado = 'S' and DataCompensacao between @dataInicio and @dataFim order by MovimentacaoBancaria.DataCompensacao";
                SqlCommand comando = new SqlCommand(query, conn.conectar());
                comando.Parameters.AddWithValue("@codConta", txbCodConta.Text);
                comando.Parameters.AddWithValue("@dataInicio", data);
                comando.Parameters.AddWithValue("@dataFim", data2);
                conn.conectar();
                SqlDataReader registros = comando.ExecuteReader();

                if (registros.HasRows)
                {
                    tabela = new PdfPTable(7);
                    // Relative widths: Histórico gets 2.5 parts, Tipo 0.3 and each of the other
                    // five columns 1, out of 7.8 in total.
                    float[] larguraColunas = new float[] { 2.5f, .3f, 1, 1, 1, 1, 1 };
                    tabela.SetWidths(larguraColunas);
                    tabela.DefaultCell.BorderWidth = 0;
                    tabela.WidthPercentage = 100;

                    // Header cells are bold. They must stay in the same order as the cells written
                    // by insereLinha.
                    CriarCelulaTexto(tabela, "Histórico", Element.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Tipo", Element.ALIGN_LEFT, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "SaldoAnterior", Element.ALIGN_LEFT, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Crédito", Element.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Débito", Element.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Saldo Atual", Element.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Data", Element.ALIGN_CENTER, true, false, 8, 15);
                }

                // saldoAnt carries each row's closing balance into the next row. contLinha marks
                // whether the first row has been seen.
                int contLinha = 0;
                decimal saldoAnt = 0;
                DateTime diaAnterior = DateTime.Parse(dateInicio.Text);
                // The opening balance is the reconciled balance up to the day before the start
                // date: a range starting on the 10th asks for the balance as of the 9th.
                diaAnterior = diaAnterior.Date.AddDays(-1);
                String anterior = diaAnterior.ToString("yyy-MM-dd");

                while (registros.Read())
                {
                    decimal credito = 0;
                    decimal debito = 0;
                    decimal saldo = 0;

                    // Fetched only on the first row, so an empty result never calls
                    // SaldoConciliadoDecimal.
                    if (contLinha == 0) saldoAnt = movimentacao.SaldoConciliadoDecimal(int.Parse(txbCodConta.Text), anterior);

                    // Example: an opening balance of 1000.00 followed by a C of 200.00 gives
                    // 1200.00, then a D of 50.00 gives 1150.00. N2 prints these with the current
                    // culture's separators. Any type other than C or D leaves credito, debito and
                    // saldo at 0.
                    if (registros["TipoCreditoDebito"].ToString() == "C")
                    {
                        credito = decimal.Parse(registros["ValorMovimento"].ToString());
                        debito = 0;
                        saldo = saldoAnt + credito;
                    }
                    else if (registros["TipoCreditoDebito"].ToString() == "D")
                    {
                        credito = 0;
                        debito = decimal.Parse(registros["ValorMovimento"].ToString());
                        saldo = saldoAnt - debito;
                    }

                    // The arguments must follow the order of the seven header cells written above.
                    insereLinha(tabela, registros["Historico"].ToString(), registros["TipoCreditoDebito"].ToString(), saldoAnt.ToString("N2"), credito.ToString("N2"), debito.ToString("N2"), saldo.ToString("N2"), registros["DataCompensacao"].ToString());

                    saldoAnt = saldo;

                    contLinha++;
                }
                // The whole table is built in memory and added to the document once, after the
                // reader is finished.
                conn.desconectar();

                pdfDoc.Add(tabela);
                // Closing the document before the existence check and launch means the PDF is
                // fully written when it is opened.
                pdfDoc.Close();
                stream.Close();

                if (File.Exists(@"C:\ObvaNo\" + nomeArquivo))
                {
                    // Starts the generated file, so the statement is shown to the user right after
                    // it is written.
                    ProcessStartInfo processStart = new ProcessStartInfo();
                    processStart.Arguments = @"/c start C:\ObvaNo\" + nomeArquivo;
                    processStart.FileName = @"C:\ObvaNo\" + nomeArquivo;
                    processStart.CreateNoWindow = true;
                    Process.Start(processStart);
                }
            }
            catch
            {
                // Any failure in building the report ends up here, not only a locked file, and the
                // message always suggests closing an open PDF.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Writes one statement row as seven cells in header order. The table moves to a new row
        /// after the seventh cell.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string historico, string tipo, string saldoAnterior, string credito, string debito, string saldoAtual, string data)
        {
            CriarCelulaTexto(tabela, historico, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, tipo, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, saldoAnterior, Element.ALIGN_LEFT, false, false, 8, 15);
            CriarCelulaTexto(tabela, credito, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, debito, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, saldoAtual, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, data, Element.ALIGN_CENTER, false, false, 8, 15);
        }

        /// <summary>
        /// Adds one styled cell. negrito and italico choose the font style, and setting both gives
        /// bold italic.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = PdfPCell.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estilo = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                estilo = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilo = iTextSharp.text.Font.ITALIC;
            }
            var fonte = new iTextSharp.text.Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);
            BaseColor corDeFundo = BaseColor.White;
            // Rows counts rows already completed, so all seven cells of the row being filled share
            // a color. The header row (0) is white, the first data row gray, and the colors
            // alternate from there.
            if (tabela.Rows.Count % 2 == 1)
                corDeFundo = new BaseColor(242, 242, 242);
            var celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Border 0 followed by BorderWidthBottom 1 leaves only a rule under each cell.
            celula.Border = 0;
            celula.BorderWidthBottom = 1;
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corDeFundo;
            tabela.AddCell(celula);
        }

        /// <summary>
        /// Builds the same statement rows as gerarRelatorioPDF into a DataTable of formatted
        /// strings, using the same opening-balance and C/D running-balance rules. When nothing
        /// matches, it shows a message and returns the table with its columns but no rows.
        /// </summary>
        private DataTable GerarDadosRelatorio(string dataInicio, string dataFim)
        {
            DataTable movimentos = new DataTable();
            movimentos.Columns.Add("histrorico");
            movimentos.Columns.Add("tipo");
            movimentos.Columns.Add("saldoAnterior");
            movimentos.Columns.Add("credito");
            movimentos.Columns.Add("debito");
            movimentos.Columns.Add("saldoAtual");
            movimentos.Columns.Add("data");

            String data = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            String data2 = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            DateTime diaAnterior = DateTime.Parse(dateInicio.Text);
            diaAnterior = diaAnterior.Date.AddDays(-1);
            String anterior = diaAnterior.ToString("yyy-MM-dd");

            conn.desconectar();
            string query = "select Historico, TipoCreditoDebito, ValorMovimento, convert(varchar, DataCompensacao, 103) as DataCompensacao, SaldoAntComp from MovimentacaoBancaria where CodConta = @codConta and Estornado = 'N' and Compensado = 'S' and DataCompensacao between @dataInicio and @dataFim order by MovimentacaoBancaria.DataCompensacao";
            SqlCommand comando = new SqlCommand(query, conn.conectar());
            comando.Parameters.AddWithValue("@codConta", txbCodConta.Text);
            comando.Parameters.AddWithValue("@dataInicio", data);
            comando.Parameters.AddWithValue("@dataFim", data2);
            conn.conectar();
            SqlDataReader registros = comando.ExecuteReader();

            if (registros.HasRows)
            {
                int cont = 0;
                decimal saldoAnt = 0;

                while (registros.Read())
                {
                    decimal credito = 0;
                    decimal debito = 0;
                    decimal saldo = 0;

                    // Same opening balance as the PDF path: the reconciled balance as of the day
                    // before the start date, fetched once on the first row.
                    if (cont == 0) saldoAnt = movimentacao.SaldoConciliadoDecimal(int.Parse(txbCodConta.Text), anterior);

                    if (registros["TipoCreditoDebito"].ToString() == "C")
                    {
                        credito = decimal.Parse(registros["ValorMovimento"].ToString());
                        debito = 0;
                        saldo = saldoAnt + credito;
                    }
                    else if (registros["TipoCreditoDebito"].ToString() == "D")
                    {
                        credito = 0;
                        debito = decimal.Parse(registros["ValorMovimento"].ToString());
                        saldo = saldoAnt - debito;
                    }

                    // Values are placed by column position, so this order must follow the
                    // Columns.Add calls above.
                    movimentos.Rows.Add(registros["Historico"].ToString(), registros["TipoCreditoDebito"].ToString(), saldoAnt.ToString("N2"), credito.ToString("N2"), debito.ToString("N2"), saldo.ToString("N2"), registros["DataCompensacao"].ToString());
                    saldoAnt = saldo;
                    cont++;
                }
            }
            else
            {
                MessageBox.Show("Nenhuma informação foi encontrada!");
            }

            conn.desconectar();
            return movimentos;
        }


    }
}
