/*
 * Uploads one local file to an FTP folder in binary, passive mode. It streams the file in 1 MB
 * chunks and reports progress through an optional callback.
 */
using System;
using System.IO;
using System.Net;

namespace Tarefas
{
    /// <summary>
    /// Envio do arquivo de backup para o servidor FTP (FtpWebRequest, STOR), relatando o andamento.
    /// </summary>
    public class BackupFTP
    {
        /// <summary>
        /// Envia <paramref name="arquivo"/> para ftp://{hostPasta}/{nome do arquivo}. Lança a exceção
        /// do FTP se o envio falhar, para que o backup não seja registrado como sincronizado.
        /// </summary>
        public void Uploud(string hostPasta, string usuario, string senha, string arquivo, Action<string> progresso)
        {
            string nome = Path.GetFileName(arquivo);
            string endereco = "ftp://" + hostPasta.TrimEnd('/') + "/" + Uri.EscapeDataString(nome);

            FtpWebRequest requisicao = (FtpWebRequest)WebRequest.Create(endereco);
            requisicao.Method = WebRequestMethods.Ftp.UploadFile;
            requisicao.Credentials = new NetworkCredential(usuario, senha);
            requisicao.UseBinary = true;
            requisicao.UsePassive = true;
            requisicao.KeepAlive = false;

            using (FileStream origem = new FileStream(arquivo, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                long total = origem.Length;
                long enviados = 0;
                DateTime ultimoAviso = DateTime.MinValue;
                // ContentLength has to be set before GetRequestStream opens the upload.
                requisicao.ContentLength = total;
                progresso?.Invoke("Conectando ao FTP: " + endereco);

                using (Stream destino = requisicao.GetRequestStream())
                {
                    byte[] buffer = new byte[1024 * 1024];
                    int lidos;
                    while ((lidos = origem.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        destino.Write(buffer, 0, lidos);
                        enviados += lidos;
                        // Reports at most every 10 seconds plus once at the end, and the first
                        // chunk is always reported because ultimoAviso starts at MinValue. A 3 MB
                        // file reports at 1 MB and 3 MB, and at 2 MB only if 10 seconds have
                        // passed.
                        if ((DateTime.Now - ultimoAviso).TotalSeconds >= 10 || enviados == total)
                        {
                            progresso?.Invoke($"Envio FTP: {enviados} de {total} bytes ({(total == 0 ? 100 : enviados * 100 / total)}%)");
                            ultimoAviso = DateTime.Now;
                        }
                    }
                }
            }

            // The server's reply after the request stream closes is what confirms the transfer. An
            // FTP error surfaces here as a WebException.
            using (FtpWebResponse resposta = (FtpWebResponse)requisicao.GetResponse())
            {
                progresso?.Invoke("FTP concluído: " + resposta.StatusDescription?.Trim());
            }
        }
    }
}
