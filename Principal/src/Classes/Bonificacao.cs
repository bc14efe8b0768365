/*
 * Answers bonus lookups against the BonificacaoC table: whether a product already has an active
 * bonus of a given type, which active bonus applies to a product and company today, and how much
 * quantity a bonus gives. The methods share one SqlCommand field, and each sets its own
 * CommandText before running. verificaBonificacaoProduto calls verificaPeriodo to check the date
 * window of the code it found.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class Bonificacao
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Returns the code of the first active bonus of type tipoincentivo on the product, or 0
        /// when there is none. A bonus code above 0 is excluded, so while editing bonus 7 only a
        /// clash with some other active bonus, such as 9, is reported.
        /// </summary>
        public int verificaProdutoExiste(int codigoProduto, string tipoincentivo, int codigobonificacao)
        {
            comando.Connection = conn.conectar();
            string complemento = "";
            if (codigobonificacao > 0)
                complemento = " and Codigo <> '" + codigobonificacao.ToString() + "'";

            conn.conectar();
            comando.CommandText = "select isnull(Codigo,0) as Codigo from BonificacaoC  where CodProduto = '" + codigoProduto.ToString() + "' and Inativo = 'N' and Tipo = @tipo " + complemento + " ";
            // The command is a field reused by every call, so parameters from an earlier call are
            // cleared first.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@tipo", tipoincentivo ?? "");
            SqlDataReader ler = comando.ExecuteReader();
            ler.Read();

            if (ler.HasRows)
                return int.Parse(ler["Codigo"].ToString());
            else
                return 0;
        }

        public int verificaBonificacaoProduto(int codigoproduto, int codigoempresa)
        {
            comando.Connection = conn.conectar();

            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select Codigo from BonificacaoC where CodProduto = '" + codigoproduto.ToString() + "' and Inativo = 'N' and CodEmp = '" + codigoempresa.ToString() + "'";
            SqlDataReader ler = comando.ExecuteReader();
            ler.Read();
            int codigo = 0;
            if (ler.HasRows)
            {
                codigo = int.Parse(ler["Codigo"].ToString());
                // The code is returned only if today falls inside its date window. An active bonus
                // outside the window gives 0, as does no bonus at all.
                if(verificaPeriodo(int.Parse(ler["Codigo"].ToString())))
                    return codigo;
                else
                    return 0;
            }
            else
                return 0;
        }

        public float verificaQuantidadeBonificar(int codigobonificacao)
        {
            comando.Connection = conn.conectar();

            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select Quantidade from BonificacaoC where Codigo = '" + codigobonificacao.ToString() + "'";
            SqlDataReader ler = comando.ExecuteReader();
            ler.Read();

            return float.Parse(ler["Quantidade"].ToString());
        }

        public bool verificaPeriodo(int codigoincentivo)
        {           
            string data = DateTime.Now.ToString("yyyy-MM-dd");

            comando.Connection = conn.conectar();

            conn.desconectar();

            conn.conectar();
            // Both ends are inclusive, so a bonus whose DataFim is today still counts. Any nonzero
            // count means the bonus is in period.
            comando.CommandText = "select COUNT(Codigo) as Codigo from BonificacaoC where DataInicio <= '" + data + "' and DataFim >= '" + data + "' and Codigo = '" + codigoincentivo.ToString() + "'";
            SqlDataReader ler = comando.ExecuteReader();
            ler.Read();

            if (int.Parse(ler["Codigo"].ToString()) != 0)
                return true;
            else
                return false;
        

        }

    }
}
