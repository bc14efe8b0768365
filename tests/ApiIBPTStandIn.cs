using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Tests;

/// <summary>
/// Starts the already-built IBPT service stand-in (stubs/ApiIBPT/bin/Debug/ApiIBPT.dll, run by
/// `dotnet`) on a free port of 127.0.0.1 with a new temp data folder, and stops it on Dispose. Use
/// it as an xunit class fixture; Apontar points Principal's IBPT at it, Tabela writes a state's table.
/// </summary>
public sealed class ApiIBPTStandIn : IDisposable
{
    readonly Process process;
    public readonly int Port;
    public readonly string DataDir;

    public ApiIBPTStandIn()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        string dll = Path.Combine(dir ?? ".", "stubs", "ApiIBPT", "bin", "Debug", "ApiIBPT.dll");
        if (!File.Exists(dll)) throw new FileNotFoundException("Build the suite first: the IBPT service stand-in is missing", dll);
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); Port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        DataDir = Path.Combine(Path.GetTempPath(), "apiibpt-" + Guid.NewGuid().ToString("N"));
        process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " \"" + DataDir + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[ApiIBPT] " + e.Data); };
        process.BeginOutputReadLine(); process.BeginErrorReadLine();
        for (int i = 0; ; i++)
        {
            try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); } break; }
            catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
        }
    }

    /// <summary>Points IBPT's base address (its static ApiIBPT, read from the program's .config) at this stand-in.</summary>
    public void Apontar() =>
        typeof(Principal.Classes.IBPT).GetField("ApiIBPT", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "http://127.0.0.1:" + Port);

    /// <summary>The state's IBPT table, one semicolon line per row, as the user puts it in the data folder.</summary>
    public void Tabela(string uf, params string[] linhas) => File.WriteAllLines(Path.Combine(DataDir, uf + ".csv"), linhas);

    public void Dispose()
    {
        try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } } catch (InvalidOperationException) { }
        try { Directory.Delete(DataDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
