// T-SQL built-in functions and conversions for the SQL Server stand-in (see Program.cs), as C#
// functions registered on each SQLite connection. Datetimes are stored as text: 'yyyy-MM-dd' at
// midnight, else 'yyyy-MM-dd HH:mm:ss.fff', so that they sort, and equal a 'yyyy-MM-dd' string.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Converts values between the text, integer and real forms kept in SQLite and the T-SQL types, and
/// exposes T-SQL functions through Register, which must run on each connection before queries can
/// call them. Most registered functions pass their arguments through ToDate, ToStr, TryNumber and
/// their siblings. The only shared state is the LIKE pattern cache, a concurrent dictionary that
/// stops growing past 5000 entries.
/// </summary>
public static class Conv
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// The day-first patterns read '01/02/2000' as 1 February, whereas SQL Server under its default
    /// us_english settings reads it month-first as 2 January.
    /// </summary>
    static readonly string[] DateFormats = {
        "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm",
        "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "d/M/yyyy", "d/M/yyyy H:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyy-MM-dd" };
    static readonly Regex DateLike = new Regex(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d+)?)?)?$", RegexOptions.Compiled);
    public static readonly DateTime Zero = new DateTime(1900, 1, 1);

    public static bool IsNull(object v) => v == null || v is DBNull;
    public static bool LooksLikeDate(object v) => v is string s && DateLike.IsMatch(s);

    public static string Fmt(DateTime d) =>
        d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd", Inv) : d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    public static DateTime? ToDate(object v)
    {
        if (IsNull(v)) return null;
        if (v is DateTime dt) return dt;
        if (v is long || v is int || v is double || v is decimal) return Zero.AddDays(Convert.ToDouble(v, Inv));
        string s = ToStr(v).Trim();
        if (s == "") return Zero;
        if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
        if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
        throw new FormatException("Conversion failed when converting date and/or time from character string.");
    }

    public static string ToStr(object v) => v switch
    {
        null or DBNull => null,
        string s => s,
        double d => d.ToString("0.############", Inv),
        decimal m => m.ToString(Inv),
        DateTime t => Fmt(t),
        bool b => b ? "1" : "0",
        byte[] b => Convert.ToBase64String(b),
        _ => Convert.ToString(v, Inv)
    };

    public static bool TryNumber(object v, out double d)
    {
        d = 0;
        switch (v)
        {
            case long l: d = l; return true;
            case int i: d = i; return true;
            case double x: d = x; return true;
            case decimal m: d = (double)m; return true;
            case bool b: d = b ? 1 : 0; return true;
            case string s:
                s = s.Trim();
                if (s == "") return true;
                return double.TryParse(s, NumberStyles.Float, Inv, out d);
        }
        return false;
    }

    public static long ToLong(object v)
    {
        if (v is long l) return l;
        // A datetime is truncated to whole days here, whereas SQL Server's CAST of a datetime to
        // int rounds, so times from noon on give the next day.
        if (v is DateTime t) return (long)(t - Zero).TotalDays;
        if (LooksLikeDate(v)) return (long)(ToDate(v).Value - Zero).TotalDays;
        // A string such as '1.5' is truncated to 1 here, whereas SQL Server fails to convert it to
        // int.
        if (TryNumber(v, out double d)) return (long)Math.Truncate(d);
        throw new FormatException("Conversion failed when converting the varchar value '" + v + "' to data type int.");
    }

    public static double ToDouble(object v) =>
        TryNumber(v, out double d) ? d : throw new FormatException("Error converting data type varchar to numeric.");

    public static decimal ToDecimal(object v)
    {
        if (v is decimal m) return m;
        if (v is string s && decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out m)) return m;
        if (v is string s2 && s2.Trim() == "") return 0;
        return (decimal)ToDouble(v);
    }

    /// <summary>A parameter or literal value as it is stored in SQLite.</summary>
    public static object ToDb(object v) => v switch
    {
        null or DBNull => null,
        DateTime t => Fmt(t),
        bool b => b ? 1L : 0L,
        byte or short or int or long => Convert.ToInt64(v, Inv),
        decimal m => (double)m,
        float f => (double)f,
        string s when DateLike.IsMatch(s) && s.Length > 10 => Fmt(ToDate(s).Value),
        _ => v
    };

    /// <summary>The base name of a T-SQL type: "varchar(10)" gives "varchar" and 10.</summary>
    public static string BaseType(string type, out int len, out int scale)
    {
        len = -1; scale = -1;
        var m = Regex.Match(type.Trim(), @"^\[?(\w+)\]?(?:\s+\w+)*\s*(\(\s*(\w+)\s*(,\s*(\d+)\s*)?\))?");
        if (m.Groups[3].Success && int.TryParse(m.Groups[3].Value, out int n)) len = n;
        if (m.Groups[5].Success) scale = int.Parse(m.Groups[5].Value, Inv);
        return m.Groups[1].Value.ToLowerInvariant();
    }

    /// <summary>CONVERT(type, value[, style]) and CAST(value AS type).</summary>
    public static object Convert_(string type, object v, long? style)
    {
        if (IsNull(v)) return null;
        string bt = BaseType(type, out int len, out int scale);
        switch (bt)
        {
            case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext":
                {
                    string s;
                    // With no style, a date goes out as ToStr's yyyy-MM-dd text, whereas SQL
                    // Server writes 'Jan  1 2000 12:00AM'; styles not listed fall back to
                    // dd/MM/yyyy HH:mm:ss here, where SQL Server raises an error.
                    if (style != null && (v is DateTime || LooksLikeDate(v)))
                    {
                        DateTime d = ToDate(v).Value;
                        s = style switch
                        {
                            103 => d.ToString("dd/MM/yyyy", Inv), 3 => d.ToString("dd/MM/yy", Inv),
                            101 => d.ToString("MM/dd/yyyy", Inv), 104 => d.ToString("dd.MM.yyyy", Inv),
                            14 or 114 => d.ToString("HH:mm:ss:fff", Inv), 8 or 108 => d.ToString("HH:mm:ss", Inv),
                            112 => d.ToString("yyyyMMdd", Inv), 23 => d.ToString("yyyy-MM-dd", Inv),
                            120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv), 121 or 21 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
                            126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
                            _ => d.ToString("dd/MM/yyyy HH:mm:ss", Inv)
                        };
                    }
                    else s = ToStr(v);
                    if (len < 0 && (bt.EndsWith("char"))) len = 30;
                    return len > 0 && s.Length > len ? s.Substring(0, len) : s;
                }
            case "int": case "bigint": case "smallint": case "tinyint": return ToLong(v);
            case "bit": return ToLong(v) != 0 ? 1L : 0L;
            case "decimal": case "numeric": case "money": case "smallmoney":
                {
                    double d = ToDouble(v);
                    int s = bt.Contains("money") ? 4 : scale < 0 ? 0 : scale;
                    return Math.Round(d, s, MidpointRounding.AwayFromZero);
                }
            case "float": case "real": return ToDouble(v);
            case "date": return ToDate(v).Value.ToString("yyyy-MM-dd", Inv);
            case "datetime": case "smalldatetime": case "datetime2": return Fmt(ToDate(v).Value);
            case "time": return ToDate(v).Value.ToString("HH:mm:ss", Inv);
            default: return v;
        }
    }

    static DateTime AddUnit(string unit, DateTime d, long n) => unit.ToLowerInvariant() switch
    {
        "day" or "dd" or "d" or "dayofyear" or "dy" or "y" or "weekday" or "dw" => d.AddDays(n),
        "month" or "mm" or "m" => d.AddMonths((int)n),
        "year" or "yy" or "yyyy" => d.AddYears((int)n),
        "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n),
        "minute" or "mi" or "n" => d.AddMinutes(n),
        "second" or "ss" or "s" => d.AddSeconds(n),
        "millisecond" or "ms" => d.AddMilliseconds(n),
        "quarter" or "qq" or "q" => d.AddMonths(3 * (int)n),
        _ => throw new ArgumentException("'" + unit + "' is not a recognized dateadd option.")
    };

    static long Diff(string unit, DateTime a, DateTime b) => unit.ToLowerInvariant() switch
    {
        "day" or "dd" or "d" => (long)(b.Date - a.Date).TotalDays,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "week" or "wk" or "ww" => (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
        "hour" or "hh" => (long)Math.Floor((b - a.Date.AddHours(a.Hour)).TotalHours) - (long)Math.Floor((a - a.Date.AddHours(a.Hour)).TotalHours),
        "minute" or "mi" or "n" => (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, b.Minute, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, a.Minute, 0)).TotalMinutes,
        "second" or "ss" or "s" => (long)(b.AddTicks(-(b.Ticks % TimeSpan.TicksPerSecond)) - a.AddTicks(-(a.Ticks % TimeSpan.TicksPerSecond))).TotalSeconds,
        _ => throw new ArgumentException("'" + unit + "' is not a recognized datediff option.")
    };

    /// <summary>
    /// Weekday numbers are fixed with Sunday as 1, as under SQL Server's default us_english
    /// setting, but SET DATEFIRST has no effect here.
    /// </summary>
    static object Part(string unit, DateTime d, bool name) => unit.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => name ? d.Year.ToString(Inv) : d.Year,
        "month" or "mm" or "m" => name ? (object)d.ToString("MMMM", Inv) : d.Month,
        "day" or "dd" or "d" => name ? d.Day.ToString(Inv) : d.Day,
        "weekday" or "dw" => name ? (object)d.DayOfWeek.ToString() : (int)d.DayOfWeek + 1,
        "dayofyear" or "dy" or "y" => d.DayOfYear,
        "hour" or "hh" => d.Hour,
        "minute" or "mi" or "n" => d.Minute,
        "second" or "ss" or "s" => d.Second,
        "quarter" or "qq" or "q" => (d.Month - 1) / 3 + 1,
        "week" or "wk" or "ww" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
        _ => throw new ArgumentException("'" + unit + "' is not a recognized datepart option.")
    };

    static object Num(double d) => d == Math.Floor(d) && Math.Abs(d) < 9e15 ? (object)(long)d : d;

    /// <summary>T-SQL '+': text + text concatenates, a date + n adds days, else numbers add.</summary>
    public static object Add(object a, object b, int sign)
    {
        if (IsNull(a) || IsNull(b)) return null;
        bool sa = a is string, sb = b is string;
        if (sign > 0 && sa && sb) return (string)a + (string)b;
        if (sa && LooksLikeDate(a) && !sb) return Fmt(ToDate(a).Value.AddDays(sign * ToDouble(b)));
        if (sb && LooksLikeDate(b) && !sa && sign > 0) return Fmt(ToDate(b).Value.AddDays(ToDouble(a)));
        if (sa && sb && LooksLikeDate(a) && LooksLikeDate(b)) return Fmt(Zero + (ToDate(a).Value - ToDate(b).Value));
        if (a is long x && b is long y) return sign > 0 ? x + y : x - y;
        if (TryNumber(a, out double da) && TryNumber(b, out double db))
            return (a is long || a is string) && (b is long || b is string) ? Num(da + sign * db) : da + sign * db;
        // A non-numeric string plus a number, such as 'abc' + 1, concatenates to 'abc1' here,
        // whereas SQL Server fails converting 'abc' to int.
        if (sign > 0) return ToStr(a) + ToStr(b);
        throw new FormatException("Conversion failed when converting the varchar value '" + (TryNumber(a, out _) ? b : a) + "' to data type int.");
    }

    static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Regex> likes = new();
    static Regex LikeRegex(string p) => likes.Count > 5000 ? MakeLike(p) : likes.GetOrAdd(p, MakeLike);
    static Regex MakeLike(string p)
    {
        var sb = new System.Text.StringBuilder("^");
        for (int i = 0; i < p.Length; i++)
        {
            char c = p[i];
            if (c == '%') sb.Append(".*");
            else if (c == '_') sb.Append('.');
            else if (c == '[')
            {
                int j = p.IndexOf(']', i + 1);
                if (j < 0) { sb.Append("\\["); continue; }
                string set = p.Substring(i + 1, j - i - 1);
                sb.Append('[').Append(set.StartsWith("^") ? "^" + Regex.Escape(set.Substring(1)) : Regex.Escape(set)).Append(']');
                i = j;
            }
            else sb.Append(Regex.Escape(c.ToString()));
        }
        return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    }

    /// <summary>Registers the T-SQL functions and the case-insensitive collation on a connection.</summary>
    public static void Register(SqliteConnection c)
    {
        c.CreateCollation("CI", (x, y) => string.Compare(x?.TrimEnd(' '), y?.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        c.CreateFunction("getdate", () => Fmt(DateTime.Now), false);
        c.CreateFunction("getutcdate", () => Fmt(DateTime.UtcNow), false);
        c.CreateFunction("tsql_convert", (object[] a) => Convert_(ToStr(a[0]), a[1], a.Length > 2 && !IsNull(a[2]) ? ToLong(a[2]) : null), true);
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b, 1), true);
        c.CreateFunction("tsql_sub", (object a, object b) => Add(a, b, -1), true);
        c.CreateFunction("dateadd", (string u, object n, object d) => IsNull(d) || IsNull(n) ? null : Fmt(AddUnit(u, ToDate(d).Value, ToLong(n))), true);
        c.CreateFunction("datediff", (string u, object a, object b) => IsNull(a) || IsNull(b) ? null : (object)Diff(u, ToDate(a).Value, ToDate(b).Value), true);
        c.CreateFunction("datepart", (string u, object d) => IsNull(d) ? null : Part(u, ToDate(d).Value, false), true);
        c.CreateFunction("datename", (string u, object d) => IsNull(d) ? null : ToStr(Part(u, ToDate(d).Value, true)), true);
        c.CreateFunction("year", (object d) => IsNull(d) ? null : (object)(long)ToDate(d).Value.Year, true);
        c.CreateFunction("month", (object d) => IsNull(d) ? null : (object)(long)ToDate(d).Value.Month, true);
        c.CreateFunction("day", (object d) => IsNull(d) ? null : (object)(long)ToDate(d).Value.Day, true);
        c.CreateFunction("len", (object s) => IsNull(s) ? null : (object)(long)ToStr(s).TrimEnd(' ').Length, true);
        // A negative length gives an empty string here, whereas SQL Server's LEFT and RIGHT raise
        // an invalid length error.
        c.CreateFunction("tsql_left", (object s, object n) => IsNull(s) ? null : ToStr(s).Substring(0, (int)Math.Min(ToStr(s).Length, Math.Max(0, ToLong(n)))), true);
        c.CreateFunction("tsql_right", (object s, object n) => { if (IsNull(s)) return null; string t = ToStr(s); int k = (int)Math.Min(t.Length, Math.Max(0, ToLong(n))); return t.Substring(t.Length - k); }, true);
        c.CreateFunction("charindex", (object f, object s) => IsNull(f) || IsNull(s) ? null : (object)(long)(ToStr(s).IndexOf(ToStr(f), StringComparison.OrdinalIgnoreCase) + 1), true);
        c.CreateFunction("upper", (object s) => IsNull(s) ? null : ToStr(s).ToUpperInvariant(), true);
        c.CreateFunction("lower", (object s) => IsNull(s) ? null : ToStr(s).ToLowerInvariant(), true);
        c.CreateFunction("replace", (object s, object f, object r) => IsNull(s) || IsNull(f) || IsNull(r) ? null
            : ToStr(f) == "" ? ToStr(s) : ToStr(s).Replace(ToStr(f), ToStr(r), StringComparison.OrdinalIgnoreCase), true);
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction("like", (object p, object s) => IsNull(s) || IsNull(p) ? null : (object)(LikeRegex(ToStr(p)).IsMatch(ToStr(s)) ? 1L : 0L), true);
        c.CreateFunction("tsql_isdate", (object s) => { try { return ToDate(s) != null && !(s is string t && t.Trim() == "") ? 1L : 0L; } catch (FormatException) { return 0L; } }, true);
        // Only text that double.TryParse accepts counts as numeric, so '$' or '1,000' give 0 here,
        // although SQL Server's ISNUMERIC returns 1 for them.
        c.CreateFunction("tsql_isnumeric", (object s) => !IsNull(s) && !(s is string t && t.Trim() == "") && TryNumber(s, out _) ? 1L : 0L, true);
        c.CreateFunction("tsql_dec_text", (object v, long scale) => v is double || v is long ? ToDouble(v).ToString("F" + scale, Inv) : v, true);
        c.CreateFunction("tsql_object_name", (object v) => IsNull(v) ? null : ToStr(v).Split('.')[^1].Trim('[', ']', '"'), true);
        c.CreateFunction("tsql_num", (object v) => v is string t && TryNumber(t, out double d) ? Num(d) : v, true);
        c.CreateFunction("tsql_norm_date", (object v) => IsNull(v) ? null : Fmt(ToDate(v).Value), true);
    }
}
