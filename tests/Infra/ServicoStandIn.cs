/*
 * Launches a prebuilt service from the stubs folder as a child `dotnet` process and blocks until
 * it accepts TCP connections, so derived fixtures can give tests a live Port and an empty DataDir.
 * The constructor finds the solution root, picks a port, starts the process and polls it. Dispose
 * kills the process and removes DataDir.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests;

/// <summary>
/// Starts an already-built HTTP stand-in of stubs/ (stubs/NAME/bin/Debug/NAME.dll, run by `dotnet`)
/// on a free port of 127.0.0.1 with a new temp data folder, and stops it on Dispose.
/// </summary>
public abstract class ServicoStandIn : IDisposable
{
    readonly Process process;
    public readonly int Port;
    public readonly string DataDir;

    protected ServicoStandIn(string nome)
    {
        // Walks up from the test binaries to the first folder holding Suite.sln; if there is none,
        // dir ends null and the path is built from the current folder.
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        string dll = Path.Combine(dir ?? ".", "stubs", nome, "bin", "Debug", nome + ".dll");
        if (!File.Exists(dll)) throw new FileNotFoundException("Build the suite first: the stand-in " + nome + " is missing", dll);
        var l = new TcpListener(IPAddress.Loopback, 0);
        // Binding to port 0 lets the OS choose a free port, which is read back and released for
        // the child to bind.
        l.Start(); Port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        DataDir = Path.Combine(Path.GetTempPath(), nome.ToLowerInvariant() + "-" + Guid.NewGuid().ToString("N"));
        process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " \"" + DataDir + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[" + nome + "] " + e.Data); };
        process.BeginOutputReadLine(); process.BeginErrorReadLine();
        // Retries every 100 ms; once i reaches 100 (about ten seconds) or the process has exited,
        // the filter stops matching and the SocketException leaves the constructor.
        for (int i = 0; ; i++)
        {
            try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); } break; }
            catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
        }
    }

    public void Dispose()
    {
        try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } } catch (InvalidOperationException) { }
        try { Directory.Delete(DataDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
