using System;
using System.Data.SqlClient;
using ACBrLib.PosPrinter;

namespace Principal
{
    /// <summary>
    /// Sale search of the sales screen and the PDV ("vendas" / "pdv"): lists the company's sales by
    /// customer name and hands the chosen sale's code back through parametros.codigo.
    /// </summary>
    public class BuscaVendas : PesquisaPadrao
    {
        private string tela;
        private int codEmp;
        private string empresa;
        private string usuario;
        private bool emitesat;
        private ACBrPosPrinter posPrinter;

        public BuscaVendas(string tela, int codEmp, string empresa, string usuario, bool emitesat, ACBrPosPrinter posPrinter)
            : base("Busca Vendas", "SELECT Codigo, NomeCliente, DataMovimento, TotalVenda, Status FROM VendaC WHERE CodEmp = @codEmp and isnull(NomeCliente, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
            this.tela = tela;
            this.codEmp = codEmp;
            this.empresa = empresa;
            this.usuario = usuario;
            this.emitesat = emitesat;
            this.posPrinter = posPrinter;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
        }
    }
}
