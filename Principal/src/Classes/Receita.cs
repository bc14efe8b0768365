/*
 * Manages production recipes stored as a ReceitaC header with ReceitaD ingredient lines. It
 * refreshes each line's cost and share from current product prices, writes Estoque movements for
 * producing or cancelling batches, and recomputes the produced item's unit cost. produzReceita
 * runs the refresh, the ingredient withdrawal and the final-product entry in that order, and stops
 * at the first step that returns false. cancelarReita takes the final product out and then returns
 * the ingredients. The methods share the comando field and open and close the connection around
 * each statement. Only the two ingredient loops run inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class Receita
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Returns the code of the first active recipe for the product, or 0 when there is none. A
        /// recipe code above 0 is excluded, so a recipe being edited does not find itself.
        /// </summary>
        public int verificaProdutoExiste(int codigoProduto, int codigoReceitaC)
        {
            comando.Connection = conn.conectar();
            string complemento = "";
            if (codigoReceitaC > 0)
                complemento = " and Codigo <> '" + codigoReceitaC.ToString() + "'";

            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select isnull(Codigo,0) as Codigo from ReceitaC  where CodProduto = '" + codigoProduto.ToString() + "' and Inativo = 'N' " + complemento + " ";
            SqlDataReader ler = comando.ExecuteReader();
            ler.Read();

            if (ler.HasRows)
                return int.Parse(ler["Codigo"].ToString());
            else
                return 0;
        }

        

        /// <summary>
        /// Refreshes a recipe's lines in two passes. The first sets each line's CustoMP and
        /// CustoTotal from the company's current PrecoCusto. The second sets each line's Percentual
        /// from the totals read back. Returns false when the recipe has no lines or any step
        /// throws; updates that have already run stay written.
        /// </summary>
        public bool atualizaDadosReceita(int codigoReceitaC, int codigoEmpresa)
        {
            try
            {
                //BUSCANDO OS DADOS ATUAIS DA RECEITA
                comando.Connection = conn.conectar();

                List<produtosReceita> lista = new List<produtosReceita>();

                conn.desconectar();

                string query_listaReceitaD = "select CodProduto, Quantidade, CustoMP, CustoTotal, Percentual  FROM ReceitaD WHERE CodReceitaC  = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_listaReceitaD = new SqlCommand(query_listaReceitaD, conn.conectar());

                conn.conectar();

                SqlDataReader ler_listaReceita = comando_listaReceitaD.ExecuteReader();
                while (ler_listaReceita.Read())
                {
                    produtosReceita produto = new produtosReceita();

                    // Values come back through ToString and float.Parse in the current culture, so
                    // both sides agree on the decimal separator.
                    float quantidade = float.Parse(ler_listaReceita["Quantidade"].ToString());
                    float custoMP = float.Parse(ler_listaReceita["CustoMP"].ToString());
                    float custoTotal = float.Parse(ler_listaReceita["CustoTotal"].ToString());
                    float percentual = float.Parse(ler_listaReceita["Percentual"].ToString());

                    produto.codProduto = ler_listaReceita["CodProduto"].ToString();
                    produto.quantidade = quantidade;
                    produto.custoMP = custoMP;
                    produto.custoTotal = custoTotal;
                    produto.percentual = percentual;

                    lista.Add(produto);
                }

                conn.desconectar();

                // An empty recipe stops here, which also makes produzReceita stop before any stock
                // is moved.
                if (lista.Count <= 0)
                    return false;

                //buscando custo médio dos produtos para atualizar na receita

                for(int i = 0; i < lista.Count; i++)
                {
                    float custoProduto = 0, custoProdutoTotal;

                    //buscando o custo do produto
                    conn.desconectar();

                    conn.conectar();
                    // A product with no price row for this company keeps custoProduto at 0, so its
                    // line costs 0.
                    comando.CommandText = "select isnull(PrecoCusto,0) PrecoCusto from ProdutoPreco where CodProduto = '" + lista[i].codProduto + "' and CodEmp = '" + codigoEmpresa.ToString() + "'";
                    SqlDataReader ler_custoProduto = comando.ExecuteReader();
                    ler_custoProduto.Read();

                    if (ler_custoProduto.HasRows)
                        custoProduto = float.Parse(ler_custoProduto["PrecoCusto"].ToString());

                    // Example: 2.5 units at a cost of 4 give a line total of 10.
                    custoProdutoTotal = lista[i].quantidade * custoProduto;

                    // The current culture's N2 text, with dot grouping and comma decimals, becomes
                    // a dot-decimal literal for SQL: 1234.5 gives "1.234,50" and then "1234.50".
                    string custoMP = custoProduto.ToString("N2");
                    custoMP = custoMP.Replace(".", "");
                    custoMP = custoMP.Replace(',', '.');

                    string custoTotal = custoProdutoTotal.ToString("N2");
                    custoTotal = custoTotal.Replace(".", "");
                    custoTotal = custoTotal.Replace(',', '.');

                    conn.desconectar();
                    //ATUALIZANDO O CUSTO DO PRODUTO DA MATERIA PRIMA
                    conn.conectar();
                    // Rows are matched by product within the recipe. If one product sits on two
                    // lines, both lines end up with the values computed for the later of them.
                    comando.CommandText = "update ReceitaD set CustoMP = '" + custoMP + "', CustoTotal = '" + custoTotal + "' where CodProduto = '" + lista[i].codProduto + "' and CodReceitaC = '" + codigoReceitaC.ToString() + "'";
                    comando.ExecuteNonQuery();

                    conn.desconectar();
                }

                lista.Clear();

                //recalculando o percentual para atualizar
                float totalReceita = 0;

                conn.desconectar();

                // The lines are read again so the percentages use the totals just written, not
                // those from the first read.
                string query_listaReceitaD2 = "select CodProduto, Quantidade, CustoMP, CustoTotal, Percentual  FROM ReceitaD WHERE CodReceitaC  = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_listaReceitaD2 = new SqlCommand(query_listaReceitaD2, conn.conectar());

                conn.conectar(); 

                SqlDataReader ler_listaReceita2 = comando_listaReceitaD2.ExecuteReader();
                while (ler_listaReceita2.Read())
                {
                    produtosReceita produto = new produtosReceita();

                    float quantidade = float.Parse(ler_listaReceita2["Quantidade"].ToString());
                    float custoMP = float.Parse(ler_listaReceita2["CustoMP"].ToString());
                    float custoTotal = float.Parse(ler_listaReceita2["CustoTotal"].ToString());
                    float percentual = float.Parse(ler_listaReceita2["Percentual"].ToString());

                    produto.codProduto = ler_listaReceita2["CodProduto"].ToString();
                    produto.quantidade = quantidade;
                    produto.custoMP = custoMP;
                    produto.custoTotal = custoTotal;
                    produto.percentual = percentual;

                    totalReceita += custoTotal;
                    lista.Add(produto);
                }

                conn.desconectar();

                for (int x = 0; x < lista.Count; x++)
                {
                    // Example: line totals of 30 and 70 give 30% and 70%. A recipe whose total is
                    // 0 gets 0% on every line.
                    float percent = totalReceita != 0 ? (lista[x].custoTotal / totalReceita) * 100 : 0;

                    string percentual = percent.ToString("N2");
                    percentual = percentual.Replace(".", "");
                    percentual = percentual.Replace(',', '.');

                    conn.desconectar();
                    //ATUALIZANDO O PERCENTUAL DE CADA PRODUTO
                    conn.conectar();
                    // Each share is rounded to two places, so the shares may not add up to exactly
                    // 100.
                    comando.CommandText = "update ReceitaD set Percentual = '" + percentual + "' where CodProduto = '" + lista[x].codProduto + "' and CodReceitaC = '" + codigoReceitaC.ToString() + "'";
                    comando.ExecuteNonQuery();

                    conn.desconectar();
                    

                }

                    return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// One ReceitaD line as read from the database, held in memory between reading the lines
        /// and writing updates or stock movements.
        /// </summary>
        private class produtosReceita
        {
            public string codProduto { get; set; }
            public float quantidade { get; set; }
            public float custoMP { get; set; }
            public float custoTotal { get; set; }
            public float percentual { get; set; }
        }

        /// <summary>
        /// One ingredient joined with its company price; produzReceita sums these to get the
        /// recipe's cost.
        /// </summary>
        private class materiaPrima
        {
            public string codProduto { get; set; }
            public float quantidade { get; set; }
            public float percentual { get; set; }
            public float custoUnitario { get; set; }
            public float custoTotal { get; set; }
            public float precoVenda { get; set; }
        }
        
        /// <summary>
        /// Writes one stock exit ('S') per recipe line for producing quantidadeProduzir batches.
        /// Returns false for a recipe with no lines, before any transaction starts, and also when
        /// an insert throws.
        /// </summary>
        public bool retiraMateriaPrimaEstoque(int codigoReceitaC, int codigoEmpresa, float quantidadeProduzir)
        {
            SqlTransaction transacao = null;
            try
            {
                //BUSCANDO OS DADOS ATUAIS DA RECEITA
                comando.Connection = conn.conectar();

                List<produtosReceita> lista = new List<produtosReceita>();

                conn.desconectar();

                string query_listaReceitaD = "select CodProduto, Quantidade, CustoMP, CustoTotal, Percentual  FROM ReceitaD WHERE CodReceitaC  = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_listaReceitaD = new SqlCommand(query_listaReceitaD, conn.conectar());

                conn.conectar();

                SqlDataReader ler_listaReceita = comando_listaReceitaD.ExecuteReader();
                while (ler_listaReceita.Read())
                {
                    produtosReceita produto = new produtosReceita();

                    float quantidade = float.Parse(ler_listaReceita["Quantidade"].ToString());
                    float custoMP = float.Parse(ler_listaReceita["CustoMP"].ToString());
                    float custoTotal = float.Parse(ler_listaReceita["CustoTotal"].ToString());
                    float percentual = float.Parse(ler_listaReceita["Percentual"].ToString());

                    produto.codProduto = ler_listaReceita["CodProduto"].ToString();
                    produto.quantidade = quantidade;
                    produto.custoMP = custoMP;
                    produto.custoTotal = custoTotal;
                    produto.percentual = percentual;

                    lista.Add(produto);
                }

                conn.desconectar();

                if (lista.Count <= 0)
                    return false;

                // The movements go in one transaction, so a failure partway leaves none of them.
                transacao = conn.conectar().BeginTransaction();
                // The shared command is enlisted in the transaction so each insert below runs
                // inside it.
                comando.Transaction = transacao;

                for(int i = 0; i < lista.Count; i++)
                {
                    //calculando a quantidade para retirar do estoque, pela receita e pela quantidade de vezes da produção
                    float quantidadeRetirarEstoque = quantidadeProduzir * lista[i].quantidade;

                    // N3 keeps three decimals. Under a dot-grouping, comma-decimal culture, 1234.5
                    // becomes "1.234,500" and then "1234.500".
                    string quantidadeRetirar = quantidadeRetirarEstoque.ToString("N3");
                    quantidadeRetirar = quantidadeRetirar.Replace(".", "");
                    quantidadeRetirar = quantidadeRetirar.Replace(',', '.');

                    //inserindo movimento de estoque
                    conn.conectar();
                    // Observacao records the recipe code. The user comes from parametros.usuario,
                    // or an empty string when that is null.
                    comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values ('" + lista[i].codProduto + "', 'S','" + quantidadeRetirar + "', 0, '0', '" + codigoEmpresa.ToString() + "', getdate(), 'PRODUÇÃO DA RECEITA: " + codigoReceitaC + "', getdate(), @usuario)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                    comando.ExecuteNonQuery();
                }

                // The commit happens only after every line's insert has run; the connection is
                // closed afterwards.
                transacao.Commit();
                conn.desconectar();

                return true;

            }
            catch(Exception)
            {
                // transacao is still null when the failure happens before BeginTransaction, hence
                // the null-conditional call.
                transacao?.Rollback();
                return false;
            }
        }

        /// <summary>
        /// Mirrors retiraMateriaPrimaEstoque for a cancellation: the same per-line quantities go
        /// back into stock as entries ('E') marked with the cancellation text, all in one
        /// transaction.
        /// </summary>
        public bool insereMateriaPrimaEstoque(int codigoReceitaC, int codigoEmpresa, float quantidadeProduzir)
        {
            SqlTransaction transacao = null;
            try
            {
                //BUSCANDO OS DADOS ATUAIS DA RECEITA
                comando.Connection = conn.conectar();

                List<produtosReceita> lista = new List<produtosReceita>();

                conn.desconectar();

                string query_listaReceitaD = "select CodProduto, Quantidade, CustoMP, CustoTotal, Percentual  FROM ReceitaD WHERE CodReceitaC  = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_listaReceitaD = new SqlCommand(query_listaReceitaD, conn.conectar());

                conn.conectar();

                SqlDataReader ler_listaReceita = comando_listaReceitaD.ExecuteReader();
                while (ler_listaReceita.Read())
                {
                    produtosReceita produto = new produtosReceita();

                    float quantidade = float.Parse(ler_listaReceita["Quantidade"].ToString());
                    float custoMP = float.Parse(ler_listaReceita["CustoMP"].ToString());
                    float custoTotal = float.Parse(ler_listaReceita["CustoTotal"].ToString());
                    float percentual = float.Parse(ler_listaReceita["Percentual"].ToString());

                    produto.codProduto = ler_listaReceita["CodProduto"].ToString();
                    produto.quantidade = quantidade;
                    produto.custoMP = custoMP;
                    produto.custoTotal = custoTotal;
                    produto.percentual = percentual;

                    lista.Add(produto);
                }

                conn.desconectar();

                if (lista.Count <= 0)
                    return false;

                // The movements go in one transaction, so a failure partway leaves none of them.
                transacao = conn.conectar().BeginTransaction();
                comando.Transaction = transacao;

                for (int i = 0; i < lista.Count; i++)
                {
                    //calculando a quantidade para devolver ao estoque, pela receita e pela quantidade de vezes da produção
                    float quantidadeInserirEstoque = quantidadeProduzir * lista[i].quantidade;

                    string quantidadeInserir = quantidadeInserirEstoque.ToString("N3");
                    quantidadeInserir = quantidadeInserir.Replace(".", "");
                    quantidadeInserir = quantidadeInserir.Replace(',', '.');

                    //inserindo movimento de estoque
                    conn.conectar();
                    comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values ('" + lista[i].codProduto + "', 'E','" + quantidadeInserir + "', 0, 0, '" + codigoEmpresa.ToString() + "', getdate(), 'CANCELAMENTO DA RECEITA: " + codigoReceitaC + "', getdate(), @usuario)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                    comando.ExecuteNonQuery();
                }

                transacao.Commit();
                conn.desconectar();

                return true;

            }
            catch (Exception)
            {
                transacao?.Rollback();
                return false;
            }
        }

        /// <summary>
        /// Adds the finished product to stock as one entry ('E') of quantidadeProduzir times the
        /// recipe's yield, storing codigoVendaC in Venda. Returns false when there is no header
        /// row, the yield is zero or null, the product code is empty, or any exception occurs.
        /// </summary>
        public bool intereProdutoFinalEstoque(int codigoReceitaC, int codigoEmpresa, float quantidadeProduzir, string codigoVendaC)
        {
            try
            {
                //buscando dados do produto principal para inserir no estoque
                comando.Connection = conn.conectar();

                string codigoProdutoPrincipal = "";
                float quantidadeProdutoPrincipal = 0;

                conn.desconectar();

                string query_produtoPrincipal = "select CodProduto, isnull(Quantidade,0) Quantidade from ReceitaC where Codigo = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_produtoPrincipal = new SqlCommand(query_produtoPrincipal, conn.conectar());

                conn.conectar();

                SqlDataReader ler_produtoPrincipal = comando_produtoPrincipal.ExecuteReader();

                while (ler_produtoPrincipal.Read())
                {
                    float quantidade = float.Parse(ler_produtoPrincipal["Quantidade"].ToString());
                    quantidadeProdutoPrincipal = quantidade;
                    codigoProdutoPrincipal = ler_produtoPrincipal["CodProduto"].ToString();
                }

                conn.desconectar();

                // Both checks return false before anything is written to Estoque.
                if (quantidadeProdutoPrincipal == 0)
                    return false;

                if (codigoProdutoPrincipal == "")
                    return false;

                // Example: a yield of 10 units per batch and 3 batches enter 30, which is written
                // as "30.000".
                float quantidadeInserir = quantidadeProduzir * quantidadeProdutoPrincipal;

                string qtdInserir = quantidadeInserir.ToString("N3");
                qtdInserir = qtdInserir.Replace(".", "");
                qtdInserir = qtdInserir.Replace(',', '.');

                conn.desconectar();

                //inserindo estoque do produto principal
                conn.conectar();
                comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values ('" + codigoProdutoPrincipal + "', 'E','" + qtdInserir + "', 0, @venda, '" + codigoEmpresa.ToString() + "', getdate(), 'PRODUÇÃO DA RECEITA: " + codigoReceitaC + "', getdate(), @usuario)";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@venda", codigoVendaC ?? "");
                comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                comando.ExecuteNonQuery();


                conn.desconectar();

                return true;

            }catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reverses intereProdutoFinalEstoque by writing a stock exit ('S') of quantidadeProduzir
        /// times the yield, marked with the cancellation text. The same header checks return false.
        /// </summary>
        public bool retiraProdutoFinalReceita(int codigoReceitaC, int codigoEmpresa, float quantidadeProduzir)
        {
            try
            {
                //buscando dados do produto principal para retirar do estoque
                comando.Connection = conn.conectar();

                string codigoProdutoPrincipal = "";
                float quantidadeProdutoPrincipal = 0;

                conn.desconectar();

                string query_produtoPrincipal = "select CodProduto, isnull(Quantidade,0) Quantidade from ReceitaC where Codigo = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_produtoPrincipal = new SqlCommand(query_produtoPrincipal, conn.conectar());

                conn.conectar();

                SqlDataReader ler_produtoPrincipal = comando_produtoPrincipal.ExecuteReader();

                while (ler_produtoPrincipal.Read())
                {
                    float quantidade = float.Parse(ler_produtoPrincipal["Quantidade"].ToString());
                    quantidadeProdutoPrincipal = quantidade;
                    codigoProdutoPrincipal = ler_produtoPrincipal["CodProduto"].ToString();
                }

                conn.desconectar();

                if (quantidadeProdutoPrincipal == 0)
                    return false;

                if (codigoProdutoPrincipal == "")
                    return false;

                float quantidadeRetirar = quantidadeProduzir * quantidadeProdutoPrincipal;

                string qtdRetirar = quantidadeRetirar.ToString("N3");
                qtdRetirar = qtdRetirar.Replace(".", "");
                qtdRetirar = qtdRetirar.Replace(',', '.');

                conn.desconectar();

                //retirando estoque do produto principal
                conn.conectar();
                comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values ('" + codigoProdutoPrincipal + "', 'S','" + qtdRetirar + "', 0, 0, '" + codigoEmpresa.ToString() + "', getdate(), 'CANCELAMENTO DA RECEITA: " + codigoReceitaC + "', getdate(), @usuario)";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                comando.ExecuteNonQuery();


                conn.desconectar();

                return true;

            }catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Cancels a produced batch: the final product leaves stock first, then the ingredients
        /// come back. Returns "OK" or the message of the first step that failed. If the second step
        /// fails, the first step's exit stays in place, since the two steps do not share a
        /// transaction.
        /// </summary>
        public string cancelarReita(int codigoReceitaC, int codigoEmpresa, float quantidade, string codigoProduto)
        {
            if (!retiraProdutoFinalReceita(codigoReceitaC, codigoEmpresa, quantidade))
            {
                return "Não foi possível retirar o produto final no estoque!";
            }
            else if (!insereMateriaPrimaEstoque(codigoReceitaC, codigoEmpresa, quantidade))
            {
                return "Não foi possível retirar os produtos do estoque!";
            }
            return "OK";
        }

        /// <summary>
        /// Produces quantidade batches. It refreshes the recipe's line costs, takes the ingredients
        /// out of stock, puts the final product in, then sets the product's PrecoCusto for this
        /// company to the recipe cost per yielded unit. Returns "OK" or the message of the first
        /// step that failed; steps already done are not undone.
        /// </summary>
        public string produzReceita(int codigoReceitaC, int codigoEmpresa, float quantidade, string codigoProduto, string codigoVendaC)
        {
            if (!atualizaDadosReceita(codigoReceitaC, codigoEmpresa))
            {
                return "Não foi possível atualizar a receita!";
            }
            else if (!retiraMateriaPrimaEstoque(codigoReceitaC, codigoEmpresa, quantidade))
            {
                return "Não foi possível retirar os produtos do estoque!";
            }
            else if (!intereProdutoFinalEstoque(codigoReceitaC, codigoEmpresa, quantidade, codigoVendaC))
            {
                return "Não foi possível inserir o produto final no estoque!";
            }
            else //ATUALIZAR OS CUSTOS DOS PRODUTOS
            {
                // This block has no try/catch, so a database or parse error here reaches the
                // caller after the stock movements have already been written.
                List<materiaPrima> lista = new List<materiaPrima>();

                conn.desconectar();

                // Only ingredients with a price row for this company are included, so unpriced
                // ones add nothing to the cost. A null cost price gives a CustoTotal of 0.
                string query = "select rd.CodProduto, isnull(Quantidade,0) Quantidade, isnull(Percentual,0) Percentual, isnull(pre.PrecoCusto,0) PrecoCusto, isnull(pre.PrecoCusto * Quantidade,0) as CustoTotal, isnull(pre.PrecoVenda,0) PrecoVenda from ReceitaD rd inner join ProdutoPreco pre on pre.CodProduto = rd.CodProduto where pre.CodEmp = '" + codigoEmpresa.ToString() + "' and CodReceitaC = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_lista = new SqlCommand(query, conn.conectar());

                conn.conectar();

                SqlDataReader ler_lista = comando_lista.ExecuteReader();
                // With no priced ingredients the total stays 0, and the product's cost is set to
                // 0.
                if (ler_lista.HasRows)
                {
                    while (ler_lista.Read())
                    {
                        materiaPrima materia = new materiaPrima();

                        materia.codProduto = ler_lista["CodProduto"].ToString();
                        materia.quantidade = float.Parse(ler_lista["Quantidade"].ToString());
                        materia.percentual = float.Parse(ler_lista["Percentual"].ToString());
                        materia.custoUnitario = float.Parse(ler_lista["PrecoCusto"].ToString());
                        materia.custoTotal = float.Parse(ler_lista["CustoTotal"].ToString());
                        materia.precoVenda = float.Parse(ler_lista["PrecoVenda"].ToString());

                        lista.Add(materia);
                    }
                }

                conn.desconectar();

                //BUSCANDO A QUANTIDADE DA RECEITA P/ FAZER A MENDIA DE CUSTO
                float totalReceita = 0;
                // The sum uses the CustoTotal that the query computes from current prices, not the
                // stored ReceitaD column.
                for(int i = 0; i < lista.Count; i++)
                {
                    totalReceita += lista[i].custoTotal;
                }

                //BUSCANDO A QUANTIDADE DE RENDIMENTO DA RECEITA NORMAL
                float quantidadeProdutoPrincipal = 0;
                conn.desconectar();

                string query_produtoPrincipal = "select Quantidade from ReceitaC where Codigo = '" + codigoReceitaC.ToString() + "'";
                SqlCommand comando_produtoPrincipal = new SqlCommand(query_produtoPrincipal, conn.conectar());

                conn.conectar();

                SqlDataReader ler_produtoPrincipal = comando_produtoPrincipal.ExecuteReader();
                if (ler_produtoPrincipal.HasRows)
                {
                    while (ler_produtoPrincipal.Read())
                    {
                        quantidadeProdutoPrincipal = float.Parse(ler_produtoPrincipal["Quantidade"].ToString());
                    }
                }

                conn.desconectar();

                // Example: ingredients costing 45 in total with a yield of 10 give 4.5, which is
                // written as "4.50". A zero or missing yield has already made
                // intereProdutoFinalEstoque return false, so the flow stops before this point.
                float custoPorUnidade = totalReceita / quantidadeProdutoPrincipal;

                string preco = custoPorUnidade.ToString("N2");
                preco = preco.Replace(".", "");
                preco = preco.Replace(',', '.');

                conn.desconectar();

                conn.conectar();
                // The caller must pass the recipe's product in codigoProduto; it is not read from
                // ReceitaC here.
                comando.CommandText = "update ProdutoPreco set PrecoCusto = '" + preco + "' where CodProduto = @codProduto and CodEmp = '" + codigoEmpresa.ToString() + "'";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codProduto", codigoProduto ?? "");
                comando.ExecuteNonQuery();


                conn.desconectar();

                return "OK";
            }
        }
    }
}
