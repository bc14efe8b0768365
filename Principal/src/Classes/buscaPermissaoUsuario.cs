/*
 * Resolves permission values, usually "S" or "N", from the local database. It authenticates by
 * user name and password where needed and creates missing permission rows with value 'N'. All
 * three methods share the comando and conn fields, reconnecting and clearing parameters before
 * each statement because the same command object is reused.
 */
using System;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class buscaPermissaoUsuario
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Finds the active user matching the credentials. An unknown or inactive user returns "N"
        /// and nothing is inserted. For a known user the stored Valor is returned, or "" if it is
        /// null. A missing permission is inserted with Valor 'N' plus tipo, descricao and
        /// observacao and read back, so a first request normally returns "N".
        /// </summary>
        public String permissaoUsuario(String permissao, String tipo, String descricao, String usuario, String senha, String grupo, String observacao)
        {
            comando.Connection = conn.conectar();


            {
                // 0 marks "no matching user", so a user whose code is 0 is treated as absent.
                var codUsuario = 0;
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.Parameters.AddWithValue("@senha", senha ?? "");
                comando.CommandText = "SELECT Codigo FROM Usuario where Usuario = @usuario and Senha = @senha and Inativo = 'N'";

                SqlDataReader rs1 = comando.ExecuteReader();
                if (rs1.HasRows)
                {
                    rs1.Read();
                    codUsuario = int.Parse(rs1["Codigo"].ToString());
                }

                conn.desconectar();



                if (codUsuario != 0)
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                    comando.Parameters.AddWithValue("@grupo", grupo ?? "");
                    // The user code comes from the database as an int; permission and group are
                    // parameters.
                    comando.CommandText = "SELECT isnull(Valor,'') as Valor FROM UsuarioPermissao where CodUsuario = '" + codUsuario.ToString() + "' and Permissao = @permissao and Grupo = @grupo";

                    SqlDataReader rs = comando.ExecuteReader();
                    if (rs.HasRows)
                    {
                        rs.Read();
                        return rs["Valor"].ToString();
                    }
                }

                // Wrong credentials return "N" before any row is created.
                if (codUsuario == 0)
                    return "N";

                conn.desconectar();
                conn.conectar();

                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@tipo", tipo ?? "");
                comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                comando.Parameters.AddWithValue("@grupo", grupo ?? "");
                comando.Parameters.AddWithValue("@descricao", descricao ?? "");
                comando.Parameters.AddWithValue("@observacao", observacao ?? "");
                // Records the requested type, description and observation with value 'N', so the
                // permission starts denied.
                comando.CommandText = "INSERT INTO UsuarioPermissao(CodUsuario, Tipo, Permissao, Grupo, Descricao, Observacao, Valor, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                                      "VALUES('" + codUsuario.ToString() + "', @tipo ,@permissao, @grupo, @descricao, @observacao, 'N', GETDATE(), 'MILAFEN')";
                comando.ExecuteNonQuery();

                conn.desconectar();

                //ACHA O NOVO ITEM

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                comando.Parameters.AddWithValue("@grupo", grupo ?? "");
                comando.CommandText = "SELECT isnull(Valor,'') as Valor FROM UsuarioPermissao where CodUsuario = '" + codUsuario.ToString() + "' and Permissao = @permissao and Grupo = @grupo";

                SqlDataReader rs3 = comando.ExecuteReader();
                if (rs3.HasRows)
                {
                    rs3.Read();
                    return rs3["Valor"].ToString();
                }

            }

            // Only when the inserted row cannot be read back.
            return "";
        }

        /// <summary>
        /// Takes the user code directly, without credentials, and keys the permission by user,
        /// application, company and name. The stored Valor is returned, or a new row with Valor 'N'
        /// is inserted and read back. When codUsuario is 0 the lookup is skipped and a row for user
        /// 0 is inserted on each call.
        /// </summary>
        public String permissaoAplicacao(int codUsuario, int codAplicacao, String permissao, int codEmpresa)
        {
            comando.Connection = conn.conectar();


            {
                if (codUsuario != 0)
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                    comando.CommandText = "SELECT isnull(Valor,'') as Valor FROM PermissaoAplicacao where CodUsuario = '" + codUsuario.ToString() + "' and Permissao = @permissao and CodEmp = '"+codEmpresa.ToString()+"' and CodAplicacao = '"+codAplicacao.ToString()+"'";

                    SqlDataReader rs = comando.ExecuteReader();
                    if (rs.HasRows)
                    {
                        rs.Read();
                        return rs["Valor"].ToString();
                    }
                }

                conn.desconectar();
                conn.conectar();

                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                // The int codes are embedded as quoted text; only the permission name is a
                // parameter.
                comando.CommandText = "INSERT INTO PermissaoAplicacao(CodUsuario, CodAplicacao, Permissao, Valor, CodEmp) " +
                                      "VALUES('" + codUsuario.ToString() + "', '" + codAplicacao.ToString() + "' ,@permissao, 'N', '"+codEmpresa.ToString()+"')";
                comando.ExecuteNonQuery();

                conn.desconectar();

                //ACHA O NOVO ITEM

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@permissao", permissao ?? "");
                comando.CommandText = "SELECT isnull(Valor,'') as Valor FROM PermissaoAplicacao where CodUsuario = '" + codUsuario.ToString() + "' and Permissao = @permissao and CodEmp = '" + codEmpresa.ToString() + "' and CodAplicacao = '" + codAplicacao.ToString() + "'";

                SqlDataReader rs3 = comando.ExecuteReader();
                if (rs3.HasRows)
                {
                    rs3.Read();
                    return rs3["Valor"].ToString();
                }

            }

            return "";
        }
        /// <summary>
        /// Returns "S" when the authenticated user has any MODULO permission in the group with
        /// Valor "S". Unknown credentials, no rows or no granted row return "N", and nothing is
        /// inserted.
        /// </summary>
        public String permissaoMenuModulo(String grupo, String usuario, String senha)
        {
            comando.Connection = conn.conectar();


            {
                var codUsuario = 0;
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.Parameters.AddWithValue("@senha", senha ?? "");
                comando.CommandText = "SELECT Codigo FROM Usuario where Usuario = @usuario and Senha = @senha and Inativo = 'N'";

                SqlDataReader rs1 = comando.ExecuteReader();
                if (rs1.HasRows)
                {
                    rs1.Read();
                    codUsuario = int.Parse(rs1["Codigo"].ToString());
                }

                conn.desconectar();

                if (codUsuario != 0)
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@grupo", grupo ?? "");
                    // A null Valor becomes 'N', so it never grants the module.
                    comando.CommandText = "select isnull(Valor, 'N') Valor from UsuarioPermissao where Tipo = 'MODULO' and Grupo = @grupo and CodUsuario = '" + codUsuario.ToString() + "'";

                    SqlDataReader rs = comando.ExecuteReader();
                    if (rs.HasRows)
                    {
                        while (rs.Read())
                        {
                            if (rs["Valor"].ToString() == "S")
                                return "S";
                        }
                    }
                }
                return "N";

            }


        }
    }
}
