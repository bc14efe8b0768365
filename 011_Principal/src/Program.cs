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
            parametros.empresa = "EMPRESA";
            parametros.nomeempresaresumido = "EMPRESA";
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
    }
}
