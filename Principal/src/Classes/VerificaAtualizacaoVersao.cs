/*
 * Checks whether a newer program setup is offered. If the VERIFICA_ATUALIZACAO_AUTOMATICA
 * parameter is "S" and the database connection is up, it lists the update folder's files and takes
 * the highest setup version number. It returns that number with dots when it is at least
 * versaobanco. Any other outcome, including a listing or parse error, gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Principal.Classes
{
    public class VerificaAtualizacaoVersao
    {
        // The update folder, from the program's config (appSettings ServidorFtp), as the updater reads it.
        private readonly string ServidorFtp =
            System.Configuration.ConfigurationManager.AppSettings["ServidorFtp"]
            ?? "ftp://sistema.example/Versao/";

        /// <summary>
        /// Example: a newest setup "100203" against versaobanco 100203 returns "10.02.03", since an
        /// equal version counts as available; against 100204 it returns "".
        /// </summary>
        public string verificaVersaoDisponivel(int versaobanco)
        {
            Conexao con = new Conexao();
            BuscaParametroDinamico buscaParametro = new BuscaParametroDinamico();

            if (buscaParametro.buscaParametroDinamico("VERIFICA_ATUALIZACAO_AUTOMATICA", 1, "GERAL", "VERIFICA SE TEM VERSÃO ATUAL PARA REALIZAR A ATUALIZAÇÃO AUTOMATICAMENTE. S=SIM N=NÃO, PADRÃO:S", "S") == "S")
            {
                if (con.IsConnected())
                {
                    try
                    {
                        List<string> files = BaixarArquivos(ServidorFtp, "<USUARIO_FTP>", "<SENHA_FTP>");

                        // Names that do not parse as a number after stripping are dropped, and if
                        // none remain, First throws and the catch returns "". Ordering is numeric,
                        // so "100" ranks above "99".
                        if (files.Count > 0)
                        {
                            // "SetupObvaNo 1.2.3.exe" (the setup the updater downloads) becomes "123";
                            // the newest of the listed setups is compared.
                            string numeroVersao = files.Select(f => f.Replace("SetupObvaNo ", "").Replace(".", "").Replace("exe", ""))
                                .Where(n => int.TryParse(n, out _)).OrderByDescending(int.Parse).First();

                            if (int.Parse(numeroVersao) >= versaobanco)
                            {

                                // A dot goes after the second digit and after the fourth. A number
                                // with fewer than four digits makes the second Insert throw, which
                                // the catch also turns into "".
                                string version = numeroVersao;
                                version = version.Insert(2, ".");
                                version = version.Insert(5, ".");

                                return version;
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else
                        {
                            return "";
                        }
                        
                    }
                    catch 
                    {
                        return "";
                    }


                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Returns the bare names listed by an FTP ListDirectory request on pasta, one per line,
        /// with blank entries dropped. A failing request throws to the caller.
        /// </summary>
        public static List<string> BaixarArquivos(string pasta, string usuario, string senha)
        {
            System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(pasta);
            request.Credentials = new System.Net.NetworkCredential(usuario, senha);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = true;
            request.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
            List<string> files = new List<string>();
            using (System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)request.GetResponse())
            {
                System.IO.Stream responseStream = response.GetResponseStream();
                using (System.IO.StreamReader reader = new System.IO.StreamReader(responseStream))
                {
                    files = reader.ReadToEnd().Split(new[] { '\r', '\n' }
                    , StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
            return files;
        }
    }
}
