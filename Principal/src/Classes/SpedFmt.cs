/*
 * Formatting helpers shared by all records: dates as ddMMyyyy, decimals with an invariant "."
 * separator, trimmed strings, and fields joined by "|" with a trailing "|", so Line("0001","0")
 * gives "0001|0|".
 */
using System;
using System.Globalization;
using System.Linq;

namespace Principal.Classes
{
    public static class SpedFmt
    {
        public static string D(DateTime dt) => dt.ToString("ddMMyyyy");
        public static string N(decimal value, string fmt = "0.##") => value.ToString(fmt, CultureInfo.InvariantCulture);
        public static string S(string s) => string.IsNullOrEmpty(s) ? "" : s.Trim();
        public static string Line(params object[] fields) => string.Join("|", fields.Select(f => f == null ? "" : f.ToString())) + "|";
    }
}
