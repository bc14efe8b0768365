using iTextSharp.text.pdf;

namespace Principal
{
    public partial class EntradaMercadoria
    {
        // The font of the receipt's PDF printout.
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>A product of the receipt being saved (code and name from the grid).</summary>
        public class produtosEntrada
        {
            public string CodProduto { get; set; }
            public string Descricao { get; set; }
        }

        /// <summary>A stock movement of a receipt being deleted, to be reversed.</summary>
        public class produtosExcluir
        {
            public string codigoProduto { get; set; }
            public decimal quantidade { get; set; }
        }
    }
}
