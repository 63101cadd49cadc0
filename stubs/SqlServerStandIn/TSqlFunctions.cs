// Stand-in for SQL Server used here (SQL Server can't be had here): the T-SQL functions SQLite lacks
// (CONVERT/CAST with date styles, DATEADD), registered with Mono.Data.Sqlite, and the date text helpers.
using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>Value conversions with SQL Server's rules; dates are kept as ISO text 'yyyy-MM-dd HH:mm:ss'.</summary>
    public static class TSqlFunctions
    {
        #region Members
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] IsoFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };
        static readonly string[] UsFormats = { "M/d/yyyy", "M/d/yyyy h:mm tt", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss" };
        static readonly Dictionary<int, string> Styles = new Dictionary<int, string>
        {
            { 0, "MMM d yyyy h:mmtt" }, { 100, "MMM d yyyy h:mmtt" }, { 1, "MM/dd/yy" }, { 101, "MM/dd/yyyy" }, { 103, "dd/MM/yyyy" },
            { 108, "HH:mm:ss" }, { 110, "MM-dd-yyyy" }, { 111, "yyyy/MM/dd" }, { 112, "yyyyMMdd" }, { 120, "yyyy-MM-dd HH:mm:ss" }, { 23, "yyyy-MM-dd" }
        };
        static bool registered;
        #endregion

        #region Methods
        /// <summary>Registers the SQLite functions once; connections opened afterwards have them.</summary>
        public static void Register()
        {
            lock (Styles)
            {
                if (registered) return;
                SqliteFunction.RegisterFunction(typeof(ConvertFunction));
                SqliteFunction.RegisterFunction(typeof(DateAddFunction));
                registered = true;
            }
        }

        public static string Iso(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);

        /// <summary>Reads ISO text, or (when us is set) US text as DateTime.ToString() writes it.</summary>
        public static bool TryDate(string s, bool us, out DateTime d)
        {
            s = s.Trim();
            return DateTime.TryParseExact(s, IsoFormats, Inv, DateTimeStyles.None, out d)
                || us && DateTime.TryParseExact(s, UsFormats, Inv, DateTimeStyles.AllowInnerWhite, out d);
        }

        /// <summary>A parameter value as SQLite should get it: dates (and US date text) as ISO text.</summary>
        public static object ToSqlite(object v)
        {
            if (v is DateTime d) return Iso(d);
            if (v is string s && s.Contains("/") && TryDate(s, true, out d)) return Iso(d);
            return v ?? DBNull.Value;
        }

        /// <summary>CONVERT(type, value [, style]); type may carry a length, e.g. "varchar(15)", which cuts text.</summary>
        public static object Convert(string type, object v, int style)
        {
            if (v == null || v is DBNull) return null;
            type = type.Replace(" ", "").ToLowerInvariant();
            int open = type.IndexOf('('), length = 0;
            if (open > 0) { int.TryParse(type.Substring(open + 1).TrimEnd(')').Split(',')[0], out length); type = type.Substring(0, open); }
            string s = v as string;
            DateTime d;
            switch (type)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext":
                    if (s != null) { if (style >= 0 && Styles.ContainsKey(style) && TryDate(s, true, out d)) s = d.ToString(Styles[style], Inv); }
                    else s = v is double x ? x.ToString("0.###############", Inv) : System.Convert.ToString(v, Inv);
                    return length > 0 && s.Length > length ? s.Substring(0, length) : s;
                case "datetime": case "smalldatetime": case "datetime2": case "date":
                    // Text that is not a date gives null here, where SQL Server raises a
                    // conversion error.
                    if (s == null || !TryDate(s, true, out d)) return null;
                    return type == "date" ? d.ToString("yyyy-MM-dd", Inv) : Iso(d);
                case "int": case "bigint": case "smallint": case "tinyint":
                    // Non-numeric text gives null here, and text with a fraction such as '1.5'
                    // becomes 1; SQL Server raises a conversion error for both.
                    return Number(v) is double i ? (object)(long)Math.Truncate(i) : null;
                case "bit":
                    return Number(v) is double b ? (object)(b != 0 ? 1L : 0L) : null;
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    return Number(v);
                default:
                    return v;
            }
        }

        /// <summary>DATEADD(unit, n, date) as ISO text.</summary>
        public static object DateAdd(string unit, object n, object date)
        {
            DateTime d;
            if (n == null || n is DBNull || !(date is string s) || !TryDate(s, true, out d)) return null;
            int k = System.Convert.ToInt32(n, Inv);
            switch (unit.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": d = d.AddYears(k); break;
                case "month": case "mm": case "m": d = d.AddMonths(k); break;
                case "week": case "wk": case "ww": d = d.AddDays(7 * k); break;
                case "hour": case "hh": d = d.AddHours(k); break;
                case "minute": case "mi": case "n": d = d.AddMinutes(k); break;
                case "second": case "ss": case "s": d = d.AddSeconds(k); break;
                // Any other unit, including quarter and millisecond, adds n days here, unlike SQL
                // Server, which adds quarters or milliseconds and rejects unknown dateparts.
                default: d = d.AddDays(k); break;
            }
            return Iso(d);
        }

        /// <summary>A number from a number, 'true'/'false' or numeric text; null when there is none.</summary>
        static double? Number(object v)
        {
            if (!(v is string s)) return v is byte[] ? null : (double?)System.Convert.ToDouble(v, Inv);
            s = s.Trim().ToLowerInvariant();
            return s == "true" ? 1 : s == "false" ? 0 : double.TryParse(s, NumberStyles.Float, Inv, out double x) ? x : (double?)null;
        }
        #endregion

        #region SQLite functions
        [SqliteFunction(Name = "tsql_convert", Arguments = -1, FuncType = FunctionType.Scalar)]
        sealed class ConvertFunction : SqliteFunction
        {
            public override object Invoke(object[] args) =>
                Convert((string)args[0], args[1], args.Length > 2 && !(args[2] is DBNull) ? System.Convert.ToInt32(args[2], Inv) : -1);
        }

        [SqliteFunction(Name = "tsql_dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class DateAddFunction : SqliteFunction
        {
            public override object Invoke(object[] args) => DateAdd((string)args[0], args[1], args[2]);
        }
        #endregion
    }
}
