/*
 * Declares small property-only types nested in the PDV form for sale items, quantity-based
 * discounts, promotions and bonuses, and runs a polling loop that watches for pending integration
 * sales. The loop never ends. Each pass counts the VendaIntegracaoC rows with Situacao 'P' for the
 * current company and applies the result to btnIntegracao on the UI thread through Invoke. It then
 * waits 15 seconds. A positive count turns the button red, shows the count and plays a sound; a
 * zero count hides the button and restores its default colour and label.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Principal
{
    public partial class PDV : Form
    {
        private class produtosVendaDesconto
        {
            public int iten { get; set; }
            public int codigoProduto { get; set; }
            public decimal quantidade { get; set; }
            public decimal descontoAplicado { get; set; }
            public decimal quantidadeDescontada { get; set; }
        }

        /// <summary>
        /// Holds only a product code, a multiple and the discount tied to that multiple; nothing
        /// here computes with them.
        /// </summary>
        private class produtosDesconto
        {
            public int codigoProduto { get; set; }
            public int multiplo { get; set; }
            public decimal descontoMultiplo { get; set; }
        }

        public class produtosPromocaoScanntech
        {
            public string EAN { get; set; }
            public decimal quantidade { get; set; }
        }

        public class produtosPresente
        {
            public string EAN { get; set; }
        }

        public class produtosVenda
        {
            public string codigoVendaD { get; set; }
            public decimal precounitario { get; set; }
            public decimal qtd { get; set; }
            public decimal precototal { get; set; }
            public string item { get; set; }
            public string codigoBarras { get; set; }
            public decimal desconto { get; set; }
            public string codigoProduto { get; set; }
            public string codigoPromocaoScanntechC { get; set; }
            public string descontoScanntech { get; set; }
        }

        public class promocaoScanntech
        {
            public string codigo { get; set; }
            public string id { get; set; }
            public string tipo { get; set; }
            public int limite { get; set; }
            public decimal preco { get; set; }
            public decimal desconto { get; set; }
            public int paga { get; set; }
        }

        private class bonificacaoC
        {
            public string codigo { get; set; }
            public string tipo { get; set; }
            public string descricao { get; set; }
            public string codProduto { get; set; }
            public decimal quantidade { get; set; }
        }

        private class bonificacaoProduto
        {
            public string codProduto { get; set; }
            public decimal quantidade { get; set; }
            public bool bateuQuantidade { get; set; }
        }

        /// <summary>
        /// Declared async void, so the caller gets no task to await; the try/catch inside the loop
        /// is what keeps a failed pass from ending the loop.
        /// </summary>
        private async void executaverificaintegracao_spmultiempresa()
        {
            while (true)
            {
                try
                {
                    // Disconnecting first means each pass starts from a closed connection, even
                    // when the previous pass threw before reaching its own desconectar.
                    conn.desconectar();

                    // COUNT returns one row even when nothing matches, so normally the Read loop
                    // runs once and a zero count is handled by the else branch inside the lambda.
                    string comandosql = "select COUNT(Codigo) as Codigo from VendaIntegracaoC where Situacao = 'P' and CodEmp = @CodEmp";

                    conn.conectar();
                    SqlCommand sqlComando1;
                    sqlComando1 = new SqlCommand(comandosql, conn.conectar());
                    sqlComando1.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());

                    SqlDataReader reader;
                    reader = sqlComando1.ExecuteReader();

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Invoke blocks until the UI thread has run the lambda, so the
                            // captured qtd is applied before the loop reads again.
                            int qtd = int.Parse(reader["Codigo"].ToString());
                            btnIntegracao.Invoke(new MethodInvoker(() =>
                            {
                                if (qtd > 0)
                                {
                                    btnIntegracao.BackColor = Color.Red;
                                    btnIntegracao.Text = string.Format("Integração ( {0} )", qtd);
                                    btnIntegracao.Visible = true;
                                    // The sound repeats on every pass while pending rows remain.
                                    // For example, 3 pending rows show "Integração ( 3 )" and play
                                    // the sound every 15 seconds until the count reaches zero.
                                    reproduzirsom();
                                }
                                else
                                {
                                    btnIntegracao.BackColor = Color.LightCyan;
                                    btnIntegracao.Text = "Integração";
                                    btnIntegracao.Visible = false;
                                }
                            }));
                        }
                    }
                    else
                    {
                        btnIntegracao.Invoke(new MethodInvoker(() =>
                        {
                            btnIntegracao.BackColor = Color.LightCyan;
                            btnIntegracao.Text = "Integração";
                            btnIntegracao.Visible = false;
                        }));
                    }

                    conn.desconectar();
                    comandosql = null;

                    sqlComando1 = null;

                    reader = null;

                }
                catch (Exception ex)
                {
                    // Errors are only written to the console; control falls through to the delay
                    // and the next pass.
                    Console.WriteLine("Erro na busca de integração: " + ex.Message);
                }

                // The delay runs after both success and failure, so a failing database is retried
                // every 15 seconds rather than in a tight loop.
                await Task.Delay(TimeSpan.FromSeconds(15));
            }
        }
    }
}
