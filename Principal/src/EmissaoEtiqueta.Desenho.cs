/*
 * Lays out and prints product labels and an offer flyer for the rows of the dgvProduto grid, saves
 * per-terminal label printer settings, and fills that grid from stock entries. Every label routine
 * reads the same grid cells: cell 1 is the product code, cell 2 the name, cell 4 the unit, and
 * cells 5, 6 and 7 the price chosen by Etiquetas.Configuracoes.tipodepreco. The PrintPage handlers
 * read the shared indexImpressao field to pick which row to draw, and only
 * ImpressaoCrediario_PrintPage_2 advances it to print the rows in sequence. Database work goes
 * through the shared conn object and the reused comando field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Etiquetas;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;

namespace Principal
{
    public partial class EmissaoEtiqueta : Form
    {
        /// <summary>
        /// Builds one flyer page with iTextSharp. The red band, the word OFERTA and the product
        /// name are painted at fixed coordinates on the page's direct content. The price table and
        /// the unit are added to the document flow, which begins below the 200-point top margin, so
        /// they sit under the fixed header and name instead of overlapping them.
        /// </summary>
        private void DesenharPanfleto(
    PdfWriter writer,
    Document doc,
    string produto,
    decimal preco,
    string unidade)
        {
            // Margens (topo maior)
            doc.SetMargins(40, 40, 200, 40);
            // The new margins are set before NewPage so that this page uses them; the 200-point
            // top margin reserves the area used by the absolute drawing below.
            doc.NewPage();

            // Text and shapes drawn through DirectContent use page coordinates with the origin at
            // the bottom-left corner, and they do not move the document's flow position.
            PdfContentByte cb = writer.DirectContent;
            BaseFont fontBold = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false);
            BaseColor red = new BaseColor(200, 0, 0);

            // =============================
            // 🔴 CABEÇALHO
            // =============================
            cb.SetColorFill(red);
            // Fills a band 150 points tall across the full page width, flush with the top edge,
            // because its lower edge is Height - 150.
            cb.Rectangle(0, doc.PageSize.Height - 150, doc.PageSize.Width, 150);
            cb.Fill();

            cb.BeginText();
            cb.SetColorFill(BaseColor.White);
            cb.SetFontAndSize(fontBold, 90);
            // The baseline sits 100 points below the top, inside the 150-point red band, and the
            // text is centred horizontally on half the page width.
            cb.ShowTextAligned(
                Element.ALIGN_CENTER,
                "OFERTA",
                doc.PageSize.Width / 2,
                doc.PageSize.Height - 100,
                0
            );
            cb.EndText();


            // =============================
            // 🏷️ PRODUTO
            // =============================
            string nomeProduto = produto.Trim().ToUpper();

            // margem esquerda
            float margemEsquerda = 40;

           
            // The font size shrinks as the upper-cased name grows, so that longer names still fit
            // on a single line. For example, a 16-character name falls in the 13–18 bracket and
            // gets size 55. A name longer than 26 characters gets 42.
            int tamanhoBase;

            if (nomeProduto.Length <= 12)
                tamanhoBase = 60;
            else if (nomeProduto.Length <= 18)
                tamanhoBase = 55;
            else if (nomeProduto.Length <= 26)
                tamanhoBase = 48;
            else
                tamanhoBase = 42; // fallback seguro

            // The name baseline is 200 points below the top, which is the same depth as the top
            // margin, so it lands just above where the flowed table starts.
            float y = doc.PageSize.Height - 200;

            cb.BeginText();
            cb.SetColorFill(BaseColor.Black);
            cb.SetFontAndSize(fontBold, tamanhoBase);

            // ShowTextAligned draws a single unwrapped line, so a very long name can still run
            // past the right edge even at size 42.
            cb.ShowTextAligned(
                Element.ALIGN_LEFT,
                nomeProduto,
                margemEsquerda,
                y,
                0
            );

            cb.EndText();

            // =============================
            // 💰 PREÇO
            // =============================
            int reais = (int)preco;
            // The whole reais and the cents are split by truncation, not rounding. For example,
            // 12.99 gives reais 12 and (0.99 × 100) = 99, so ",99". 12.5 gives ",50" because of
            // the "00" format, and 12.999 still gives ",99".
            string centavos = "," + ((int)((preco - reais) * 100)).ToString("00");

            // The two columns share the full text width in a 1:3 ratio. The "R$" cell gets a
            // quarter of the width and the large amount gets the other three quarters.
            PdfPTable tablePreco = new PdfPTable(2);
            tablePreco.WidthPercentage = 100;
            tablePreco.SpacingBefore = 40;
            tablePreco.SetWidths(new float[] { 1, 3 });

            // R$
            PdfPCell cellRS = new PdfPCell(new Phrase("R$", new iTextSharp.text.Font(fontBold, 60, iTextSharp.text.Font.BOLD, red)));
            cellRS.Border = iTextSharp.text.Rectangle.NO_BORDER;
            cellRS.VerticalAlignment = Element.ALIGN_MIDDLE;
            tablePreco.AddCell(cellRS);

            // Valor
            Phrase phraseValor = new Phrase();
            // Reais are set at 160 points and the cents at 75 points in the same phrase, so the
            // cents print as a smaller suffix on the same line.
            phraseValor.Add(new Chunk(reais.ToString(), new iTextSharp.text.Font(fontBold, 160, iTextSharp.text.Font.BOLD, red)));
            phraseValor.Add(new Chunk(centavos, new iTextSharp.text.Font(fontBold, 75, iTextSharp.text.Font.BOLD, red)));

            PdfPCell cellValor = new PdfPCell(phraseValor);
            cellValor.Border = iTextSharp.text.Rectangle.NO_BORDER;
            cellValor.VerticalAlignment = Element.ALIGN_MIDDLE;
            tablePreco.AddCell(cellValor);

            // Adding the table places it at the current flow position, 40 points below the top
            // margin because of SpacingBefore.
            doc.Add(tablePreco);

            // UNIDADE
            Paragraph unid = new Paragraph(
               unidade.ToUpper(),
               new iTextSharp.text.Font(fontBold, 55, iTextSharp.text.Font.BOLD)
            );
            unid.Alignment = Element.ALIGN_RIGHT;
            // The negative spacing pulls the right-aligned unit 10 points up, closer to the bottom
            // of the price table.
            unid.SpacingBefore = -10;
            doc.Add(unid);
        }
        /// <summary>
        /// Draws one label for the grid row at indexImpressao using fixed pixel offsets. It does
        /// not change indexImpressao or set HasMorePages, so the page ends after this one label.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;

            Font printFontName = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontProduct = new Font("Arial", 15, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontProdutoBold = new Font("Arial", 13, FontStyle.Bold, GraphicsUnit.Pixel);
            Font printFontPreco = new Font("Arial", 33, FontStyle.Bold, GraphicsUnit.Pixel);
            Font barCodePrintFont = new Font("3 of 9 Barcode", 50, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontBold = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush redBrush = new SolidBrush(Color.Red);

            // The rectangle r is reused as a moving cursor. Its Width is overwritten with 527 just
            // below, and each drawing step shifts X and Y from where the previous step left them.
            Rectangle r = new Rectangle(0, 10, largura, 30);

            string pontos = " . ";
            SizeF tamanhoTexto = ev.Graphics.MeasureString(pontos, printFontBold);

            r.Width = 527;

            StringFormat formatCenter = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Far };
            StringFormat formatRight = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            StringFormat formatLeft = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near };

            // ————————————————————————– Produto

            int itemAtual = indexImpressao;

            // The Y values build up as 10 → 25 (name) → 55 (price) → 65 (unit) → 110 (barcode and
            // date) → 140 (code text) → 190.
            r.Y += 15; r.X = 5;
            ev.Graphics.DrawString(dgvProduto.Rows[itemAtual].Cells[2].Value.ToString(), printFontProdutoBold, blackBrush, r, formatLeft);

            // ————————————————————————– Preço
            string preco = "";
            // When tipodepreco is none of the three listed values, preco stays empty and nothing
            // visible is printed on the price line.
            if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[5].Value.ToString();
            else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[6].Value.ToString();
            else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[7].Value.ToString();

            r.Y += 30; r.X = 15;
            ev.Graphics.DrawString(preco, printFontPreco, blackBrush, r, formatLeft);

            // ————————————————————————– Unidade
            r.Y += 10; r.X = 200;
            // The unit text is printed 10 pixels below the price line and 185 pixels further
            // right, so it shares the row with the large price.
            ev.Graphics.DrawString(dgvProduto.Rows[itemAtual].Cells[4].Value.ToString(), printFontProduct, blackBrush, r, formatLeft);

            // ————————————————————————– Código de barras
            string codigoBarras = dgvProduto.Rows[itemAtual].Cells[1].Value.ToString();
            // The "3 of 9 Barcode" font needs asterisks as start and stop characters. Codes
            // shorter than four characters are also left-padded with zeros to four digits. For
            // example, "7" becomes "*0007*", "42" becomes "*0042*", and "12345" becomes "*12345*".
            if (codigoBarras.Length == 1) codigoBarras = "*000" + codigoBarras + "*";
            else if (codigoBarras.Length == 2) codigoBarras = "*00" + codigoBarras + "*";
            else if (codigoBarras.Length == 3) codigoBarras = "*0" + codigoBarras + "*";
            else codigoBarras = "*" + codigoBarras + "*";


            r.Y += 45; r.X = 15;
            ev.Graphics.DrawString(codigoBarras, barCodePrintFont, blackBrush, r, formatLeft);


            // ————————————————————————– Data atual
            r.Y = r.Y;
            // Y is kept unchanged, so the date prints on the same row as the barcode, at X 215, to
            // its right.
            r.X = 215;
            ev.Graphics.DrawString(DateTime.Now.ToShortDateString(), printFontName, blackBrush, r, formatLeft);

            // ————————————————————————– Código do produto
            r.Y += 30; r.X = 100;
            // The padded, asterisk-wrapped string is drawn again in the small text font, giving a
            // readable copy under the bars.
            ev.Graphics.DrawString(codigoBarras, printFontName, blackBrush, r, formatLeft);

            //————————————————————————– Nome da empres
            r.Y += 50; r.X = 100;
            ev.Graphics.DrawString("", printFontName, blackBrush, r, formatLeft);

          
        }
       
        /// <summary>
        /// Converts millimetres to hundredths of an inch, the unit PaperSize uses, rounding to the
        /// nearest whole number. For example, 90 mm → 90 / 25.4 × 100 = 354.33 → 354, and 30 mm →
        /// 118.11 → 118.
        /// </summary>
        private static int MmToHundredthsInch(double mm)
        {
            // 1 pol = 25.4 mm  →  hundredths = mm/25.4 * 100
            return (int)Math.Round((mm / 25.4) * 100.0);
        }
        /// <summary>
        /// Prepares a PrintDocument for a 90 × 30 mm label on the printer named "ZDesigner GC420t".
        /// The printer name must match an installed Windows printer exactly.
        /// </summary>
        private void ConfigurarZebraGC420t(PrintDocument doc)
        {
            // 1) Selecione a impressora (ajuste o nome conforme seu Windows)
            doc.PrinterSettings.PrinterName = "ZDesigner GC420t";

            // 2) Defina o tamanho do papel: largura x altura (90 x 30 mm)
            //    Converta para hundredths of an inch (como esperado em PaperSize)
            int largura = MmToHundredthsInch(90);
            // With these values the custom paper is 354 × 118 hundredths of an inch. The zero
            // margins and OriginAtMargins = false make the Graphics origin the corner of the
            // printable area rather than a margin-offset point.
            int altura = MmToHundredthsInch(30);

            // Crie/configure um PaperSize “custom” dinamicamente
            // O nome é só um rótulo; fica algo como “90x30mm”
            doc.DefaultPageSettings.PaperSize = new PaperSize("90x30mm", largura, altura);

            // (Recomendado) zerar margens para usar a área imprimível total
            doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            // (Boa prática) usar origem na área imprimível, e não nas margens
            doc.OriginAtMargins = false;

           
        }
        
        /// <summary>
        /// Draws one 90 × 30 mm label for the row at indexImpressao, then advances the index, so
        /// the PrintDocument keeps calling it until every grid row is printed. The label is split
        /// into stacked zones: the name on top, then the price with the unit and code to its right,
        /// then the barcode across the rest.
        /// </summary>
        private void ImpressaoCrediario_PrintPage_2(object sender, PrintPageEventArgs ev)
        {
            int idx = indexImpressao;
            // An index that is out of range ends the job without drawing anything. indexImpressao
            // must therefore be reset to 0 before Print is called, or a second run prints no
            // labels.
            if (idx < 0 || idx >= dgvProduto.Rows.Count)
            {
                ev.HasMorePages = false;
                return;
            }

            // ======= 1) Conversões e tamanho base (90x30mm em pixels) =======
            float dpi = 7.992126f;
            // Every millimetre measure below is multiplied by this factor. 90 mm becomes about
            // 719.29 units and 30 mm about 239.76 units, which frame the label area.
            float larguraBase = 90 * dpi;    // ≈ 719
            float alturaBase = 30 * dpi;   // ≈ 240

            // Ajuste de desalinhamento físico da impressora
            ev.Graphics.TranslateTransform(
                -ev.PageSettings.HardMarginX,
                -ev.PageSettings.HardMarginY
            );

            // ======= 2) Margens internas e alturas das zonas =======
            float marginPx = 1.5f * dpi;               // ≈1,5mm em pixels

            // Retângulo “interno” da etiqueta
            RectangleF area = new RectangleF(0, 0, larguraBase, alturaBase);

          
            // A) Nome do produto (8mm)
            float hNome = 8f * dpi;

            // B) Preço (5mm)
            float hPreco = 5f * dpi;

            // C) Restante (≈17mm) — Código de barras + informações
            float hRest = alturaBase - hNome - hPreco;

            // Definição dos retângulos de cada zona
            RectangleF rectNome = new RectangleF(
                area.X + marginPx,
                area.Y + marginPx,
                area.Width - 2 * marginPx,
                hNome - marginPx
            );
            // Worked numbers: marginPx ≈ 11.99, hNome ≈ 63.94 and hPreco ≈ 39.96. The name zone
            // runs from Y 11.99 to 63.94, and the price zone starts at that bottom and runs to
            // about 103.90.
            RectangleF rectPreco = new RectangleF(
                area.X + marginPx,
                rectNome.Bottom,
                area.Width - 2 * marginPx,
                hPreco
            );
            // The rest zone starts under the price zone. Its height is hRest (239.76 − 63.94 −
            // 39.96 ≈ 135.87) minus the bottom margin, which is about 123.88.
            RectangleF rectRest = new RectangleF(
                area.X + marginPx,
                rectPreco.Bottom,
                area.Width - 2 * marginPx,
                hRest - marginPx
            );
            // This moves the barcode zone down by 0.5 mm (about 4 units) and shrinks it by the
            // same amount, so its bottom stays at about 227.78, leaving the 1.5 mm bottom margin
            // intact.
            rectRest.Y += 0.5f * dpi;
            rectRest.Height -= 0.5f * dpi;
            // ======= 3) Captura dos dados do DataGrid =======
            string nomeProduto = Convert.ToString(dgvProduto.Rows[idx].Cells[2].Value) ?? "";
            // Convert.ToString turns an empty cell into a string without throwing, unlike the
            // Value.ToString() calls in the other label routines.
            string preco;
            // Any tipodepreco other than VENDA or PROMOCAO falls through to cell 7. Here the price
            // is therefore never blank, unlike in the routines that test GELADO explicitly.
            if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                preco = "R$ " + (Convert.ToString(dgvProduto.Rows[idx].Cells[5].Value) ?? "0,00");
            else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                preco = "R$ " + (Convert.ToString(dgvProduto.Rows[idx].Cells[6].Value) ?? "0,00");
            else
                preco = "R$ " + (Convert.ToString(dgvProduto.Rows[idx].Cells[7].Value) ?? "0,00");

            string unidadeValor = Convert.ToString(dgvProduto.Rows[idx].Cells[4].Value) ?? "";
            // Unlike the other routines, the code here is not zero-padded; it is only wrapped in
            // the asterisks the barcode font needs.
            string codigoProduto = Convert.ToString(dgvProduto.Rows[idx].Cells[1].Value) ?? "";
            // Envolve em asteriscos para a fonte de código de barras
            string codigoBarras = $"*{codigoProduto}*";

            // ======= 4) Desenho na área =======
            using (SolidBrush brWrite = new SolidBrush(Color.Black))
            {
                // Fontes (tamanhos em pt, já que usamos GraphicsUnit.Point)
                using (Font fNome = new Font("Arial", 13f, FontStyle.Bold, GraphicsUnit.Point))
                using (Font fPreco = new Font("Arial", 30f, FontStyle.Bold, GraphicsUnit.Point))  // moeda + valor
                using (Font fUnid = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point))  // unidade
                using (Font fAuxiliar = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point))   // apenas código de produto
                using (Font fBarras = new Font("3 of 9 Barcode", 20f, FontStyle.Regular, GraphicsUnit.Point))   // barcode
                {
                    // 4.1) Desenha a borda (retângulo) da etiqueta como guia
                    using (Pen penBorda = new Pen(Color.Black, 1f))
                    {
                        // The outline is drawn over the whole label area, rounded to whole units
                        // (0, 0, 719, 240), as a visual frame.
                        ev.Graphics.DrawRectangle(penBorda, Rectangle.Round(area));
                    }                   

                  

                    // 4.2) Desenha o NOME (com elipses)
                    StringFormat fmtNome = new StringFormat()
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Near,
                        Trimming = StringTrimming.EllipsisCharacter
                    };
                    // The using block disposes the name format after drawing. EllipsisCharacter
                    // cuts a name that overflows the 8 mm zone and ends it with "…".
                    using (StringFormat mNome = fmtNome)
                    {
                        ev.Graphics.DrawString(
                            nomeProduto,
                            fNome,
                            brWrite,
                            rectNome,
                            mNome
                        );
                    }

                    // 4.3) Divide a ZONA 2 em duas partes:
                    //      a) Esquerda para o PREÇO
                    //      b) Direita (35mm) para a UNIDADE
                    float wPrecoArea = 35f * dpi;
                    // The price zone is split at a fixed 35 mm from its right edge. The price
                    // keeps the left part, about 695.3 − 279.7 ≈ 415.6 units wide, and the
                    // unit/code block takes the right 279.7.
                    RectangleF rectPrecoArea = new RectangleF(
                        rectPreco.X, rectPreco.Y,
                        rectPreco.Width - wPrecoArea, rectPreco.Height
                    );
                    RectangleF rectPrecoUnidade = new RectangleF(
                        rectPreco.Right - wPrecoArea, rectPreco.Y,
                        wPrecoArea, rectPreco.Height 
                        
                    );
                    // The price box is raised by 1.5 mm (about 12 units) so that the 30-point
                    // figure, centred vertically, rides partly into the bottom of the name zone.
                    // Its height does not change.
                    rectPrecoArea.Y = rectPrecoArea.Y - 1.5f*dpi;

                    // 4.3a) Desenha o PREÇO
                    using (StringFormat sfPreco = new StringFormat())
                    {
                        sfPreco.Alignment = StringAlignment.Near;
                        sfPreco.LineAlignment = StringAlignment.Center;
                        ev.Graphics.DrawString(
                            preco,
                            fPreco,
                            brWrite,
                            rectPrecoArea,
                            sfPreco
                        );
                    }

                   

                    // 4.3b) Divide a área da unidade em duas partes:
                    //      a) Superior para a UNIDADE
                    //      b) Inferior para o CÓDIGO DO PRODUTO
                    float lado = rectPrecoUnidade.Height / 2f;
                    // The unit/code block is halved vertically, about 19.98 units each, so the
                    // unit sits on top and the product code directly below it.
                    RectangleF rectUnidade = new RectangleF(
                        rectPrecoUnidade.X, rectPrecoUnidade.Y,
                        rectPrecoUnidade.Width, lado
                    );
                    RectangleF rectCodProd = new RectangleF(
                        rectPrecoUnidade.X, rectPrecoUnidade.Y + lado,
                        rectPrecoUnidade.Width, lado
                    );

                    // 4.3c) Desenha a UNIDADE (alinhada à direita dentro de sua subárea)
                    using (StringFormat sfUnid = new StringFormat())
                    {
                        sfUnid.Alignment = StringAlignment.Far;
                        sfUnid.LineAlignment = StringAlignment.Center;
                        sfUnid.Trimming = StringTrimming.EllipsisCharacter;

                        // Both strings reuse sfUnid. They are therefore right-aligned, vertically
                        // centred and ellipsis-trimmed in their own halves.
                        ev.Graphics.DrawString(unidadeValor, fUnid, brWrite, rectUnidade, sfUnid);
                        // 4.3d) Desenha o CÓDIGO DO PRODUTO (abaixo de unidade)
                        ev.Graphics.DrawString(codigoProduto, fAuxiliar, brWrite, rectCodProd, sfUnid);
                    }


                    // 4.4) Desenha o CÓDIGO DE BARRAS COMPLETO na zona restante
                    StringFormat sfBarras = new StringFormat()
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };
                    using (StringFormat mBarras = sfBarras)
                    {
                        // The barcode string is centred both ways in the remaining zone, so its
                        // horizontal position depends on the code's length.
                        ev.Graphics.DrawString(
                            codigoBarras,
                            fBarras,
                            brWrite,
                            rectRest,
                            mBarras
                        );
                    }

                }
            }

          
            // Advancing the index and setting HasMorePages while rows remain makes the
            // PrintDocument raise this event again for the next row. After the last row the job
            // ends.
            indexImpressao++;
            ev.HasMorePages = indexImpressao < dgvProduto.Rows.Count;
        }
        /// <summary>
        /// Prints one label showing a cash price and a deferred-payment price for the row at
        /// indexImpressao. It takes the two captions from Parametros_tb and the deferred price from
        /// ProdutoPreco, then draws the name, both captions, both prices, the barcode, the date and
        /// the readable code. It leaves indexImpressao and HasMorePages unchanged.
        /// </summary>
        private void ImpressaoBobinaVistaPrazo(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;

            Font printFontName = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontProduct = new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            Font printFontProdutoBold = new Font("Arial", 15, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontPreco = new Font("Arial", 13, FontStyle.Bold, GraphicsUnit.Pixel);
            Font printFontPreco2 = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Pixel);
            Font barCodePrintFont = new Font("3 of 9 Barcode", 50, FontStyle.Regular, GraphicsUnit.Pixel);
            Font printFontBold = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush redBrush = new SolidBrush(Color.Red);

            // The same moving-cursor rectangle is used as in ImpressaoCrediario_PrintPage. Here Y
            // goes 10 → 25 (name) → 45 (captions) → 60 (prices) → 110 (barcode and date) → 140
            // (code text) → 190.
            Rectangle r = new Rectangle(0, 10, largura, 30);

            string pontos = " . ";
            SizeF tamanhoTexto = ev.Graphics.MeasureString(pontos, printFontBold);

            r.Width = 527;

            StringFormat formatCenter = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Far };
            StringFormat formatRight = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            StringFormat formatLeft = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near };

            int itemAtual = indexImpressao;

            r.Y += 15; r.X = 5;
            // The name is drawn with the 13-pixel bold font that is stored in printFontPreco.
            ev.Graphics.DrawString(dgvProduto.Rows[itemAtual].Cells[2].Value.ToString(), printFontPreco, blackBrush, r, formatLeft);

            string preco = "";
            if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[5].Value.ToString();
            else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[6].Value.ToString();
            else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                preco = "R$ " + dgvProduto.Rows[itemAtual].Cells[7].Value.ToString();

            string descricaoVista = "";
            string descricaoPrazo = "";

            conn.desconectar();

            // Only the first row returned is read. The cash and deferred captions stay empty
            // strings when Parametros_tb has no rows.
            string selecionadesc = "select DescricaoPrecoVista, DescricaoPrecoPrazo from Parametros_tb";
            SqlCommand comandodesc = new SqlCommand(selecionadesc, conn.conectar());
            conn.conectar();

            SqlDataReader lerdesc = comandodesc.ExecuteReader();

            if (lerdesc.HasRows)
            {
                lerdesc.Read();
                descricaoVista = lerdesc["DescricaoPrecoVista"].ToString();
                descricaoPrazo = lerdesc["DescricaoPrecoPrazo"].ToString();
            }

            conn.desconectar();
            decimal precoprz;
            precoprz = 0;

            conn.desconectar();

            // isnull turns a missing deferred price into 0. The lookup is keyed by the company
            // code and the grid's product code in cell 1.
            string selecionapreco = "select isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco where CodEmp = @CodEmp and CodProduto = @CodProduto";
            SqlCommand comandopreco = new SqlCommand(selecionapreco, conn.conectar());
            comandopreco.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            comandopreco.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[itemAtual].Cells[1].Value.ToString());
            conn.conectar();

            SqlDataReader lerpreco = comandopreco.ExecuteReader();

            // If no ProdutoPreco row matches, precoprz stays 0 and the label shows a zero deferred
            // price. decimal.Parse reads the value's text using the current culture.
            if (lerpreco.HasRows)
            {
                lerpreco.Read();
                precoprz = decimal.Parse(lerpreco["PrecoVendaPrazo"].ToString());
            }

            conn.desconectar();

            r.Y += 20; r.X = 5;
            // Each caption sits above its price. The cash column is at X 5 and the deferred column
            // at X 150, on the same rows.
            ev.Graphics.DrawString(descricaoVista, printFontProduct, blackBrush, r, formatLeft);

            r.Y = r.Y; r.X = 150;
            ev.Graphics.DrawString(descricaoPrazo, printFontProduct, blackBrush, r, formatLeft);


            r.Y += 15; r.X = 5;
            ev.Graphics.DrawString(preco, printFontPreco2, blackBrush, r, formatLeft);

            r.Y = r.Y; r.X = 150;
            // The deferred price uses the "N2" format, always with two decimals. The cash price is
            // printed as text straight from the grid cell.
            ev.Graphics.DrawString("R$ " + precoprz.ToString("N2"), printFontPreco2, blackBrush, r, formatLeft);

           

            // ————————————————————————– Código de barras
            string codigoBarras = dgvProduto.Rows[itemAtual].Cells[1].Value.ToString();
            // This uses the same zero-padding to four digits and asterisk wrapping as the other
            // Code 39 labels. For example, "305" becomes "*0305*".
            if (codigoBarras.Length == 1)
                codigoBarras = "*000" + codigoBarras + "*";
            else if (codigoBarras.Length == 2)
                codigoBarras = "*00" + codigoBarras + "*";
            else if (codigoBarras.Length == 3)
                codigoBarras = "*0" + codigoBarras + "*";
            else
                codigoBarras = "*" + codigoBarras + "*";

            // The barcode drops 50 pixels below the price row, to Y 110, and the date shares that
            // row at X 215.
            r.Y += 50;
            r.X = 15;
            ev.Graphics.DrawString(codigoBarras, barCodePrintFont, blackBrush, r, formatLeft);

            // ————————————————————————– Data atual
            r.Y = r.Y;
            r.X = 215;
            ev.Graphics.DrawString(DateTime.Now.ToShortDateString(), printFontName, blackBrush, r, formatLeft);

            // ————————————————————————– Código do produto
            r.Y += 30;
            r.X = 100;
            ev.Graphics.DrawString(codigoBarras, printFontName, blackBrush, r, formatLeft);

            //————————————————————————– Nome da empres
            r.Y += 50;
            r.X = 100;
            ev.Graphics.DrawString("", printFontName, blackBrush, r, formatLeft);
        }
        /// <summary>
        /// Saves the printer form's current settings for this machine's terminal, inserting a row
        /// the first time and updating it afterwards. The terminal name comes from the
        /// CAIXA/Terminal key of the ini file. The checkbox maps to LimpaMemoria as "S" when
        /// checked and "N" otherwise.
        /// </summary>
        private void gravaImpressoraBanco()
        {
            int configuracoesTerminal = 0;
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            string limpamemoria = "N";

            if (checkBoxLimparMemoria.Checked)
            {
                limpamemoria = "S";
            }

            conn.desconectar();
            // count() always returns exactly one row, so configuracoesTerminal ends up as the number
            // of rows for this terminal.
            string selecionaconfiguracao = "select count(Codigo) Codigo from EtiquetaConfiguracao where Terminal = @Terminal";
            SqlCommand comandoconfiguracao = new SqlCommand(selecionaconfiguracao, conn.conectar());
            comandoconfiguracao.Parameters.AddWithValue("@Terminal", terminal ?? "");
            conn.conectar();

            SqlDataReader rsconfiguracao = comandoconfiguracao.ExecuteReader();

            if (rsconfiguracao.HasRows)
            {
                while (rsconfiguracao.Read())
                {
                    configuracoesTerminal = int.Parse(rsconfiguracao["Codigo"].ToString());
                }
            }

            conn.desconectar();

            // A count of 0 means no settings exist yet for this terminal, so a row is inserted.
            // Otherwise every row whose Terminal matches is overwritten with the same values.
            if (configuracoesTerminal == 0)
            {
                // The numeric controls' values are stored as their text forms.
                string temperatura = numericUpDownTemperatura.Value.ToString();
                string avancoetq = numericUpDownAvancoEtq.Value.ToString();
                string velocidade = numericUpDownVelocidade.Value.ToString();
                string copias = numericUpDownCopias.Value.ToString();

                try
                {
                    conn.desconectar();
                    conn.conectar();
                    // comando is a shared field reused between calls. Without clearing it,
                    // AddWithValue would add the same parameter names a second time and the
                    // command would fail.
                    comando.Parameters.Clear();
                    comando.CommandText = "insert into EtiquetaConfiguracao (ModeloEtiqueta, Porta, Modelo, Temperatura, Terminal, DPIImpressora, Velocidade, BackFeed, AvancoEtiqueta, PaginaCodigo, NumeroCopias, LimpaMemoria) " +
                    "values (@ModeloEtiqueta, @Porta, @Modelo, " +
                    "@Temperatura, @Terminal, @DPIImpressora, @Velocidade, " +
                    "@BackFeed, @AvancoEtiqueta, @PaginaCodigo, @NumeroCopias, @LimpaMemoria)";
                    comando.Parameters.AddWithValue("@ModeloEtiqueta", cmbModeloEtiqueta.Text);
                    comando.Parameters.AddWithValue("@Porta", cbbPortas.Text);
                    comando.Parameters.AddWithValue("@Modelo", comboBoxModelo.Text);
                    comando.Parameters.AddWithValue("@Temperatura", temperatura);
                    comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                    comando.Parameters.AddWithValue("@DPIImpressora", comboBoxDPI.Text);
                    comando.Parameters.AddWithValue("@Velocidade", velocidade);
                    comando.Parameters.AddWithValue("@BackFeed", comboBoxBackFeed.Text);
                    comando.Parameters.AddWithValue("@AvancoEtiqueta", avancoetq);
                    comando.Parameters.AddWithValue("@PaginaCodigo", cmbPageCode.Text);
                    comando.Parameters.AddWithValue("@NumeroCopias", copias);
                    comando.Parameters.AddWithValue("@LimpaMemoria", limpamemoria);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Database errors are only shown in a message box. The method then returns
                    // normally, with no settings saved.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // The update uses the same controls as the insert but reads the numeric values
                    // inline; Terminal is used only in the WHERE clause.
                    comando.CommandText = "update EtiquetaConfiguracao set ModeloEtiqueta = @ModeloEtiqueta, Porta = @Porta, Modelo =  " +
                        "@Modelo, Temperatura = @Temperatura, DPIImpressora = @DPIImpressora, " +
                        "Velocidade = @Velocidade, BackFeed =  @BackFeed, AvancoEtiqueta = @AvancoEtiqueta, " +
                        "PaginaCodigo = @PaginaCodigo, NumeroCopias = @NumeroCopias, LimpaMemoria = @LimpaMemoria where Terminal = @Terminal";
                    comando.Parameters.AddWithValue("@ModeloEtiqueta", cmbModeloEtiqueta.Text);
                    comando.Parameters.AddWithValue("@Porta", cbbPortas.Text);
                    comando.Parameters.AddWithValue("@Modelo", comboBoxModelo.Text);
                    comando.Parameters.AddWithValue("@Temperatura", numericUpDownTemperatura.Value.ToString());
                    comando.Parameters.AddWithValue("@DPIImpressora", comboBoxDPI.Text);
                    comando.Parameters.AddWithValue("@Velocidade", numericUpDownVelocidade.Value.ToString());
                    comando.Parameters.AddWithValue("@BackFeed", comboBoxBackFeed.Text);
                    comando.Parameters.AddWithValue("@AvancoEtiqueta", numericUpDownAvancoEtq.Value.ToString());
                    comando.Parameters.AddWithValue("@PaginaCodigo", cmbPageCode.Text);
                    comando.Parameters.AddWithValue("@NumeroCopias", numericUpDownCopias.Value.ToString());
                    comando.Parameters.AddWithValue("@LimpaMemoria", limpamemoria);
                    comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies every grid row into a new DataTable whose eight columns are all text. The code is
        /// in barcode form, the price is prefixed with "R$ ", and the company name, CNPJ, weight
        /// and dates repeat on every row. An empty grid yields a table with columns but no rows.
        /// </summary>
        private DataTable gerarDados()
        {
            DataTable dtProdutos = new DataTable();

            dtProdutos.Columns.Add("codigoproduto");
            dtProdutos.Columns.Add("nomeproduto");
            dtProdutos.Columns.Add("preco");
            dtProdutos.Columns.Add("nomeempresa");
            dtProdutos.Columns.Add("peso");
            dtProdutos.Columns.Add("datafabricacao");
            dtProdutos.Columns.Add("datavalidade");
            dtProdutos.Columns.Add("cnpjempresa");

            // Insere os dados na tabela

            foreach (DataGridViewRow row in dgvProduto.Rows)
            {
                // The codigoproduto column receives the padded, asterisk-wrapped barcode text, not
                // the raw code. For example, "12" is stored as "*0012*".
                string codigo = row.Cells[1].Value.ToString();
                if (codigo.Length == 1)
                    codigo = "*000" + codigo + "*";
                else if (codigo.Length == 2)
                    codigo = "*00" + codigo + "*";
                else if (codigo.Length == 3)
                    codigo = "*0" + codigo + "*";
                else
                    codigo = "*" + codigo + "*";

                string preco = "";
                // As in the first label routine, an unrecognised tipodepreco leaves the price as
                // an empty string.
                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                    preco = "R$ " + row.Cells[5].Value.ToString();
                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                    preco = "R$ " + row.Cells[6].Value.ToString();
                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                    preco = "R$ " + row.Cells[7].Value.ToString();

                // The name is taken from cell 3 here, while the printed labels take it from cell
                // 2.
                dtProdutos.Rows.Add(codigo, row.Cells[3].Value.ToString(), preco, nomeempresa, Etiquetas.Configuracoes.peso, Etiquetas.Configuracoes.datafabricacao, Etiquetas.Configuracoes.datavalidade, cnpjempresa);
            }

            return dtProdutos;
        }
        private void cmbModeloEtiqueta_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides the printer configuration grid first, then shows it and calls inicializaACBR only
        /// when the chosen model is one of the listed names. The first three ifs are independent
        /// and the rest form one else-if chain. Because all the names differ, any single selection
        /// triggers at most one call. A new model name should go in only one of these places, or it
        /// will initialise twice.
        /// </summary>
        private void cmbModeloEtiqueta_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvConfiguracaoImpressora.Visible = false;
            if (cmbModeloEtiqueta.Text == "GONDOLA-9X3")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA_2_PRECO_PRAZO")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA_2")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            // This starts the else-if chain. Its branches are checked only against each other, not
            // against the three separate ifs above.
            if (cmbModeloEtiqueta.Text == "GONDOLA-9X3_GRAMAS")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "GONDOLA-9X3-2")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_1COLUNA")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_2COLUNAS")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3_COLUNAS_21X32")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_PARCELAS")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
            else if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_SEM_PREÇO")
            {
                dgvConfiguracaoImpressora.Visible = true;
                inicializaACBR();
            }
        }

        /// <summary>
        /// Loads the product lines of a chosen stock entry and adds them to the label list through
        /// insereProduto, either once per line or once per unit received.
        /// </summary>
        private void entradaDeMercadoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The code is reset to 0 before the search dialog opens. Any nonzero value after it
            // closes is taken as the chosen entry, and 0 means nothing was picked.
            parametros.codigo = 0;
            BuscaEntrada buscacontrato = new BuscaEntrada();
            buscacontrato.ShowDialog();

            string codigofiltroentrada = "";
            if (parametros.codigo != 0)
            {

                codigofiltroentrada = parametros.codigo.ToString();

                List<Entrada> entradaslista = new List<Entrada>();


                conn.desconectar();
                // All lines of the entry are read, with a missing quantity read as 0.
                string selecionaentrada = @"SELECT CodProduto, isnull(Quantidade,0) as Quantidade " +
                                             "FROM EntradaD " +
                                             "WHERE CodigoEntradaC  = @CodigoEntradaC";

                SqlCommand comandoentrada = new SqlCommand(selecionaentrada, conn.conectar());
                comandoentrada.Parameters.AddWithValue("@CodigoEntradaC", codigofiltroentrada);
                conn.conectar();

                SqlDataReader lerentrada = comandoentrada.ExecuteReader();

                while (lerentrada.Read())
                {
                    Entrada entradalista1 = new Entrada();
                    // The quantity goes through text and decimal.Parse, so it is read using the
                    // current culture's number format.
                    decimal quantidade = decimal.Parse(lerentrada["Quantidade"].ToString());
                    entradalista1.quantidade = quantidade;
                    string codigoproduto = lerentrada["CodProduto"].ToString();
                    entradalista1.codigproduto = codigoproduto;
                    entradaslista.Add(entradalista1);
                }

                conn.desconectar();




                // An entry with no lines adds nothing and shows no question.
                if (entradaslista.Count >= 1)
                {
                    // Answering Yes calls insereProduto once per entry line. A product that
                    // appears on two lines is still added twice.
                    if (MessageBox.Show("Lançar somente 1 quantidade de cada produto?", "Etiqueta",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                        {
                            for (int i = 0; i < entradaslista.Count; i++)
                            {
                                insereProduto(entradaslista[i].codigproduto);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < entradaslista.Count; i++)
                            {
                                // The loop runs while v is below the quantity, so fractional
                                // quantities round up and zero adds nothing. For example, 2.5 runs
                                // for v = 0, 1 and 2, which is three labels.
                                for (int v = 0; v < entradaslista[i].quantidade; v++)
                                {
                                    insereProduto(entradaslista[i].codigproduto);
                                }
                            }
                        }

                }
            }
        }

        /// <summary>
        /// Reloads the label list for the user name now shown in the combo box.
        /// </summary>
        private void cmbUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {

            buscaEtiquetasUsuario(cmbUsuario.Text);
        }
    }
}
