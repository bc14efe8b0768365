/*
 * Runs a TCP price-lookup server for price-check terminals. Executar blocks accepting connections
 * until the token is cancelled and hands each terminal to Atender on a thread-pool task. Atender
 * reads code lines and writes one reply line per code, built by BuscarPreco over its own database
 * connection. Cancelling the token or calling Dispose stops the listener, which ends the accept
 * loop.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Principal.Classes;

namespace Tarefas
{
    /// <summary>
    /// Servidor do terminal de consulta de preço Gertec G2 S: escuta na porta configurada e, para
    /// cada código lido pelo terminal (uma linha, com ou sem '#' na frente), responde uma linha
    /// "#DESCRIÇÃO|PREÇO" com o preço de venda da empresa, ou "#nfound" quando o código não existe.
    /// O código é procurado na tabela EAN e, se não houver, como código do produto.
    /// </summary>
    public class GertecBuscaPrecoG2STarefa : IDisposable
    {
        private readonly Action<string, string> log;
        private readonly int porta;
        private readonly int codEmp;
        private TcpListener servidor;

        public GertecBuscaPrecoG2STarefa(Action<string, string> log, int porta, int codEmp)
        {
            this.log = log;
            this.porta = porta;
            this.codEmp = codEmp;
        }

        public void Executar(CancellationToken token)
        {
            try
            {
                servidor = new TcpListener(IPAddress.Any, porta);
                servidor.Start();
                log?.Invoke("Busca Preco Gertec G2 S aguardando terminais na porta " + porta, "INFO");
                // Stopping the listener on cancellation makes the blocked AcceptTcpClient throw,
                // which is how the loop is left.
                using (token.Register(() => servidor.Stop()))
                {
                    while (!token.IsCancellationRequested)
                    {
                        TcpClient terminal = servidor.AcceptTcpClient();
                        // Each terminal runs on its own task, so an idle terminal doesn't hold up
                        // new connections. The task isn't awaited, so Atender logs its own errors.
                        Task.Run(() => Atender(terminal, token));
                    }
                }
            }
            catch (Exception ex) when (!token.IsCancellationRequested)
            {
                // Logged only when the token was not cancelled. The exception caused by stopping
                // the listener on cancel falls to the empty catch below.
                log?.Invoke("Erro no Busca Preco Gertec G2 S: " + ex.Message, "ERRO");
            }
            catch (Exception)
            {
            }
            finally
            {
                log?.Invoke("Busca Preco Gertec G2 S encerrado", "INFO");
            }
        }

        private void Atender(TcpClient terminal, CancellationToken token)
        {
            string origem = terminal.Client.RemoteEndPoint?.ToString();
            try
            {
                // ISO-8859-1 writes each character up to 255 as one byte. Replies end in CR LF and
                // are flushed at once.
                using (terminal)
                using (NetworkStream fluxo = terminal.GetStream())
                using (StreamReader leitor = new StreamReader(fluxo, Encoding.GetEncoding("ISO-8859-1")))
                using (StreamWriter escritor = new StreamWriter(fluxo, Encoding.GetEncoding("ISO-8859-1")) { NewLine = "\r\n", AutoFlush = true })
                {
                    log?.Invoke("Terminal Gertec conectado: " + origem, "INFO");
                    string linha;
                    // Ends when the terminal closes the connection, at which point ReadLine
                    // returns null. Cancellation is only checked between lines.
                    while (!token.IsCancellationRequested && (linha = leitor.ReadLine()) != null)
                    {
                        // "#7891234" and " 7891234 " give the same code, and blank lines get no
                        // reply.
                        string codigo = linha.Trim().TrimStart('#').Trim();
                        if (codigo == "") continue;
                        string resposta = BuscarPreco(codigo);
                        escritor.WriteLine(resposta);
                        log?.Invoke("Gertec " + origem + " consultou " + codigo + ": " + resposta, "INFO");
                    }
                }
            }
            catch (Exception ex)
            {
                log?.Invoke("Erro no atendimento do terminal Gertec " + origem + ": " + ex.Message, "ERRO");
            }
        }

        private string BuscarPreco(string codigo)
        {
            ConexaoThread conexao = new ConexaoThread();
            using (SqlConnection con = conexao.Nova())
            using (SqlCommand cmd = new SqlCommand(@"
select top 1 p.Descricao, isnull(pp.PrecoVenda, 0) PrecoVenda
from Produto p
inner join ProdutoPreco pp on pp.CodProduto = p.Codigo and pp.CodEmp = @CodEmp
where p.Codigo = isnull((select top 1 CodProduto from EAN where EAN = @Codigo), @CodigoProduto)", con))
            {
                long codigoProduto;
                cmd.Parameters.AddWithValue("@CodEmp", codEmp);
                cmd.Parameters.AddWithValue("@Codigo", codigo);
                // A code of up to 9 digits is also tried as a product code, while longer or
                // non-numeric codes pass -1 and can only match through EAN. For example, "123"
                // tries EAN "123" and then product 123, while a 13-digit barcode matches only
                // through EAN.
                cmd.Parameters.AddWithValue("@CodigoProduto", codigo.Length <= 9 && long.TryParse(codigo, out codigoProduto) ? (object)codigoProduto : -1);
                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    // There is no row when nothing matched or when the product has no price row
                    // for this company, and either case answers #nfound.
                    if (!read.Read()) return "#nfound";
                    // A null price reads as 0, and N2 formats with two decimals in the current
                    // culture.
                    return "#" + read["Descricao"].ToString().Trim() + "|" + Convert.ToDecimal(read["PrecoVenda"]).ToString("N2");
                }
            }
        }

        public void Dispose()
        {
            // A SocketException from Stop is ignored so that Dispose does not throw it.
            try { servidor?.Stop(); } catch (SocketException) { }
        }
    }
}
