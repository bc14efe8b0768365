using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Principal.Relatorios
{
    /// <summary>
    /// Page footer of the PDF reports: the page number out of the page count that the report
    /// worked out before writing, and the date and time the report was made.
    /// </summary>
    public class EventosDePagina : PdfPageEventHelper
    {
        private readonly int totalPaginas;

        public EventosDePagina(int totalPaginas)
        {
            this.totalPaginas = totalPaginas;
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            Font fonte = FontFactory.GetFont(FontFactory.HELVETICA, 8, BaseColor.Gray);
            float y = document.BottomMargin / 2;
            ColumnText.ShowTextAligned(writer.DirectContent, Element.ALIGN_LEFT,
                new Phrase(DateTime.Now.ToString("dd/MM/yyyy HH:mm"), fonte), document.LeftMargin, y, 0);
            ColumnText.ShowTextAligned(writer.DirectContent, Element.ALIGN_RIGHT,
                new Phrase("Página " + writer.PageNumber + " de " + Math.Max(totalPaginas, writer.PageNumber), fonte),
                document.PageSize.Width - document.RightMargin, y, 0);
        }
    }
}
