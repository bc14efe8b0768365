using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Principal.Etiquetas
{
    /// <summary>
    /// A sheet of labels for a sheet printer: one label per row of the data EmissaoEtiqueta builds
    /// (codigoproduto wrapped in '*' for Code 39, nomeproduto, preco, nomeempresa, peso,
    /// datafabricacao, datavalidade, cnpjempresa), laid out in the model's columns and label
    /// height. Opening the window writes the sheet as a PDF in C:\ObvaNo, as the 4-column sheets
    /// of EmissaoEtiqueta do, and offers to open it.
    /// </summary>
    public abstract class FolhaEtiquetas : Form
    {
        protected readonly DataTable dados;
        readonly string arquivo;
        readonly iTextSharp.text.Rectangle pagina;
        readonly int colunas;
        readonly float alturaMm;
        readonly TextBox txbResumo = new TextBox();

        protected BaseFont fonte = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
        protected BaseFont fonteNegrito = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false);

        /// <summary>Full path of the PDF the window writes.</summary>
        public string ArquivoPDF => "C:\\ObvaNo\\" + arquivo;

        protected FolhaEtiquetas(DataTable dt, string arquivoPDF, iTextSharp.text.Rectangle tamanhoPagina, int colunasEtiqueta, float alturaEtiquetaMm)
        {
            dados = dt;
            arquivo = arquivoPDF;
            pagina = tamanhoPagina;
            colunas = colunasEtiqueta;
            alturaMm = alturaEtiquetaMm;

            Text = "Etiquetas - " + GetType().Name;
            ClientSize = new System.Drawing.Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            txbResumo.Multiline = true;
            txbResumo.ReadOnly = true;
            txbResumo.ScrollBars = ScrollBars.Vertical;
            txbResumo.Dock = DockStyle.Fill;
            ToolStrip barra = new ToolStrip();
            barra.Items.Add("Abrir PDF", null, (s, e) => AbrirPDF());
            barra.Items.Add("Fechar", null, (s, e) => Close());
            Controls.Add(txbResumo);
            Controls.Add(barra);
            Load += (s, e) => Gerar();
        }

        /// <summary>Writes the sheet and lists what went on it.</summary>
        public void Gerar()
        {
            try
            {
                using (FileStream fs = new FileStream(ArquivoPDF, FileMode.Create))
                {
                    Document document = new Document(pagina, 18, 18, 18, 18);
                    PdfWriter writer = PdfWriter.GetInstance(document, fs);
                    document.Open();

                    PdfPTable table = new PdfPTable(colunas);
                    table.WidthPercentage = 100;
                    foreach (DataRow row in dados.Rows)
                    {
                        PdfPCell cell = new PdfPCell();
                        cell.FixedHeight = Utilities.MillimetersToPoints(alturaMm);
                        cell.Padding = 3;
                        Conteudo(cell, row, writer.DirectContent);
                        table.AddCell(cell);
                    }
                    // The last line is filled with empty labels so that the table is written.
                    for (int i = dados.Rows.Count % colunas; i > 0 && i < colunas; i++)
                    {
                        PdfPCell vazia = new PdfPCell(new Phrase(""));
                        vazia.FixedHeight = Utilities.MillimetersToPoints(alturaMm);
                        table.AddCell(vazia);
                    }
                    if (dados.Rows.Count > 0)
                        document.Add(table);
                    else
                        document.Add(new Paragraph(" "));
                    document.Close();
                }
                txbResumo.Text = dados.Rows.Count + " etiqueta(s) gravada(s) em " + ArquivoPDF + Environment.NewLine;
                foreach (DataRow row in dados.Rows)
                    txbResumo.AppendText(Environment.NewLine + row["nomeproduto"] + "  " + row["preco"]);
            }
            catch (Exception ex)
            {
                txbResumo.Text = ex.Message;
            }
        }

        /// <summary>Fills one label from its row.</summary>
        protected abstract void Conteudo(PdfPCell cell, DataRow row, PdfContentByte cb);

        protected void Linha(PdfPCell cell, object texto, float tamanho, bool negrito, int alinhamento = Element.ALIGN_LEFT)
        {
            Paragraph p = new Paragraph(Convert.ToString(texto), new iTextSharp.text.Font(negrito ? fonteNegrito : fonte, tamanho));
            p.Alignment = alinhamento;
            p.Leading = tamanho + 1;
            cell.AddElement(p);
        }

        /// <summary>The product code as a Code 39 barcode with its digits below it.</summary>
        protected void Barras(PdfPCell cell, DataRow row, PdfContentByte cb, float alturaBarras)
        {
            Barcode39 barras = new Barcode39();
            barras.Code = row["codigoproduto"].ToString().Trim('*');
            barras.BarHeight = alturaBarras;
            barras.X = 0.7f;
            barras.Size = 6;
            // Inside a paragraph: an image added to the cell by itself ends the cell's text there.
            Paragraph p = new Paragraph();
            p.Alignment = Element.ALIGN_CENTER;
            p.Add(new Chunk(barras.CreateImageWithBarcode(cb, null, null), 0, 0, true));
            cell.AddElement(p);
        }

        private void AbrirPDF()
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = ArquivoPDF;
                Process.Start(info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>Shelf (gondola) labels on A4: 2 columns of 35 mm labels with name, barcode and a large price.</summary>
    public class GONDOLA_A4 : FolhaEtiquetas
    {
        public GONDOLA_A4(DataTable dt) : base(dt, "etiqueta_gondola_a4.pdf", PageSize.A4, 2, 35f) { }

        protected override void Conteudo(PdfPCell cell, DataRow row, PdfContentByte cb)
        {
            Linha(cell, row["nomeproduto"], 10, true);
            Barras(cell, row, cb, 18);
            Linha(cell, row["preco"], 20, true, Element.ALIGN_RIGHT);
        }
    }

    /// <summary>Pimaco A4351 sheet: 5 columns of 38.2 x 21.2 mm labels on A4.</summary>
    public class PIMACO_A4351 : FolhaEtiquetas
    {
        public PIMACO_A4351(DataTable dt) : base(dt, "etiqueta_pimaco_a4351.pdf", PageSize.A4, 5, 21.2f) { }

        protected override void Conteudo(PdfPCell cell, DataRow row, PdfContentByte cb)
        {
            Linha(cell, row["nomeproduto"], 6, false);
            Barras(cell, row, cb, 12);
            Linha(cell, row["preco"], 8, true, Element.ALIGN_RIGHT);
        }
    }

    /// <summary>
    /// Weighed-goods labels: trade name and CNPJ of the company, product, weight, manufacture and
    /// expiry dates and price, 3 columns of 40 mm on A4.
    /// </summary>
    public class PESO_FANTASIA_VALIDADE : FolhaEtiquetas
    {
        public PESO_FANTASIA_VALIDADE(DataTable dt, string codEmpresa) : base(dt, "etiqueta_peso_validade.pdf", PageSize.A4, 3, 40f) { }

        protected override void Conteudo(PdfPCell cell, DataRow row, PdfContentByte cb)
        {
            Linha(cell, row["nomeempresa"], 8, true, Element.ALIGN_CENTER);
            Linha(cell, "CNPJ: " + row["cnpjempresa"], 6, false, Element.ALIGN_CENTER);
            Linha(cell, row["nomeproduto"], 8, true);
            Linha(cell, "Peso: " + row["peso"], 7, false);
            Linha(cell, "Fabricação: " + row["datafabricacao"], 7, false);
            Linha(cell, "Validade: " + row["datavalidade"], 7, false);
            Linha(cell, row["preco"], 11, true, Element.ALIGN_RIGHT);
        }
    }

    /// <summary>Description, code and price in 3 columns of 25 mm labels on A4.</summary>
    public class DESCRICAO_CODIGO_PRECO_3COLUNAS : FolhaEtiquetas
    {
        public DESCRICAO_CODIGO_PRECO_3COLUNAS(DataTable dt) : base(dt, "etiqueta_descricao_codigo_preco.pdf", PageSize.A4, 3, 25f) { }

        protected override void Conteudo(PdfPCell cell, DataRow row, PdfContentByte cb)
        {
            Linha(cell, row["nomeproduto"], 8, true);
            Linha(cell, "Cód: " + row["codigoproduto"].ToString().Trim('*'), 7, false);
            Linha(cell, row["preco"], 12, true, Element.ALIGN_RIGHT);
        }
    }
}

namespace Principal.Relatorios
{
    /// <summary>Pimaco 6180 sheet: 3 columns of 66.7 x 25.4 mm labels on Letter paper.</summary>
    public class frmPimaco6180 : Etiquetas.FolhaEtiquetas
    {
        public frmPimaco6180(System.Data.DataTable dt) : base(dt, "etiqueta_pimaco_6180.pdf", iTextSharp.text.PageSize.Letter, 3, 25.4f) { }

        protected override void Conteudo(PdfPCell cell, System.Data.DataRow row, PdfContentByte cb)
        {
            Linha(cell, row["nomeproduto"], 8, true);
            Barras(cell, row, cb, 14);
            Linha(cell, row["preco"], 10, true, iTextSharp.text.Element.ALIGN_RIGHT);
        }
    }
}
