/*
 * Writes a purchase order to a fixed-path A4 PDF with iTextSharp and then launches that file.
 * imprimePedidoCompra adds a title, a header paragraph read from PedidoCompraC, and a four-column
 * table filled from PedidoCompraD, with each product's description fetched through campo. A totals
 * block is appended when the summed total is positive. Every table cell is made by
 * CriarCelulaTexto, either directly or through insereLinha, and cells are shaded by the table's
 * completed-row count. Any exception, including failure to create the file while it is open
 * elsewhere, ends in a single message box.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System;
using System.IO;
using System.Diagnostics;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Principal.Relatorios;

namespace Principal.Classes
{
    public class PedidoCompra
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Created once and shared by all instances: Helvetica with CP1252 encoding, which covers
        /// the accented characters in the labels, not embedded in the PDF.
        /// </summary>
        static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>
        /// Builds, saves and opens the PDF for one purchase order; errors are shown to the user and
        /// never rethrown.
        /// </summary>
        public void imprimePedidoCompra(int codigoPedidoCompra)
        {
            FileStream arquivoPDF = null;
            try
            {
                // Page count formula: 1 + ceil((qtdCelulas - 49) / 29). For example, 80 would give
                // 31 / 29 ≈ 1.07, rounded up to 2, for 3 pages.
                int totalPaginas = 1;
                int qtdCelulas = 1;
                if (qtdCelulas > 49)
                {
                    totalPaginas += (int)Math.Ceiling((double)((qtdCelulas - 49) / 29f));
                }

                #region cria pdf

                // Each margin is 8 × escala ≈ 22.86 points.
                float escala = 2.857142857142857f;
                Document doc = new Document(PageSize.A4, 8 * escala, 8 * escala, 8 * escala, 8 * escala);

                string nomeArquivo = "PedidoCompra.pdf";
                // FileMode.Create overwrites any earlier PedidoCompra.pdf. The C:\ObvaNo folder
                // must already exist, or the exception goes to the catch.
                arquivoPDF = new FileStream(@"C:\ObvaNo\" + nomeArquivo, FileMode.Create);
                PdfWriter pdfWriter = PdfWriter.GetInstance(doc, arquivoPDF);
                // The page event is attached before doc.Open so that it also applies to the first
                // page.
                pdfWriter.PageEvent = new EventosDePagina(totalPaginas);
                doc.Open();

                #endregion

                #region título PDF

                iTextSharp.text.Font fontTituloPDF = new iTextSharp.text.Font(fonteBase, 17, 0, BaseColor.Black);
                Paragraph titulo = new Paragraph("Pedido de Compra por Fornecedor", fontTituloPDF);
                titulo.Alignment = Element.ALIGN_LEFT;
                titulo.SpacingAfter = 1;
                doc.Add(titulo);

                #endregion

                #region buscando e imprimindo campos

                conn.desconectar();
                string strSelectOrdemServicoC = "select CodFornecedor, convert(varchar, Data, 103) as Data" +
                                                " from PedidoCompraC where Codigo = @codigo";
                SqlCommand acessaOrdemServicoC = new SqlCommand(strSelectOrdemServicoC, conn.conectar());
                acessaOrdemServicoC.Parameters.AddWithValue("@codigo", codigoPedidoCompra.ToString());
                conn.conectar();

                // Adds one detail paragraph per matching header row; with no row, the PDF has no
                // company, supplier or date lines.
                SqlDataReader drOrdemServicoC = acessaOrdemServicoC.ExecuteReader();
                if (drOrdemServicoC.HasRows)
                {
                    while (drOrdemServicoC.Read())
                    {
                        iTextSharp.text.Font fontDetalhes = new iTextSharp.text.Font(fonteBase, 9, 0, BaseColor.Black);
                        Paragraph detalhes = new Paragraph("Empresa: " + parametros.empresa + "\nFornecedor: " + drOrdemServicoC["CodFornecedor"].ToString() + " - " + campo.buscaCampoTabela("Nome", "Fornecedor", drOrdemServicoC["CodFornecedor"].ToString()) + "\nData: " + drOrdemServicoC["Data"].ToString() + "\n\n", fontDetalhes);
                        detalhes.Alignment = Element.ALIGN_LEFT;
                        detalhes.SpacingAfter = 4;
                        doc.Add(detalhes);
                    }
                }
                conn.desconectar();

                #endregion

                #region imprimir produtos

                // Totals use decimal, so summing the N2 amounts adds no binary rounding error.
                decimal totalQuantidade = 0, totalPrecoUnit = 0, totalPrecoTotal = 0;

                #region criando tabela

                int colunas = 4;
                PdfPTable tabela = new PdfPTable(colunas);
                // Relative widths 3:1:1:1 give the product column half of the full page width and
                // each number column about 16.7%.
                float[] widths = new float[] { 3f, 1f, 1f, 1f };
                tabela.SetWidths(widths);
                tabela.DefaultCell.BorderWidth = 0;
                tabela.WidthPercentage = 100;

                // Header row in bold; it is the first completed row, so it stays white.
                CriarCelulaTexto(tabela, "Produto", 0, true, false, 9, 15);
                CriarCelulaTexto(tabela, "Preço Unitário", 0, true, false, 9, 15);
                CriarCelulaTexto(tabela, "Quantidade", 0, true, false, 9, 15);
                CriarCelulaTexto(tabela, "Perço Total", 0, true, false, 9, 15);

                #endregion

                conn.desconectar();
                string strSelectOrdemServicoP = "select CodProduto, PrecoUnitario, Quantidade, PrecoTotal from PedidoCompraD where CodPedidoCompraC = @codigo";
                SqlCommand acessaOrdemServicoP = new SqlCommand(strSelectOrdemServicoP, conn.conectar());
                acessaOrdemServicoP.Parameters.AddWithValue("@codigo", codigoPedidoCompra.ToString());
                conn.conectar();

                SqlDataReader drOrdemServicoP = acessaOrdemServicoP.ExecuteReader();
                if (drOrdemServicoP.HasRows)
                {
                    while (drOrdemServicoP.Read())
                    {

                        // These columns are not wrapped in isnull, so a NULL gives an empty string
                        // that decimal.Parse rejects, which sends control to the catch.
                        decimal quantidade = decimal.Parse(drOrdemServicoP["Quantidade"].ToString());
                        decimal precoUnit = decimal.Parse(drOrdemServicoP["PrecoUnitario"].ToString());
                        decimal precoTotal = decimal.Parse(drOrdemServicoP["PrecoTotal"].ToString());

                        totalQuantidade += quantidade;
                        totalPrecoUnit += precoUnit;
                        totalPrecoTotal += precoTotal;

                        // The product cell reads "code - description", with the description
                        // fetched by code from Produto.
                        insereLinha(tabela, drOrdemServicoP["CodProduto"].ToString() + " - " + campo.buscaCampoTabela("Descricao", "Produto", drOrdemServicoP["CodProduto"].ToString()), precoUnit.ToString("N2"), quantidade.ToString("N2"), precoTotal.ToString("N2"), false);
                    }
                }
                conn.desconectar();

                // The spacer, label and totals rows appear only when there was at least one line
                // with a positive total.
                if (totalPrecoTotal > 0)
                {
                    // A full-width, 8-point-high blank cell completes its own row, so it also
                    // moves the zebra parity of the rows after it.
                    PdfPCell celVTipoPagamento = new PdfPCell(new Phrase(" "));
                    celVTipoPagamento.Colspan = colunas;
                    celVTipoPagamento.Border = 0;
                    celVTipoPagamento.FixedHeight = 8;
                    tabela.AddCell(celVTipoPagamento);

                    iTextSharp.text.Font fontLabelDescontoAcrescimo = new iTextSharp.text.Font(fonteBase, 9, 0, BaseColor.Black);
                    // A bordered "Total:" label spans all four columns as a row of its own.
                    PdfPCell cellLabelDescontoAcrescimo = new PdfPCell(new Phrase("Total: ", fontLabelDescontoAcrescimo));
                    cellLabelDescontoAcrescimo.Colspan = colunas;
                    cellLabelDescontoAcrescimo.HorizontalAlignment = 0;
                    cellLabelDescontoAcrescimo.Padding = 4;
                    cellLabelDescontoAcrescimo.BorderWidth = 1;
                    tabela.AddCell(cellLabelDescontoAcrescimo);

                    // A bold totals row with an empty product cell, in the same column order as
                    // the item rows.
                    insereLinha(tabela, "", totalPrecoUnit.ToString("N2"), totalQuantidade.ToString("N2"), totalPrecoTotal.ToString("N2"), true);
                }

                #endregion

                // The table is added only after all rows are filled, so iTextSharp lays it out and
                // breaks pages once.
                doc.Add(tabela);

                #region fecha documento, arquivo e abre

                // The document must be closed before the file is opened so that the PDF is
                // completely written.
                doc.Close();
                arquivoPDF.Close();

                string arquivoPDFCaminho = System.IO.Path.Combine(@"C:\ObvaNo\" + nomeArquivo, nomeArquivo);
                // Launches the saved file by its path, provided the file exists.
                if (File.Exists(@"C:\ObvaNo\" + nomeArquivo))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                    {
                        Arguments = "/c start " + @"C:\ObvaNo\" + nomeArquivo,
                        FileName = @"C:\ObvaNo\" + nomeArquivo,
                        CreateNoWindow = true
                    });
                }
                #endregion
            }
            catch
            {
                // Every failure, not only a locked file, shows this same message.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                // Releases the file if an exception happened before the normal Close above.
                if (arquivoPDF != null)
                    arquivoPDF.Close();
            }
        }

        /// <summary>
        /// Adds exactly four cells, which completes one table row: left-aligned, font size 9,
        /// height 15, bold when negrito is true.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string produto, string precoUnitario, string quantidade, string precoTotal, bool negrito)
        {
            CriarCelulaTexto(tabela, produto, 0, negrito, false, 9, 15);
            CriarCelulaTexto(tabela, precoUnitario, 0, negrito, false, 9, 15);
            CriarCelulaTexto(tabela, quantidade, 0, negrito, false, 9, 15);
            CriarCelulaTexto(tabela, precoTotal, 0, negrito, false, 9, 15);
        }

        /// <summary>
        /// Creates one styled cell, appends it to the table, and picks the font style from the two
        /// flags.
        /// </summary>
        static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT,
            bool negrito = false, bool italico = false, int tamanhoFonte = 9, int alturaCelula = 15)
        {
            int fonte = iTextSharp.text.Font.NORMAL;
            // With bool operands, & gives the same result as &&; it just evaluates both sides.
            if (negrito & italico)
            {
                fonte = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                fonte = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                fonte = iTextSharp.text.Font.ITALIC;
            }

            iTextSharp.text.Font fontPDF = new iTextSharp.text.Font(fonteBase, tamanhoFonte, fonte, BaseColor.Black);
            BaseColor corZebrado = BaseColor.White;
            // Rows.Count counts only completed rows, so all four cells of a row get the same
            // colour: the header (count 0) is white, the first item (count 1) is grey, the second
            // is white, and so on.
            if (tabela.Rows.Count % 2 == 1) // linhas impares serão zebradas
                corZebrado = new BaseColor(242, 242, 242);
            PdfPCell cell = new PdfPCell(new Phrase(texto, fontPDF));
            cell.HorizontalAlignment = alinhamentoHorz;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Border = 0;
            cell.BorderWidthBottom = 1;
            // A fixed height of 15 with 5 points of bottom padding leaves room for a single
            // 9-point line, so longer text is cut off instead of wrapping.
            cell.FixedHeight = alturaCelula;
            cell.PaddingBottom = 5;
            cell.BackgroundColor = corZebrado;

            tabela.AddCell(cell);
        }
    }
}
