using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Tests;

/// <summary>
/// Starts the already-built sales-force sync API stand-in (stubs/ApiAFV/bin/Debug/ApiAFV.dll, run by
/// `dotnet`) on a free port of 127.0.0.1 with a new temp data folder, and stops it on Dispose. Use
/// it as an xunit class fixture; Apontar points the callers at it, Dados(cnpj, colecao) is what it
/// holds as JSON.
/// </summary>
public sealed class ApiAFVStandIn : IDisposable
{
    readonly Process process;
    public readonly int Port;
    public readonly string DataDir;

    public ApiAFVStandIn()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        string dll = Path.Combine(dir ?? ".", "stubs", "ApiAFV", "bin", "Debug", "ApiAFV.dll");
        if (!File.Exists(dll)) throw new FileNotFoundException("Build the suite first: the sales-force API stand-in is missing", dll);
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); Port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        DataDir = Path.Combine(Path.GetTempPath(), "apiafv-" + Guid.NewGuid().ToString("N"));
        process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " \"" + DataDir + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[ApiAFV] " + e.Data); };
        process.BeginOutputReadLine(); process.BeginErrorReadLine();
        for (int i = 0; ; i++)
        {
            try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); } break; }
            catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
        }
    }

    /// <summary>
    /// Points the API base of the given classes (their static ApiObvaNo, read from the program's
    /// .config, which the test process has read before any fixture runs) at this stand-in.
    /// </summary>
    public void Apontar(params Type[] tipos)
    {
        foreach (Type t in tipos)
            t.GetField("ApiObvaNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "http://127.0.0.1:" + Port);
    }

    /// <summary>Sends a JSON body as the user's command line would (curl -X POST).</summary>
    public string Post(string caminho, string json)
    {
        using var http = new HttpClient();
        var r = http.PostAsync("http://127.0.0.1:" + Port + caminho, new StringContent(json, Encoding.UTF8, "application/json")).Result;
        return r.Content.ReadAsStringAsync().Result;
    }

    public string Dados(string cnpj, string colecao)
    {
        string f = Path.Combine(DataDir, cnpj, colecao + ".json");
        return File.Exists(f) ? File.ReadAllText(f) : "";
    }

    public void Dispose()
    {
        try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } } catch (InvalidOperationException) { }
        try { Directory.Delete(DataDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
