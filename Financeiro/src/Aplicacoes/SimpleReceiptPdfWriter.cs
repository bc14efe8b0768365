/*
 * Renders a receipt model into a standalone PDF file by hand, without a PDF library. Save creates
 * a writer, and DrawPages fills one StringBuilder of PDF drawing operators per page through the
 * Rect, Line and Text helpers. WritePdf then wraps those buffers into numbered PDF objects
 * followed by a cross-reference table. The helpers append to _content, so BeginPage must run
 * before any drawing. Text goes through Safe so the output stays ASCII, which the stream lengths
 * and byte offsets rely on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Financeiro.Aplicacoes
{
    internal sealed class SimpleReceiptPdfWriter
    {
        /// <summary>
        /// One content buffer per page, in order; WritePdf turns index i into the content stream of
        /// page i+1.
        /// </summary>
        private readonly List<StringBuilder> _pages = new List<StringBuilder>();
        private readonly CultureInfo _invariant = CultureInfo.InvariantCulture;
        /// <summary>
        /// Current page buffer that every drawing helper appends to; it is null until BeginPage is
        /// called.
        /// </summary>
        private StringBuilder _content;
        /// <summary>
        /// A4 size in PDF points; coordinates start at the bottom left, so a larger y is higher on
        /// the page.
        /// </summary>
        private const double PageWidth = 595;
        private const double PageHeight = 842;

        public static void Save(string fileName, ReciboModel recibo)
        {
            var writer = new SimpleReceiptPdfWriter();
            writer.DrawPages(recibo);
            writer.WritePdf(fileName);
        }

        private void DrawPages(ReciboModel recibo)
        {
            // Two copies share one page. The loop draws copy i in the upper half (y 512) and,
            // after the extra i++, copy i+1 in the lower half (y 227). With 3 copies, page 1 holds
            // copies 1 and 2 and page 2 holds copy 3 alone.
            int vias = Math.Max(1, recibo.Vias);
            for (int i = 1; i <= vias; i++)
            {
                BeginPage();
                DrawReceipt(recibo, 48, 512, 500, 220, i);
                i++;
                if (i <= vias)
                    DrawReceipt(recibo, 48, 227, 500, 220, i);
            }
        }

        private void BeginPage()
        {
            _content = new StringBuilder();
            _pages.Add(_content);
        }

        private void DrawReceipt(ReciboModel recibo, double x, double y, double w, double h, int via)
        {
            var topo = y + h; var direita = x + w;
            // Bands are measured down from the top edge. For y 512 and h 220, topo is 732, the
            // company block ends at 677, the column header runs from 632 to 614, and the item area
            // ends at 566.
            var empresaBottom = topo - 55; var headerTop = empresaBottom - 45; var headerBottom = headerTop - 18; var itemBottom = y + 54;
            var especieRight = x + 90; var historicoRight = direita - 100;

            Rect(x, y, w, h);
            Line(x, empresaBottom, direita, empresaBottom);
            Line(x, headerTop, direita, headerTop);
            Line(x, headerBottom, direita, headerBottom);
            Line(x, itemBottom, direita, itemBottom);
            Line(especieRight, headerTop, especieRight, itemBottom);
            Line(historicoRight, headerTop, historicoRight, itemBottom);

            TextCenter(recibo.EmpresaNome, x, topo - 17, w, 13, true);
            TextCenter(recibo.EmpresaLinha1, x, topo - 32, w, 8, false);
            TextCenter(recibo.EmpresaLinha2, x, topo - 43, w, 8, false);
            TextCenter(recibo.EmpresaLinha3, x, topo - 53, w, 8, false);
            // Prints the copy number in the top right corner.
            TextRight(via.ToString(CultureInfo.InvariantCulture), direita - 12, topo - 15, 8, false);

            TextCenter("NOTA DE COBRANCA", x, empresaBottom - 14, w, 9, false);
            Text($"Firma: {Safe(recibo.Firma)}", x + 8, empresaBottom - 27, 8, false);
            Text($"End.: {Safe(recibo.Endereco)}", x + 8, empresaBottom - 41, 8, false);
            if (!string.IsNullOrWhiteSpace(recibo.NumeroDocumento)) Text($"No. Doc.: {Safe(recibo.NumeroDocumento)}", x + 330, empresaBottom - 41, 8, false);

            TextCenter("ESPEC.", x, headerTop - 12, especieRight - x, 8, true);
            TextCenter("HISTORICO", especieRight, headerTop - 12, historicoRight - especieRight, 8, true);
            TextCenter("VALOR", historicoRight, headerTop - 12, direita - historicoRight, 8, true);

            double posicao = headerBottom - 13;
            // At most eight items are drawn, 13 points apart, starting just below the header; a
            // null list draws none.
            foreach (var item in (recibo.Itens ?? new List<ReciboItem>()).Take(8))
            {
                Text(Safe(item.Especie), x + 8, posicao, 8, false);
                Text(Safe(item.Historico), especieRight + 8, posicao, 8, false);
                TextRight(item.Valor.ToString("N2", CultureInfo.GetCultureInfo("pt-BR")), direita - 12, posicao, 8, false);
                posicao -= 13;
            }

            Text($"Emitido em:  {recibo.EmitidoEm:dd/MM/yyyy}", x + 8, itemBottom - 16, 8, false);
            Text($"Vencimento: {recibo.Vencimento:dd/MM/yyyy}", x + 8, itemBottom - 31, 8, false);
            if (!string.IsNullOrWhiteSpace(recibo.Observacoes)) Text($"Obs.: {Safe(recibo.Observacoes)}", x + 8, itemBottom - 46, 7, false);
            TextRight("TOTAL R$:", historicoRight - 8, itemBottom - 15, 8, true);
            TextRight(recibo.Total.ToString("N2", CultureInfo.GetCultureInfo("pt-BR")), direita - 12, itemBottom - 15, 9, true);
            TextRight("RECEBIDO EM:", historicoRight - 8, itemBottom - 34, 8, false);
            Line(historicoRight + 14, itemBottom - 34, direita - 32, itemBottom - 34);
            TextCenter("____/____/____", historicoRight + 14, itemBottom - 33, direita - historicoRight - 46, 8, false);
            Line(historicoRight + 34, y + 28, direita - 34, y + 28);
            TextCenter("Assinatura", historicoRight, y + 10, direita - historicoRight, 8, false);
        }

        private void WritePdf(string fileName)
        {
            // Objects are numbered in this order: 1 catalog, 2 page tree, then a page object and
            // its content stream for each page, then the two fonts. With 2 pages, the pages are 3
            // and 5, the contents 4 and 6, Helvetica 7 and Helvetica-Bold 8.
            int pageCount = Math.Max(1, _pages.Count);
            int regularFontObject = 3 + pageCount * 2;
            int boldFontObject = regularFontObject + 1;
            var objects = new List<string>();
            var pageObjects = new List<int>();

            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            // Placeholder for the page tree, filled in once the page object numbers are known.
            objects.Add(string.Empty);

            for (int i = 0; i < pageCount; i++)
            {
                int pageObject = objects.Count + 1;
                int contentObject = pageObject + 1;
                pageObjects.Add(pageObject);

                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {F(PageWidth)} {F(PageHeight)}] /Resources << /Font << /F1 {regularFontObject} 0 R /F2 {boldFontObject} 0 R >> >> /Contents {contentObject} 0 R >>");
                var content = _pages[i].ToString();
                // The length is the ASCII byte count, which matches the bytes written because text
                // operands are reduced to ASCII by Safe.
                objects.Add($"<< /Length {Encoding.ASCII.GetByteCount(content)} >>\nstream\n{content}\nendstream");
            }

            objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", pageObjects.Select(n => n.ToString(CultureInfo.InvariantCulture) + " 0 R"))}] /Count {pageCount} >>";
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold >>");

            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(stream, Encoding.ASCII))
            {
                WriteAscii(writer, "%PDF-1.4\n");
                // The leading 0 stands for the free object 0, so offsets[n] is the byte position
                // where object n begins.
                var offsets = new List<long> { 0 };
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    WriteAscii(writer, $"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
                }

                long xrefOffset = stream.Position;
                // Each xref entry is a fixed 20 bytes: a 10-digit offset, a 5-digit generation
                // number and a flag, followed by a space and a newline.
                WriteAscii(writer, $"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
                for (int i = 1; i < offsets.Count; i++) WriteAscii(writer, $"{offsets[i]:0000000000} 00000 n \n");
                // startxref gives the byte position of the xref keyword, so a reader can find the
                // table from the end of the file.
                WriteAscii(writer, $"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xrefOffset}\n%%EOF");
            }
        }

        private void Rect(double x, double y, double w, double h)
        {
            // re S strokes a rectangle outline from its lower left corner with the given width and
            // height.
            _content.AppendLine($"{F(x)} {F(y)} {F(w)} {F(h)} re S");
        }

        private void Line(double x1, double y1, double x2, double y2)
        {
            _content.AppendLine($"{F(x1)} {F(y1)} m {F(x2)} {F(y2)} l S");
        }

        private void Text(string value, double x, double y, double size, bool bold)
        {
            _content.AppendLine("BT");
            _content.AppendLine($"/{(bold ? "F2" : "F1")} {F(size)} Tf");
            _content.AppendLine($"{F(x)} {F(y)} Td");
            _content.AppendLine($"({Escape(value)}) Tj");
            _content.AppendLine("ET");
        }

        private void TextCenter(string value, double x, double y, double width, double size, bool bold)
        {
            // Text width is guessed as 0.45 of the font size per character, since no font metrics
            // are loaded. VALOR at 8 points is estimated at 18, so in a 100-wide column it starts
            // 41 points in. Text wider than the area starts at x rather than to its left.
            var estimated = (value ?? string.Empty).Length * size * 0.45;
            Text(value, x + Math.Max(0, (width - estimated) / 2), y, size, bold);
        }

        private void TextRight(string value, double x, double y, double size, bool bold)
        {
            var estimated = (value ?? string.Empty).Length * size * 0.45;
            // The estimated width is subtracted so the text ends near x.
            Text(value, x - estimated, y, size, bold);
        }

        private string F(double value)
        {
            // Invariant culture keeps a dot as the decimal separator, as PDF syntax needs, with up
            // to three decimals and none for whole numbers: 512 stays 512 and 0.4567 becomes
            // 0.457.
            return value.ToString("0.###", _invariant);
        }

        private static string Safe(string value)
        {
            // FormD splits accented letters into a base letter plus a combining mark, and dropping
            // every char above 127 keeps the base: ç becomes c and ã becomes a. Other non-ASCII
            // characters disappear.
            var normalized = (value ?? string.Empty).Normalize(NormalizationForm.FormD);
            return normalized.Where(c => c < 128).Aggregate(new StringBuilder(), (sb, c) => sb.Append(c)).ToString();
        }

        private static string Escape(string value)
        {
            // Backslashes are escaped first so the ones added before parentheses are not doubled
            // again.
            return Safe(value).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static void WriteAscii(BinaryWriter writer, string value)
        {
            writer.Write(Encoding.ASCII.GetBytes(value));
        }
    }
}
