/*
 * Reads a per-company dynamic setting from ParametroDinamico and creates it with its default the
 * first time it is asked for. Each of the up to three statements uses its own connection from
 * ConexaoThread, disposed by its using block, so calls share no connection or command state. The
 * subclass exposes the same lookup under the method name the forms call.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class BuscaParametroDinamicoThreadSafe
    {
        /// <summary>
        /// Selects the value by company, name and group. If no row exists, it inserts one with
        /// valorPadrao as both Valor and ValorPadrao, stamped with a fixed user name, and selects
        /// again. An existing row with a null Valor returns "" rather than the default. For
        /// example, a first call for VERSAO_TRIAL with default "S" inserts it and returns "S".
        /// </summary>
        public string buscaParametroDinamicoThreadSafe(string parametroDinamico, int codigoEmpresa, string grupo, string descricao, string valorPadrao)
        {
            ConexaoThread conThread = new ConexaoThread();
            // --- 1ª consulta ---
            string sqlConsulta = @"
        SELECT ISNULL(Valor, '') AS Parametro 
        FROM ParametroDinamico
        WHERE CodEmp = @cod 
          AND Parametro = @param 
          AND Grupo = @grupo";

            using (var conn = conThread.Nova())
            {
                using (var cmd = new SqlCommand(sqlConsulta, conn))
                {
                    cmd.Parameters.AddWithValue("@cod", codigoEmpresa);
                    cmd.Parameters.AddWithValue("@param", parametroDinamico);
                    cmd.Parameters.AddWithValue("@grupo", grupo);

                    using (var dr = cmd.ExecuteReader())
                    {
                        // ISNULL makes a null Valor come back as "".
                        if (dr.Read())
                            return dr["Parametro"].ToString();
                    }
                }
            }

            // --- INSERT se não existir ---
            string sqlInsert = @"
        INSERT INTO ParametroDinamico
        (CodEmp, Parametro, Grupo, Descricao, Valor, ValorPadrao, DataHoraUltimaGravacao, UsuarioUltimaGravacao)
        VALUES (@cod, @param, @grupo, @descr, @valor, @valor, GETDATE(), 'MILAFEN')";

            // Reached only when the first query found no row.
            using (var conn = conThread.Nova())
            {
                using (var cmd = new SqlCommand(sqlInsert, conn))
                {
                    cmd.Parameters.AddWithValue("@cod", codigoEmpresa);
                    cmd.Parameters.AddWithValue("@param", parametroDinamico);
                    cmd.Parameters.AddWithValue("@grupo", grupo);
                    cmd.Parameters.AddWithValue("@descr", descricao);
                    cmd.Parameters.AddWithValue("@valor", valorPadrao);
                    cmd.ExecuteNonQuery();
                }
            }

            // --- 2ª consulta ---
            using (var conn = conThread.Nova())
            {
                using (var cmd = new SqlCommand(sqlConsulta, conn))
                {
                    cmd.Parameters.AddWithValue("@cod", codigoEmpresa);
                    cmd.Parameters.AddWithValue("@param", parametroDinamico);
                    cmd.Parameters.AddWithValue("@grupo", grupo);

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            return dr["Parametro"].ToString();
                    }
                }
            }

            // Only when the row is still absent after the insert.
            return "";
        }

    }

    /// <summary>
    /// The dynamic parameter lookup under the name the forms use: the stored value of the
    /// parameter for the company and group, created with its default when missing.
    /// </summary>
    public class BuscaParametroDinamico : BuscaParametroDinamicoThreadSafe
    {
        /// <summary>
        /// Forwards unchanged to the lookup above.
        /// </summary>
        public string buscaParametroDinamico(string parametroDinamico, int codigoEmpresa, string grupo, string descricao, string valorPadrao)
        {
            return buscaParametroDinamicoThreadSafe(parametroDinamico, codigoEmpresa, grupo, descricao, valorPadrao);
        }
    }
}
