// Stand-in for SQL Server used here (SQL Server can't be had here): rewrites the T-SQL the program sends
// into SQLite, token by token (string literals are never altered by mistake), one statement at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>T-SQL to SQLite: TOP, ISNULL, GETDATE, CONVERT/CAST, DATEADD, string +, US date literals, 'true'/'false', DDL.</summary>
    public static class TSqlTranslator
    {
        #region Members
        sealed class Tok
        {
            public string T;
            public bool Sp;
            public Tok(string t, bool sp = true) { T = t; Sp = sp; }
        }

        static readonly HashSet<string> Ops = new HashSet<string> { "<>", "!=", "<=", ">=", "||", "!<", "!>" };
        static readonly HashSet<string> Cmp = new HashSet<string> { "=", "<>", "!=" };
        static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "varchar", "nvarchar", "char", "nchar", "text", "ntext" };
        static readonly HashSet<string> Seps = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ",", "=", "<>", "!=", "<", ">", "<=", ">=", "select", "where", "and", "or", "not", "as", "from", "on", "when", "then",
            "else", "end", "case", "by", "having", "like", "in", "is", "between", "set", "values", "join", "union", "top"
        };
        #endregion

        #region Methods
        /// <summary>The SQLite statements for a T-SQL batch, in order (empty statements left out).</summary>
        public static List<string> Translate(string tsql)
        {
            var result = new List<string>();
            var cur = new List<Tok>();
            int depth = 0;
            foreach (Tok k in Tokenize(tsql))
            {
                depth += k.T == "(" ? 1 : k.T == ")" ? -1 : 0;
                // Statements are split only at semicolons outside parentheses. T-SQL also runs
                // statements that have no separator between them, and such a batch stays one
                // string here.
                if (k.T == ";" && depth == 0) { Add(result, cur); cur = new List<Tok>(); }
                else cur.Add(k);
            }
            Add(result, cur);
            return result;
        }

        static void Add(List<string> result, List<Tok> t)
        {
            if (t.Count == 0) return;
            Rewrite(t);
            var sb = new StringBuilder();
            foreach (Tok k in t) sb.Append(sb.Length > 0 && k.Sp ? " " : "").Append(k.T);
            result.Add(sb.ToString());
        }

        static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            bool sp = false;
            for (int i = 0; i < s.Length;)
            {
                char c = s[i];
                int j = i + 1;
                string two = j < s.Length ? s.Substring(i, 2) : "";
                if (char.IsWhiteSpace(c)) { sp = true; i++; continue; }
                if (two == "--") { while (i < s.Length && s[i] != '\n') i++; sp = true; continue; }
                if (two == "/*") { int e = s.IndexOf("*/", j + 1); i = e < 0 ? s.Length : e + 2; sp = true; continue; }
                if (two == "N'" || two == "n'") { i++; j++; c = '\''; }
                if (c == '\'')
                {
                    for (; j < s.Length; j++) if (s[j] == '\'') { if (j + 1 < s.Length && s[j + 1] == '\'') j++; else break; }
                    j++;
                }
                else if (c == '[') { j = s.IndexOf(']', i) + 1; if (j == 0) j = s.Length; }
                else if (IsWord(c)) while (j < s.Length && (IsWord(s[j]) || char.IsDigit(c) && s[j] == '.')) j++;
                else if (Ops.Contains(two)) j++;
                j = Math.Min(j, s.Length);
                list.Add(new Tok(s.Substring(i, j - i), sp));
                sp = false;
                i = j;
            }
            return list;
        }

        static void Rewrite(List<Tok> t)
        {
            for (int i = 0; i + 2 < t.Count; i++) if (Is(t, i, "dbo") && Is(t, i + 1, ".")) { t[i + 2].Sp = t[i].Sp; t.RemoveRange(i, 2); }
            // + becomes || only when a quoted literal stands on one side at its own level. SQL
            // Server also concatenates two text columns, which stay as SQLite numeric addition
            // here.
            for (int i = 0; i < t.Count; i++) if (t[i].T == "+" && (HasText(t, i, -1) || HasText(t, i, 1))) t[i].T = "||";
            bool create = Is(t, 0, "create") && Is(t, 1, "table");
            for (int i = 0; i < t.Count; i++)
            {
                string w = t[i].T.ToLowerInvariant();
                bool call = Is(t, i + 1, "(");
                if (IsText(t[i]))
                {
                    string v = Unquote(w);
                    if ((v == "true" || v == "false") && (i > 0 && Cmp.Contains(t[i - 1].T) || i + 1 < t.Count && Cmp.Contains(t[i + 1].T))) t[i].T = v == "true" ? "1" : "0";
                    else if (v.Contains("/") && TSqlFunctions.TryDate(Unquote(t[i].T), true, out DateTime d)) t[i].T = Quote(TSqlFunctions.Iso(d));
                }
                else if (w == "getdate" && call) { t[i].T = Quote(TSqlFunctions.Iso(DateTime.Now)); t.RemoveRange(i + 1, 2); }
                else if (w == "scope_identity" && call) t[i].T = "last_insert_rowid";
                else if (w == "isnull" && call)
                {
                    t[i].T = "ifnull";
                    int comma = Find(t, i + 1, ","), close = Close(t, i + 1);
                    if (comma == close - 2 && IsText(t[comma + 1]) && double.TryParse(Unquote(t[comma + 1].T), out _)) t[comma + 1].T = Unquote(t[comma + 1].T);
                }
                else if (w == "dateadd" && call) { t[i].T = "tsql_dateadd"; t[i + 2].T = Quote(t[i + 2].T); }
                else if (w == "convert" && call)
                {
                    int end = Is(t, i + 3, "(") ? Close(t, i + 3) : i + 2;
                    t[i].T = "tsql_convert";
                    t[i + 2].T = Quote(Join(t, i + 2, end));
                    t.RemoveRange(i + 3, end - i - 2);
                }
                else if (w == "cast" && call)
                {
                    int asAt = Find(t, i + 1, "as"), close = Close(t, i + 1);
                    string type = Join(t, asAt + 1, close - 1);
                    t.RemoveRange(asAt, close - asAt);
                    t[i].T = "tsql_convert";
                    t.InsertRange(i + 2, new[] { new Tok(Quote(type), false), new Tok(",", false) });
                }
                else if (w == "top" && (Is(t, i - 1, "select") || Is(t, i - 1, "distinct")))
                {
                    // Only the count moves to LIMIT. A following PERCENT or WITH TIES is left in
                    // place, unlike SQL Server, which applies them.
                    int count = Is(t, i + 1, "(") ? 4 : 2;
                    string n = t[i + count / 2].T;
                    t.RemoveRange(i, count);
                    int end = i, depth = 0;
                    for (; end < t.Count && depth >= 0; end++) depth += t[end].T == "(" ? 1 : t[end].T == ")" ? -1 : 0;
                    if (depth < 0) end--;
                    t.InsertRange(end, new[] { new Tok("limit"), new Tok(n) });
                    i--;
                }
                else if (create && w == "identity")
                {
                    t.RemoveRange(i, call ? Close(t, i + 1) - i + 1 : 1);
                    if (Is(t, i - 1, "int") || Is(t, i - 1, "bigint")) t[i - 1].T = "INTEGER";
                    if (Is(t, i, "primary") && Is(t, i + 1, "key")) t.Insert(i + 2, new Tok("AUTOINCREMENT"));
                    i--;
                }
                else if (create && TextTypes.Contains(w) && (Is(t, i - 2, "(") || Is(t, i - 2, ",")))
                    t.InsertRange((call ? Close(t, i + 1) : i) + 1, new[] { new Tok("COLLATE"), new Tok("NOCASE") });
            }
        }

        /// <summary>Whether the operand side of a + (dir -1 left, 1 right) holds a string literal at its own level.</summary>
        static bool HasText(List<Tok> t, int i, int dir)
        {
            for (int j = i + dir, depth = 0; j >= 0 && j < t.Count; j += dir)
            {
                string s = t[j].T;
                if (s == (dir > 0 ? "(" : ")")) depth++;
                else if (s == (dir > 0 ? ")" : "(")) { if (depth-- == 0) return false; }
                else if (depth == 0 && Seps.Contains(s)) return false;
                else if (depth == 0 && IsText(t[j])) return true;
            }
            return false;
        }

        /// <summary>The first token equal to w inside the parenthesis at open, on its own level (or its closing one).</summary>
        static int Find(List<Tok> t, int open, string w)
        {
            int j = open + 1;
            for (int depth = 0; j < t.Count && !(depth == 0 && (Is(t, j, w) || t[j].T == ")")); j++) depth += t[j].T == "(" ? 1 : t[j].T == ")" ? -1 : 0;
            return j;
        }

        static int Close(List<Tok> t, int open) => Find(t, open, ")");
        static string Join(List<Tok> t, int from, int to) => string.Concat(t.Skip(from).Take(to - from + 1).Select(k => k.T));
        static bool Is(List<Tok> t, int i, string w) => i >= 0 && i < t.Count && string.Equals(t[i].T, w, StringComparison.OrdinalIgnoreCase);
        static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
        static bool IsText(Tok k) => k.T.Length > 1 && k.T[0] == '\'';
        static string Unquote(string s) => s.Substring(1, s.Length - 2).Replace("''", "'");
        static string Quote(string s) => "'" + s.Replace("'", "''") + "'";
        #endregion
    }
}
