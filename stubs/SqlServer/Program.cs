// Stand-in for SQL Server, for running and testing this program on Linux, where SQL Server can't
// be had. It listens on 127.0.0.1 and speaks the part of TDS 7.4 that System.Data.SqlClient sends
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC sp_executesql, transaction-manager
// requests, attention). Each database is a SQLite file in the data folder; the T-SQL is rewritten
// only where SQLite needs it (Rewriter.cs), and T-SQL functions are C# functions (Functions.cs).
// Usage: dotnet SqlServer.dll [port=1433] [data folder=data]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string dir = Path.GetFullPath(args.Length > 1 ? args[1] : "data");
        Directory.CreateDirectory(dir);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", databases in " + dir);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, dir).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection.</summary>
sealed class Session
{
    readonly TcpClient tcp;
    readonly NetworkStream s;
    readonly Engine eng;
    int packetSize = 4096;
    long txId;

    public Session(TcpClient c, string dir) { tcp = c; c.NoDelay = true; s = c.GetStream(); eng = new Engine(dir); }

    void ReadExactly(byte[] b, int n)
    {
        for (int o = 0; o < n;) { int k = s.Read(b, o, n - o); if (k <= 0) throw new EndOfStreamException(); o += k; }
    }

    (byte type, byte[] data) ReadMessage()
    {
        var ms = new MemoryStream(); var h = new byte[8]; byte type;
        while (true)
        {
            ReadExactly(h, 8);
            type = h[0];
            int len = h[2] << 8 | h[3];
            var b = new byte[len - 8]; ReadExactly(b, b.Length); ms.Write(b);
            if ((h[1] & 1) != 0) break;
        }
        return (type, ms.ToArray());
    }

    void Send(byte type, byte[] data)
    {
        int max = packetSize - 8, o = 0; byte id = 1;
        var all = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - o);
            all.Write(new byte[] { type, (byte)(o + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            all.Write(data, o, n); o += n;
        } while (o < data.Length);
        s.Write(all.GetBuffer(), 0, (int)all.Length);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                var w = new TokenWriter();
                switch (type)
                {
                    case 0x12: Send(4, PreLogin()); continue;
                    case 0x10: Login(data, w); break;
                    case 0x01:
                        {
                            var r = TdsRead.SkipHeaders(data);
                            string sql = Encoding.Unicode.GetString(data, (int)r.BaseStream.Position, data.Length - (int)r.BaseStream.Position);
                            eng.Run(sql, null, w, false);
                            break;
                        }
                    case 0x03: Rpc(data, w); break;
                    case 0x0E: Transaction(data, w); break;
                    // Attention gets a DONE with the attention flag and nothing is cancelled:
                    // packets are read only after each reply, so the batch has already finished,
                    // whereas SQL Server stops the running request.
                    case 0x06: w.Done(0xFD, TokenWriter.Attn, 0, 0); break;
                    default:
                        w.Message(true, 40000, "The SQL Server stand-in does not take TDS packets of type " + type + ".");
                        w.Done(0xFD, TokenWriter.Error, 0, 0); break;
                }
                Send(4, w.Ms.ToArray());
            }
        }
        catch (Exception e) when (e is IOException || e is EndOfStreamException || e is SocketException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { eng.Dispose(); tcp.Close(); }
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION = not supported, INSTOPT, MARS = off; then the terminator.
        var opts = new (byte, byte[])[] { (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
        var ms = new MemoryStream(); int off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts) { ms.Write(new byte[] { t, (byte)(off >> 8), (byte)off, 0, (byte)d.Length }); off += d.Length; }
        ms.WriteByte(0xFF);
        foreach (var (_, d) in opts) ms.Write(d);
        return ms.ToArray();
    }

    /// <summary>
    /// Any user name and password log in, as only the packet size and the database are read; SQL
    /// Server checks the credentials. The failure message always names 'sa', not the login given.
    /// </summary>
    void Login(byte[] data, TokenWriter w)
    {
        var (packet, db) = TdsRead.Login(data);
        if (string.IsNullOrEmpty(db)) db = "master";
        db = db.Trim('\'', ' ');
        try { eng.Use(db); }
        catch (SqlError)
        {
            w.Message(true, 4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.", 11);
            w.Message(true, 18456, "Login failed for user 'sa'.", 14);
            w.Done(0xFD, TokenWriter.Error, 0, 0);
            return;
        }
        w.EnvChange(1, eng.Db, "master");
        w.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        if (packet >= 512 && packet <= 32767) packetSize = packet;
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.LoginAck();
        w.Done(0xFD, 0, 0, 0);
    }

    void Rpc(byte[] data, TokenWriter w)
    {
        string proc; List<(string name, object value, bool output)> args;
        try { (proc, args) = TdsRead.Rpc(data); }
        catch (NotSupportedException e) { w.Message(true, 8016, e.Message); w.Done(0xFE, TokenWriter.Error, 0, 0); return; }
        // Only sp_executesql runs; any other procedure, even one in the database, gets error 2812,
        // whereas SQL Server runs any procedure that exists.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count == 0)
        {
            w.Message(true, 2812, "Could not find stored procedure '" + proc + "'.");
            w.Done(0xFE, TokenWriter.Error, 0, 0);
            return;
        }
        var prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int i = 2; i < args.Count; i++) prms[args[i].name] = args[i].value;
        eng.Run(Convert.ToString(args[0].value), prms, w, true);
        for (int i = 2; i < args.Count; i++)
            if (args[i].output)
            {
                object v = prms[args[i].name];
                var c = Engine.Describe(args[i].name, null, new List<object[]> { new[] { Conv.ToDb(v) } }, 0);
                w.ReturnValue(i, args[i].name, c, Conv.ToDb(v));
            }
        w.ReturnStatus(0);
        w.Done(0xFE, 0, 0, 0);
    }

    void Transaction(byte[] data, TokenWriter w)
    {
        var r = TdsRead.SkipHeaders(data);
        ushort req = r.ReadUInt16();
        byte[] id = BitConverter.GetBytes(txId);
        // Only begin, commit and rollback are taken, and a begin request's isolation level and
        // name go unread, unlike SQL Server, which applies the isolation level and also handles
        // savepoints.
        switch (req)
        {
            case 5: eng.Begin(); id = BitConverter.GetBytes(++txId); w.EnvChangeBytes(8, id, Array.Empty<byte>()); break;
            case 7: eng.Commit(); w.EnvChangeBytes(9, Array.Empty<byte>(), id); break;
            case 8: eng.Rollback(); w.EnvChangeBytes(10, Array.Empty<byte>(), id); break;
            default: w.Message(true, 40000, "The SQL Server stand-in does not take transaction-manager request " + req + "."); w.Done(0xFD, TokenWriter.Error, 0, 0); return;
        }
        w.Done(0xFD, 0, 0, 0);
    }
}
