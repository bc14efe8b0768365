/*
 * Lists the closed service orders of one technician within a closing-date range, works out a
 * commission for each line, sums the results, and can export them to a PDF. The technician is
 * chosen when the name box loses focus: text that starts with a digit is looked up as a code, and
 * anything else as part of a name. A name that does not match exactly one technician opens a
 * search dialog. The chosen technician fills the disabled code box, which the search requires. The
 * PDF export reads both grids back, so it shows the last search rather than running a new query.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.IO;
using System.Diagnostics;
using Font = iTextSharp.text.Font;

namespace Principal.Relatorios
{
    public partial class RelOSTecnico : Form
    {
        /// <summary>
        /// Shared connection helper, used by the search and by both technician lookups; each query
        /// builds its own SqlCommand on the connection that conectar() returns.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Gets a connection assigned in Load, but none of the queries in this form run through it.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        public RelOSTecnico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form opens: it connects, sets both ends of the closing period to
        /// today's date, and starts the commission at 0 so a search done straight away gives zero
        /// commissions.
        /// </summary>
        private void RelOSTecnico_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();

            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();

            txbComissao.Text = "0";

        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control does. Escape closes
        /// the form, Enter moves to the next field, and Shift+Enter moves to the previous one.
        /// </summary>
        private void RelOSTecnico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Sends "{TAB}" for Enter and "+{TAB}" for Shift+Enter, so focus moves the same
                // way the Tab keys would move it.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }


        }

        /// <summary>
        /// Marks the Enter character as handled so the focused control does not also process it
        /// after KeyDown has already turned it into a Tab.
        /// </summary>
        private void RelOSTecnico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Checks run in order: both dates must parse, the start must not come after the end, and a
        /// technician code must be set. The search runs only if all three pass, so buscaOS can
        /// parse the dates without checking them again.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {

            DateTime valor1;
            DateTime valor2;
            if (!DateTime.TryParse(dateInicio.Text, out valor1) || !DateTime.TryParse(dateFim.Text, out valor2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (DateTime.Compare(valor1, valor2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else if(txbCodVendedor.Text == "")
            {
                // The code box cannot be edited; it is filled only by txbNomeVendedor_Leave, so
                // the user is sent back to the name box.
                MessageBox.Show("Técnico não pode ficar vazio!");
                txbNomeVendedor.Focus();
            }
            else
                buscaOS();

        }

        /// <summary>
        /// Rebuilds both grids from scratch. Each order line becomes one row of seven cells, in the
        /// grid's column order. The single row in dgvTotais puts the sums under the Total and
        /// Comissão columns.
        /// </summary>
        void buscaOS()

        {
            // The grid is filled with Rows.Add, so any DataSource is cleared first and the old
            // rows are removed before a new search.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();

            dgvTotais.Rows.Clear();

            // The dates are sent as text parameters in year-month-day order.
            string dIni = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string dFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            conn.desconectar();
            // Keeps only orders with status 'F', served by the chosen technician, for the current
            // company, and closed within the period. Total is the line price minus its discount,
            // and a null discount counts as 0. Both dates come back as dd/mm/yyyy text, ready to
            // display.
            string query = "select c.Codigo, CodCliente, NomeCliente, s.CodServico, s.NomeServico, s.PrecoTotal - isnull(s.DescontoTotal,0) as Total, CONVERT(varchar, DataMovimento, 103) as DataMovimento, CONVERT(varchar, DataFechamento, 103) as DataFechamento from OrdemServicoC c " +
                " inner join OrdemServicoS s on s.CodOrdemServicoC = c.Codigo" +
               " where Status = 'F' and s.CodVendedor = @codVendedor and DataFechamento between @dIni and @dFim and c.CodEmp = @codEmp";

            SqlCommand comandoOS = new SqlCommand(query, conn.conectar());
            comandoOS.Parameters.AddWithValue("@codVendedor", txbCodVendedor.Text);
            comandoOS.Parameters.AddWithValue("@dIni", dIni);
            comandoOS.Parameters.AddWithValue("@dFim", dFim);
            comandoOS.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader reader = comandoOS.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // Total is parsed from its text form. The commission then comes from the box's
                    // current value, so changing the percentage needs a new search.
                    decimal valorTotal = decimal.Parse(reader["Total"].ToString());
                    
                    // The percentage is read for every row; a text that is no number counts as 0.
                    // Example: a Total of 250.00 at 10 gives a commission of 25.00.
                    decimal percentualComissao;
                    decimal.TryParse(txbComissao.Text, out percentualComissao);
                    decimal valorComissao = 0;
                    if (percentualComissao != 0)
                        valorComissao = valorTotal * percentualComissao / 100;

                    // Total and commission are stored as N2 strings. The sums below read these
                    // strings back instead of using the decimal values.
                    dgvVendas.Rows.Add(Convert.ToInt32(reader["Codigo"]), reader["CodCliente"].ToString() + "-" + reader["NomeCliente"].ToString(), reader["CodServico"].ToString() + "-" + reader["NomeServico"].ToString(), valorTotal.ToString("N2"), reader["DataMovimento"].ToString(), reader["DataFechamento"].ToString(),
                         valorComissao.ToString("N2"));
                    dgvVendas.ClearSelection();
                }
            }

            // Adds up the text in columns 3 and 6 of every row. An empty cell falls back to 0.
            // Example: rows of 100.00 and 250.00 give 350.00.
            string somavenda = dgvVendas.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");
            string somacomissao = dgvVendas.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");

            // Empty strings go in the other five cells so the two sums line up under the matching
            // columns of dgvVendas.
            dgvTotais.Rows.Add("", "", "", somavenda, "", "", somacomissao);

            dgvTotais.ClearSelection();

            conn.desconectar();
        }

        /// <summary>
        /// Writes the grids as they stand to a PDF with a title, a filter summary, a seven-column
        /// table and a totals row, then opens the file.
        /// </summary>
        void gerarRelatorioPDF()
        {
            if (dgvVendas.RowCount < 1)
            {
                MessageBox.Show("Não é possível gerar PDF sem dados!");
                dateInicio.Focus();
            }
            else
            {
                // The page count is passed to the page event handler. One page covers 49 lines,
                // and each further 29 lines add a page; for example, 100 lines give 1 + ceil(51 /
                // 29) = 3. With qtdLinhasPag at 1 the count stays at 1.
                int numPaginas = 1;

                int qtdLinhasPag = 1;
                if (qtdLinhasPag > 49)
                    numPaginas = numPaginas + (int)Math.Ceiling((qtdLinhasPag - 49) / 29.0f);

                // This works out to about 2.857, so each margin is 8 × 2.857 ≈ 22.86 points.
                float marginCm = 0.3f / 0.105f;

                Document doc = new Document(iTextSharp.text.PageSize.A4, 8 * marginCm, 8 * marginCm, 8 * marginCm, 8 * marginCm);

                string pathPdf = "PagarCentroCustos.pdf";
                // FileMode.Create overwrites a PDF left by an earlier export at the same path.
                FileStream file = new FileStream(@"C:\ObvaNo\" + pathPdf, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, file);
                writer.PageEvent = new EventosDePagina(numPaginas);

                doc.Open();

                Font fonteTitulo = new Font(fonteBase, 17f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph paragraphTitulo = new Paragraph("Ordem de Serviço por Técnico", fonteTitulo);
                paragraphTitulo.Alignment = Element.ALIGN_LEFT;
                paragraphTitulo.SpacingAfter = 1;
                doc.Add(paragraphTitulo);

                Font fontFiltro = new Font(fonteBase, 9f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph paragraphFiltro = new Paragraph("Empresa: " + parametros.empresa + "\n" +
                    "Período de " + dateInicio.Text + " até " + dateFim.Text + "\n" +
                    "Técnico: " + txbCodVendedor.Text + "-" + txbNomeVendedor.Text,
                    fontFiltro);
                paragraphFiltro.Alignment = Element.ALIGN_LEFT;
                paragraphFiltro.SpacingAfter = 4;
                doc.Add(paragraphFiltro);

                // Seven columns, matching the grid. The relative widths make Cliente and Serviço
                // twice as wide as the date and value columns.
                PdfPTable tabela = new PdfPTable(7);
                float[] widths = new float[] { 0.6f, 2f, 2f, 1f, 1f, 1f, 1f };
                tabela.SetWidths(widths);
                tabela.DefaultCell.BorderWidth = 0f;
                tabela.WidthPercentage = 100;

                // Header cells are bold. Every seventh cell added closes a table row, which is why
                // each grid row below adds exactly seven cells.
                CriarCelulaTexto(tabela, "OS", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
                CriarCelulaTexto(tabela, "Cliente", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
                CriarCelulaTexto(tabela, "Servico", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
                CriarCelulaTexto(tabela, "Total", PdfPCell.ALIGN_LEFT, true, false, 8, 25);

                CriarCelulaTexto(tabela, "Abertura", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
                CriarCelulaTexto(tabela, "Fechamento", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
                CriarCelulaTexto(tabela, "Comissão" , PdfPCell.ALIGN_LEFT, true, false, 8, 25);



                for (int i = 0; i < dgvVendas.RowCount; i++)
                {


                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[0].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[1].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[2].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[3].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[4].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[5].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);

                    CriarCelulaTexto(tabela, dgvVendas.Rows[i].Cells[6].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                     
                }

                // Copies the single totals row, including its empty cells, so the sums fall under
                // Total and Comissão.
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[0].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[1].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[2].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[3].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[4].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[5].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);
                CriarCelulaTexto(tabela, dgvTotais.Rows[0].Cells[6].Value.ToString(), PdfPCell.ALIGN_LEFT, false, false, 8, 25);

                doc.Add(tabela);
                // The document is closed before the file stream so iText finishes writing the PDF
                // before the stream is released.
                doc.Close();
                file.Close();

                var caminhoArq = Path.Combine(@"C:\ObvaNo\" + pathPdf, pathPdf);
                if (File.Exists(@"C:\ObvaNo\" + pathPdf))
                {
                    // Starts a process with the finished PDF's path as FileName, only if the file
                    // exists.
                    Process.Start(new ProcessStartInfo
                    {
                        Arguments = "/c start " + @"C:\ObvaNo\" + pathPdf,
                        FileName = @"C:\ObvaNo\" + pathPdf,
                        CreateNoWindow = true
                    });
                }
            }
        }

        /// <summary>
        /// One Helvetica font with the CP1252 encoding is shared by every cell; it is not embedded.
        /// CP1252 covers the accented Portuguese letters in the headers, such as ç and ã.
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
        /// <summary>
        /// Picks the font style from the two flags: both flags give bold italic, and either one
        /// alone gives that style. It then adds one borderless cell with a 1-point bottom rule and
        /// a fixed height.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = PdfPCell.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 25)
        {
            int estilofonte = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estilofonte = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                estilofonte = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilofonte = iTextSharp.text.Font.ITALIC;
            }

            //estilo da fonte
            Font fonte = new Font(fonteBase, tamanhoFonte, estilofonte, BaseColor.Black);

            //cor da linha a ser usada em relatorios grandes
            BaseColor corDaCelula = BaseColor.White;
            // Rows.Count counts only completed rows, so the cell shades by the row it is filling.
            // Row 0, the header, is white; row 1, the first data row, is light gray; and the
            // colors alternate from there.
            if (tabela.Rows.Count % 2 == 1) corDaCelula = new BaseColor(0.95f, 0.95f, 0.95f);

            // criação da célula
            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            celula.Border = 0;
            celula.BorderWidthBottom = 1f;
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corDaCelula;

            tabela.AddCell(celula);
        }


        /// <summary>
        /// Turns the name box text into a technician code and name. Clearing the text clears the
        /// code, so the search will refuse to run.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeVendedor.Text == "")
                {
                    txbCodVendedor.Text = "";

                }
                else
                {

                    // Text that starts with a digit is treated as a code and looked up exactly
                    // among active technicians; for example, "12" finds technician 12 only.
                    if (char.IsDigit(txbNomeVendedor.Text[0]))
                    { 

                        try
                        {
                            conn.desconectar();
                            string query = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @codigo";


                            SqlCommand comandoVendedor = new SqlCommand(query, conn.conectar());
                            comandoVendedor.Parameters.AddWithValue("@codigo", txbNomeVendedor.Text);
                            conn.conectar();

                            using (IDataReader dataReader = comandoVendedor.ExecuteReader())
                            {

                                // If no row is found, reading index 0 throws. The catch below then
                                // clears both boxes and reports that the record was not found.
                                dataReader.Read();

                                txbCodVendedor.Text = dataReader[0].ToString();
                                txbNomeVendedor.Text = dataReader[1].ToString();
                            }


                        }
                        catch (Exception)
                        {

                            txbNomeVendedor.Focus();
                            txbCodVendedor.Text = "";
                            txbNomeVendedor.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            txbNomeVendedor.Focus();

                        }

                    }
                    else
                    {
                        conn.desconectar();
                        // Anything else is matched anywhere in the name of active technicians; for
                        // example, "SIL" matches every active name that contains SIL.
                        string query = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like @nome ";
                        SqlCommand comandoVendedor = new SqlCommand(query, conn.conectar());
                        comandoVendedor.Parameters.AddWithValue("@nome", "%" + txbNomeVendedor.Text + "%");
                        conn.conectar();

                        SqlDataReader reader = comandoVendedor.ExecuteReader();
                        if (!reader.HasRows)

                        {
                            {
                                MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                txbCodVendedor.Text = "";
                                txbNomeVendedor.Text = "";
                                conn.desconectar();
                                txbNomeVendedor.Focus();
                                return;
                            }

                        }

                        int cont = 0;
                        int cod = 0;
                        string nome = "";

                        // Reads every match, keeping the last one and counting them. The count
                        // decides whether the choice can be made without asking.
                        while (reader.Read())
                        {
                            cod = Convert.ToInt32(reader[0].ToString());
                            nome = reader[1].ToString();
                            cont = cont + 1;
                        }

                        // More than one match opens PesquisaVendedor. The code is reset to 0
                        // beforehand, so a nonzero value afterwards means the user picked someone.
                        // The dialog passes the chosen name back in parametros.pesquisa.
                        if (cont != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeVendedor.Text;
                            PesquisaVendedor frm = new PesquisaVendedor();
                            frm.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeVendedor.Text = parametros.pesquisa;
                                txbCodVendedor.Text = parametros.codigo.ToString();

                            }
                            else
                            {
                                txbNomeVendedor.Focus();
                            }
                        }
                        else
                        {
                            // Exactly one match fills both boxes directly.
                            txbNomeVendedor.Text = nome;
                            txbCodVendedor.Text = cod.ToString();

                        }

                    }

                }

                conn.desconectar();


            }
            catch (Exception Ex)
            {

                // Any other failure during the lookup, such as a connection error, is shown as a
                // message instead of being thrown.
                MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGerarPDF_Click(object sender, EventArgs e)
        {
            gerarRelatorioPDF();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txbComissao_TextChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Puts 0 back when the commission box is left empty, so the next search computes a zero
        /// commission instead of reading an empty value.
        /// </summary>
        private void txbComissao_Leave(object sender, EventArgs e)
        {
            if (txbComissao.Text == "")
                txbComissao.Text = "0";
        }
    }
}
