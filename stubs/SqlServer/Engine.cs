// SQL Server stand-in: runs a batch or sp_executesql call on the connection's PostgreSQL database and writes the
// TDS answer (result sets, row counts, errors). T-SQL control flow and variables (DECLARE/SET/IF/BEGIN..END) are
// run here; each plain statement is translated (TSql.cs) and handed on to PostgreSQL through Npgsql.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    class SqlError : Exception
    {
        public int Number, Class;
        public SqlError(int number, int cls, string message) : base(message) { Number = number; Class = cls; }
    }

    class Ctx
    {
        public Session S; public TW W; public int DoneTok; public Dictionary<string, Var> Vars; public bool Returned;
    }

    class Result
    {
        public string[] Names; public Type[] Types; public string[] PgTypes; public List<object[]> Rows = new List<object[]>();
    }

    partial class Conn
    {
        NpgsqlConnection pg; string loginDb = "master", db = "master";
        bool inTx; long txDesc; static long nextTx;
        bool noCount; long rowCount;
        volatile NpgsqlCommand running; volatile Session runningSession;
        readonly object exec = new object();
        static readonly ConcurrentDictionary<string, string> GlobalNames = new ConcurrentDictionary<string, string>();

        public static string Cs(string pgdb, bool pooling = true)
        {
            var s = Program.Settings;
            var b = new NpgsqlConnectionStringBuilder
            {
                Host = s.PgHost, Port = s.PgPort, Username = s.PgUser, Password = s.PgPassword, Database = pgdb,
                SearchPath = "dbo,public", Enlist = false, Pooling = pooling, CommandTimeout = 0, Timeout = 15, MaxPoolSize = 200,
            };
            return b.ConnectionString;
        }

        public static string PgName(string name) { return name.ToLowerInvariant(); }

        public string Open(string database)
        {
            try { SwitchDb(database); loginDb = database; return null; }
            catch (Exception e) { return e.Message; }
        }

        void SwitchDb(string database)
        {
            var n = new NpgsqlConnection(Cs(PgName(database)));
            try { n.Open(); }
            catch (PostgresException e) when (e.SqlState == "3D000")
            {
                n.Dispose();
                throw new SqlError(911, 16, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            }
            if (pg != null) pg.Dispose();
            pg = n; db = database;
        }

        public void Close()
        {
            lock (exec)
            {
                try { if (inTx && pg != null) Plain("ROLLBACK"); } catch { }
                if (pg != null) pg.Dispose();
                pg = null; inTx = false;
            }
        }

        public void Reset()
        {
            lock (exec)
            {
                if (inTx) { try { Plain("ROLLBACK"); } catch { } inTx = false; txDesc = 0; }
                if (!db.Equals(loginDb, StringComparison.OrdinalIgnoreCase)) SwitchDb(loginDb);
                noCount = false;
            }
        }

        public void Cancel(Session s)
        {
            var c = running;
            if (c != null && runningSession == s) { try { c.Cancel(); } catch (Exception e) { Log.W("cancel: " + e.Message); } }
        }

        void Plain(string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, pg)) cmd.ExecuteNonQuery();
        }

        public void BeginTran(TW w, int iso)
        {
            lock (exec)
            {
                EnsurePg();
                // BEGIN TRAN inside an open transaction does nothing here, and @@TRANCOUNT is
                // given as at most 1, so one COMMIT or ROLLBACK ends everything; SQL Server nests
                // instead, counting each BEGIN and committing only when the count returns to zero.
                if (inTx) return;
                string level = iso == 1 ? "READ UNCOMMITTED" : iso == 3 || iso == 5 ? "REPEATABLE READ" : iso == 4 ? "SERIALIZABLE" : "READ COMMITTED";
                Plain("BEGIN ISOLATION LEVEL " + level);
                inTx = true; txDesc = Interlocked.Increment(ref nextTx);
                w.EnvChange(8, TW.BB(BitConverter.GetBytes(txDesc)), new byte[] { 0 });
            }
        }

        public void EndTran(TW w, bool commit)
        {
            lock (exec)
            {
                if (!inTx) throw new SqlError(3902, 16, "The " + (commit ? "COMMIT" : "ROLLBACK") + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                var old = BitConverter.GetBytes(txDesc);
                inTx = false; txDesc = 0;
                Plain(commit ? "COMMIT" : "ROLLBACK");
                w.EnvChange(commit ? 9 : 10, new byte[] { 0 }, TW.BB(old));
            }
        }

        // A PostgreSQL connection cut from outside (DROP DATABASE ... WITH (FORCE), a restart) is opened anew.
        void EnsurePg()
        {
            if (pg != null && pg.FullState == System.Data.ConnectionState.Open) return;
            inTx = false; txDesc = 0;
            SwitchDb(db);
        }

        public byte[] Batch(Session s, string sql)
        {
            lock (exec)
            {
                EnsurePg();
                var ctx = new Ctx { S = s, W = new TW(), DoneTok = 0xFD, Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase) };
                bool ok = Run(ctx, sql);
                ctx.W.Done(0xFD, ok ? 0 : 0x02, 0);
                return ctx.W.ToArray();
            }
        }

        public byte[] Rpc(Session s, string sql, Dictionary<string, Var> prms)
        {
            lock (exec)
            {
                EnsurePg();
                var ctx = new Ctx { S = s, W = new TW(), DoneTok = 0xFF, Vars = prms };
                bool ok = Run(ctx, sql);
                ctx.W.B(0x79); ctx.W.U32(0);
                ctx.W.Done(0xFE, ok ? 0 : 0x02, 0);
                return ctx.W.ToArray();
            }
        }

        bool Run(Ctx ctx, string sql)
        {
            try
            {
                if (Log.Trace) Log.W("SQL [" + db + "]: " + sql);
                // The first error ends the whole batch here, because the exception leaves Exec for
                // the whole parsed batch; SQL Server ends only the failing statement for many
                // errors, such as a key or constraint violation, and goes on with the next.
                Exec(ctx, Parser.Parse(sql));
                return true;
            }
            catch (SqlError e) { Fail(ctx, e.Number, e.Class, e.Message, sql); }
            catch (FormatException e) { Fail(ctx, 102, 15, e.Message, sql); }
            catch (ArgumentOutOfRangeException e) { Fail(ctx, 102, 15, "Incorrect syntax: " + e.Message, sql); }
            catch (NpgsqlException e) { Fail(ctx, 50000, 16, e.Message, sql); }
            return false;
        }

        void Fail(Ctx ctx, int number, int cls, string message, string sql)
        {
            Log.W("error " + number + ": " + message + "\n    in: " + (sql.Length > 2000 ? sql.Substring(0, 2000) + "..." : sql));
            ctx.W.Msg(true, number, 1, cls, message);
        }

        void Exec(Ctx ctx, Stmt st)
        {
            if (ctx.Returned) return;
            var b = st as Block;
            if (b != null) { foreach (var x in b.Items) { Exec(ctx, x); if (ctx.Returned) break; } return; }
            var f = st as IfStmt;
            if (f != null)
            {
                var tr = NewTr(ctx);
                bool c = Convert.ToInt32(Scalar(ctx, tr, "CASE WHEN " + tr.Tr(f.Cond, 0, f.Cond.Count) + " THEN 1 ELSE 0 END")) == 1;
                if (c) { if (f.Then != null) Exec(ctx, f.Then); }
                else if (f.Else != null) Exec(ctx, f.Else);
                return;
            }
            var ts = st as TryStmt;
            if (ts != null)
            {
                try { Exec(ctx, ts.Try); }
                catch (SqlError e) { Log.W("caught " + e.Number + ": " + e.Message); if (ts.Catch != null) Exec(ctx, ts.Catch); }
                return;
            }
            Simple(ctx, ((Simple)st).T);
        }

        Translator NewTr(Ctx ctx)
        {
            var vars = ctx.Vars;
            return new Translator
            {
                RowCount = rowCount, TranCount = inTx ? 1 : 0, Database = db,
                IsNullVar = v => { Var x; return vars.TryGetValue(v, out x) && x.Value == null; }
            };
        }

        void Done(Ctx ctx, long count, int curCmd, bool withCount = true)
        {
            ctx.W.Done(ctx.DoneTok, 0x01 | (withCount && !noCount ? 0x10 : 0), withCount ? count : 0, curCmd);
        }

        void Simple(Ctx ctx, List<Tok> t)
        {
            var tr = NewTr(ctx);
            string f = t[0].U ?? "", s1 = t.Count > 1 ? t[1].U : null;
            switch (f)
            {
                case "SET":
                    if (t.Count > 1 && t[1].K == T.Var)
                    {
                        Var v = Lookup(ctx, t[1].V);
                        if (t.Count < 4 || !(t[2].Op("=") || t[2].Op("+=") || t[2].Op("-="))) throw new FormatException("Incorrect syntax near 'SET'.");
                        string expr = tr.Tr(t, 3, t.Count);
                        if (t[2].V != "=") { tr.Vars.Add(t[1].V.ToLowerInvariant()); expr = t[1].V.ToLowerInvariant() + (t[2].V == "+=" ? " + " : " - ") + "(" + expr + ")"; }
                        v.Value = Coerce(v.Type, Scalar(ctx, tr, expr));
                    }
                    else if (s1 == "NOCOUNT") noCount = t.Count > 2 && t[2].Is("ON");
                    else if (s1 == "IDENTITY_INSERT") SyncIdentity(ctx, tr, t.GetRange(2, t.Count - 3));
                    // Any other SET option, such as XACT_ABORT or ANSI_NULLS, reaches this return
                    // and is ignored, while SQL Server applies it.
                    return;
                case "DECLARE":
                    foreach (var item in Translator.SplitTop(t, 1, t.Count))
                    {
                        if (item.Count < 2 || item[0].K != T.Var) throw new FormatException("Incorrect syntax near 'DECLARE'.");
                        int ts = item[1].Is("AS") ? 2 : 1; int eq = item.FindIndex(x => x.Op("="));
                        var type = item.GetRange(ts, (eq < 0 ? item.Count : eq) - ts);
                        if (type.Count > 0 && type[0].Is("TABLE")) throw new SqlError(50000, 16, "Table variables are not supported.");
                        // Only the type's first token is kept, so lengths, precision and scale are
                        // dropped: a varchar(3) variable keeps a longer string whole here, while
                        // SQL Server cuts it to three characters.
                        var v = new Var(type.Count > 0 ? type[0].V.ToLowerInvariant() : "sql_variant", null);
                        // Declaring a name again replaces the variable silently, where SQL Server
                        // raises error 134.
                        ctx.Vars[item[0].V.ToLowerInvariant()] = v;
                        if (eq >= 0) { var tr2 = NewTr(ctx); v.Value = Coerce(v.Type, Scalar(ctx, tr2, tr2.Tr(item, eq + 1, item.Count))); }
                    }
                    return;
                case "USE":
                    {
                        string name = t[1].V, old = db;
                        if (inTx) throw new SqlError(50000, 16, "USE is not possible inside a transaction here.");
                        SwitchDb(name);
                        ctx.W.EnvChange(1, TW.BV(name), TW.BV(old));
                        ctx.W.Msg(false, 5701, 1, 0, "Changed database context to '" + name + "'.");
                        return;
                    }
                case "PRINT":
                    ctx.W.Msg(false, 0, 1, 0, Convert.ToString(Scalar(ctx, tr, tr.Tr(t, 1, t.Count)), CultureInfo.InvariantCulture) ?? "");
                    return;
                case "RAISERROR":
                    {
                        int o = t.FindIndex(x => x.Op("(")); var args = Translator.SplitTop(t, o + 1, Translator.Match(t, o));
                        string msg = Convert.ToString(Scalar(ctx, tr, tr.Tr(args[0], 0, args[0].Count)), CultureInfo.InvariantCulture);
                        int sev = args.Count > 1 ? Convert.ToInt32(Scalar(ctx, tr, tr.Tr(args[1], 0, args[1].Count))) : 16;
                        // Severity above 10 ends the batch here unless a TRY block catches it,
                        // while SQL Server sends the error and, outside TRY, goes on with the
                        // batch; substitution arguments and the state are not applied to the
                        // message.
                        if (sev > 10) throw new SqlError(50000, sev, msg);
                        ctx.W.Msg(false, 50000, 1, sev, msg);
                        return;
                    }
                case "THROW":
                    {
                        var args = Translator.SplitTop(t, 1, t.Count);
                        // THROW without arguments, which SQL Server uses inside CATCH to rethrow
                        // the caught error, raises error 50000 with the text THROW here; the state
                        // argument is ignored.
                        if (args.Count < 2) throw new SqlError(50000, 16, "THROW");
                        throw new SqlError(Convert.ToInt32(Scalar(ctx, tr, tr.Tr(args[0], 0, args[0].Count))), 16,
                            Convert.ToString(Scalar(ctx, tr, tr.Tr(args[1], 0, args[1].Count)), CultureInfo.InvariantCulture));
                    }
                case "RETURN": ctx.Returned = true; return;
                case "BEGIN": BeginTran(ctx.W, 2); return;
                case "COMMIT": EndTran(ctx.W, true); return;
                case "ROLLBACK": EndTran(ctx.W, false); return;
                case "GO": return;
                case "EXEC":
                case "EXECUTE":
                    if (t.Count > 1 && t[1].Op("("))
                    {
                        int j = Translator.Match(t, 1);
                        string sql = Convert.ToString(Scalar(ctx, tr, tr.Tr(t, 2, j)), CultureInfo.InvariantCulture);
                        var inner = new Ctx { S = ctx.S, W = ctx.W, DoneTok = ctx.DoneTok, Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase) };
                        Exec(inner, Parser.Parse(sql));
                        return;
                    }
                    // Every other EXEC, including system procedures such as sp_executesql or
                    // sp_rename, fails with 2812 here, while SQL Server runs them.
                    throw new SqlError(2812, 16, "Could not find stored procedure '" + (t.Count > 1 ? t[1].V : "") + "'.");
                case "BACKUP": Backup(ctx, tr, t); return;
                case "CREATE":
                    if (s1 == "DATABASE")
                    {
                        string name = t[2].V;
                        try { Plain("CREATE DATABASE " + Q(PgName(name)) + " TEMPLATE tds_template"); }
                        catch (PostgresException e) when (e.SqlState == "42P04")
                        { throw new SqlError(1801, 16, "Database '" + name + "' already exists. Choose a different database name."); }
                        Done(ctx, 0, 0, false);
                        return;
                    }
                    if (s1 == "TABLE") { CreateTable(ctx, tr, t); return; }
                    tr.Ddl = true; RunDdl(ctx, tr, tr.Tr(t, 0, t.Count));
                    return;
                case "DROP":
                    if (s1 == "DATABASE")
                    {
                        int n = 2; bool ifExists = false;
                        if (t[2].Is("IF")) { ifExists = true; n = 4; }
                        string name = t[n].V;
                        NpgsqlConnection.ClearAllPools();
                        // WITH (FORCE) ends the other sessions on the database, while SQL Server
                        // refuses to drop a database in use, with error 3702.
                        try { Plain("DROP DATABASE " + (ifExists ? "IF EXISTS " : "") + Q(PgName(name)) + " WITH (FORCE)"); }
                        catch (PostgresException e) when (e.SqlState == "3D000")
                        { throw new SqlError(3701, 11, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission."); }
                        Done(ctx, 0, 0, false);
                        return;
                    }
                    tr.Ddl = true; RunDdl(ctx, tr, tr.Tr(t, 0, t.Count));
                    return;
                case "ALTER":
                    // ALTER DATABASE is accepted and does nothing here.
                    if (s1 == "DATABASE") return;
                    if (s1 == "TABLE") { AlterTable(ctx, tr, t); return; }
                    tr.Ddl = true; RunDdl(ctx, tr, tr.Tr(t, 0, t.Count));
                    return;
                case "TRUNCATE":
                    RunDml(ctx, tr, tr.Tr(t, 0, t.Count) + " RESTART IDENTITY", 0, false);
                    return;
                case "SELECT":
                    if (IsAssignSelect(t)) { AssignSelect(ctx, tr, t); return; }
                    RunDml(ctx, tr, tr.Tr(t, 0, t.Count), 0xC1, true);
                    return;
                case "INSERT":
                    {
                        string sql = t.Count > 1 && !t[1].Is("INTO") ? "INSERT INTO " + tr.Tr(t, 1, t.Count) : tr.Tr(t, 0, t.Count);
                        RunDml(ctx, tr, sql, 0xC3, true);
                        return;
                    }
                case "DELETE":
                    {
                        string sql = t.Count > 1 && !t[1].Is("FROM") ? "DELETE FROM " + tr.Tr(t, 1, t.Count) : tr.Tr(t, 0, t.Count);
                        RunDml(ctx, tr, sql, 0xC4, true);
                        return;
                    }
                case "UPDATE":
                    RunDml(ctx, tr, tr.Tr(t, 0, t.Count), 0xC5, true);
                    return;
                default:
                    RunDml(ctx, tr, tr.Tr(t, 0, t.Count), 0, true);
                    return;
            }
        }

        static string Q(string ident) { return "\"" + ident.Replace("\"", "\"\"") + "\""; }

        Var Lookup(Ctx ctx, string name)
        {
            Var v;
            if (!ctx.Vars.TryGetValue(name.ToLowerInvariant(), out v)) throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");
            return v;
        }

        static object Coerce(string type, object v)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (type)
                {
                    case "int": return Convert.ToInt32(v);
                    case "bigint": return Convert.ToInt64(v);
                    case "smallint": return Convert.ToInt16(v);
                    case "tinyint": return Convert.ToByte(v);
                    // A text value other than 0 or false becomes true here, so 'abc' gives 1,
                    // while SQL Server accepts only 'true', 'false' or a number and raises error
                    // 245 for other text.
                    case "bit": return v is string ? (object)((string)v != "0" && !((string)v).Equals("false", StringComparison.OrdinalIgnoreCase)) : Convert.ToBoolean(v);
                    case "float": return Convert.ToDouble(v);
                    case "real": return Convert.ToSingle(v);
                    case "decimal": case "numeric": case "money": return Convert.ToDecimal(v);
                    case "datetime": case "datetime2": case "date": case "smalldatetime": return Convert.ToDateTime(v);
                    case "uniqueidentifier": return v is Guid ? v : new Guid(Convert.ToString(v));
                    case "nvarchar": case "varchar": case "nchar": case "char": case "sysname": case "ntext": case "text":
                        return Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new SqlError(245, 16, "Conversion failed when converting the value '" + v + "' to data type " + type + ".");
            }
            return v;
        }

        // ---- running translated SQL on PostgreSQL ----

        int Pg(Ctx ctx, Translator tr, string sql, List<Result> results)
        {
            if (Log.Trace) Log.W("  PG: " + sql);
            for (int attempt = 0; ; attempt++)
            {
                var cmd = new NpgsqlCommand(sql, pg);
                foreach (var name in tr.Vars) cmd.Parameters.Add(Param(Lookup(ctx, name), name, attempt > 0));
                bool sp = inTx;
                try
                {
                    if (sp) Plain("SAVEPOINT tds_statement");
                    running = cmd; runningSession = ctx.S;
                    int affected;
                    using (var r = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (r.FieldCount == 0) continue;
                            var res = new Result { Names = new string[r.FieldCount], Types = new Type[r.FieldCount], PgTypes = new string[r.FieldCount] };
                            for (int i = 0; i < r.FieldCount; i++)
                            {
                                res.Names[i] = r.GetName(i); res.PgTypes[i] = r.GetDataTypeName(i);
                                try { res.Types[i] = r.GetFieldType(i); } catch { res.Types[i] = typeof(string); }
                            }
                            while (r.Read())
                            {
                                var row = new object[r.FieldCount];
                                for (int i = 0; i < row.Length; i++)
                                {
                                    if (r.IsDBNull(i)) continue;
                                    try { row[i] = r.GetValue(i); }
                                    catch (Exception e) when (!(e is NpgsqlException)) { row[i] = r.GetFieldValue<string>(i); }
                                }
                                res.Rows.Add(row);
                            }
                            results.Add(res);
                        } while (r.NextResult());
                        affected = r.RecordsAffected;
                    }
                    running = null;
                    if (sp) Plain("RELEASE SAVEPOINT tds_statement");
                    return affected;
                }
                catch (PostgresException e)
                {
                    running = null;
                    // After a deadlock (40P01, mapped to 1205) inside a transaction, only this
                    // statement's savepoint is rolled back and the transaction stays open, while
                    // SQL Server rolls back the whole transaction of the deadlock victim.
                    if (sp && pg.FullState == System.Data.ConnectionState.Open) { try { Plain("ROLLBACK TO SAVEPOINT tds_statement"); } catch { } }
                    if ((e.SqlState == "42P18" || e.SqlState == "42P08") && attempt == 0) { results.Clear(); continue; }
                    if (e.SqlState.StartsWith("57P") && !sp && attempt == 0) { results.Clear(); SwitchDb(db); continue; }
                    throw Map(e);
                }
                catch (NpgsqlException) when (!sp && attempt == 0 && pg.FullState != System.Data.ConnectionState.Open)
                {
                    results.Clear(); SwitchDb(db);
                }
                finally { running = null; cmd.Dispose(); }
            }
        }

        static NpgsqlParameter Param(Var v, string name, bool typedText)
        {
            var p = new NpgsqlParameter { ParameterName = name.TrimStart('@') };
            object val = v.Value;
            switch (v.Type)
            {
                case "int": p.NpgsqlDbType = NpgsqlDbType.Integer; val = Convert.ToInt32(val); break;
                case "bigint": p.NpgsqlDbType = NpgsqlDbType.Bigint; val = Convert.ToInt64(val); break;
                case "smallint": case "tinyint": p.NpgsqlDbType = NpgsqlDbType.Smallint; val = Convert.ToInt16(val); break;
                case "bit": p.NpgsqlDbType = NpgsqlDbType.Boolean; val = Convert.ToBoolean(val); break;
                case "float": p.NpgsqlDbType = NpgsqlDbType.Double; val = Convert.ToDouble(val); break;
                case "real": p.NpgsqlDbType = NpgsqlDbType.Real; val = Convert.ToSingle(val); break;
                case "decimal": case "numeric": case "money": p.NpgsqlDbType = NpgsqlDbType.Numeric; val = Convert.ToDecimal(val); break;
                case "uniqueidentifier": p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case "datetime": case "datetime2": case "smalldatetime": p.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case "date": p.NpgsqlDbType = NpgsqlDbType.Date; break;
                case "time": p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case "datetimeoffset": p.NpgsqlDbType = NpgsqlDbType.TimestampTz; break;
                case "varbinary": case "binary": case "image": p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default:
                    p.NpgsqlDbType = typedText ? NpgsqlDbType.Citext : NpgsqlDbType.Unknown;
                    val = Convert.ToString(val, CultureInfo.InvariantCulture); break;
            }
            p.Value = val;
            return p;
        }

        static SqlError Map(PostgresException e)
        {
            int n;
            switch (e.SqlState)
            {
                case "23505": n = 2627; break;
                case "23503": n = 547; break;
                case "23502": n = 515; break;
                case "23514": n = 547; break;
                case "42P01": n = 208; break;
                case "42703": n = 207; break;
                case "42883": n = 195; break;
                case "42P07": case "42710": n = 2714; break;
                case "42601": n = 102; break;
                case "42701": n = 2705; break;
                case "22001": n = 8152; break;
                case "22003": n = 8115; break;
                case "22P02": case "22007": case "22008": n = 245; break;
                case "22012": n = 8134; break;
                case "57014": n = 3617; break;
                case "40P01": n = 1205; break;
                case "3D000": n = 911; break;
                case "42P04": n = 1801; break;
                default: n = 50000; break;
            }
            // Every mapped error gets class 16 and PostgreSQL's message text here, while SQL
            // Server reports some of these numbers at other classes, such as 2627 at 14 and 1205
            // at 13, with its own wording.
            return new SqlError(n, 16, e.MessageText);
        }

        object Scalar(Ctx ctx, Translator tr, string expr)
        {
            var res = new List<Result>();
            Pg(ctx, tr, "SELECT " + expr, res);
            return res.Count > 0 && res[0].Rows.Count > 0 ? res[0].Rows[0][0] : null;
        }

        void RunDml(Ctx ctx, Translator tr, string sql, int curCmd, bool withCount)
        {
            var res = new List<Result>();
            int affected = Pg(ctx, tr, sql, res);
            Learn(tr, false);
            foreach (var r in res) { Write(ctx, tr, r); rowCount = r.Rows.Count; }
            if (res.Count == 0 || curCmd != 0xC1)
            {
                rowCount = Math.Max(affected, 0);
                Done(ctx, rowCount, curCmd, withCount && affected >= 0);
            }
        }

        void RunDdl(Ctx ctx, Translator tr, string sql)
        {
            Pg(ctx, tr, sql, new List<Result>());
            Learn(tr, true);
            rowCount = 0;
            Done(ctx, 0, 0, false);
        }

        static void Learn(Translator tr, bool ddl)
        {
            foreach (var kv in tr.Names)
            {
                if (ddl) GlobalNames[kv.Key] = kv.Value;
                else GlobalNames.TryAdd(kv.Key, kv.Value);
            }
        }

        // Writes one result set with TDS types chosen by the PostgreSQL column types.
        void Write(Ctx ctx, Translator tr, Result r)
        {
            var cols = new List<Col>();
            for (int i = 0; i < r.Names.Length; i++)
            {
                string name = r.Names[i], orig;
                if (tr.Names.TryGetValue(name, out orig) || GlobalNames.TryGetValue(name, out orig)) name = orig;
                if (name == "?column?") name = "";
                var ty = r.Types[i]; string pt = r.PgTypes[i] ?? ""; K k;
                if (ty == typeof(short)) k = K.SmallInt;
                else if (ty == typeof(int)) k = K.Int;
                else if (ty == typeof(long) || ty == typeof(uint)) k = K.BigInt;
                else if (ty == typeof(byte)) k = K.TinyInt;
                else if (ty == typeof(bool)) k = K.Bit;
                else if (ty == typeof(float)) k = K.Real;
                else if (ty == typeof(double)) k = K.Float;
                else if (ty == typeof(decimal)) k = K.Decimal;
                else if (ty == typeof(Guid)) k = K.Guid;
                else if (ty == typeof(DateTime) || ty == typeof(DateTimeOffset)) k = pt == "date" ? K.Date : K.DateTime2;
                else if (ty == typeof(TimeSpan) && pt.StartsWith("time")) k = K.Time;
                else if (ty == typeof(byte[])) k = K.VarBinary;
                else k = K.NVarChar;
                var c = new Col(name, k);
                foreach (var row in r.Rows)
                {
                    var v = row[i];
                    if (v == null) continue;
                    if (k == K.Decimal) c.Scale = Math.Max(c.Scale, (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF);
                    else if (k == K.NVarChar && !(v is string)) row[i] = v = Convert.ToString(v, CultureInfo.InvariantCulture);
                    if (k == K.NVarChar && ((string)v).Length > 4000) c.Plp = true;
                    if (k == K.VarBinary && ((byte[])v).Length > 8000) c.Plp = true;
                }
                cols.Add(c);
            }
            Col.Meta(ctx.W, cols);
            foreach (var row in r.Rows)
            {
                ctx.W.B(0xD1);
                for (int i = 0; i < cols.Count; i++) cols[i].Value(ctx.W, row[i]);
            }
            Done(ctx, r.Rows.Count, 0xC1);
        }

        // ---- statements handled here ----

        static bool IsAssignSelect(List<Tok> t)
        {
            int i = 1;
            if (i < t.Count && t[i].Is("TOP")) i += t[i + 1].Op("(") ? Translator.Match(t, i + 1) - i + 1 : 2;
            return i + 1 < t.Count && t[i].K == T.Var && t[i + 1].Op("=");
        }

        void AssignSelect(Ctx ctx, Translator tr, List<Tok> t)
        {
            int i = 1;
            if (t[i].Is("TOP")) i += t[i + 1].Op("(") ? Translator.Match(t, i + 1) - i + 1 : 2;
            int end = t.Count, d = 0;
            for (int x = i; x < t.Count; x++)
            {
                if (t[x].Op("(")) d++; else if (t[x].Op(")")) d--;
                else if (d == 0 && t[x].Is("FROM")) { end = x; break; }
            }
            var targets = new List<Var>(); var nt = t.GetRange(0, i);
            foreach (var item in Translator.SplitTop(t, i, end))
            {
                if (targets.Count > 0) nt.Add(new Tok(T.Op, ","));
                targets.Add(Lookup(ctx, item[0].V));
                nt.AddRange(item.Skip(2));
            }
            nt.AddRange(t.Skip(end));
            var res = new List<Result>();
            Pg(ctx, tr, tr.Tr(nt, 0, nt.Count), res);
            if (res.Count > 0 && res[0].Rows.Count > 0)
            {
                var last = res[0].Rows[res[0].Rows.Count - 1];
                for (int k = 0; k < targets.Count; k++) targets[k].Value = Coerce(targets[k].Type, last[k]);
            }
            rowCount = res.Count > 0 ? res[0].Rows.Count : 0;
        }

        static int NameEnd(List<Tok> t, int i)
        {
            while (i < t.Count && t[i].IsName && i + 1 < t.Count && t[i + 1].Op(".")) i += 2;
            return i + 1;
        }

        void CreateTable(Ctx ctx, Translator tr, List<Tok> t)
        {
            int o = t.FindIndex(x => x.Op("("));
            int j = Translator.Match(t, o);
            var parts = new List<string>();
            foreach (var item in Translator.SplitTop(t, o + 1, j))
            {
                if (item.Count == 0) continue;
                tr.Ddl = true;
                parts.Add(Translator.IsConstraintItem(item) ? tr.Tr(item, 0, item.Count) : tr.ColumnDef(item));
            }
            RunDdl(ctx, tr, "CREATE TABLE " + tr.Tr(t, 2, o) + " (" + string.Join(", ", parts) + ")");
        }

        void AlterTable(Ctx ctx, Translator tr, List<Tok> t)
        {
            int a = NameEnd(t, 2);
            string table = tr.Tr(t, 2, a);
            if (a < t.Count && t[a].Is("WITH")) a += 2;
            if (a >= t.Count) throw new FormatException("Incorrect syntax near 'ALTER TABLE'.");
            tr.Ddl = true;
            string act = t[a].U; var parts = new List<string>();
            // CHECK CONSTRAINT and NOCHECK CONSTRAINT do nothing here, so constraints stay
            // enforced; SQL Server turns their checking on or off.
            if (act == "CHECK" || act == "NOCHECK") { Done(ctx, 0, 0, false); return; }
            if (act == "ADD")
            {
                foreach (var item in Translator.SplitTop(t, a + 1, t.Count))
                {
                    int df = item.FindIndex(x => x.Is("DEFAULT")), fo = item.FindIndex(x => x.Is("FOR"));
                    if (item[0].Is("CONSTRAINT") && df == 2 && fo > df)
                        parts.Add("ALTER COLUMN " + tr.Ident(item[fo + 1].V) + " SET DEFAULT " + tr.Tr(item, df + 1, fo));
                    else if (Translator.IsConstraintItem(item)) parts.Add("ADD " + tr.Tr(item, 0, item.Count));
                    else parts.Add("ADD COLUMN " + tr.ColumnDef(item));
                }
            }
            else if (act == "ALTER" && a + 2 < t.Count && t[a + 1].Is("COLUMN"))
            {
                var item = t.GetRange(a + 2, t.Count - a - 2);
                string col = tr.Ident(item[0].V);
                int te = item.Count > 2 && item[2].Op("(") ? Translator.Match(item, 2) + 1 : 2;
                string ty = tr.MapType(item.GetRange(1, te - 1));
                parts.Add("ALTER COLUMN " + col + " TYPE " + ty + " USING " + col + "::" + ty);
                bool notNull = item.Skip(te).Any(x => x.Is("NOT"));
                if (item.Skip(te).Any(x => x.Is("NULL"))) parts.Add("ALTER COLUMN " + col + (notNull ? " SET NOT NULL" : " DROP NOT NULL"));
            }
            else parts.Add(tr.Tr(t, a, t.Count));
            RunDdl(ctx, tr, "ALTER TABLE " + table + " " + string.Join(", ", parts));
        }

        // SET IDENTITY_INSERT t ON|OFF: identity columns take explicit values here anyway; keep the sequence past them.
        void SyncIdentity(Ctx ctx, Translator tr, List<Tok> name)
        {
            string table = tr.Tr(name, 0, name.Count);
            var res = new List<Result>();
            Pg(ctx, tr, "SELECT a.attname::text FROM pg_attribute a WHERE a.attrelid = " + Translator.Quote(table) + "::regclass AND a.attidentity <> '' AND a.attnum > 0", res);
            if (res.Count == 0 || res[0].Rows.Count == 0) return;
            string col = Q((string)res[0].Rows[0][0]);
            Pg(ctx, tr, "SELECT setval(pg_get_serial_sequence(" + Translator.Quote(table) + ", " + Translator.Quote((string)res[0].Rows[0][0]) + "), " +
                "coalesce((SELECT max(" + col + ") FROM " + table + "), 0) + 1, false)", new List<Result>());
        }

        // BACKUP DATABASE [name] TO DISK = path: written with pg_dump to that file.
        void Backup(Ctx ctx, Translator tr, List<Tok> t)
        {
            if (t.Count < 6 || !t[1].Is("DATABASE")) throw new SqlError(50000, 16, "Only BACKUP DATABASE ... TO DISK is supported.");
            string name = t[2].V;
            int disk = t.FindIndex(x => x.Is("DISK"));
            // Any WITH options are ignored, and pg_dump writes a PostgreSQL custom-format archive
            // over the file, while SQL Server by default (NOINIT) appends a backup set to an
            // existing file.
            int end = t.FindIndex(disk, x => x.Is("WITH")); if (end < 0) end = t.Count;
            string path = Convert.ToString(Scalar(ctx, tr, tr.Tr(t, disk + 2, end)), CultureInfo.InvariantCulture);
            var s = Program.Settings;
            var psi = new ProcessStartInfo(s.PgDump, "-h " + s.PgHost + " -p " + s.PgPort + " -U " + s.PgUser + " -Fc -f \"" + path.Replace("\"", "\\\"") + "\" \"" + PgName(name) + "\"")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["PGPASSWORD"] = s.PgPassword;
            string err; int code;
            using (var p = Process.Start(psi)) { p.StandardOutput.ReadToEnd(); err = p.StandardError.ReadToEnd(); p.WaitForExit(); code = p.ExitCode; }
            if (code != 0)
            {
                ctx.W.Msg(true, 3201, 1, 16, "Cannot open backup device '" + path + "'. " + err.Trim());
                throw new SqlError(3013, 16, "BACKUP DATABASE is terminating abnormally.");
            }
            ctx.W.Msg(false, 3014, 1, 0, "BACKUP DATABASE successfully processed (" + new FileInfo(path).Length + " bytes).");
            Done(ctx, 0, 0, false);
        }
    }
}
