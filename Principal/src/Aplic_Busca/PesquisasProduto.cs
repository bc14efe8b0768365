/*
 * Lookups for the product register, built on PesquisaPadrao; each runs a SELECT filtered by
 * @pesquisa and returns the choice either through parametros or through its own public fields.
 */
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    /// <summary>The product register's lookups (print point, returnable container, IBS/CBS CST, tax classification).</summary>
    public class PesquisaPontoImpressao : PesquisaPadrao
    {
        public PesquisaPontoImpressao()
            : base("Pesquisa Ponto de Impressão", "SELECT Codigo, Descricao FROM PontoImpressao WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
            // Cleared when the window is created, so parametros.codigo is 0 after closing without
            // a choice; the base Escolher sets it when a row is picked.
            parametros.codigo = 0;
        }
    }

    /// <summary>codigo stays "" when nothing is chosen.</summary>
    public class PesquisaVasilhame : PesquisaPadrao
    {
        public string codigo = "";
        public string descricao = "";

        public PesquisaVasilhame(string texto)
            : base("Pesquisa Vasilhame", "SELECT Codigo, Descricao FROM Vasilhame WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", texto)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            codigo = linha.Cells[0].Value.ToString();
            descricao = linha.Cells[1].Value.ToString();
        }
    }

    /// <summary>The choice goes to parametros.codigoIBCCBS and parametros.pesquisa.</summary>
    public class PesquisaCSTIBSCBS : PesquisaPadrao
    {
        public PesquisaCSTIBSCBS()
            : base("Pesquisa CST IBS/CBS", "SELECT Codigo, Descricao FROM CSTIBSCBS WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Codigo", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // The code stays text, unlike the integer that the base Escolher puts in
            // parametros.codigo.
            parametros.codigoIBCCBS = linha.Cells[0].Value.ToString();
            parametros.pesquisa = linha.Cells[1].Value.ToString();
        }
    }

    /// <summary>The choice goes to parametros.codigoIBCCBS and parametros.pesquisa.</summary>
    public class PesquisaClassificacaoTributaria : PesquisaPadrao
    {
        /// <summary>
        /// Columns are read by index, so the cClassTrib names matter only for the grid headers.
        /// </summary>
        public PesquisaClassificacaoTributaria()
            : base("Pesquisa Classificação Tributária", "SELECT cClassTrib, Nome_cClassTrib FROM ClassTributacao WHERE Nome_cClassTrib LIKE '%' + @pesquisa + '%' ORDER BY cClassTrib", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // Writes the same parametros.codigoIBCCBS as the CST lookup, so the field holds the
            // value from whichever of the two last had a row chosen.
            parametros.codigoIBCCBS = linha.Cells[0].Value.ToString();
            parametros.pesquisa = linha.Cells[1].Value.ToString();
        }
    }
}
