/*
 * Reuses the PesquisaPadrao search window with a query over active sections whose description
 * contains the typed text, ordered by description. When a row is picked, Escolher copies its code
 * and description into the public fields.
 */
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Chooses the product's section among the active ones; codSecao stays "" when nothing is chosen.</summary>
    public class SelecionaCategoriaProduto : PesquisaPadrao
    {
        public string codSecao = "";
        public string nomeSecao = "";

        public class categorias
        {
        }

        public SelecionaCategoriaProduto()
            : base("Seleciona Seção", "SELECT Codigo, Descricao FROM Secao WHERE Descricao LIKE '%' + @pesquisa + '%' AND Inativo = 'N' ORDER BY Descricao", "")
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // Cells 0 and 1 follow the SELECT order, Codigo then Descricao.
            codSecao = linha.Cells[0].Value.ToString();
            nomeSecao = linha.Cells[1].Value.ToString();
        }
    }
}
