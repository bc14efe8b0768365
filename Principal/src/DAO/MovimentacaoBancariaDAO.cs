/*
 * Inserts one bank movement and returns its new identity code. It first sums the account's
 * non-reversed credits and debits in two separate queries and stores their difference as the prior
 * balance, SaldoAntComp. It then runs a parameterized insert batched with SCOPE_IDENTITY. The
 * balance queries reuse the shared comando field, while the insert uses its own command. Any
 * exception at any step returns 0.
 */
using System;
using System.Data.SqlClient;
using Principal.Classes;

using Principal.DAO;

namespace Principal.DAO
{
    public class MovimentacaoBancariaDAO
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaCampoTabela campo = new BuscaCampoTabela();

        public int insereMovimentacaoBancaria(movimentacaoBancaria movimentacao)
        {
            comando.Connection = conn.conectar();
            try
            {
                // Saldo anterior (créditos)
                conn.conectar();
                // isnull makes the sum 0 for an account with no credits; the aggregate always
                // returns exactly one row, so the single Read below always lands on it.
                comando.CommandText =
                    "select isnull(SUM(ValorMovimento),0) Valor " +
                    "from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + movimentacao.CodConta + "'";
                var rCred = comando.ExecuteReader();
                rCred.Read();
                // The decimal goes through a string and is parsed back under the same culture, so
                // it round-trips unchanged.
                decimal valorCred = decimal.Parse(rCred["Valor"].ToString());
                conn.desconectar();

                // Saldo anterior (débitos)
                conn.conectar();
                comando.CommandText =
                    "select isnull(SUM(ValorMovimento),0) Valor " +
                    "from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + movimentacao.CodConta + "'";
                var rDeb = comando.ExecuteReader();
                rDeb.Read();
                decimal valorDeb = decimal.Parse(rDeb["Valor"].ToString());
                conn.desconectar();

                // Example: credits 1500.00 and debits 200.50 give a balance of 1299.50.
                decimal saldo = valorCred - valorDeb;
                // Under a comma-decimal culture, 1299,50 prints as "1299,50" and becomes
                // "1299.50"; a negative balance keeps its sign, giving "-200.50".
                string saldoTexto = saldo.ToString().Replace(".", "").Replace(',', '.');

                conn.desconectar();

                // Insert parametrizado
                string comandoInsert =
                    "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, " +
                    "DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodFornecedor, " +
                    "CodPlanoContas, ProvenienteDeBaixa, Cheque, CodTipoConta, TitulosBaixa)" +
                    "values(@CodConta, @Historico, @CodContaPagar, @CodigoOperacao, @DescricaoOperacao, @TipoCreditoDebito, " +
                    "@DataMovimento, @DataVencimento, @Compensado, @Estornado, @DataCompensacao, @SaldoAntComp, @ValorMovimento, " +
                    "@CodFornecedor, @CodPlanoContas, @ProvenienteDeBaixa, @Cheque, @CodTipoConta, @TitulosBaixa)";

                int novoCodigo;
                // isnull returns 0 instead of NULL when no identity value was produced, so the
                // Convert below still yields an int.
                using (SqlCommand ins = new SqlCommand(comandoInsert + ";select isnull(SCOPE_IDENTITY(),0)", conn.conectar()))
                {
                    // A null property value becomes a parameter with a null Value, which ADO.NET
                    // does not send, so the insert fails and the method returns 0.
                    ins.Parameters.AddWithValue("@CodConta", movimentacao.CodConta);
                    ins.Parameters.AddWithValue("@Historico", movimentacao.Historico);
                    ins.Parameters.AddWithValue("@CodContaPagar", movimentacao.CodContaPagar);
                    ins.Parameters.AddWithValue("@CodigoOperacao", movimentacao.CodigoOperacao);
                    // The operation description is looked up from OperacaoBancaria while the
                    // parameters are built, so this extra query runs before the insert.
                    ins.Parameters.AddWithValue("@DescricaoOperacao", campo.buscaCampoTabela("Descricao", "OperacaoBancaria", movimentacao.CodigoOperacao));
                    ins.Parameters.AddWithValue("@TipoCreditoDebito", movimentacao.TipoCreditoDebito);
                    ins.Parameters.AddWithValue("@DataMovimento", movimentacao.DataMovimento);
                    ins.Parameters.AddWithValue("@DataVencimento", movimentacao.DataVencimento);
                    ins.Parameters.AddWithValue("@Compensado", movimentacao.Compensado);
                    ins.Parameters.AddWithValue("@Estornado", movimentacao.Estornado);
                    ins.Parameters.AddWithValue("@DataCompensacao", movimentacao.DataCompensacao);
                    // The balance is sent as text, leaving the conversion to SQL Server and the
                    // column's type.
                    ins.Parameters.AddWithValue("@SaldoAntComp", saldoTexto);
                    ins.Parameters.AddWithValue("@ValorMovimento", movimentacao.ValorMovimento);
                    ins.Parameters.AddWithValue("@CodFornecedor", movimentacao.CodFornecedor);
                    ins.Parameters.AddWithValue("@CodTipoConta", movimentacao.CodTipoConta);
                    ins.Parameters.AddWithValue("@ProvenienteDeBaixa", movimentacao.ProvenienteDeBaixa);
                    ins.Parameters.AddWithValue("@Cheque", movimentacao.Cheque);
                    ins.Parameters.AddWithValue("@TitulosBaixa", movimentacao.TitulosBaixa);
                    ins.Parameters.AddWithValue("@CodPlanoContas", movimentacao.CodPlanoContas);

                    // SCOPE_IDENTITY in the insert batch is this insert's own code, whatever other
                    // sessions insert meanwhile.
                    novoCodigo = Convert.ToInt32(ins.ExecuteScalar());
                }

                conn.desconectar();

                // Retorno do código gerado
                return novoCodigo;
            }
            catch
            {
                // A failure after the balance queries but before the insert still returns 0, and
                // nothing is written.
                return 0;
            }
        }
    }
}
