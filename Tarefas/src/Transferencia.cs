/*
 * Groups flat records of sections, products, prices and EAN codes as classes nested in Menu. Every
 * property is a string, including flags, prices and codes, so any parsing or formatting falls to
 * the code that fills or reads them.
 */
namespace Tarefas
{
    public partial class Menu
    {
        // Registros lidos do banco local e gravados no banco de transferência (enviaProdutosTransferencia).
        public class secaoTransferencia
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
        }

        public class produtosTransferencia
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
            /// <summary>
            /// Links the product to a section only by matching this text with a section codigo.
            /// </summary>
            public string codSecao { get; set; }
            public string unidade { get; set; }
            public string NCM { get; set; }
            public string produtoBalanca { get; set; }
            public string tipoBalanca { get; set; }
            public string codigoBalanca { get; set; }
            public string ativo { get; set; }
            public string codTributacao { get; set; }
            public string descricaoBalanca { get; set; }
            public string permiteDecimal { get; set; }
            public string descricaoResumida { get; set; }
        }

        public class precoTransferencia
        {
            public string codigo { get; set; }
            /// <summary>
            /// Price and EAN records point to a product by code text, not by object reference.
            /// </summary>
            public string codProduto { get; set; }
            public string codEmp { get; set; }
            /// <summary>
            /// Prices stay as text here, so their decimal separator depends on how they were
            /// formatted.
            /// </summary>
            public string precoCusto { get; set; }
            public string precoVenda { get; set; }
            public string precoPrazo { get; set; }
        }

        public class EANTransferencia
        {
            public string codigo { get; set; }
            public string EAN { get; set; }
            public string codigoProduto { get; set; }
        }
    }
}
