/*
 * Records and looks up sale critiques in a SQL Server database. Rules stored in Critica are linked
 * to customers, products, product families and payment types, and each check returns the first
 * active matching critique's description or code. Each instance reuses one Conexao and one
 * SqlCommand across all its methods, so every method resets the command text and clears the
 * parameters before running. The value gravaCritica returns is the Codigo key that atualizaCritica
 * updates by. Lookups answer with an empty string, zero or false when nothing matches.
 */
using System;
using System.Data;
using Principal.Classes;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class CriticaVenda
    {
        /// <summary>
        /// Shared by all methods of the instance; each method calls conectar on it before its
        /// query.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reused by every query. The parameters stay on this object from one call to the next, so
        /// each method clears them first; otherwise a second call would add a duplicate parameter
        /// name and the query would fail.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Inserts a critique stamped with the server's current time in both DataHora and Data, and
        /// returns the new row's Codigo as a string. Any failure, whether in connecting or in the
        /// insert, is caught and returns "", the same value as when no code is produced, so callers
        /// can only test for an empty result.
        /// </summary>
        public string gravaCritica(string critica, string usuario, string liberou, string codigocliente, string codigoempresa)
        {
            comando.Connection = conn.conectar();
            object novoCodigo = null;

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "INSERT INTO CriticaVenda(Critica, DataHora, Data, Usuario, Liberou, CodCliente, CodEmp) VALUES (@critica, getdate(), getdate(), @usuario, @liberou, @codcliente, @codemp); select SCOPE_IDENTITY()";
                comando.Parameters.Clear();
                // Null arguments are sent as empty strings so each of the five parameters carries
                // a value; SqlClient treats a parameter holding null as not supplied, and the
                // insert would fail.
                comando.Parameters.AddWithValue("@critica", critica ?? "");
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.Parameters.AddWithValue("@liberou", liberou ?? "");
                comando.Parameters.AddWithValue("@codcliente", codigocliente ?? "");
                comando.Parameters.AddWithValue("@codemp", codigoempresa ?? "");
                // ExecuteScalar returns the first column of the first result row, which here is
                // the SCOPE_IDENTITY value from the trailing select, not a count of inserted rows.
                novoCodigo = comando.ExecuteScalar();
                conn.desconectar();
            }
            catch (Exception)
            {
                return "";
            }
            // The new code is read back with SCOPE_IDENTITY in the same batch as the insert, so
            // another terminal's insert cannot change it.
            // If no code is produced, this returns an empty string.
            return Convert.ToString(novoCodigo);
        }

        /// <summary>
        /// Sets Usuario and marks the critique with the given Codigo as released by writing 'S' to
        /// Liberou. Errors are swallowed and nothing is returned, so a missing code or a failed
        /// connection leaves the row unchanged with no signal to the caller.
        /// </summary>
        public void atualizaCritica(string codigocritica, string usuario, string liberou)
        {
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update CriticaVenda set Usuario = @usuario, Liberou = 'S' where Codigo = @codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.Parameters.AddWithValue("@codigo", codigocritica ?? "");
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the description of an active critique linked to the customer, or "" when none is
        /// linked. Only the first row read is used: if a customer has two active critiques, the one
        /// the server returns first wins, because the query has no ORDER BY.
        /// </summary>
        public string verificaCriticaCliente(int codigocliente)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select c.Descricao from CriticaCliente as cli inner join Critica as c on cli.CodCritica = c.Codigo " +
                                 " where codcliente = @codcliente and Inativo = 'N'";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codcliente", codigocliente);
            // CloseConnection makes disposing the reader close its connection, so returning from
            // inside the using block still releases it.
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // HasRows tells whether the result has any rows at all. When it is true, the Read
                // just above has already moved onto the first row, so its columns can be read.
                c.Read();
                if (c.HasRows)
                {
                    return c["Descricao"].ToString();
                }
            }
            
            return "";
        }


        /// <summary>
        /// Answers whether the critique found by this exact description can be released by a user.
        /// The result is true only when UsuarioLibera is exactly "S". A lowercase "s", a NULL
        /// column (DBNull converts to "") or an unknown description all give false.
        /// </summary>
        public bool verificaCriticaLibera(string descricaocritica)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select UsuarioLibera from Critica where Descricao = @descricao";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@descricao", descricaocritica ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                {
                    if (c["UsuarioLibera"].ToString() == "S")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Looks up the Codigo of the critique with this exact description and returns 0 when none
        /// exists. If several rows share the description, the first one returned is used.
        /// </summary>
        public int verificaCodigoCritica (string descricaocritica)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select Codigo from Critica where Descricao = @descricao";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@descricao", descricaocritica ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                {
                    return int.Parse(c["Codigo"].ToString());
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Product counterpart of verificaCriticaCliente: returns the description of the first
        /// active critique linked to the product, or "".
        /// </summary>
        public string verificaCriticaProduto(int codigoproduto)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select c.Descricao from CriticaProduto as pro inner join Critica as c on pro.CodCritica = c.Codigo " +
                                 " where CodProduto = @codproduto and Inativo = 'N'";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codproduto", codigoproduto);
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                {
                    return c["Descricao"].ToString();
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Payment counterpart of verificaCriticaCliente, matching the payment string exactly as
        /// stored in CriticaPagamento.Pagamento.
        /// </summary>
        public string verificaCriticaPagamento(string pagamento)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select c.Descricao from CriticaPagamento as pro inner join Critica as c on pro.CodCritica = c.Codigo " +
                                 " where pro.Pagamento = @pagamento and Inativo = 'N'";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@pagamento", pagamento ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                {
                    return c["Descricao"].ToString();
                }
                else
                    return "";
            }
        }


        /// <summary>
        /// Finds the product's family through Produto.CodFamilia and returns the Codigo of the
        /// first active critique linked to that family, or 0. Unlike verificaFamiliaExiste, it
        /// takes a product code rather than a family code and does not filter by Tipo.
        /// </summary>
        public int verificaCriticaFamilia(int codigoproduto)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select c.Codigo from CriticaFamilia as fa inner join Critica as c on fa.CodCritica = c.Codigo " +
                " inner join Produto prd on prd.CodFamilia = fa.CodFamilia where prd.Codigo = @codproduto and Inativo = 'N'";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codproduto", codigoproduto);
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                {
                    return int.Parse(c["Codigo"].ToString());
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns the Codigo of the first active customer critique of the given Tipo, or 0 when
        /// there is none, so callers can treat any non-zero result as a match. For example, a
        /// customer linked only to critiques of another Tipo gives 0.
        /// </summary>
        public int verificaClienteExiste(int codigoCliente, string tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from CriticaCliente as cli inner join Critica as c on cli.CodCritica = c.Codigo " +
                                 " where CodCliente = @codcliente and Inativo = 'N' and Tipo = @tipo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codcliente", codigoCliente);
            comando.Parameters.AddWithValue("@tipo", tipoincentivo ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                    return int.Parse(c["Codigo"].ToString());
                else
                    return 0;
            }
        }

        /// <summary>
        /// Product counterpart of verificaClienteExiste, filtered by the same Tipo; 0 means no
        /// active critique of that type is linked.
        /// </summary>
        public int verificaProdutoExiste(int codigoProduto, string tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from CriticaProduto as cli inner join Critica as c on cli.CodCritica = c.Codigo " +
                                 " where CodProduto = @codproduto and Inativo = 'N' and Tipo = @tipo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codproduto", codigoProduto);
            comando.Parameters.AddWithValue("@tipo", tipoincentivo ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows) 
                    return int.Parse(c["Codigo"].ToString());
                else
                    return 0;
            }
        }

        /// <summary>
        /// Same Tipo-filtered check, keyed on the payment string exactly as stored.
        /// </summary>
        public int verificaPagamentoExiste(string pagamento, string tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from CriticaPagamento as cli inner join Critica as c on cli.CodCritica = c.Codigo " +
                                 " where Pagamento = @pagamento and Inativo = 'N' and Tipo = @tipo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@pagamento", pagamento ?? "");
            comando.Parameters.AddWithValue("@tipo", tipoincentivo ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                    return int.Parse(c["Codigo"].ToString());
                else
                    return 0;
            }
        }


        /// <summary>
        /// Takes the family code directly, unlike verificaCriticaFamilia, and filters by Tipo. It
        /// returns 0 when no active critique of that type is linked to the family.
        /// </summary>
        public int verificaFamiliaExiste(int codigoFamilia, string tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from CriticaFamilia as cli inner join Critica as c on cli.CodCritica = c.Codigo " +
                                 " where CodFamilia = @codfamilia and Inativo = 'N' and Tipo = @tipo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codfamilia", codigoFamilia);
            comando.Parameters.AddWithValue("@tipo", tipoincentivo ?? "");
            using (SqlDataReader c = comando.ExecuteReader(CommandBehavior.CloseConnection))
            {
                c.Read();
                if (c.HasRows)
                    return int.Parse(c["Codigo"].ToString());
                else
                    return 0;
            }
        }
    }
}
