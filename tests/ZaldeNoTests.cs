using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;
using Dashboard = ZaldeNo.Aplicacoes.Dashboard;

namespace Tests;

[Collection("Parametros.ini")]
public class ZaldeNoTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public ZaldeNoTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    private void Executar(string sql)
    {
        using var con = new SqlConnection(db.ConnectionString("PainelTeste"));
        con.Open();
        new SqlCommand(sql, con).ExecuteNonQuery();
    }

    private static T Campo<T>(Dashboard painel, string nome) =>
        (T)typeof(Dashboard).GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(painel);

    private static string[][] Linhas(DataGridView grade) =>
        grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToArray();

    [Fact]
    public void PainelMostraAsVendasDoMesEAsMargensDasLinhasGravadas()
    {
        CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        try
        {
            db.CreateDatabase("PainelTeste");
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=PainelTeste\r\n");
            new VerificaExisteBanco().criaParametros();
            Executar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")));
            Executar("INSERT INTO VendaC (CodEmp, DataMovimento, TotalVenda, Status) VALUES (1, GETDATE(), 150, 'F'), (1, GETDATE(), 50, 'F'), (2, GETDATE(), 999, 'F'), (1, DATEADD(MONTH, -2, GETDATE()), 70, 'F')");
            Executar("INSERT INTO ContaReceber (CodEmp, CodVendaC, TipoPagamento, Valor, Troco) VALUES (1, 1, 'DINHEIRO', 160, 10), (1, 2, 'PIX', 50, NULL), (2, 3, 'DINHEIRO', 999, 0), (1, 4, 'PIX', 70, 0)");
            Executar("INSERT INTO Secao (Descricao) VALUES ('BEBIDAS')");
            Executar("INSERT INTO Produto (Descricao, Ativo, CodSecao) VALUES ('REFRIGERANTE', 'S', 1), ('AGUA', 'S', 1)");
            Executar("INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 9, 10), (1, 2, 5, 10)");
            parametros.CodEmpresa = 1;

            using var painel = new Dashboard(null);
            _ = painel.Handle;
            foreach (string metodo in new[] { "buscaEmpresa", "buscaVendaMensalGrid", "buscaProdutosMargemMenor", "buscaSecoesMargemLucro" })
                typeof(Dashboard).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(painel, null);

            Assert.Equal(new[] { new[] { "DINHEIRO", "150,00" }, new[] { "PIX", "50,00" } }, Linhas(Campo<DataGridView>(painel, "dgvVendasMes")));
            Assert.Equal(new[] { new[] { "1 - REFRIGERANTE", "10,00" } }, Linhas(Campo<DataGridView>(painel, "dgvProdutosMargem")));
            Assert.Equal(new[] { new[] { "1 - BEBIDAS", "30,00" } }, Linhas(Campo<DataGridView>(painel, "dgvSecaoLucro")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = anterior;
        }
    }
}
