/*
 * Downloads files from an FTP server to local disk, using the given user name and password for
 * every request. One method streams a single remote file to a local path. The other asks for the
 * name listing of a remote directory, then downloads each listed name that contains a dot into a
 * local folder. The methods share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Atualizador {
    public class ftp {
        public void BaixarArquivoFTP(string url, string local, string usuario, string senha) {
            FtpWebRequest ftpRequest;
            try {
                FtpWebResponse ftpResponse;
                Stream ftpStream;
                ftpRequest = (FtpWebRequest)WebRequest.Create(url);
                // "RETR" is the FTP retrieve command, the same value as
                // WebRequestMethods.Ftp.DownloadFile.
                ftpRequest.Method = "RETR";

                //Credentials
                ftpRequest.Credentials = new NetworkCredential(usuario, senha);

                //binariamente.
                ftpRequest.UseBinary = true;

                using (ftpResponse = (FtpWebResponse)ftpRequest.GetResponse()) {
                    using (ftpStream = ftpResponse.GetResponseStream()) {
                        // FileMode.Create overwrites any existing local file with the same path.
                        using (FileStream file = new FileStream(local, FileMode.Create, FileAccess.Write)) {
                            byte[] buffer = new byte[2048];
                            int numBytesIndicator = ftpStream.Read(buffer, 0, buffer.Length);

                            // Read returns 0 only at end of stream, so each chunk of up to 2048
                            // bytes is written as it arrives.
                            while (numBytesIndicator > 0) {
                                file.Write(buffer, 0, numBytesIndicator);
                                numBytesIndicator = ftpStream.Read(buffer, 0, buffer.Length);
                            }
                        }
                    }
                }
            } catch (WebException ex) {
                FtpWebResponse errorResponse = ex.Response as FtpWebResponse;
                string status = errorResponse != null ? errorResponse.StatusDescription : null;
                // A bare throw rethrows the original exception and keeps its stack trace.
                throw;
            }
        }

        public void BaixarTodosArquivosDirFTP(string urlFTP, string usuario, string senha, string dirLocal) {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(urlFTP);
            ftpRequest.Credentials = new NetworkCredential(usuario, senha);
            ftpRequest.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
            FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
            StreamReader streamReader = new StreamReader(response.GetResponseStream());

            List<string> directories = new List<string>();

            string line = streamReader.ReadLine();
            // The listing stops at the first empty line or at end of stream.
            while (!string.IsNullOrEmpty(line)) {
                directories.Add(line);
                line = streamReader.ReadLine();
            }

            streamReader.Close();

            using (WebClient ftpClient = new WebClient()) {
                ftpClient.Credentials = new NetworkCredential(usuario, senha);

                for (int i = 0; i <= directories.Count - 1; i++) {
                    // Only names containing a dot are downloaded; names without one are skipped.
                    if (directories[i].Contains(".")) {
                        string arquivoFtp = (urlFTP + directories[i].ToString());
                        ftpClient.DownloadFile(arquivoFtp, Path.Combine(dirLocal, Path.GetFileName(directories[i])));
                    }
                }
            }
        }
    }
}
