/*
 * Looks up incentive campaigns (IncentivoC rows) linked to a customer, a product or a product's
 * family, and reads their discount. The three verificaIncentivo methods take the first active
 * match for the company. They return its Codigo only if verificaPeriodo confirms today is inside
 * its dates, otherwise 0, so 0 means no usable incentive. verificaDesconto reads the Desconto of a
 * code. The Existe methods check links by Tipo. All methods share one SqlCommand and one Conexao.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Classes
{
    public class Incentivo
    {
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared by every method, so CommandText and, where used, Parameters are replaced on each
        /// call, including when verificaPeriodo runs inside another lookup.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        #region CARREGA INCENTIVO COM PRODUTO, FAMILIA, CLIENTE
        public int verificaIncentivoCliente(int codigocliente, int codigoempresa)
        {
            // The connection returned by conectar is assigned to the command, then it is closed
            // and reopened through the same Conexao before the query runs.
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select c.Codigo from incentivocliente as cli inner join IncentivoC as c on cli.CodIncentivoC = c.Codigo  where codcliente = '" + codigocliente + "' and Inativo = 'N' and CodEmp = '" + codigoempresa + "'";
            SqlDataReader reader = comando.ExecuteReader();
            // Only the first row is read; if several active incentives match, whichever row the
            // server returns first decides the result.
            reader.Read();

            if (reader.HasRows)
            {
                int codigoincentivo = int.Parse(reader["Codigo"].ToString());
                // The code is handed to verificaPeriodo, and a value outside its date range makes
                // the method return 0 even though an active link exists.
                if (verificaPeriodo(int.Parse(reader["Codigo"].ToString())) == true)
                {
                    return codigoincentivo;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public int verificaIncentivoProduto(int codigoproduto, int codigoempresa)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select c.Codigo from IncentivoProduto as pro inner join IncentivoC as c on pro.CodIncentivoC = c.Codigo  where CodProduto = '" + codigoproduto + "' and Inativo = 'N' and CodEmp = '" + codigoempresa + "'";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            if (reader.HasRows)
            {
                int codigoincentivo = int.Parse(reader["Codigo"].ToString());
                if (verificaPeriodo(int.Parse(reader["Codigo"].ToString())) == true)
                {
                    return codigoincentivo;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public int verificaIncentivoFamilia(int codigoproduto, int codigoempresa)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            // The family is reached through Produto.CodFamilia, so the input is a product code
            // even though the match is on the product's family.
            comando.CommandText = "select c.Codigo from IncentivoFamilia as fa inner join IncentivoC as c on fa.CodIncentivoC = c.Codigo inner join Produto prd on prd.CodFamilia = fa.CodFamilia where prd.Codigo = '" + codigoproduto + "' and Inativo = 'N' and CodEmp = '" + codigoempresa + "'";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            if (reader.HasRows)
            {
                int codigoincentivo = int.Parse(reader["Codigo"].ToString());
                if (verificaPeriodo(int.Parse(reader["Codigo"].ToString())) == true)
                {
                    return codigoincentivo;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public bool verificaPeriodo(int codigoincentivo)
        {
            // Today in yyyy-MM-dd form is compared inclusively on both ends, so an incentive
            // counts as valid on its start day and on its end day.
            String date = DateTime.Now.ToString("yyyy-MM-dd");
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select COUNT(Codigo) as Codigo from IncentivoC where DataInicio <= '"+date+"' and DataFim >= '"+date+"' and Codigo = '"+codigoincentivo+"'";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            // COUNT always returns one row, so Read succeeds; any non-zero count means the code
            // exists and today is within its period.
            if (int.Parse(reader["Codigo"].ToString()) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public float verificaDesconto(int codigoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            // Callers pass a code from the lookups above; with no matching row Read returns false
            // and reading Desconto throws.
            comando.CommandText = "select Desconto from IncentivoC where Codigo = '" + codigoincentivo + "'";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            return float.Parse(reader["Desconto"].ToString());
        }
        #endregion 

        #region VERIFICA SE O CLIENTE ESTÁ CADASTRADO
        public int verificaClienteExiste(int codigoCliente, String tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.Parameters.Clear();
            // Null Tipo is turned into an empty string so AddWithValue always supplies a value for
            // @Tipo.
            comando.Parameters.AddWithValue("@Tipo", tipoincentivo ?? "");
            // There is no company or date filter here, unlike verificaIncentivoCliente, so any
            // active customer link of this Tipo is returned.
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from IncentivoCliente as cli inner join IncentivoC as c on cli.CodIncentivoC = c.Codigo  where CodCliente = '" + codigoCliente + "' and Inativo = 'N' and Tipo = @Tipo";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            if (reader.HasRows)
            {
                return int.Parse(reader["Codigo"].ToString());
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region VERIFICA SE O PRODUTO OU A FAMÍLIA ESTÁ CADASTRADO
        public int verificaProdutoExiste(int codigoProduto, String tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Tipo", tipoincentivo ?? "");
            // Same check as for customers, but over IncentivoProduto links matched directly by
            // product code.
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from IncentivoProduto as cli inner join IncentivoC as c on cli.CodIncentivoC = c.Codigo  where CodProduto = '" + codigoProduto + "' and Inativo = 'N' and Tipo = @Tipo";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            if (reader.HasRows)
            {
                return int.Parse(reader["Codigo"].ToString());
            }
            else
            {
                return 0;
            }
        }

        public int verificaFamiliaExiste(int codigoFamilia, String tipoincentivo)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Tipo", tipoincentivo ?? "");
            // Same check over IncentivoFamilia, matched by the family code itself rather than
            // through a product.
            comando.CommandText = "select isnull(c.Codigo,0) as Codigo from IncentivoFamilia as cli inner join IncentivoC as c on cli.CodIncentivoC = c.Codigo  where CodFamilia = '" + codigoFamilia + "' and Inativo = 'N' and Tipo = @Tipo";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            if (reader.HasRows)
            {
                return int.Parse(reader["Codigo"].ToString());
            }
            else
            {
                return 0;
            }
        }
        #endregion
    }
}
