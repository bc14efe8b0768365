/*
 * Data record nested in CriarNFeVendas that holds one receivable's fields, with no behavior of its
 * own.
 */
namespace Principal
{
    public partial class CriarNFeVendas
    {
        /// <summary>A receivable as it stood before the invoicing replaced it (FaturamentoReceberOriginal).</summary>
        public class receberOriginal
        {
            public int codTipoConta { get; set; }
            public string dataMovimento { get; set; }
            public string dataVencimento { get; set; }
            public int CodCliente { get; set; }
            /// <summary>
            /// Dates and amounts are kept as text in whatever format the caller filled in, while
            /// codes are ints.
            /// </summary>
            public string valor { get; set; }
            public string parcela { get; set; }
            public string totalParcela { get; set; }
            public string observacao { get; set; }
            public string tipoPagamento { get; set; }
            public int codEmp { get; set; }
            public string codVendaC { get; set; }
        }
    }
}
