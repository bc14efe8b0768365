using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            // No login window exists: the user and company that the main window reads are set
            // here, and the database is brought up to this program's version first, as the
            // finance program's start does. The first connection creates the database when it is
            // missing.
            parametros.usuario = "USUARIO";
            parametros.senhausuario = "";
            parametros.CodEmpresa = 1;
            parametros.versaoatual = Principal.Variaveis.Versao.versao;

            Conexao conn = new Conexao();
            using (SqlDataReader reader = new SqlCommand("SELECT Versao FROM Parametros_tb", conn.conectar()).ExecuteReader())
                parametros.versaobanco = reader.Read() ? Convert.ToInt32(reader[0].ToString()) : 0;
            conn.desconectar();

            if (parametros.versaoatual < parametros.versaobanco)
            {
                new Aplicacoes.DivergenciaVersao(parametros.versaobanco.ToString(), parametros.versaoatual.ToString()).ShowDialog();
                return;
            }
            if (parametros.versaobanco != parametros.versaoatual)
                new AtualizacaoVersao().ShowDialog();

            CriaUsuarioDoInicio(conn);
            EntraNaEmpresa(conn, parametros.CodEmpresa);

            Application.Run(new frmPrincipal());
        }

        /// <summary>The user set at the start is the one the missing login would pick; a new database gets it.</summary>
        public static void CriaUsuarioDoInicio(Conexao conn)
        {
            SqlCommand usuario = new SqlCommand("SELECT COUNT(*) FROM Usuario WHERE Usuario = @usuario", conn.conectar());
            usuario.Parameters.AddWithValue("@usuario", parametros.usuario);
            if (Convert.ToInt32(usuario.ExecuteScalar()) == 0)
            {
                usuario.CommandText = "INSERT INTO Usuario (Usuario, Senha, Inativo) VALUES (@usuario, '', 'N')";
                usuario.ExecuteNonQuery();
            }
            conn.desconectar();
        }

        /// <summary>
        /// Logs into a company: a new database gets the start's company 1 as it gets its user; the
        /// full name (Razao) and short name (NomeReduzido) that the main window and reports show
        /// come from the company's row.
        /// </summary>
        public static void EntraNaEmpresa(Conexao conn, int codigo)
        {
            SqlCommand empresa = new SqlCommand("SELECT COUNT(*) FROM Empresa", conn.conectar());
            if (Convert.ToInt32(empresa.ExecuteScalar()) == 0)
            {
                empresa.CommandText = "INSERT INTO Empresa (Razao, Fantasia, NomeReduzido, Inativo) VALUES (@nome, @nome, @nome, 'N')";
                empresa.Parameters.AddWithValue("@nome", "EMPRESA");
                empresa.ExecuteNonQuery();
            }
            empresa.CommandText = "SELECT Razao, NomeReduzido FROM Empresa WHERE Codigo = @codigo";
            empresa.Parameters.AddWithValue("@codigo", codigo);
            using (SqlDataReader reader = empresa.ExecuteReader())
                if (reader.Read())
                {
                    parametros.CodEmpresa = codigo;
                    parametros.empresa = reader["Razao"].ToString();
                    parametros.nomeempresaresumido = reader["NomeReduzido"].ToString();
                }
            conn.desconectar();
        }
    }
}
