/*
 * Sends the kinds of T-SQL the program uses through SqlClient to the fixture's server and checks
 * the results. It covers database creation and ALTER TABLE, parameters reading back with their
 * columns' types, rewritten T-SQL idioms, a parenthesised column name, and batches that fail to
 * compile. Open creates the test's database and its Venda table when they are absent and returns
 * an open connection. Insert adds one sale through parameters and returns its identity. Each test
 * uses its own database name, so rows do not cross between tests, but all tests of the class share
 * one server.
 */
using System;
using System.Data.SqlClient;
using Xunit;

namespace Tests;

/// <summary>The T-SQL that the program sends, through Mono's SqlClient and the SQL Server stand-in.</summary>
public class SqlServerTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn server;
    public SqlServerTests(SqlServerStandIn s) { server = s; }

    SqlConnection Open(string db)
    {
        // Error 1801 means the database already exists, so a second Open on the same name reuses
        // it.
        try { server.CreateDatabase(db); } catch (SqlException e) when (e.Number == 1801) { }
        // MARS is on, so a command can run on this connection while a reader from it is still
        // open.
        var c = new SqlConnection(server.ConnectionString(db) + ";MultipleActiveResultSets=True");
        c.Open();
        new SqlCommand("IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Venda') " +
            "CREATE TABLE [dbo].[Venda]([Codigo] [int] IDENTITY(1,1) NOT NULL, [Quantidade] [int] NULL, [Valor] [decimal](18, 2) NULL, " +
            "[DataVenda] [datetime] NULL, [Cliente] [varchar](50) NULL, CONSTRAINT [PK_Venda] PRIMARY KEY CLUSTERED ([Codigo] ASC))", c).ExecuteNonQuery();
        return c;
    }

    int Insert(SqlConnection c, object qtd, object valor, object data, string cliente)
    {
        // SCOPE_IDENTITY returns a numeric value, hence Convert.ToInt32 rather than a cast.
        var cmd = new SqlCommand("insert into Venda (Quantidade, Valor, DataVenda, Cliente) values (@qtd, @valor, @data, @cliente); SELECT SCOPE_IDENTITY();", c);
        cmd.Parameters.AddWithValue("@qtd", qtd);
        cmd.Parameters.AddWithValue("@valor", valor);
        cmd.Parameters.AddWithValue("@data", data);
        cmd.Parameters.AddWithValue("@cliente", cliente);
        return Convert.ToInt32(cmd.ExecuteScalar());
    }

    [Fact]
    public void BancoNovoComoVerificaExisteBancoCria()
    {
        server.CreateDatabase("Loja");
        // Master is written with a capital M, so catalog names are expected to match regardless of
        // case.
        using (var m = new SqlConnection(server.ConnectionString("Master")))
        {
            m.Open();
            var nomes = new System.Collections.Generic.List<string>();
            using (var dr = new SqlCommand("SELECT name, database_id, create_date  FROM sys.databases", m).ExecuteReader())
                while (dr.Read()) nomes.Add(dr["name"].ToString());
            Assert.Contains("Loja", nomes);
        }
        using (var c = new SqlConnection(server.ConnectionString("Loja")))
        {
            c.Open();
            new SqlCommand("CREATE TABLE [dbo].[Parametros_tb]([ExibirPainelTelaInicial] [varchar](2) NULL,	[ExibirAtalhoTelaInicial] [varchar](2) NULL) ON [PRIMARY]", c).ExecuteNonQuery();
            new SqlCommand("ALTER TABLE Parametros_tb ADD Versao int", c).ExecuteNonQuery();
            new SqlCommand("ALTER TABLE Parametros_tb ADD Codigo int", c).ExecuteNonQuery();
            new SqlCommand("insert into Parametros_tb (ExibirPainelTelaInicial, ExibirAtalhoTelaInicial, Codigo, Versao) values ('S', 'S', 1, 0)", c).ExecuteNonQuery();
            // One row is reported changed: the single row inserted above.
            Assert.Equal(1, new SqlCommand("update Parametros_tb set Versao = 220201", c).ExecuteNonQuery());
            Assert.Equal(220201, (int)new SqlCommand("SELECT Versao FROM Parametros_tb", c).ExecuteScalar());
            // Creating Parametros_tb again must fail because the table already exists.
            Assert.Throws<SqlException>(() => new SqlCommand("CREATE TABLE [dbo].[Parametros_tb]([X] [int] NULL)", c).ExecuteNonQuery());
        }
    }

    [Fact]
    public void ParametrosVoltamComOTipoDaColuna()
    {
        using (var c = Open("RoundTrip"))
        {
            int id = Insert(c, 3, 12.5m, new DateTime(2025, 3, 4, 10, 20, 30), "Maria");
            var cmd = new SqlCommand("select Codigo, Quantidade, Valor, DataVenda, Cliente from [dbo].[Venda] where Codigo = @codigo and cliente = @cliente", c);
            // The code goes in as a string and the name as MARIA against the stored Maria, so the
            // match relies on conversion to int and on comparison that ignores case.
            cmd.Parameters.AddWithValue("@codigo", id.ToString());
            cmd.Parameters.AddWithValue("@cliente", "MARIA");
            using (var dr = cmd.ExecuteReader())
            {
                Assert.True(dr.Read());
                Assert.Equal(id, (int)dr["Codigo"]);
                Assert.Equal(3, (int)dr["Quantidade"]);
                Assert.Equal(12.50m, (decimal)dr["Valor"]);
                // The value keeps the column's scale of 2, so 12.5 reads back as 12.50.
                Assert.Equal("12.50", ((decimal)dr["Valor"]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(new DateTime(2025, 3, 4, 10, 20, 30), (DateTime)dr["DataVenda"]);
                Assert.Equal("Maria", dr["Cliente"]);
            }
            var up = new SqlCommand("update Venda set Quantidade = Quantidade + 1 where Codigo = @codigo", c);
            up.Parameters.AddWithValue("@codigo", id);
            Assert.Equal(1, up.ExecuteNonQuery());
            Assert.Throws<SqlException>(() => new SqlCommand("select Inexistente from Venda", c).ExecuteScalar());
        }
    }

    [Fact]
    public void RegrasDoTSqlReescritas()
    {
        using (var c = Open("Regras"))
        {
            // Clears rows from any earlier test on this database, since Open reuses an existing
            // one.
            new SqlCommand("delete from Venda", c).ExecuteNonQuery();
            Insert(c, 7, 10m, "2025-01-31", "Ana");
            // An empty string sent for DataVenda is stored as 1900-01-01, as checked below.
            Insert(c, 2, 2.25m, "", "Bia");
            // DBNull leaves Valor null, for the isnull check below.
            Insert(c, 5, DBNull.Value, "2025-02-01 08:05:09", "Caio");
            object Scalar(string sql) => new SqlCommand(sql, c).ExecuteScalar();
            // Bia has the lowest quantity, 2, so TOP 1 ordered by Quantidade returns her; the
            // NOLOCK hint must be accepted.
            Assert.Equal("Bia", Scalar("SELECT TOP 1 Cliente FROM Venda WITH (NOLOCK) ORDER BY Quantidade"));
            Assert.Equal(2, Scalar("select count(*) from (select top 2 Codigo from Venda) t"));
            // The filter 'ana' matches Ana regardless of case, and 7 converted to varchar gives
            // Ana-7.
            Assert.Equal("Ana-7", Scalar("select Cliente + '-' + convert(varchar, Quantidade) from Venda where Cliente = 'ana'"));
            Assert.Equal(9, Scalar("select Quantidade + 2 from Venda where Cliente = 'Ana'"));
            // Integer division: 7 / 2 gives 3.
            Assert.Equal(3, Scalar("select Quantidade / 2 from Venda where Cliente = 'Ana'"));
            // Style 103 gives dd/mm/yyyy; style 14 on the next line gives hh:mi:ss:mmm.
            Assert.Equal("31/01/2025", Scalar("select CONVERT(VARCHAR(10), DataVenda, 103) from Venda where Cliente = 'Ana'"));
            Assert.Equal("08:05:09:000", Scalar("select convert(VARCHAR(12), DataVenda, 14) from Venda where Cliente = 'Caio'"));
            Assert.Equal(0m, Scalar("select isnull(Valor, 0) from Venda where Cliente = 'Caio'"));
            Assert.Equal(new DateTime(1900, 1, 1), Scalar("select DataVenda from Venda where Cliente = 'Bia'"));
            // The range takes Ana's 10 and Bia's 2.25 on 1900-01-01, which makes 12.25; Caio's
            // date lies outside it.
            Assert.Equal(12.25m, Scalar("select sum(Valor) from Venda where DataVenda between '1900-01-01' and '2025-01-31'"));
            // Only Ana's 2025-01-31 plus one day equals 2025-02-01.
            Assert.Equal(1, Scalar("select count(*) from Venda where DATEADD(DAY, 1, DataVenda) = '2025-02-01'"));
        }
    }

    [Fact]
    public void ColunaEntreParentesesGuardaONome()
    {
        using (var c = Open("Parenteses"))
        {
            Insert(c, 1, 1m, "2025-01-01", "Ana");
            // distinct(Cliente) must keep Cliente as the column name, so dr["Cliente"] finds it.
            using (var dr = new SqlCommand("select distinct(Cliente) from Venda where Cliente != ''", c).ExecuteReader())
            {
                Assert.True(dr.Read());
                Assert.Equal("Ana", dr["Cliente"]);
            }
        }
    }

    [Fact]
    public void LoteQueNaoCompilaNaoRodaNada()
    {
        using (var c = Open("Lote"))
        {
            // Error 207 is an invalid column name; it is raised before the batch runs, so the
            // insert after it never runs and the count stays 0.
            var e = Assert.Throws<SqlException>(() => new SqlCommand("update Venda set Inexistente = 1; insert into Venda (Cliente) values ('Ana')", c).ExecuteNonQuery());
            Assert.Equal(207, e.Number);
            Assert.Equal(0, new SqlCommand("select count(*) from Venda", c).ExecuteScalar());
            // A table that the batch creates is looked up only when its statement runs.
            new SqlCommand("create table Nova (A int); insert into Nova (A) values (1)", c).ExecuteNonQuery();
            Assert.Equal(1, new SqlCommand("select count(*) from Nova", c).ExecuteScalar());
        }
    }
}
