// TDS 7.4 framing and tokens for the SQL Server stand-in (see Program.cs): reading the client's
// packets (PRELOGIN, LOGIN7, SQL batch, RPC, transaction manager, attention) and writing the
// server's tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE*, RETURNSTATUS, ERROR, INFO).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A result column: its name and the TDS type it goes back with.</summary>
public sealed class Col
{
    public string Name;
    public char Kind;      // I int, B bit, D decimal, F float, T datetime, S nvarchar, X varbinary
    public int Len = 4;    // I: 1/2/4/8
    public byte Prec = 18, Scale;
    public bool Max;       // S/X sent as (max), PLP
}

/// <summary>Collects the tokens of one server reply.</summary>
public sealed class TokenWriter
{
    public readonly MemoryStream Ms = new MemoryStream();
    readonly BinaryWriter w;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    public TokenWriter() { w = new BinaryWriter(Ms, Encoding.Unicode); }

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string nv, string ov)
    {
        var b = new MemoryStream(); var bw = new BinaryWriter(b);
        bw.Write(type); bw.Write((byte)nv.Length); bw.Write(Encoding.Unicode.GetBytes(nv)); bw.Write((byte)ov.Length); bw.Write(Encoding.Unicode.GetBytes(ov));
        w.Write((byte)0xE3); w.Write((ushort)b.Length); w.Write(b.ToArray());
    }

    public void EnvChangeBytes(byte type, byte[] nv, byte[] ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + nv.Length + ov.Length)); w.Write(type);
        w.Write((byte)nv.Length); w.Write(nv); w.Write((byte)ov.Length); w.Write(ov);
    }

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
        // The program name and version in this token are fixed here, whatever the client sent; SQL
        // Server reports its own name and build.
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar(prog);
        w.Write(new byte[] { 16, 0, 0x07, 0xD0 });
    }

    public void Message(bool error, int number, string text, byte cls = 16, byte state = 1)
    {
        const string server = "STANDIN";
        w.Write((byte)(error ? 0xAA : 0xAB));
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // The server name is fixed, the procedure name is always empty and the line number is
        // always 1 here; SQL Server gives its own name and the procedure and line where the
        // message was raised.
        w.Write(number); w.Write(state); w.Write(error ? cls : (byte)0); UsVarChar(text); BVarChar(server); w.Write((byte)0); w.Write(1);
    }

    public const ushort More = 1, Error = 2, Count = 0x10, Attn = 0x20;
    long lastDone = -1;
    public void Done(byte token, ushort status, ushort cmd, long rows)
    {
        w.Flush(); lastDone = Ms.Position;
        w.Write(token); w.Write(status); w.Write(cmd); w.Write(rows);
    }
    /// <summary>The last DONE of a batch says that no more results follow.</summary>
    public void EndBatch()
    {
        w.Flush();
        if (lastDone < 0) { Done(0xFD, 0, 0, 0); return; }
        var b = Ms.GetBuffer(); b[lastDone + 1] &= unchecked((byte)~More);
    }
    /// <summary>Adds the tokens another writer collected (a result set, written whole or not at all).</summary>
    public void Append(TokenWriter o) { w.Flush(); o.w.Flush(); o.Ms.WriteTo(Ms); }
    public void ReturnStatus(int v) { w.Write((byte)0x79); w.Write(v); }

    public void ColMetadata(IList<Col> cols)
    {
        w.Write((byte)0x81); w.Write((ushort)cols.Count);
        foreach (var c in cols)
        {
            w.Write(0u); w.Write((ushort)0x0009); // user type, flags: nullable | updateable unknown
            TypeInfo(c);
            BVarChar(c.Name ?? "");
        }
    }

    void TypeInfo(Col c)
    {
        switch (c.Kind)
        {
            case 'I': w.Write((byte)0x26); w.Write((byte)c.Len); break;
            case 'B': w.Write((byte)0x68); w.Write((byte)1); break;
            // Decimal columns always go with length 17 here, whatever the precision; SQL Server
            // sends 5, 9, 13 or 17 bytes depending on the precision.
            case 'D': w.Write((byte)0x6A); w.Write((byte)17); w.Write(c.Prec); w.Write(c.Scale); break;
            case 'F': w.Write((byte)0x6D); w.Write((byte)8); break;
            case 'T': w.Write((byte)0x6F); w.Write((byte)8); break;
            case 'X': w.Write((byte)0xA5); w.Write(c.Max ? (ushort)0xFFFF : (ushort)8000); break;
            default: w.Write((byte)0xE7); w.Write(c.Max ? (ushort)0xFFFF : (ushort)8000); w.Write(Collation); break;
        }
    }

    /// <summary>The value of an OUTPUT parameter after the statement ran.</summary>
    public void ReturnValue(int ordinal, string name, Col c, object v)
    {
        w.Write((byte)0xAC); w.Write((ushort)ordinal); BVarChar(name); w.Write((byte)1); w.Write(0u); w.Write((ushort)0x0009);
        TypeInfo(c); Value(c, v);
    }

    public void Row(IList<Col> cols, object[] row)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
    }

    void Value(Col c, object v)
    {
        if (v == null || v is DBNull)
        {
            if (c.Kind == 'S' || c.Kind == 'X') { if (c.Max) w.Write(ulong.MaxValue); else w.Write((ushort)0xFFFF); }
            else w.Write((byte)0);
            return;
        }
        switch (c.Kind)
        {
            case 'I':
                long l = Conv.ToLong(v); w.Write((byte)c.Len);
                if (c.Len == 1) w.Write((byte)l); else if (c.Len == 2) w.Write((short)l); else if (c.Len == 4) w.Write((int)l); else w.Write(l);
                break;
            case 'B': w.Write((byte)1); w.Write((byte)(Conv.ToLong(v) != 0 ? 1 : 0)); break;
            case 'F': w.Write((byte)8); w.Write(Conv.ToDouble(v)); break;
            case 'D':
                {
                    decimal d = Math.Round(Conv.ToDecimal(v), c.Scale, MidpointRounding.AwayFromZero);
                    decimal m = Math.Abs(d);
                    for (int i = 0; i < c.Scale; i++) m *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(m));
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                }
            case 'T':
                {
                    DateTime t = Conv.ToDate(v) ?? new DateTime(1900, 1, 1);
                    var b = new DateTime(1900, 1, 1);
                    w.Write((byte)8); w.Write((int)(t.Date - b).TotalDays);
                    w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                }
            case 'X':
                {
                    byte[] data = v as byte[] ?? Encoding.UTF8.GetBytes(Conv.ToStr(v));
                    Bytes(c, data);
                    break;
                }
            default: Bytes(c, Encoding.Unicode.GetBytes(Conv.ToStr(v))); break;
        }
    }

    void Bytes(Col c, byte[] data)
    {
        if (!c.Max) { w.Write((ushort)data.Length); w.Write(data); return; }
        w.Write((ulong)data.Length);
        if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
        w.Write(0);
    }
}

