/*
 * Checks, in the database reached through ConexaoBancoPDV, whether register lines in CaixaD hold a
 * value in a chosen column and whether the matching CaixaC register has status 'A'. Both methods
 * join CaixaC to CaixaD on the register code and reuse one shared command. They take the column
 * name as text and the value as a parameter.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace Principal.Classes
{
    class VerificaCaixaAbertoPDVOFF
    {
        /// <summary>
        /// Points every query at the database behind ConexaoBancoPDV rather than at Conexao.
        /// </summary>
        ConexaoBancoPDV conn = new ConexaoBancoPDV();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// True only when the first register matched has status 'A'. If no row matches, it
        /// returns false.
        /// </summary>
        public bool buscaStatusCaixa(string campodebusca, string codigobusca)
        {

            comando.Connection = conn.conectar();
            conn.conectar();
            // The column name is placed inside brackets with any ']' doubled, so it stays one
            // identifier. The value is bound as a parameter, and null becomes ''.
            comando.CommandText = "select Status from CaixaC as c inner join CaixaD as D on c.Codigo = d.CodCaixaC where d.["+ (campodebusca ?? "").Replace("]", "]]") +"] = @codigobusca";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codigobusca", codigobusca ?? "");
            SqlDataReader dr = comando.ExecuteReader();
            string status = dr.Read() ? dr["Status"].ToString() : "";
            conn.desconectar();
            if (status == "A")
            {
                return true;
            }
            else if (status == "F")
                return false;
            else
                return false;
        }

        /// <summary>
        /// Counts the register lines holding the value; a count of 1 or more returns true, and 0
        /// returns false.
        /// </summary>
        public bool VerificaCaiuNoCaixa(string campodebusca, string codigobusca)
        {

            comando.Connection = conn.conectar();
            conn.conectar();
            comando.CommandText = "SELECT count(c.Codigo) as codigo from CaixaC as c inner join CaixaD as D on c.Codigo = d.CodCaixaC where d.[" + (campodebusca ?? "").Replace("]", "]]") + "] = @codigobusca";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codigobusca", codigobusca ?? "");
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            int quantidade = int.Parse(dr["codigo"].ToString());
            conn.desconectar();
            if (quantidade >= 1)
            {
                return true;
            }
            else
                return false;
        }
    }
}
