using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Principal.Windows.Telas.Telas_Movimentacoes.Tela_Venda;

namespace Principal.Classes
{
    /*Classe criada para controlar o objeto de comunicacao com o banco de dados
    */
    public class LiberacaoAutomatica
    {

        #region Objetos Globais
        //Instancia novo objeto como a classe de conexao
        Conexao conn = new Conexao();
        //Instancia novo objeto como a classe de comandos do banco
        SqlCommand comando = new SqlCommand();
        #endregion

        /// <summary>
        /// Records a pending ('P') unlock request stamped with the server clock and returns its
        /// code as text, or an empty string when the insert fails.
        /// </summary>
        public String insereLiberacaoAutomatica(String Tipo, Int32 codigoEmpresa, String observacao, String terminal, String usuarioSolicitacao)
        {
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "INSERT INTO Liberacao(Tipo, DataHoraSolicitacao, CodEmp, Observacao, Terminal, UsuarioSolicitacao, Status) VALUES (@Tipo, getdate(), @CodEmp, @Observacao, @Terminal, @UsuarioSolicitacao, 'P')";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Tipo", (object)Tipo ?? DBNull.Value);
                comando.Parameters.AddWithValue("@CodEmp", codigoEmpresa);
                comando.Parameters.AddWithValue("@Observacao", (object)observacao ?? DBNull.Value);
                comando.Parameters.AddWithValue("@Terminal", (object)terminal ?? DBNull.Value);
                comando.Parameters.AddWithValue("@UsuarioSolicitacao", (object)usuarioSolicitacao ?? DBNull.Value);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                return "";
            }
            conn.desconectar();
            conn.conectar();
            comando.Parameters.Clear();
            // The code returned is the highest in the table, not one tied to this insert, so a
            // request saved by another terminal in between would be returned instead.
            comando.CommandText = "SELECT max(Codigo) as Codigo from Liberacao";
            SqlDataReader consulta = comando.ExecuteReader();
            // An aggregate query always yields one row, so HasRows stays true and an empty table
            // gives an empty string from the null Codigo.
            consulta.Read();
            if (consulta.HasRows == false)
            {
                return "";
            }
            else
            {
                String retorno = consulta["Codigo"].ToString();
                conn.desconectar();
                return retorno;
            }
        }

        /// <summary>
        /// Returns the Status of the given request, or an empty string when no request has that
        /// code.
        /// </summary>
        public String buscaLiberacao(String codigoLiberacao)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select Status from Liberacao where Codigo = @Codigo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Codigo", (object)codigoLiberacao ?? DBNull.Value);
            SqlDataReader consulta = comando.ExecuteReader();
            // When no row matches, the early return leaves the connection open.
            consulta.Read();
            if (consulta.HasRows == false)
            {
                return "";
            }
            else
            {
                String retorno = consulta["Status"].ToString();
                conn.desconectar();
                return retorno;
            }
        }

        /// <summary>
        /// True when at least one request is pending and the given user and password hold the
        /// sales-critique release permission for one of its types.
        /// </summary>
        public Boolean verificaLiberacaoPendente(String usuario, String senha)
        {
            List<tipoLiberacao> tiposLiberacao = new List<tipoLiberacao>();
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();
            comando.Parameters.Clear();
            comando.CommandText = "select count(Codigo) as Codigo from Liberacao where Status = 'P'";
            SqlDataReader consulta = comando.ExecuteReader();
            consulta.Read();
            if (consulta.HasRows == false)
            {
                return false;
            }
            String count = consulta["Codigo"].ToString();
            conn.desconectar();

            Boolean tem_liberacao = false;
            // The count query always returns one row, so the HasRows check before it never ends
            // the method early.
            if (Int32.Parse(count) > 0)
            {
                tem_liberacao = true;
            }

            if (tem_liberacao)
            {
                conn.desconectar();
                String query = "select Tipo from Liberacao where Status = 'P'";
                // This local command hides the shared field, so the field's parameters are left as
                // they are.
                SqlCommand comando = new SqlCommand(query, conn.conectar());
                conn.conectar();
                SqlDataReader consulta2 = comando.ExecuteReader();
                while (consulta2.Read())
                {
                    tipoLiberacao lib = new tipoLiberacao();
                    lib.tipo = consulta2["Tipo"].ToString();
                    tiposLiberacao.Add(lib);
                }
                conn.desconectar();


            }

            if (tiposLiberacao.Count > 0)
            {
                for (int i = 0; i < tiposLiberacao.Count; i++)
                {
                    buscaPermissaoUsuario perm = new buscaPermissaoUsuario();
                    // Only these two types are checked, and both ask for the same permission; a
                    // pending request of any other type never makes this return true.
                    if (tiposLiberacao[i].tipo == "INADIMPLÊNCIA")
                    {
                        if (perm.permissaoUsuario("LiberaCriticaVenda", "PERMISSAO", "LIBERA_CRITICA", usuario, senha, "VENDAS", "PERMITE LIBERAR CRÍTICA DE VENDAS") == "S")
                            return true;
                    }
                    if (tiposLiberacao[i].tipo == "LIMITE DE CRÉDITO")
                    {
                        if (perm.permissaoUsuario("LiberaCriticaVenda", "PERMISSAO", "LIBERA_CRITICA", usuario, senha, "VENDAS", "PERMITE LIBERAR CRÍTICA DE VENDAS") == "S")
                            return true;
                    }
                }

            }
            return false;

        }

        #region CLASSE DE LIBERAÇÃO
        /// <summary>
        /// Carries only the type text of one pending request.
        /// </summary>
        public class tipoLiberacao
        {
            public String tipo;
        }

        #endregion



    }
}