/// <summary>Reads TDS request payloads.</summary>
public static class TdsRead
{
    public static BinaryReader SkipHeaders(byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
        uint total = r.ReadUInt32();
        // The ALL_HEADERS block, transaction descriptor included, is skipped unread here; SQL
        // Server reads the transaction descriptor in it.
        r.BaseStream.Position = total;
        return r;
    }

    static string Chars(BinaryReader r, int n) => Encoding.Unicode.GetString(r.ReadBytes(n * 2));

    /// <summary>LOGIN7: the packet size asked for and the database (Initial Catalog).</summary>
    public static (int packet, string db) Login(byte[] d)
    {
        // Only the packet size and the database are read; this method reads no user name or
        // password, while SQL Server authenticates the login.
        int packet = BitConverter.ToInt32(d, 8);
        int off = BitConverter.ToUInt16(d, 68), len = BitConverter.ToUInt16(d, 70);
        return (packet, Encoding.Unicode.GetString(d, off, len * 2));
    }

    /// <summary>An RPC request: the procedure (name or id) and its parameters in order.</summary>
    public static (string proc, List<(string name, object value, bool output)> args) Rpc(byte[] data)
    {
        var r = SkipHeaders(data);
        ushort n = r.ReadUInt16();
        string proc = n == 0xFFFF ? "#" + r.ReadUInt16() : Chars(r, n);
        r.ReadUInt16();
        var args = new List<(string, object, bool)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Chars(r, r.ReadByte());
            bool output = (r.ReadByte() & 1) != 0;
            args.Add((name, ReadValue(r), output));
        }
        // Of the well-known procedure ids only 10 gets its name here; the others stay as "#" plus
        // the id, while SQL Server runs each of them as its own procedure.
        if (proc == "#10") proc = "sp_executesql";
        return (proc, args);
    }

    static byte[] Plp(BinaryReader r)
    {
        ulong total = r.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint chunk; (chunk = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)chunk));
        return ms.ToArray();
    }

    /// <summary>One TYPE_INFO plus value, as a .NET value (datetimes as DateTime).</summary>
    public static object ReadValue(BinaryReader r)
    {
        byte t = r.ReadByte();
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                {
                    r.ReadByte(); int len = r.ReadByte();
                    if (len == 0) return null;
                    byte[] b = r.ReadBytes(len);
                    if (t == 0x26) return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b);
                    if (t == 0x68) return b[0] != 0;
                    if (t == 0x6D) return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    if (t == 0x6E) return len == 4 ? BitConverter.ToInt32(b) / 10000m : (((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                    if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                }
            case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte(); byte scale = r.ReadByte(); int len = r.ReadByte();
                    if (len == 0) return null;
                    bool pos = r.ReadByte() == 1;
                    byte[] m = new byte[16]; Array.Copy(r.ReadBytes(len - 1), m, len - 1);
                    var d = new decimal(BitConverter.ToInt32(m), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !pos, scale);
                    return d;
                }
            case 0x30: return r.ReadByte();
            case 0x34: return r.ReadInt16();
            case 0x38: return r.ReadInt32();
            case 0x7F: return r.ReadInt64();
            case 0x32: return r.ReadByte() != 0;
            case 0x3E: return r.ReadDouble();
            case 0x24:
                {
                    r.ReadByte(); int len = r.ReadByte();
                    return len == 0 ? null : new Guid(r.ReadBytes(16)).ToString().ToUpperInvariant();
                }
            case 0x28:
                {
                    int len = r.ReadByte(); if (len == 0) return null;
                    byte[] b = r.ReadBytes(3);
                    return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
                }
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = r.ReadByte(); int len = r.ReadByte(); if (len == 0) return null;
                    byte[] b = r.ReadBytes(len);
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long ticks = 0; for (int i = tl - 1; i >= 0; i--) ticks = ticks << 8 | b[i];
                    for (int i = scale; i < 7; i++) ticks *= 10;
                    if (t == 0x29) return new TimeSpan(ticks).ToString();
                    var day = new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16);
                    return day.AddTicks(ticks);
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF:
                {
                    ushort max = r.ReadUInt16(); r.ReadBytes(5);
                    bool uni = t == 0xE7 || t == 0xEF;
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(r);
                    else { ushort len = r.ReadUInt16(); b = len == 0xFFFF ? null : r.ReadBytes(len); }
                    return b == null ? null : uni ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            case 0xA5: case 0xAD:
                {
                    ushort max = r.ReadUInt16();
                    if (max == 0xFFFF) return Plp(r);
                    ushort len = r.ReadUInt16(); return len == 0xFFFF ? null : r.ReadBytes(len);
                }
            case 0x22: case 0x23: case 0x63:
                {
                    r.ReadInt32(); if (t != 0x22) r.ReadBytes(5);
                    int len = r.ReadInt32(); if (len == -1) return null;
                    byte[] b = r.ReadBytes(len);
                    return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            // Types not listed here, among them table-valued parameters and sql_variant, throw,
            // while SQL Server accepts them as parameters.
            default: throw new NotSupportedException("parameter type 0x" + t.ToString("X2", CultureInfo.InvariantCulture) + " is not supported by the stand-in");
        }
    }
}
