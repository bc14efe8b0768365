using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests;

/// <summary>
/// Starts the already-built SQL Server stand-in (stubs/SqlServer/bin/Debug/SqlServer.dll, run by
/// `dotnet`) on a free port of 127.0.0.1 with a new temp data folder, and stops it on Dispose.
/// Use it as an xunit class fixture:
///   public class MyTests : IClassFixture&lt;SqlServerStandIn&gt; { public MyTests(SqlServerStandIn db) { ... } }
/// then db.CreateDatabase("Loja") and new SqlConnection(db.ConnectionString("Loja")); db.Port is the
/// port, for a Parametros.ini "Servidor=127.0.0.1,PORT".
/// </summary>
public sealed class SqlServerStandIn : IDisposable
{
    readonly Process process;
    public readonly int Port;
    public readonly string DataDir;

    public SqlServerStandIn()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        string dll = Path.Combine(dir ?? ".", "stubs", "SqlServer", "bin", "Debug", "SqlServer.dll");
        if (!File.Exists(dll)) throw new FileNotFoundException("Build the suite first: the SQL Server stand-in is missing", dll);
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); Port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        DataDir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " \"" + DataDir + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[SqlServer] " + e.Data); };
        process.BeginOutputReadLine(); process.BeginErrorReadLine();
        for (int i = 0; ; i++)
        {
            try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); } break; }
            catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
        }
    }

    public string ConnectionString(string database) =>
        "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Pooling=false";

    /// <summary>Creates a database as VerificaExisteBanco does (USE master; CREATE DATABASE ...).</summary>
    public void CreateDatabase(string name)
    {
        using (var c = new SqlConnection(ConnectionString("master")))
        {
            c.Open();
            new SqlCommand("USE master; CREATE DATABASE [" + name + "] ON (NAME = [" + name + "], FILENAME = 'C:\\Banco\\" + name + ".mdf') LOG ON (NAME = [" + name + "_log], FILENAME = 'C:\\Banco\\" + name + ".ldf')", c).ExecuteNonQuery();
        }
    }

    public void Dispose()
    {
        try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } } catch (InvalidOperationException) { }
        try { Directory.Delete(DataDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
