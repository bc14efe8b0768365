/*
 * Runs pyftpdlib through /usr/bin/python3 as a single-user FTP server over a fresh temp folder, so
 * tests can upload into it and inspect Pasta directly. The constructor returns only once the port
 * accepts connections, and Dispose kills the server and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Infra;

/// <summary>An FTP server on 127.0.0.1 (Debian's python3-pyftpdlib) serving a temporary folder.</summary>
public sealed class ServidorFtp : IDisposable
{
    public readonly string Pasta = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
    public readonly int Porta;
    private readonly Process processo;

    public ServidorFtp(string usuario, string senha)
    {
        Directory.CreateDirectory(Pasta);
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
        Porta = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        processo = Process.Start(new ProcessStartInfo("/usr/bin/python3",
            $"-m pyftpdlib -i 127.0.0.1 -p {Porta} -u {usuario} -P {senha} -d \"{Pasta}\"")
        { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
        processo.ErrorDataReceived += (s, e) => { }; processo.BeginErrorReadLine();
        processo.OutputDataReceived += (s, e) => { }; processo.BeginOutputReadLine();
        // Makes up to 100 attempts 100 ms apart; a successful connect returns from the
        // constructor, and otherwise it gives up with InvalidOperationException.
        for (int i = 0; i < 100; i++)
        {
            try { using (new TcpClient("127.0.0.1", Porta)) return; } catch (SocketException) { Thread.Sleep(100); }
        }
        throw new InvalidOperationException("FTP server did not start");
    }

    public string Url(string pasta) => $"ftp://127.0.0.1:{Porta}/{pasta}/";

    public void Dispose()
    {
        try { processo.Kill(); } catch (InvalidOperationException) { }
        try { Directory.Delete(Pasta, true); } catch (IOException) { }
    }
}
