/*
 * Prepares a Windows machine for the program. It detects and installs SQL Server LocalDB, creates
 * and starts a LocalDB instance named OBVANO and sets the sa login's password there. It also
 * checks the .NET Framework 4.8 release number in the registry and can run that installer. Each
 * step is a separate public method that starts an external process or reads the registry and
 * reports the outcome in a message box. The installers are read from fixed paths under C:\ObvaNo.
 * ConfigureSAUserPassword drives the sqllocaldb tool through ExecutarComando, so it needs LocalDB
 * to be present first.
 */
using System;
using System.Management;
using System.Diagnostics;
using System.Security.Policy;
using System.Data.SqlClient;
using System.IO.Compression;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;

namespace Principal.Classes
{
    public class InstalacaoInicial
    {
        public bool IsLocalDBInstalled()
        {
            try
            {
                // The method runs "sqllocaldb i" and treats exit code 0 as installed. When the
                // tool is not found, Process.Start throws and the catch returns false instead.
                var startInfo = new ProcessStartInfo
                {
                    FileName = "sqllocaldb", // Comando que depende da instalação do LocalDB
                    Arguments = "i",        // Lista todas as instâncias do LocalDB
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit(); // Aguarda o término do processo
                    return process.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Função para instalar o LocalDB
        public bool InstallLocalDB()
        {
            // A missing file at this fixed path returns false after a message, without starting
            // msiexec.
            string installerPath = @"C:\ObvaNo\SQLServerLocalDB.msi";
            // Verifica se o instalador existe no caminho fornecido
            if (System.IO.File.Exists(installerPath))
            {
                try
                {
                    // Comando para instalar o LocalDB
                    var installProcess = new ProcessStartInfo
                    {
                        FileName = "msiexec",
                        Arguments = $"/i \"{installerPath}\"",
                        UseShellExecute = true,
                        Verb = "runas" // Executa como administrador
                    };

                    // With UseShellExecute and the runas verb, Windows asks for elevation, and
                    // declining the prompt makes Process.Start throw into the catch below. msiexec
                    // gets only /i, so the installer shows its own UI and WaitForExit blocks until
                    // the user finishes it.
                    var proc = Process.Start(installProcess);
                    proc.WaitForExit(); // Aguarda o término da instalação

                    // Verifica se a instalação foi bem-sucedida
                    if (proc.ExitCode == 0)
                    {
                        MessageBox.Show("Instalação do LocalDB concluída com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show($"A instalação falhou com o código de erro {proc.ExitCode}.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao iniciar a instalação: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("O instalador do LocalDB não foi encontrado. Por favor, verifique o caminho do arquivo.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Errors in the sqllocaldb steps are handled inside ExecutarComando and do not stop this
        /// method. Any failure to reach OBVANO surfaces later at conn.Open and is shown by the
        /// catch below.
        /// </summary>
        public void ConfigureSAUserPassword()
        {
            try
            {
                // Cria a instância separadamente
                ExecutarComando("sqllocaldb stop MSSQLLocalDB");
                // Creating the OBVANO instance runs after the stop; each command waits for the
                // previous one to end.
                ExecutarComando("sqllocaldb create OBVANO");
                ExecutarComando("sqllocaldb start OBVANO");

                // Define a senha para o usuário 'sa'
                string connectionString2 = @"Server=(localdb)\OBVANO;Integrated Security=true;";
                // The login change runs on the OBVANO instance through Windows
                // authentication, after that instance is started.
                string setSaPasswordCommand = "ALTER LOGIN sa WITH PASSWORD = '<SA_PASSWORD>';";

                // The using blocks dispose the connection and command even when Open or
                // ExecuteNonQuery throws.
                using (var conn = new SqlConnection(connectionString2))
                {
                    conn.Open();

                    using (var cmd = new SqlCommand(setSaPasswordCommand, conn))
                    {
                        cmd.ExecuteNonQuery();  // Executa o comando para alterar a senha

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao configurar a senha ou instância: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Função para acessar o CMD
        private void ExecutarComando(string comando)
        {
            // The text runs through cmd.exe /C, which exits when the command ends, and WaitForExit
            // blocks so that callers can chain commands in order. The exit code is not read, so
            // only a failure to start cmd.exe reaches the catch; the caller then carries on.
            try
            {
                var processStartInfo = new ProcessStartInfo
                {
                    FileName = "cmd.exe",       // Executa o CMD
                    Arguments = $"/C {comando}", // Parâmetro para executar e fechar
                    UseShellExecute = true,
                    CreateNoWindow = true
                };

                Process.Start(processStartInfo).WaitForExit(); // Aguarda a execução do comando
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao executar o comando: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The Release value under the HKLM NDP v4 Full key decides the result. A missing key or
        /// value gives false, and a value at or above the threshold below gives true.
        /// </summary>
        public bool VerificarNetFramework48()
        {
            string netFrameworkRegistryKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";



            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(netFrameworkRegistryKey))
            {
                if (key != null)
                {
                    object installedVersion = key.GetValue("Release");
                    if (installedVersion != null)
                    {
                        // A registry DWORD comes back boxed as an int, which is why a direct cast
                        // is used.
                        int releaseNumber = (int)installedVersion;
                        // Ex.: 528040 = .NET Framework 4.8
                        if (releaseNumber >= 528040)
                        {
                            return true; // Versão já instalada
                        }
                    }
                }
            }
            return false; // Versão não encontrada
        }

        public void InstalarNetFramework48()
        {
            // A missing installer shows a message and returns without starting any process.
            string installerPath = @"C:\ObvaNo\net.exe";

            if (!System.IO.File.Exists(installerPath))
            {
                MessageBox.Show("Instalador do .NET Framework 4.8 não encontrado. Por favor, verifique o caminho.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The /quiet /norestart switches install without UI and leave any needed restart
                // to the user, as the success message says.
                var installProcess = new ProcessStartInfo
                {
                    FileName = installerPath,
                    Arguments = "/quiet /norestart", // Instalação silenciosa
                    UseShellExecute = true,
                    CreateNoWindow = true
                };

                Process proc = Process.Start(installProcess);
                proc.WaitForExit();

                // Only exit code 0 counts as success. Any other code is reported as a failure,
                // with the number shown in the message.
                if (proc.ExitCode == 0)
                {
                    MessageBox.Show(".NET Framework 4.8 instalado com sucesso. O sistema pode ser reiniciado.", "Instalação Completa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show($"Falha ao instalar o .NET Framework 4.8. Código de erro: {proc.ExitCode}", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao iniciar a instalação do .NET Framework 4.8: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
