/*
 * Resolves a supplier filter, checks a date range and writes one of two PDF reports of goods
 * receipts for the current company, then opens the file. Leaving the supplier box looks the text
 * up in Fornecedor, by code when it starts with a digit and otherwise by partial name, and stores
 * the resolved code in txbCodFornecedor, which both reports later read as their optional filter.
 * The detailed report lists receipts from EntradaC and then runs one item query per receipt
 * against EntradaD, printing a table per receipt with a subtotal and, after the last receipt, a
 * grand total. The summary report uses a single query with one row per receipt and a closing
 * total. All queries go through the shared conn object, and every table cell is built by
 * CriarCelulaTexto, which shades alternate rows.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Relatorios
{
    public partial class RelEntradaMercadoria : Form
    {
        public RelEntradaMercadoria()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One connection helper serves every query in the form. Each query calls desconectar
        /// first, passes the result of conectar to the SqlCommand as its connection, and calls
        /// conectar again before executing.
        /// </summary>
        Conexao conn = new Conexao();//instanciando classe de conexão

        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Both dates start as today, so the default range covers a single day. The sort text set
        /// here is neither "Fornecedor" nor "Valor", so until the user picks an item, neither
        /// report adds an ORDER BY.
        /// </summary>
        private void RelEntradaMercadoria_Load(object sender, EventArgs e)
        {
            dateInicio.Text = DateTime.Now.ToShortDateString();

            dateFim.Text = DateTime.Now.ToShortDateString();

            cmbOrdenar.Text = "Cliente";
        }

        /// <summary>
        /// Turns whatever the user typed into a supplier code and name, or clears both. The code
        /// box is what the reports test: an empty code means no supplier filter.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, which removes the supplier filter from
                // the next report.
                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                }
                else
                {

                    // Only the first character chooses the search: "12" is looked up as a code,
                    // while "A12" is matched by name.
                    if (Char.IsDigit(txbFornecedor.Text[0]))
                    {
                        try
                        {
                            //BUSCAR POR CODIGO
                            conn.desconectar();
                            // Only suppliers with Inativo = 'N' can be found, by code or by name.
                            string sql_n = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @codigo";
                            SqlCommand cmd_n = new SqlCommand(sql_n, conn.conectar());
                            cmd_n.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                            conn.conectar();
                            using (IDataReader dr = cmd_n.ExecuteReader())
                            {
                                // When no row matches, Read returns false and reading dr[0]
                                // throws, so the catch below is the path that reports a code that
                                // was not found.
                                dr.Read();
                                txbCodFornecedor.Text = dr[0].ToString();
                                txbFornecedor.Text = dr[1].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            // Both boxes are emptied, so a code that was not found leaves no
                            // filter behind.
                            txbFornecedor.Focus();
                            txbCodFornecedor.Text = "";
                            txbFornecedor.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // LIKE with % on both sides matches the text anywhere in the name, so
                        // typing "SIL" finds every supplier whose name contains it.
                        string sql_n = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like @nome";
                        SqlCommand cmd_n = new SqlCommand(sql_n, conn.conectar());
                        cmd_n.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                        conn.conectar();
                        SqlDataReader dr = cmd_n.ExecuteReader();
                        // An empty result clears both boxes and returns focus, so no stale code
                        // stays as the filter.
                        if (dr.HasRows == false)//se nao existir registros
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Text = "";
                            txbCodFornecedor.Text = "";
                            conn.desconectar();
                            txbFornecedor.Focus();

                        }
                        else
                        {
                            int contar = 0;
                            int codigo = 0;
                            string nome = "";

                            // Reads every match, keeping the last code and name and counting the
                            // rows. The kept values are used only when the count is exactly one.
                            while (dr.Read())
                            {
                                codigo = Convert.ToInt32(dr[0].ToString());
                                nome = dr[1].ToString();
                                contar = contar + 1;
                            }
                            // With zero or several matches, a picker dialog opens with the typed
                            // text as its search. For example, three suppliers containing "SILVA"
                            // open the dialog seeded with "SILVA".
                            if (contar != 1)
                            {
                                conn.desconectar();
                                // The code is reset to 0 before the dialog opens, so a value left
                                // over from an earlier pick is not read back as a new choice.
                                parametros.codigo = 0;
                                parametros.pesquisa = txbFornecedor.Text;
                                PesquisaFornecedor pesquisa = new PesquisaFornecedor();
                                pesquisa.ShowDialog();
                                // After the dialog closes, a nonzero parametros.codigo counts as a
                                // choice, and its code and name are copied into the two boxes.
                                // Zero leaves the boxes as they were and returns focus.
                                if (parametros.codigo != 0)
                                {
                                    txbFornecedor.Text = parametros.pesquisa;
                                    txbCodFornecedor.Text = parametros.codigo.ToString();
                                }
                                else
                                    txbFornecedor.Focus();
                            }
                            else
                            {
                                // A single match fills both boxes directly, without the dialog.
                                txbFornecedor.Text = nome;
                                txbCodFornecedor.Text = codigo.ToString();
                            }
                        }
                    }
                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                // Errors on the name path have no inner catch, such as a code value
                // Convert.ToInt32 cannot read, so they end here and show the exception text.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Validates both dates before any file or query work, then picks the report style from the
        /// "Resumido por Fornecedor" box.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime inicio;
            DateTime fim;
            // Either text failing to parse stops here, so the report methods can call
            // DateTime.Parse on the same texts without failing.
            if (!DateTime.TryParse(dateInicio.Text, out inicio) || !DateTime.TryParse(dateFim.Text, out fim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Compare is positive only when the start is later than the end. Equal dates return 0
            // and go on to a one-day report.
            if (DateTime.Compare(inicio, fim) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (chkResumidoFornecedor.Checked)
            {
                gerarRelatorioPDFResumido();
                return;
            }

            gerarRelatorioPDF();

        }

        /// <summary>
        /// Builds the detailed report. Step one lists the receipts in range, and step two queries
        /// each receipt's items and writes its table. Totals build up per receipt and across the
        /// whole document.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream file = null;
            try
            {
                // With quantidadeItens fixed at 1, the condition below is false, so totalPaginas
                // stays 1 when it is handed to the page event handler.
                int totalPaginas = 1;
                int quantidadeItens = 1;

                if (quantidadeItens > 49)
                    totalPaginas = totalPaginas + (int)Math.Ceiling((quantidadeItens - 49) / 29f);

                // 8 * cm comes to about 22.86 points on each of the four A4 margins.
                float cm = 72 / 25.2f;
                Document pdfDoc = new Document(PageSize.A4, 8 * cm, 8 * cm, 8 * cm, 8 * cm);
                string relatorio = "RelEntradaMercadoria.pdf";
                // FileMode.Create overwrites the last report. Both report styles write this same
                // file, so each run replaces the previous one. If another program holds the file
                // open, opening fails and the catch below shows its message.
                file = new FileStream("C:\\ObvaNo\\" + relatorio, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, file);
                writer.PageEvent = new EventosDePagina(totalPaginas);
                pdfDoc.Open();
                Font fontTitulo = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph titulo = new Paragraph("Entrada de Mercadoria por Período", fontTitulo);
                titulo.Alignment = Element.ALIGN_LEFT;
                titulo.SpacingAfter = 1f;
                pdfDoc.Add(titulo);
                Font font9 = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // The header shows the company name from parametros and the date texts exactly as
                // typed.
                Paragraph paragrafoFiltro = new Paragraph("Empresa: " + parametros.empresa + "\nPeríodo de " + dateInicio.Text + " até " + dateFim.Text, font9);
                paragrafoFiltro.Alignment = Element.ALIGN_LEFT;
                paragrafoFiltro.SpacingAfter = 4f;
                pdfDoc.Add(paragrafoFiltro);

                List<Fornecedores> fornecedores = new List<Fornecedores>();

                // The date bounds are sent as year-month-day strings, not as the typed text, so
                // the query parameters do not depend on the display format.
                string dataIni = (DateTime.Parse(dateInicio.Text)).ToString("yyy-MM-dd");
                string dataFim = (DateTime.Parse(dateFim.Text)).ToString("yyy-MM-dd");
                string filtroFornecedor = "";
                // The supplier clause is added only when a code was resolved on Leave. The
                // matching parameter is added in every case, and the SQL simply does not reference
                // it when the clause is absent.
                if (txbCodFornecedor.Text != "")
                {
                    filtroFornecedor = " and CodFornecedor = @codFornecedor";
                }

                string ordem = "";
                if (chkDecrescente.Checked)
                    ordem = " desc ";

                string order = "";
                // This report sorts only by supplier name. "Valor" and any other text leave the
                // row order to the database.
                if (cmbOrdenar.Text == "Fornecedor")
                    order = " order by NomeFornecedor " + ordem;

                conn.desconectar();
                // Grouping by receipt code, supplier code and name returns each receipt once, and
                // each one gets its own item query below.
                string sqlfornecedores = "select Codigo, CodFornecedor, NomeFornecedor from EntradaC where CodEmp = @codEmp "
                                       + filtroFornecedor + " and DataEntrada between @dataIni and @dataFim group by Codigo, CodFornecedor, NomeFornecedor " + order;


                SqlCommand cmdfornecedor = new SqlCommand(sqlfornecedores, conn.conectar());
                // The company code comes from the shared parametros and limits both this query and
                // the item queries to one company.
                cmdfornecedor.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                cmdfornecedor.Parameters.AddWithValue("@codFornecedor", txbCodFornecedor.Text);
                cmdfornecedor.Parameters.AddWithValue("@dataIni", dataIni);
                cmdfornecedor.Parameters.AddWithValue("@dataFim", dataFim);
                conn.conectar();
                SqlDataReader drfornecedores = cmdfornecedor.ExecuteReader();
                while (drfornecedores.Read())
                {
                    Fornecedores fornecedor = new Fornecedores();
                    fornecedor.codigoFornecedor = drfornecedores["CodFornecedor"].ToString();
                    fornecedor.nomeFornecedor = drfornecedores["NomeFornecedor"].ToString();
                    fornecedor.codigoEntrada = drfornecedores["Codigo"].ToString();


                    fornecedores.Add(fornecedor);
                }

                conn.desconectar();

                // Grand totals build up across every receipt and are printed once, after the last
                // receipt's subtotal.
                decimal totalQntdGeralDoc = 0;
                decimal totalCustoGeralDoc = 0;
                decimal custoTotalGeralDoc = 0;

                // With no receipts in range, the PDF holds only the title and the filter
                // paragraph.
                if (fornecedores.Count > 0)
                {
                    // This one-column table is never added to the document. Adding requires
                    // temfornecedor, which is set only where novaTabelaItens has just replaced the
                    // table.
                    PdfPTable tabelafornecedores = new PdfPTable(1);

                    for (int i = 0; i < fornecedores.Count; i++)
                    {
                        // Subtotals restart for each receipt.
                        decimal totalQntdFornecedor = 0;
                        decimal totalCustoFornecedor = 0;
                        decimal custoTotalFornecedor = 0;

                        conn.desconectar();
                        // isnull turns a missing CustoTotal into 0. A DB null would otherwise
                        // become an empty string, and decimal.Parse would throw on it below.
                        string sqlProdutos = "select CodProduto, NomeProduto, Quantidade, PrecoCusto, isnull(CustoTotal,0) CustoTotal from EntradaD d inner join EntradaC c " +
                                                " on c.Codigo = d.CodigoEntradaC where c.CodEmp = @codEmp and c.CodFornecedor = @codFornecedor and c.Codigo = @codigoEntrada " +
                                                " and c.DataEntrada between @dataIni and @dataFim";
                        SqlCommand command = new SqlCommand(sqlProdutos, conn.conectar());
                        command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        command.Parameters.AddWithValue("@codFornecedor", fornecedores[i].codigoFornecedor);
                        command.Parameters.AddWithValue("@codigoEntrada", fornecedores[i].codigoEntrada);
                        command.Parameters.AddWithValue("@dataIni", dataIni);
                        command.Parameters.AddWithValue("@dataFim", dataFim);
                        conn.conectar();
                        SqlDataReader dr = command.ExecuteReader();
                        bool temfornecedor = false;

                        // The column header row and the supplier/receipt heading are written only
                        // for a receipt that has items. A receipt without items prints nothing of
                        // its own.
                        if (dr.HasRows)
                        {
                            tabelafornecedores = novaTabelaItens();
                            CriarCelulaTexto(tabelafornecedores, "Cod Produto", Element.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(tabelafornecedores, "Produto", Element.ALIGN_LEFT, true, false, 8, 15);
                            CriarCelulaTexto(tabelafornecedores, "Quantidade", Element.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(tabelafornecedores, "Custo Unitário", Element.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(tabelafornecedores, "Custo Total", Element.ALIGN_CENTER, true, false, 8, 15);
                            temfornecedor = true;

                            // Bold, so receipt headings stand out from the normal-weight filter
                            // line above.
                            font9 = new Font(fonteBase, 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                            paragrafoFiltro = new Paragraph("\nFornecedor: " + fornecedores[i].nomeFornecedor + "-" + fornecedores[i].codigoFornecedor + "             Entrada: "
                                                            + fornecedores[i].codigoEntrada, font9);

                            paragrafoFiltro.Alignment = Element.ALIGN_LEFT;
                            paragrafoFiltro.SpacingAfter = 4f;
                            pdfDoc.Add(paragrafoFiltro);
                        }

                        while (dr.Read())
                        {
                            // Values are read as text and parsed back as decimals with the current
                            // culture, the same culture that produced the text.
                            decimal precoCusto = decimal.Parse(dr["PrecoCusto"].ToString());
                            decimal quantidade = decimal.Parse(dr["Quantidade"].ToString());
                            decimal custoTotal = decimal.Parse(dr["CustoTotal"].ToString());

                            custoTotalFornecedor += custoTotal;
                            // This column adds up unit costs, not quantity times cost. Items
                            // costing 2.00 and 3.50 give a subtotal of 5.50 whatever their
                            // quantities.
                            totalCustoFornecedor += precoCusto;
                            totalQntdFornecedor += quantidade;

                            custoTotalGeralDoc += custoTotal;
                            totalCustoGeralDoc += precoCusto;
                            totalQntdGeralDoc += quantidade;


                            // N3 and N2 give three and two decimals with the culture's separators,
                            // so a quantity of 2.5 prints as 2.500.
                            insereLinha(tabelafornecedores, dr["CodProduto"].ToString(), dr["NomeProduto"].ToString(), quantidade.ToString("N3"), precoCusto.ToString("N2"), custoTotal.ToString("N2"));
                        }
                        conn.desconectar();

                        // The subtotal row leaves the code and product cells blank so that its
                        // three figures line up under their columns.
                        if (temfornecedor)
                            insereLinha(tabelafornecedores, "", "", totalQntdFornecedor.ToString("N3"), totalCustoFornecedor.ToString("N2"), custoTotalFornecedor.ToString("N2"));

                        // The grand total row is added to the last receipt's table, so it prints
                        // as the line after that receipt's subtotal. Without items there, it gets
                        // a table of its own.
                        if (i == fornecedores.Count - 1)
                        {
                            if (!temfornecedor)
                            {
                                tabelafornecedores = novaTabelaItens();
                                temfornecedor = true;
                            }
                            insereLinha(tabelafornecedores, "", "", totalQntdGeralDoc.ToString("N3"), totalCustoGeralDoc.ToString("N2"), custoTotalGeralDoc.ToString("N2"));
                        }
                        if (temfornecedor)
                            pdfDoc.Add(tabelafornecedores);
                    }
                }
                // Closing the document finishes the PDF through the writer before the file stream
                // is closed.
                pdfDoc.Close();
                file.Close();

                // Only a file that exists after closing is handed to Process.Start to be opened.
                if (File.Exists(@"C:\\ObvaNo\" + relatorio) == true)
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        Arguments = @"/c start C:\\ObvaNo\" + relatorio,
                        FileName = @"C:\\ObvaNo\" + relatorio,
                        CreateNoWindow = true
                    };
                    Process.Start(startInfo);
                }
            }
            catch
            {
                // Every exception ends here with the same message, whether the file is locked, a
                // query failed or a value could not be parsed.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                // The stream is closed again even after an error. A second Close after the one in
                // the try block has no effect on a FileStream.
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Builds the summary report: one query, one row per receipt with its stored TotalEntrada,
        /// and a final row with the sum. Page setup, file handling and the header match the
        /// detailed report.
        /// </summary>
        private void gerarRelatorioPDFResumido()
        {
            FileStream file = null;
            try
            {
                int totalPaginas = 1;
                int quantidadeItens = 1;

                if (quantidadeItens > 49)
                    totalPaginas = totalPaginas + (int)Math.Ceiling((quantidadeItens - 49) / 29f);

                float cm = 72 / 25.2f;
                Document pdfDoc = new Document(PageSize.A4, 8 * cm, 8 * cm, 8 * cm, 8 * cm);
                string relatorio = "RelEntradaMercadoria.pdf";
                file = new FileStream("C:\\ObvaNo\\" + relatorio, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, file);
                writer.PageEvent = new EventosDePagina(totalPaginas);
                pdfDoc.Open();
                Font fontTitulo = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph titulo = new Paragraph("Entrada de Mercadoria por Período", fontTitulo);
                titulo.Alignment = Element.ALIGN_LEFT;
                titulo.SpacingAfter = 1f;
                pdfDoc.Add(titulo);
                Font font9 = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph paragrafoFiltro = new Paragraph("Empresa: " + parametros.empresa + "\nPeríodo de " + dateInicio.Text + " até " + dateFim.Text, font9);
                paragrafoFiltro.Alignment = Element.ALIGN_LEFT;
                paragrafoFiltro.SpacingAfter = 4f;
                pdfDoc.Add(paragrafoFiltro);

                List<Fornecedor> fornecedores = new List<Fornecedor>();

                string dataIni = (DateTime.Parse(dateInicio.Text)).ToString("yyy-MM-dd");
                string dataFim = (DateTime.Parse(dateFim.Text)).ToString("yyy-MM-dd");
                string filtroFornecedor = "";
                if (txbCodFornecedor.Text != "")
                {
                    filtroFornecedor = " and CodFornecedor = @codFornecedor";
                }

                string ordem = "";
                if (chkDecrescente.Checked)
                    ordem = " desc ";

                string order = "";
                // Unlike the detailed report, "Valor" sorts here by TotalEntrada, and
                // "Decrescente" reverses either sort.
                if (cmbOrdenar.Text == "Fornecedor")
                    order = " order by NomeFornecedor " + ordem;
                else if (cmbOrdenar.Text == "Valor")
                    order = " order by TotalEntrada " + ordem;

                PdfPTable tabelafornecedores = new PdfPTable(1);

                // The widths are relative: they add up to 6.2, so the supplier name column gets
                // 3/6.2, about 48% of the full page width.
                tabelafornecedores = new PdfPTable(5);
                float[] widths = new float[] { 0.6f, 0.6f, 3f, 1f, 1f };

                tabelafornecedores.SetWidths(widths);
                tabelafornecedores.DefaultCell.BorderWidth = 0;
                tabelafornecedores.WidthPercentage = 100;
                CriarCelulaTexto(tabelafornecedores, "Entrada", Element.ALIGN_CENTER, true, false, 8, 15);
                CriarCelulaTexto(tabelafornecedores, "CodForn", Element.ALIGN_CENTER, true, false, 8, 15);
                CriarCelulaTexto(tabelafornecedores, "Fornecedor", Element.ALIGN_LEFT, true, false, 8, 15);
                CriarCelulaTexto(tabelafornecedores, "Data Entrada", Element.ALIGN_CENTER, true, false, 8, 15);
                CriarCelulaTexto(tabelafornecedores, "Total Entrada", Element.ALIGN_CENTER, true, false, 8, 15);

                decimal custoTotalFornecedor = 0;

                conn.desconectar();
                // Style 103 formats DataEntrada as dd/mm/yyyy text. Grouping by every selected
                // column returns each distinct receipt row once.
                string sqlProdutos = "select Codigo, CodFornecedor, NomeFornecedor, convert(varchar, DataEntrada, 103) as DataEntrada, TotalEntrada from EntradaC " +
                                        "where CodEmp = @codEmp " + filtroFornecedor + " and DataEntrada between @dataIni and @dataFim " +
                                        "group by Codigo, CodFornecedor, NomeFornecedor, DataEntrada, TotalEntrada " + order;
                SqlCommand command = new SqlCommand(sqlProdutos, conn.conectar());
                command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                command.Parameters.AddWithValue("@codFornecedor", txbCodFornecedor.Text);
                command.Parameters.AddWithValue("@dataIni", dataIni);
                command.Parameters.AddWithValue("@dataFim", dataFim);
                conn.conectar();
                SqlDataReader dr = command.ExecuteReader();
                bool temNota = false;
                // temNota records whether any receipt was found. It decides below whether the
                // table is added at all.
                if (dr.HasRows)
                {
                    temNota = true;
                }

                while (dr.Read())
                {
                    decimal totProdutos = decimal.Parse(dr["TotalEntrada"].ToString());
                    // The closing total is the sum of the printed totals: entries of 100.00 and
                    // 250.50 give 350.50.
                    custoTotalFornecedor += totProdutos;

                    insereLinhaResumido(tabelafornecedores, dr["Codigo"].ToString(), dr["CodFornecedor"].ToString(), dr["NomeFornecedor"].ToString(), dr["DataEntrada"].ToString(),
                        totProdutos.ToString("N2"));
                }
                conn.desconectar();

                // The total row is always appended. With no receipts the table holds only the
                // header and a 0.00 total, and it is not added to the PDF.
                insereLinhaResumido(tabelafornecedores, "", "", "", "", custoTotalFornecedor.ToString("N2"));

                if (temNota)
                    pdfDoc.Add(tabelafornecedores);

                pdfDoc.Close();
                file.Close();

                if (File.Exists(@"C:\\ObvaNo\" + relatorio) == true)
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        Arguments = @"/c start C:\\ObvaNo\" + relatorio,
                        FileName = @"C:\\ObvaNo\" + relatorio,
                        CreateNoWindow = true
                    };
                    Process.Start(startInfo);
                }
            }
            catch
            {
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>The five-column table of a receipt's items, without its header row.</summary>
        private static PdfPTable novaTabelaItens()
        {
            PdfPTable tabelafornecedores = new PdfPTable(5);
            // The five widths add up to 5.6, so the product name gets 2/5.6, about 36% of the
            // width, and each of the other columns gets a smaller share.
            float[] widths = new float[] { 0.6f, 2f, 1f, 1f, 1f };
            tabelafornecedores.SetWidths(widths);
            tabelafornecedores.DefaultCell.BorderWidth = 0;
            tabelafornecedores.WidthPercentage = 100;
            return tabelafornecedores;
        }

        /// <summary>
        /// Each call adds exactly five cells, which fills one row of the five-column item table. A
        /// call with fewer cells would leave the row open and shift every later cell.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string codigoProduto, string produto, string quantidade,
                                                    string custoUnitario, string custoTotal)
        {
            CriarCelulaTexto(tabela, codigoProduto, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, produto, Element.ALIGN_LEFT, false, false, 8, 15);
            CriarCelulaTexto(tabela, quantidade, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, custoUnitario, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, custoTotal, Element.ALIGN_CENTER, false, false, 8, 15);

        }

        /// <summary>
        /// Fills one row of the five-column summary table in the order of its headers: receipt,
        /// supplier code, name, date, total.
        /// </summary>
        private void insereLinhaResumido(PdfPTable tabela, string codigoEntrada, string codigoFornecedor, string nomeFornecedor, string dataEntrada,  string totalEntrada)
        {
            CriarCelulaTexto(tabela, codigoEntrada, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, codigoFornecedor, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, nomeFornecedor, Element.ALIGN_LEFT, false, false, 8, 15);
            CriarCelulaTexto(tabela, dataEntrada, Element.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, totalEntrada, Element.ALIGN_CENTER, false, false, 8, 15);

        }

        /// <summary>
        /// One static Helvetica base font with the CP1252 encoding, not embedded, backs every font
        /// in both reports. CP1252 covers accented text such as "Período".
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>
        /// alinhamentoHorz takes iText's Element alignment values; callers pass left or centred.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = PdfPCell.ALIGN_LEFT, bool negrito = false,
           bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            // Bold plus italic gives BOLDITALIC. Either flag alone gives its own style, and
            // neither gives NORMAL.
            int estilos = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estilos = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                estilos = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilos = iTextSharp.text.Font.ITALIC;
            }
            Font fonte = new Font(fonteBase, tamanhoFonte, estilos, BaseColor.Black);
            BaseColor corFundo = BaseColor.White;
            // Rows.Count counts only finished rows, so while a row is being filled it equals that
            // row's index. The header row (index 0) is white, index 1 is grey, index 2 is white,
            // and so on.
            if (tabela.Rows.Count % 2 == 1)
                corFundo = new BaseColor(242, 242, 242);

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // Only a 1-point bottom border is drawn, so rows are separated by lines with no
            // vertical rules.
            celula.Border = 0;
            celula.BorderWidthBottom = 1;
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corFundo;

            tabela.AddCell(celula);
        }

        /// <summary>
        /// One receipt row from the first query of the detailed report. codigoEntrada holds
        /// EntradaC.Codigo and is used with the supplier code to fetch that receipt's items.
        /// </summary>
        public class Fornecedores
        {
            public string codigoFornecedor { get; set; }
            public string nomeFornecedor { get; set; }
            public string codigoEntrada { get; set; }
        }

        private void RelEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. KeyPreview lets the form see keys before the
            // focused control does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            // Enter moves focus to the next control in tab order, and Shift+Enter moves it to the
            // previous one, since "+" marks Shift in SendKeys.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}"); //foco no campo tab index

            }
        }

        private void RelEntradaMercadoria_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the focused control from also receiving it as a
            // character after KeyDown has already moved focus.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }
    }
}
