/*
 * Runs the print service's queue loop over a database built from the Versao220201.sql script, with
 * one ServidorImpressao row for each job type, then checks what is left and what was printed. The
 * loop runs on a worker thread through the private executa method. It is stopped through the
 * private _cancelamento source once no unprinted rows remain or about a minute has passed.
 * Afterwards only the COMANDA row should remain, marked printed. The label job should have written
 * the product name into the label port file, and the other six jobs should produce six new PDFs.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests;

/// <summary>The print server's queue loop over one row of each type, printing to the CUPS-PDF queue "PDF" (.ci/cups-pdf).</summary>
public class ServicoImpressaoTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public ServicoImpressaoTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    /// <summary>
    /// Runs any batch and returns the first column of its first row; it is used both for DDL and
    /// for counts.
    /// </summary>
    private object Consultar(string sql)
    {
        using var con = new SqlConnection(db.ConnectionString("ImpressaoTeste"));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    [Fact]
    public void UmaConsultaDaFilaImprimeCadaTipoEMarcaOuApagaAsLinhas()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        db.CreateDatabase("ImpressaoTeste");
        Consultar("CREATE TABLE Parametros_tb (ExibirPainelTelaInicial varchar(2), ExibirAtalhoTelaInicial varchar(2), Versao int, Codigo int)");
        Consultar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")));
        Consultar("insert into Empresa (NomeReduzido, Razao, Fantasia, Cnpj) values ('LOJA', 'LOJA LTDA', 'LOJA', '12345678000190')");
        // The product is tied to print point 1, whose printer is PDF, and the dynamic parameter
        // below switches print points on for company 1.
        Consultar("insert into Produto (Descricao, Unidade, CodPontoImpressao) values ('REFRIGERANTE COLA 350ML', 'UN', 1)");
        Consultar("insert into PontoImpressao (Descricao, Impressora) values ('COZINHA', 'PDF'); insert into PontoImpressaoD (CodPontoImpressao, Impressora) values (1, 'PDF')");
        Consultar("insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'UTILIZA_PONTO_IMPRESSAO_CONSUMER', 'CONSUMER', 'S')");
        Consultar("insert into ComandaC (CodEmp, NomeComanda, NumeroComanda, Total, Subtotal, Taxa, Desconto, NomeCliente) values (1, 'MESA 7', 7, 11, 11, 0, 0, 'JOAO')");
        Consultar("insert into ComandaD (CodComandaC, CodEmp, CodProduto, NomeProduto, PrecoVenda, PrecoTotal, Quantidade, Sequencia, Iten) values (1, 1, 1, 'REFRIGERANTE COLA 350ML', 5.5, 11, 2, 1, 1)");
        Consultar("insert into VendaC (CodEmp, CodComandaC, TotalVenda, Troco) values (1, 1, 11, 0); insert into ContaReceber (CodVendaC, TipoPagamento, NomeCliente, Valor, DataVencimento) values (1, 'DIN', 'JOAO', 11, GETDATE())");
        // Label settings for terminal 1 send output to port RAW:ETIQUETAS, which the test later
        // reads back as RAW_ETIQUETAS.txt under ACBr/Portas.
        Consultar("insert into EtiquetaConfiguracao (Terminal, Porta, Modelo, Temperatura, DPIImpressora, Velocidade, AvancoEtiqueta, NumeroCopias) values (1, 'RAW:ETIQUETAS', 'etqPpla', 10, 203, 3, 0, 1)");
        // Seven jobs for bill 7: COMANDA and CANCELAMENTO name printer PDF and sequence 1, the
        // other five leave the printer empty, and ETIQUETA carries OFERTA as its note.
        Consultar("insert into ServidorImpressao (CodComandaC, CodEmp, Impressora, Imprimiu, NumeroComanda, Observacao, Sequencia, Tipo) values " +
                  "(1, 1, 'PDF', 'N', 7, '', 1, 'COMANDA'), (1, 1, 'PDF', 'N', 7, '1 X REFRIGERANTE', 1, 'CANCELAMENTO'), (1, 1, '', 'N', 7, '', NULL, 'CONTA'), " +
                  "(1, 1, '', 'N', 7, '', NULL, 'IMPDELIVERY'), (1, 1, '', 'N', 7, '', NULL, 'IMPBALCAO'), (1, 1, '', 'N', 7, '', NULL, 'COMPROVANTE'), (1, 1, '', 'N', 1, 'OFERTA', NULL, 'ETIQUETA')");
        // Points the service at this database, terminal 1 and printer PDF.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"),
            "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=ImpressaoTeste\r\n[CAIXA]\r\nTerminal=1\r\n[IMPRESSORA]\r\nIMPRESSORA=PDF\r\n[ETIQUETA]\r\nMODELOPADRAO=\r\n");
        string pastaPdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        DateTime inicio = DateTime.Now.AddSeconds(-1);
        string etiqueta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACBr", "Portas", "RAW_ETIQUETAS.txt");
        // Deletes any label file left by an earlier run, so the check below reads only the output
        // of this run.
        if (File.Exists(etiqueta)) File.Delete(etiqueta);

        using var menu = new ServicoImpressao.Menu();
        var tipo = typeof(ServicoImpressao.Menu);
        var cancelamento = (CancellationTokenSource)tipo.GetField("_cancelamento", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
        Exception falha = null;
        var servico = new Thread(() =>
        {
            try { tipo.GetMethod("executa", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null); }
            catch (TargetInvocationException e) when (!(e.InnerException is OperationCanceledException)) { falha = e.InnerException; }
        });
        servico.Start();
        // Polls every 500 ms for up to 60 seconds while the thread is alive, until no row is left
        // with Imprimiu null or N.
        for (int i = 0; i < 120 && servico.IsAlive && Convert.ToInt32(Consultar("select count(*) from ServidorImpressao where isnull(Imprimiu,'N') = 'N'")) > 0; i++) Thread.Sleep(500);
        cancelamento.Cancel();
        servico.Join(30000);

        Assert.Null(falha);
        // The scalar takes the first row, and the count below makes sure it is the only one:
        // COMANDA is marked S and every other type is deleted.
        Assert.Equal("COMANDA:S", Consultar("select Tipo + ':' + Imprimiu from ServidorImpressao"));
        Assert.Equal(1, Convert.ToInt32(Consultar("select count(*) from ServidorImpressao")));
        Assert.Contains("REFRIGERANTE COLA 350ML", File.ReadAllText(etiqueta));
        int pdfs = 0;
        // Six jobs print to PDF, and they may land after the queue is drained, so the folder is
        // polled for up to 30 seconds.
        for (int i = 0; i < 60 && pdfs < 6; i++, Thread.Sleep(500))
            pdfs = Directory.Exists(pastaPdf) ? Directory.GetFiles(pastaPdf, "*.pdf").Count(f => File.GetLastWriteTime(f) >= inicio) : 0;
        Assert.True(pdfs >= 6, pdfs + " PDFs");
    }
}
