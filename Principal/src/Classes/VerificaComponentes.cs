/*
 * Records and reverses stock movements for the components of a composite product, using the
 * ProdutoComponentes table as the bill of components and Estoque as the movement log. The entry
 * methods read the component list for a base product, multiply each component quantity by the base
 * quantity and insert one Estoque row per component. Each row is tagged with the base product and
 * a sale, exchange or return code. The check methods count earlier rows carrying those tags. The
 * reversal methods read those rows back and insert mirror rows with the opposite TipoMovimento.
 * All of them share one connection helper, one command and one component list, so calls on an
 * instance run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Principal.Classes
{
    public class VerificaComponentes
    {
        /// <summary>
        /// Connection helper shared by every method; each query takes its connection from
        /// conn.conectar().
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Command reused by the four check methods; each one resets CommandText and clears
        /// Parameters before binding its own values, so nothing carries over between checks.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        public List<parametros.ProdutosComponentes> listaComponentes = new List<parametros.ProdutosComponentes>();
        /// <summary>
        /// Working list filled by every stock method and cleared at its start, so after a call it
        /// holds only the rows that call read: recipe lines for the entry methods, Estoque rows for
        /// the reversal methods.
        /// </summary>
        List<parametros.ProdutosComponentes> lista = new List<parametros.ProdutosComponentes>();


        /// <summary>
        /// Answers "S" when the base product has at least one row in ProdutoComponentes and "N"
        /// otherwise.
        /// </summary>
        public string verificaSeComponentes(int codigo_produto_base)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            // The integer code is embedded as quoted text, so CodProdutoBase is matched against
            // its string form.
            String query = "select CodProduto, Quantidade from ProdutoComponentes where CodProdutoBase = '" + codigo_produto_base.ToString() + "'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                // The first row read is enough to answer "S"; the remaining rows are never read.
                while (dr.Read())
                {
                    return "S";
                }
            }
            conn.desconectar();
            return "N";
        }

        /// <summary>
        /// Writes one "S" movement per component of codigo_produto, scaled by the base quantity and
        /// tagged with the sale code and, for exchanges, the exchange code (0 when omitted).
        /// verificaComponenteCancelar and retiraEstoqueProdutosComponentes later find these rows
        /// through CodProdutoBase and Venda.
        /// </summary>
        public void insereEstoqueProdutosComponentes(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, string observacao = "VENDA", int codigo_troca = 0)
        {
            // Marks each row with its base product: the default "VENDA" with product 42 becomes
            // "VENDA PRODUTO BASE: 42". Only this method appends the marker.
            observacao = observacao + " PRODUTO BASE: " + codigo_produto.ToString();

            // Clearing first keeps rows from an earlier call on this instance out of this call's
            // inserts.
            lista.Clear();
            conn.desconectar();

            String query = "select CodProduto, Quantidade from ProdutoComponentes where CodProdutoBase = '" + codigo_produto.ToString() + "'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    // The stored quantity goes through its text form, so it is parsed with the
                    // current culture; a NULL Quantidade becomes an empty string and float.Parse
                    // throws.
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodTrocaC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                // One insert per component row. With no components the loop body never runs, so
                // nothing is written and quantidade_produto_base is never parsed.
                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());

                    // Parsed with the current culture inside the loop, so a malformed base
                    // quantity throws FormatException on the first component. Example: component
                    // quantity 1.5 and base quantity "2" give a total of 3.
                    float valorquantidade = float.Parse(quantidade_produto_base);
                    float quantidadeComponente = lista[x].Quantidade;
                    float quantidadeTotal = quantidadeComponente * valorquantidade;

                    // N2 uses the current culture. Under a culture that groups with "." and uses
                    // "," for decimals, 1234.5 becomes "1.234,50". Removing "." gives "1234,50",
                    // and swapping "," for "." gives "1234.50", the text bound to @Quantidade.
                    string quantidadeTexto = quantidadeTotal.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // "S" is the movement type the cancel check and the sale reversal look for.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "S");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    // Every insert in this class writes 0 to Entrada; the direction is carried by
                    // TipoMovimento alone.
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    // Tagging each row with the base product lets the check and reversal methods
                    // find all of this product's component rows as a group.
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    cmd1.Parameters.AddWithValue("@CodTrocaC", codigo_troca);
                    // The user name comes from the shared parametros.usuario value at the moment
                    // of the insert.
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {
                // Rethrows with the original stack trace, so a failed insert reaches the caller
                // after the earlier rows of the loop are already written.
                throw;
            }

        }



        /// <summary>
        /// Same steps as insereEstoqueProdutosComponentes, but it writes "E" rows and leaves
        /// observacao unchanged. Rows written with an exchange code are what
        /// verificaComponenteCancelarTrocaSaida counts and
        /// retiraEstoqueProdutosComponentesCancelamentoTroca reverses.
        /// </summary>
        public void entradaEstoqueProdutosComponentesTroca(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, string observacao = "VENDA", int codigo_troca = 0)
        {

            lista.Clear();
            conn.desconectar();

            String query = "select CodProduto, Quantidade from ProdutoComponentes where CodProdutoBase = '" + codigo_produto.ToString() + "'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodTrocaC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());

                    // Same culture-dependent parse as in the sale path. Example: a base quantity
                    // of "3" with a component quantity of 0.5 gives 1.5, which is written as
                    // "1.50".
                    float valorquantidade = float.Parse(quantidade_produto_base);
                    float quantidadeComponente = lista[x].Quantidade;
                    float quantidadeTotal = quantidadeComponente * valorquantidade;

                    string quantidadeTexto = quantidadeTotal.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // The movement type is the only difference from the sale insert, apart from
                    // the unchanged observacao.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "E");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    // The exchange code in CodTrocaC is the key the exchange check and reversal
                    // methods filter on.
                    cmd1.Parameters.AddWithValue("@CodTrocaC", codigo_troca);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {
                throw;
            }

        }





        /// <summary>
        /// True when Estoque already holds at least one row for this base product and sale code, of
        /// either movement type. It is used before retiraEstoqueProdutosComponentes to see whether
        /// component movements exist to reverse.
        /// </summary>
        public bool verificaComponenteCancelar(int codigo_produto, string codigo_venda)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            // The product code is embedded as text, while the sale code is bound as a parameter.
            comando.CommandText = "select COUNT(1) as Contagem from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and Venda = @Venda";
            comando.Parameters.Clear();
            // A null sale code is bound as an empty string, which matches only rows whose Venda is
            // empty.
            comando.Parameters.AddWithValue("@Venda", codigo_venda ?? "");
            SqlDataReader rs = comando.ExecuteReader();
            // COUNT always returns exactly one row, so a single Read always positions on Contagem,
            // even with no matches.
            rs.Read();
            if (int.Parse(rs["Contagem"].ToString()) > 0)
                return true;
            else
                return false;


        }

        /// <summary>
        /// Reverses a sale's component movements. It reads the "S" rows that
        /// insereEstoqueProdutosComponentes wrote for this base product and sale, and inserts an
        /// "E" row with the same product and quantity for each.
        /// </summary>
        public void retiraEstoqueProdutosComponentes(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, string observacao = "VENDA")
        {

            lista.Clear();
            conn.desconectar();

            // Only "S" rows are selected, so earlier "E" rows from a reversal are not read back.
            String query = "select CodProduto, Quantidade from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and Venda = @Venda and TipoMovimento = 'S'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@Venda", codigo_venda ?? "");
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            // This insert has no CodTrocaC column, unlike the other inserts that use CodTrocaC, so
            // the reversal rows carry no exchange code.
            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());



                    // The quantity is copied from the recorded movement, not recomputed from
                    // ProdutoComponentes, so the reversal matches what was written even if the
                    // recipe has changed since.
                    float quantidadeRegistrada = lista[x].Quantidade;

                    // The same culture-based N2 rewrite as the entry path; a recorded 3 becomes
                    // "3,00" and then "3.00" under a culture that uses "," for decimals.
                    string quantidadeTexto = quantidadeRegistrada.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // The opposite of the "S" rows that were read, so the pair cancels out in the
                    // movement log.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "E");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {

            }
        }





        /// <summary>
        /// True when at least one "S" component row exists for this base product and exchange code.
        /// It pairs with retiraEstoqueProdutosComponentesTroca.
        /// </summary>
        public bool verificaComponenteCancelarTroca(int codigo_produto, string codigo_troca)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            // Only "S" rows count here, while verificaComponenteCancelarTrocaSaida counts "E" rows
            // for the same exchange code.
            comando.CommandText = "select COUNT(1) as Contagem from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodTrocaC = @CodTrocaC and TipoMovimento = 'S'";
            comando.Parameters.Clear();
            // A null exchange code is bound as an empty string.
            comando.Parameters.AddWithValue("@CodTrocaC", codigo_troca ?? "");
            SqlDataReader rs = comando.ExecuteReader();
            rs.Read();
            if (int.Parse(rs["Contagem"].ToString()) > 0)
                return true;
            else
                return false;


        }

        /// <summary>
        /// Reverses the "S" component rows tagged with this exchange code by inserting matching "E"
        /// rows that keep the same exchange code in CodTrocaC.
        /// </summary>
        public void retiraEstoqueProdutosComponentesTroca(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, int codigo_troca, string observacao = "VENDA")
        {

            lista.Clear();
            conn.desconectar();

            // Both codes are embedded as text; the sale code plays no part in the filter, only in
            // the rows written.
            String query = "select CodProduto, Quantidade from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodTrocaC = '" + codigo_troca.ToString() + "' and TipoMovimento = 'S'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodTrocaC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());



                    // The recorded quantity is reused directly; quantidade_produto_base takes no
                    // part in the amount.
                    float quantidadeRegistrada = lista[x].Quantidade;

                    string quantidadeTexto = quantidadeRegistrada.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // Writes "E" against the "S" rows read, and carries codigo_troca in the new
                    // rows.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "E");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    cmd1.Parameters.AddWithValue("@CodTrocaC", codigo_troca);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {

            }
        }





        /// <summary>
        /// True when at least one "E" component row exists for this base product and exchange code,
        /// such as the rows written by entradaEstoqueProdutosComponentesTroca. It pairs with
        /// retiraEstoqueProdutosComponentesCancelamentoTroca.
        /// </summary>
        public bool verificaComponenteCancelarTrocaSaida(int codigo_produto, string codigo_troca)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            // Filtering on "E" separates these rows from the "S" rows that
            // verificaComponenteCancelarTroca counts for the same exchange code.
            comando.CommandText = "select COUNT(1) as Contagem from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodTrocaC = @CodTrocaC and TipoMovimento = 'E'";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodTrocaC", codigo_troca ?? "");
            SqlDataReader rs = comando.ExecuteReader();
            rs.Read();
            if (int.Parse(rs["Contagem"].ToString()) > 0)
                return true;
            else
                return false;


        }

        /// <summary>
        /// Reverses the "E" component rows of an exchange by writing matching "S" rows with the
        /// same product, quantity and exchange code.
        /// </summary>
        public void retiraEstoqueProdutosComponentesCancelamentoTroca(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, int codigo_troca, string observacao = "VENDA")
        {

            lista.Clear();
            conn.desconectar();

            // Reads only "E" rows for this base product and exchange code, the same set that
            // verificaComponenteCancelarTrocaSaida counts.
            String query = "select CodProduto, Quantidade from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodTrocaC = '" + codigo_troca.ToString() + "' and TipoMovimento = 'E'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodTrocaC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());



                    // The amount is copied from the recorded "E" row, so a recorded 1.5 is written
                    // back as "1.50" under a culture that uses "," for decimals.
                    float quantidadeRegistrada = lista[x].Quantidade;

                    string quantidadeTexto = quantidadeRegistrada.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // "S" mirrors the "E" rows read above.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "S");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    cmd1.Parameters.AddWithValue("@CodTrocaC", codigo_troca);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {

            }
        }




        /// <summary>
        /// Same steps as entradaEstoqueProdutosComponentesTroca, but it tags each "E" row with a
        /// return code in CodDevolucaoC instead of an exchange code, and rethrows insert failures.
        /// verificaComponenteCancelarDevolucaoSaida and
        /// retiraEstoqueProdutosComponentesCancelamentoDevolucao key on that column.
        /// </summary>
        public void entradaEstoqueProdutosComponentesDevolucao(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, string observacao = "VENDA", int codigo_devolucao = 0)
        {

            lista.Clear();
            conn.desconectar();

            // The component list comes from the recipe, so the amounts follow the current recipe
            // times the returned base quantity.
            String query = "select CodProduto, Quantidade from ProdutoComponentes where CodProdutoBase = '" + codigo_produto.ToString() + "'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            // This insert sets CodDevolucaoC in place of CodTrocaC.
            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodDevolucaoC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodDevolucaoC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());

                    // Example: returning "2" units of a base product whose component quantity is
                    // 0.25 writes 0.5, which is sent as "0.50".
                    float valorquantidade = float.Parse(quantidade_produto_base);
                    float quantidadeComponente = lista[x].Quantidade;
                    float quantidadeTotal = quantidadeComponente * valorquantidade;

                    string quantidadeTexto = quantidadeTotal.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // "E" is the movement type the return cancel check filters on.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "E");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    // codigo_devolucao defaults to 0 when the caller omits it, and that 0 is
                    // stored as the return code.
                    cmd1.Parameters.AddWithValue("@CodDevolucaoC", codigo_devolucao);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {
                // Rethrows the failure unchanged; rows inserted before the failing one stay
                // written.
                throw;
            }

        }


   

     /// <summary>
     /// True when at least one "E" component row exists for this base product and return code. It
     /// pairs with retiraEstoqueProdutosComponentesCancelamentoDevolucao.
     /// </summary>
     public bool verificaComponenteCancelarDevolucaoSaida(int codigo_produto, string codigo_devolucao)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            // The return code is bound as a parameter while the product code is embedded as text;
            // only "E" rows are counted.
            comando.CommandText = "select COUNT(1) as Contagem from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodDevolucaoC = @CodDevolucaoC and TipoMovimento = 'E'";
            comando.Parameters.Clear();
            // A null return code is bound as an empty string.
            comando.Parameters.AddWithValue("@CodDevolucaoC", codigo_devolucao ?? "");
            SqlDataReader rs = comando.ExecuteReader();
            rs.Read();
            if (int.Parse(rs["Contagem"].ToString()) > 0)
                return true;
            else
                return false;


        }


        /// <summary>
        /// Reverses a return's component entries by reading its "E" rows and inserting matching "S"
        /// rows that keep the same product, quantity and return code.
        /// </summary>
        public void retiraEstoqueProdutosComponentesCancelamentoDevolucao(int codigo_produto, string quantidade_produto_base, string codigo_venda, string data_emisao, int codigo_empresa, int codigo_devolucao, string observacao = "VENDA")
        {

            lista.Clear();
            conn.desconectar();

            // The return code is embedded as text here, while the check method binds it as a
            // parameter; both select the same "E" rows.
            String query = "select CodProduto, Quantidade from estoque where CodProdutoBase = '" + codigo_produto.ToString() + "' and CodDevolucaoC = '" + codigo_devolucao.ToString() + "' and TipoMovimento = 'E'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    parametros.ProdutosComponentes p = new parametros.ProdutosComponentes();
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    p.CodProduto = dr["CodProduto"].ToString();
                    p.Quantidade = quantidade;
                    lista.Add(p);
                }
            }
            conn.desconectar();

            string queryInsercao = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodProdutoBase, CodDevolucaoC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodDevolucaoC, getdate(), @Usuario)";

            try
            {

                conn.conectar();

                for (int x = 0; x <= lista.Count - 1; x++)
                {
                    SqlCommand cmd1 = new SqlCommand(queryInsercao, conn.conectar());



                    // The recorded quantity is written back unchanged, so the reversal offsets
                    // exactly what the return entry recorded.
                    float quantidadeRegistrada = lista[x].Quantidade;

                    string quantidadeTexto = quantidadeRegistrada.ToString("N2");
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    cmd1.Parameters.AddWithValue("@CodProduto", lista[x].CodProduto.ToString());
                    // "S" offsets the "E" rows read, leaving the pair balanced in the movement
                    // log.
                    cmd1.Parameters.AddWithValue("@TipoMovimento", "S");
                    cmd1.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    cmd1.Parameters.AddWithValue("@Entrada", 0);
                    cmd1.Parameters.AddWithValue("@Venda", codigo_venda);
                    cmd1.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                    cmd1.Parameters.AddWithValue("@Data", data_emisao);
                    cmd1.Parameters.AddWithValue("@Observacao", observacao);
                    cmd1.Parameters.AddWithValue("@CodProdutoBase", codigo_produto);
                    cmd1.Parameters.AddWithValue("@CodDevolucaoC", codigo_devolucao);
                    cmd1.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    cmd1.CommandText = queryInsercao;
                    cmd1.ExecuteNonQuery();

                }

            }
            catch (Exception err)
            {

            }
        }

    }

}
