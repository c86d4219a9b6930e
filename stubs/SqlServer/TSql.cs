// SQL Server stand-in: T-SQL lexer, statement parser and the translation of one statement into PostgreSQL's SQL.
// Covers what the program, its scripts and EF6's SQL Server provider send, nothing more.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum T { Word, QId, Str, Num, Var, SysVar, Op }

    class Tok
    {
        public T K; public string V;
        public Tok(T k, string v) { K = k; V = v; }
        public string U { get { return K == T.Word ? V.ToUpperInvariant() : null; } }
        public bool Is(string word) { return K == T.Word && string.Equals(V, word, StringComparison.OrdinalIgnoreCase); }
        public bool Op(string op) { return K == T.Op && V == op; }
        public bool IsName { get { return K == T.Word || K == T.QId; } }
        public override string ToString() { return V; }
    }

    static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (depth > 0 && i < n);
                    continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(T.Str, sb.ToString())); continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(T.QId, sb.ToString())); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        r.Add(new Tok(T.Str, "\\x" + s.Substring(st + 2, i - st - 2))); r[r.Count - 1].K = T.Num; r[r.Count - 1].V = "'\\x" + s.Substring(st + 2, i - st - 2) + "'::bytea";
                        continue;
                    }
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(T.Num, s.Substring(st, i - st))); continue;
                }
                if (c == '@')
                {
                    int st = i; bool sys = i + 1 < n && s[i + 1] == '@'; i += sys ? 2 : 1;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    r.Add(new Tok(sys ? T.SysVar : T.Var, s.Substring(st, i - st))); continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    r.Add(new Tok(T.Word, s.Substring(st, i - st))); continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "::" || two == "+=" || two == "-=")
                {
                    r.Add(new Tok(T.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue;
                }
                r.Add(new Tok(T.Op, c.ToString())); i++;
            }
            return r;
        }
    }

    abstract class Stmt { }
    class Simple : Stmt { public List<Tok> T; public Simple(List<Tok> t) { T = t; } }
    class Block : Stmt { public List<Stmt> Items = new List<Stmt>(); }
    class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    class TryStmt : Stmt { public Block Try, Catch; }

    // Splits a batch into statements: T-SQL needs no semicolons, so a statement ends where the next one begins.
    class Parser
    {
        static readonly HashSet<string> Starts = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "DECLARE", "SET", "IF", "BEGIN", "END", "ELSE",
            "PRINT", "EXEC", "EXECUTE", "USE", "TRUNCATE", "RETURN", "RAISERROR", "THROW", "BACKUP", "COMMIT", "ROLLBACK", "GO", "WHILE" };
        readonly List<Tok> t; int i;
        public Parser(List<Tok> toks) { t = toks; }

        public static Block Parse(string sql)
        {
            var p = new Parser(Lexer.Lex(sql)); var b = new Block();
            while (true) { var s = p.Statement(); if (s == null) break; b.Items.Add(s); }
            return b;
        }

        Tok Peek(int k = 0) { return i + k < t.Count ? t[i + k] : null; }

        Stmt Statement()
        {
            while (i < t.Count && (t[i].Op(";") || t[i].Is("GO"))) i++;
            if (i >= t.Count) return null;
            var f = t[i];
            if (f.Is("END")) return null;
            if (f.Is("IF"))
            {
                i++; var st = new IfStmt { Cond = new List<Tok>() }; int depth = 0, cs = 0;
                while (i < t.Count)
                {
                    var x = t[i];
                    if (x.Op("(")) depth++; else if (x.Op(")")) depth--;
                    else if (depth == 0 && x.Is("CASE")) cs++;
                    else if (depth == 0 && cs > 0 && x.Is("END")) cs--;
                    else if (depth == 0 && cs == 0 && x.K == T.Word && Starts.Contains(x.U)) break;
                    st.Cond.Add(x); i++;
                }
                st.Then = Statement();
                while (i < t.Count && t[i].Op(";")) i++;
                if (i < t.Count && t[i].Is("ELSE")) { i++; st.Else = Statement(); }
                return st;
            }
            if (f.Is("BEGIN"))
            {
                var nx = Peek(1);
                if (nx != null && (nx.Is("TRAN") || nx.Is("TRANSACTION") || nx.Is("DISTRIBUTED")))
                {
                    var l = new List<Tok> { t[i], t[i + 1] }; i += 2;
                    if (l[1].Is("DISTRIBUTED") && i < t.Count) l.Add(t[i++]);
                    if (i < t.Count && (t[i].K == T.QId || t[i].K == T.Var || (t[i].K == T.Word && !Starts.Contains(t[i].U)))) l.Add(t[i++]);
                    return new Simple(l);
                }
                if (nx != null && nx.Is("TRY"))
                {
                    i += 2; var ts = new TryStmt { Try = BlockUntilEnd() };
                    if (i < t.Count && t[i].Is("BEGIN") && Peek(1) != null && Peek(1).Is("CATCH")) { i += 2; ts.Catch = BlockUntilEnd(); }
                    return ts;
                }
                i++;
                return BlockUntilEnd();
            }
            return SimpleStatement();
        }

        Block BlockUntilEnd()
        {
            var b = new Block();
            while (true) { var s = Statement(); if (s == null) break; b.Items.Add(s); }
            if (i < t.Count && t[i].Is("END"))
            {
                i++;
                if (i < t.Count && (t[i].Is("TRY") || t[i].Is("CATCH"))) i++;
            }
            return b;
        }

        Simple SimpleStatement()
        {
            var l = new List<Tok> { t[i] }; string kw = t[i].U ?? ""; i++;
            bool rest = (kw == "CREATE" || kw == "ALTER") && Peek() != null &&
                (Peek().Is("PROCEDURE") || Peek().Is("PROC") || Peek().Is("FUNCTION") || Peek().Is("TRIGGER") || Peek().Is("VIEW"));
            int depth = 0, cs = 0; bool values = false, select = kw == "SELECT", set = false;
            while (i < t.Count)
            {
                var x = t[i];
                if (depth == 0 && !rest)
                {
                    if (x.Op(";")) { i++; break; }
                    if (x.K == T.Word)
                    {
                        string u = x.U; string prev = l[l.Count - 1].K == T.Word ? l[l.Count - 1].U : l[l.Count - 1].V;
                        if (u == "CASE") cs++;
                        else if (u == "END") { if (cs > 0) cs--; else break; }
                        else if (cs == 0 && Starts.Contains(u))
                        {
                            bool cont = false;
                            switch (u)
                            {
                                case "SELECT": cont = prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || (kw == "INSERT" && !values && !select); break;
                                case "SET": cont = (kw == "UPDATE" && !set) || kw == "ALTER" || prev == "DELETE" || prev == "UPDATE"; break;
                                case "DELETE": case "UPDATE": case "INSERT": cont = prev == "ON" || prev == "FOR" || prev == "AFTER" || prev == "OF" || prev == ","; break;
                                case "IF": cont = kw == "DROP" || kw == "ALTER"; break;
                                case "DROP": case "ALTER": cont = kw == "ALTER"; break;
                                case "EXEC": case "EXECUTE": cont = kw == "INSERT"; break;
                            }
                            if (!cont) break;
                            if (u == "SELECT") select = true;
                            if (u == "SET") set = true;
                        }
                        if (u == "VALUES") values = true;
                    }
                }
                if (x.Op("(")) depth++; else if (x.Op(")")) depth--;
                l.Add(x); i++;
            }
            return new Simple(l);
        }
    }

    // Translates one statement's tokens into PostgreSQL. Names fold to lower case (T-SQL names compare case-insensitively);
    // the spellings seen are kept so that result columns come back named as the statement wrote them.
    class Translator
    {
        public readonly Dictionary<string, string> Names = new Dictionary<string, string>();
        public readonly HashSet<string> Vars = new HashSet<string>();
        public Func<string, bool> IsNullVar = v => false;
        public long RowCount; public int TranCount; public string Database = "master";
        public bool Ddl;

        static readonly HashSet<string> PgReserved = new HashSet<string> {
            "LIMIT", "OFFSET_", "RETURNING", "ANALYZE", "ANALYSE", "VERBOSE", "ONLY", "WINDOW", "LATERAL", "ARRAY", "BOTH", "LEADING",
            "TRAILING", "PLACING", "DO", "SYMMETRIC", "ASYMMETRIC", "ILIKE", "SIMILAR", "USER_", "CURRENT_CATALOG", "CURRENT_ROLE", "FREEZE",
            "NOTNULL", "VARIADIC", "OVERLAPS", "CONCURRENTLY", "TABLESAMPLE" };
        static readonly HashSet<string> Hints = new HashSet<string> { "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK", "READUNCOMMITTED", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD", "XLOCK", "NOWAIT" };

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].Op("(")) d++;
                else if (t[j].Op(")")) { d--; if (d == 0) return j; }
            }
            throw new FormatException("Incorrect syntax: missing ')'.");
        }

        public static List<List<Tok>> SplitTop(List<Tok> t, int s, int e, string sep = ",")
        {
            var r = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
            for (int j = s; j < e; j++)
            {
                if (t[j].Op("(")) d++; else if (t[j].Op(")")) d--;
                if (d == 0 && t[j].Op(sep)) { r.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[j]);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }

        public string Ident(string name)
        {
            string lower = name.ToLowerInvariant();
            if (!Names.ContainsKey(lower)) Names[lower] = name;
            if (lower == "information_schema") return "tds_info";
            return "\"" + lower.Replace("\"", "\"\"") + "\"";
        }

        public static string Quote(string s) { return "'" + s.Replace("'", "''") + "'"; }

        // T-SQL type (tokens: name and optional arguments) → PostgreSQL type.
        public string MapType(List<Tok> t)
        {
            if (t.Count == 0) return "";
            string name = t[0].V.ToLowerInvariant();
            if (t.Count > 1 && t[0].Is("double") && t[1].Is("precision")) return "double precision";
            var args = new List<string>();
            int o = t.FindIndex(x => x.Op("("));
            if (o >= 0) foreach (var a in SplitTop(t, o + 1, Match(t, o))) args.Add(string.Join("", a.Select(x => x.V)));
            switch (name)
            {
                // All character types, with or without a length, become citext, so lengths are not
                // enforced and comparisons ignore case whatever the collation, unlike SQL Server,
                // where nvarchar(10) holds at most 10 characters and a case-sensitive collation
                // compares by case.
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml": case "character": case "citext": return "citext";
                case "bit": return "boolean";
                case "tinyint": return "smallint";
                case "float": return args.Count > 0 && int.TryParse(args[0], out int fp) && fp <= 24 ? "real" : "double precision";
                case "decimal": case "numeric": case "dec": return args.Count > 0 ? "numeric(" + string.Join(",", args) + ")" : "numeric(18,0)";
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                // timestamptz keeps the instant but not the offset, unlike datetimeoffset, which
                // stores the offset with each value.
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                // rowversion and timestamp become a plain bytea column, which is not filled or
                // bumped on each write as SQL Server does for rowversion.
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return "bytea";
                // Stored as text, sql_variant values lose the base type that SQL Server keeps with
                // each value.
                case "sql_variant": return "text";
                default: return name;
            }
        }

        // Translates tokens [s, e). The statement-level callers handle DDL items; this handles expressions and queries.
        public string Tr(List<Tok> t, int s, int e)
        {
            var o = new List<string>(); string limit = null; bool orderBy = false;
            for (int i = s; i < e; i++)
            {
                var k = t[i]; var nx = i + 1 < e ? t[i + 1] : null;
                switch (k.K)
                {
                    case T.Str: o.Add(Quote(k.V)); continue;
                    case T.Num: o.Add(k.V); continue;
                    case T.Var:
                        {
                            string v = k.V.ToLowerInvariant();
                            if (IsNullVar(v)) o.Add("NULL"); else { Vars.Add(v); o.Add(v); }
                            continue;
                        }
                    case T.SysVar:
                        switch (k.V.ToUpperInvariant())
                        {
                            case "@@ROWCOUNT": o.Add(RowCount.ToString(CultureInfo.InvariantCulture)); break;
                            case "@@IDENTITY": o.Add("public.scope_identity()"); break;
                            case "@@TRANCOUNT": o.Add(TranCount.ToString()); break;
                            case "@@VERSION": o.Add(Quote("Microsoft SQL Server 2022 (RTM) - 16.0.4096.0 (stand-in over PostgreSQL)")); break;
                            case "@@SERVERNAME": o.Add(Quote(Program.ServerName)); break;
                            case "@@SPID": o.Add("pg_backend_pid()"); break;
                            // @@ERROR is always 0 here, while SQL Server gives the error number of
                            // the last statement.
                            case "@@ERROR": o.Add("0"); break;
                            default: o.Add("NULL"); break;
                        }
                        continue;
                    case T.Op:
                        if (k.V == "(")
                        {
                            int j = Match(t, i);
                            if (j >= e) throw new FormatException("Incorrect syntax near '('.");
                            o.Add("(" + Tr(t, i + 1, j) + ")"); i = j;
                        }
                        else if (k.V == ")") throw new FormatException("Incorrect syntax near ')'.");
                        else if (k.V == ".") { o.Add("."); }
                        else o.Add(k.V);
                        continue;
                }
                // names: [bracketed] or words
                if (k.K == T.QId || k.K == T.Word)
                {
                    // three-part names: drop the database part when it is this database (or master)
                    if (nx != null && nx.Op(".") && i + 3 < e && t[i + 2].IsName && t[i + 3].Op(".") && i + 4 < e && t[i + 4].IsName
                        && (i == s || !t[i - 1].Op("."))
                        && (k.V.Equals(Database, StringComparison.OrdinalIgnoreCase) || k.V.Equals("master", StringComparison.OrdinalIgnoreCase) || k.V.Equals("tempdb", StringComparison.OrdinalIgnoreCase)))
                    { i += 1; continue; }
                    // db..table
                    if (nx != null && nx.Op(".") && i + 2 < e && t[i + 2].Op(".")) { i += 2; o.Add("dbo."); continue; }
                }
                if (k.K == T.QId) { o.Add(Ident(k.V)); continue; }
                string u = k.U;
                bool call = nx != null && nx.Op("(") && (i == s || !t[i - 1].Op("."));
                if (call)
                {
                    int j = Match(t, i + 1);
                    switch (u)
                    {
                        case "COUNT":
                        case "COUNT_BIG":
                            o.Add((u == "COUNT" ? "CAST(count(" : "count(") + Tr(t, i + 2, j) + (u == "COUNT" ? ") AS int)" : ")")); i = j; continue;
                        case "CAST":
                            {
                                int a = -1, d = 0;
                                for (int x = i + 2; x < j; x++) { if (t[x].Op("(")) d++; else if (t[x].Op(")")) d--; else if (d == 0 && t[x].Is("AS")) a = x; }
                                if (a < 0) break;
                                o.Add("CAST(" + Tr(t, i + 2, a) + " AS " + MapType(t.GetRange(a + 1, j - a - 1)) + ")"); i = j; continue;
                            }
                        case "CONVERT":
                        case "TRY_CONVERT":
                            {
                                var args = SplitTop(t, i + 2, j);
                                var expr = args[1]; string ty = MapType(args[0]);
                                string ex = Tr(expr, 0, expr.Count);
                                // Any style argument yields the same 'YYYY-MM-DD HH24:MI:SS.MS'
                                // text; SQL Server formats by the style number given, so style 103
                                // would give dd/mm/yyyy.
                                if (ty == "citext" && args.Count > 2) ex = "to_char(" + ex + ", 'YYYY-MM-DD HH24:MI:SS.MS')";
                                o.Add("CAST(" + ex + " AS " + ty + ")"); i = j; continue;
                            }
                        // coalesce takes its result type from all of its arguments, whereas SQL
                        // Server's ISNULL returns the type of the first one.
                        case "ISNULL": o.Add("coalesce"); continue;
                        case "IDENTITY":
                            if (Ddl)
                            {
                                var args = SplitTop(t, i + 2, j);
                                // GENERATED BY DEFAULT accepts explicit values in inserts, whereas
                                // a SQL Server identity column rejects them unless IDENTITY_INSERT
                                // is on.
                                o.Add(args.Count == 2 ? "GENERATED BY DEFAULT AS IDENTITY (START WITH " + Tr(args[0], 0, args[0].Count) + " INCREMENT BY " + Tr(args[1], 0, args[1].Count) + ")" : "GENERATED BY DEFAULT AS IDENTITY");
                                i = j; continue;
                            }
                            break;
                        case "DATEADD":
                            {
                                var args = SplitTop(t, i + 2, j);
                                o.Add("(" + Tr(args[2], 0, args[2].Count) + " + (" + Tr(args[1], 0, args[1].Count) + ") * interval '1 " + DatePart(args[0][0].V) + "')"); i = j; continue;
                            }
                        case "DATEPART":
                            {
                                var args = SplitTop(t, i + 2, j);
                                o.Add("CAST(date_part('" + DatePart(args[0][0].V) + "', " + Tr(args[1], 0, args[1].Count) + ") AS int)"); i = j; continue;
                            }
                        case "YEAR": case "MONTH": case "DAY":
                            o.Add("CAST(date_part('" + u.ToLowerInvariant() + "', " + Tr(t, i + 2, j) + ") AS int)"); i = j; continue;
                        case "OBJECT_ID": case "COL_LENGTH": case "DB_ID": case "DB_NAME": case "SERVERPROPERTY": case "SCOPE_IDENTITY":
                        case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": case "SYSUTCDATETIME": case "NEWID": case "LEN": case "CHARINDEX":
                            o.Add("public." + u.ToLowerInvariant()); continue;
                    }
                }
                switch (u)
                {
                    case "TOP":
                        if (nx != null && nx.Op("(")) { int j = Match(t, i + 1); limit = Tr(t, i + 2, j); i = j; }
                        else if (nx != null) { limit = Tr(t, i + 1, i + 2); i++; }
                        // PERCENT is dropped, so TOP (10) PERCENT limits the result to 10 rows
                        // instead of a tenth of them.
                        if (i + 1 < e && t[i + 1].Is("PERCENT")) i++;
                        continue;
                    case "ORDER": orderBy = true; o.Add(u); continue;
                    case "ASC": if (orderBy) o.Add("ASC NULLS FIRST"); else if (!Ddl) o.Add(u); continue;
                    case "DESC": if (orderBy) o.Add("DESC NULLS LAST"); else if (!Ddl) o.Add(u); continue;
                    case "WITH":
                        // Table hints such as NOLOCK and option lists are removed entirely, so
                        // they have no effect on locking as they would in SQL Server.
                        if (nx != null && nx.Op("(") && i + 2 < e && t[i + 2].K == T.Word && (Hints.Contains(t[i + 2].U) || (i + 3 < e && t[i + 3].Op("="))))
                        { i = Match(t, i + 1); continue; }
                        if (nx != null && (nx.Is("CHECK") || nx.Is("NOCHECK")) && Ddl) { i++; continue; }
                        o.Add(u); continue;
                    case "CLUSTERED": case "NONCLUSTERED": case "ROWGUIDCOL": case "SPARSE":
                        if (Ddl) continue; break;
                    // The collation name is skipped, so a COLLATE clause has no effect on
                    // comparison or sorting, unlike SQL Server.
                    case "COLLATE": i++; continue;
                    case "TEXTIMAGE_ON": i++; continue;
                    case "ON":
                        if (Ddl && nx != null && ((nx.K == T.QId && (nx.V.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) || nx.V.Equals("default", StringComparison.OrdinalIgnoreCase)))
                            || (nx.Is("PRIMARY") && !(i + 2 < e && t[i + 2].Is("KEY"))))) { i++; continue; }
                        break;
                    case "NOT":
                        if (Ddl && nx != null && nx.Is("FOR") && i + 2 < e && t[i + 2].Is("REPLICATION")) { i += 2; continue; }
                        break;
                    case "IDENTITY":
                        if (Ddl) { o.Add("GENERATED BY DEFAULT AS IDENTITY"); continue; }
                        break;
                    case "INFORMATION_SCHEMA": o.Add("tds_info"); continue;
                }
                if (u != null)
                {
                    string lower = k.V.ToLowerInvariant();
                    if (!Names.ContainsKey(lower)) Names[lower] = k.V;
                    o.Add(PgReserved.Contains(u) ? "\"" + lower + "\"" : k.V);
                }
            }
            if (limit != null) o.Add("LIMIT " + limit);
            var sb = new StringBuilder();
            for (int x = 0; x < o.Count; x++)
            {
                if (x > 0 && o[x] != "." && o[x - 1] != "." && !o[x - 1].EndsWith(".")) sb.Append(' ');
                sb.Append(o[x]);
            }
            return sb.ToString();
        }

        static string DatePart(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "month": case "mm": case "m": return "month";
                case "day": case "dd": case "d": return "day";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "week": case "wk": case "ww": return "week";
                default: return p.ToLowerInvariant();
            }
        }

        // A column definition of CREATE TABLE / ALTER TABLE ADD: name, type, then options.
        public string ColumnDef(List<Tok> item)
        {
            string name = Ident(item[0].V);
            int te = 2;
            if (item.Count > 2 && item[2].Op("(")) te = Match(item, 2) + 1;
            else if (item.Count > 2 && item[1].Is("double") && item[2].Is("precision")) te = 3;
            Ddl = true;
            string rest = Tr(item, te, item.Count);
            return name + " " + MapType(item.GetRange(1, te - 1)) + (rest.Length > 0 ? " " + rest : "");
        }

        public static bool IsConstraintItem(List<Tok> item)
        {
            return item.Count > 0 && (item[0].Is("CONSTRAINT") || item[0].Is("PRIMARY") || item[0].Is("FOREIGN") || item[0].Is("UNIQUE") || item[0].Is("CHECK") || item[0].Is("INDEX"));
        }
    }
}
