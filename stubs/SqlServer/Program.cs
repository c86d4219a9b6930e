// SQL Server stand-in (not SQL Server): a small console program that listens on 127.0.0.1, speaks TDS 7.4 as
// System.Data.SqlClient needs it, accepts the SQL logins of SqlServer.ini and hands every statement on to a local
// PostgreSQL through Npgsql, one PostgreSQL database per SQL Server database ("master" included).
// Usage: mono SqlServer.exe [port] [trace]. stubs/start.sh starts PostgreSQL and this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    class Settings
    {
        public int Port = 1433;
        public Dictionary<string, string> Logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string PgHost = "127.0.0.1", PgUser = "postgres", PgPassword = "", BackupDirectory = "/tmp/", PgDump;
        public int PgPort = 5432;

        public static Settings Load(string path)
        {
            var s = new Settings();
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq < 0) continue;
                string k = line.Substring(0, eq).Trim(), v = line.Substring(eq + 1).Trim();
                switch (k)
                {
                    case "Port": s.Port = int.Parse(v); break;
                    case "Logins":
                        foreach (var l in v.Split(',')) { int c = l.IndexOf(':'); if (c > 0) s.Logins[l.Substring(0, c).Trim()] = l.Substring(c + 1); }
                        break;
                    case "PgHost": s.PgHost = v; break;
                    case "PgPort": s.PgPort = int.Parse(v); break;
                    case "PgUser": s.PgUser = v; break;
                    case "PgPassword": s.PgPassword = v; break;
                    case "BackupDirectory": s.BackupDirectory = v; break;
                    case "PgDump": s.PgDump = v; break;
                }
            }
            if (string.IsNullOrEmpty(s.PgDump))
            {
                s.PgDump = "pg_dump";
                if (Directory.Exists("/usr/lib/postgresql"))
                    s.PgDump = Directory.GetDirectories("/usr/lib/postgresql").Select(d => Path.Combine(d, "bin", "pg_dump"))
                        .Where(File.Exists).OrderBy(p => p.Length).ThenBy(p => p).LastOrDefault() ?? "pg_dump";
            }
            return s;
        }
    }

    static class Program
    {
        public static Settings Settings;
        public static string ServerName = "localhost";

        static int Main(string[] args)
        {
            Settings = Settings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServer.ini"));
            if (args.Length > 0) Settings.Port = int.Parse(args[0]);
            Log.Trace = args.Contains("trace");
            try { Prepare(); }
            catch (Exception e) { Log.W("PostgreSQL is not ready: " + e.Message); return 1; }
            var l = new TcpListener(IPAddress.Loopback, Settings.Port);
            l.Start();
            Log.W("SQL Server stand-in listening on 127.0.0.1:" + Settings.Port + ", PostgreSQL at " + Settings.PgHost + ":" + Settings.PgPort);
            while (true)
            {
                var tc = l.AcceptTcpClient(); tc.NoDelay = true;
                var t = new Thread(new Conn(tc).Run); t.IsBackground = true; t.Start();
            }
        }

        // Makes sure tds_template (what every database starts from) and master exist, and brings the helper functions
        // and views of every database up to date.
        static void Prepare()
        {
            List<string> dbs = null;
            for (int i = 0; ; i++)
            {
                try { dbs = Databases(); break; }
                catch (Exception) when (i < 30) { Thread.Sleep(1000); }
            }
            if (!dbs.Contains("tds_template")) Admin("postgres", "CREATE DATABASE tds_template");
            Admin("tds_template", Setup());
            if (!dbs.Contains("master")) Admin("postgres", "CREATE DATABASE master TEMPLATE tds_template");
            foreach (var d in dbs.Where(d => d != "tds_template" && d != "postgres")) Admin(d, Setup());
        }

        static List<string> Databases()
        {
            var r = new List<string>();
            using (var c = new NpgsqlConnection(Conn.Cs("postgres", false)))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE NOT datistemplate", c))
                using (var rd = cmd.ExecuteReader()) while (rd.Read()) r.Add(rd.GetString(0));
            }
            return r;
        }

        static void Admin(string db, string sql)
        {
            using (var c = new NpgsqlConnection(Conn.Cs(db, false)))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        // What T-SQL names that PostgreSQL lacks: case-insensitive text (citext), T-SQL functions, bit/int comparison,
        // string +, the catalog views the program and EF ask for.
        static string Setup()
        {
            // SERVERPROPERTY here answers from fixed text, so ProductVersion, Edition, ServerName
            // and MachineName never reflect a running instance, and EngineEdition comes back as
            // the text '3' where SQL Server returns an int inside a sql_variant.
            string backup = Settings.BackupDirectory.Replace("'", "''");
            // SCOPE_IDENTITY here returns PostgreSQL lastval(), the last value any sequence gave
            // this session, so a nextval from a trigger or on another table counts too; SQL Server
            // returns only the last identity value inserted in the current scope, or NULL when
            // there is none.
            return @"
CREATE EXTENSION IF NOT EXISTS citext;
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE SCHEMA IF NOT EXISTS tds_info;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp(3)::timestamp $$;
CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp::timestamp $$;
CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'utc')::timestamp(3) $$;
CREATE OR REPLACE FUNCTION public.sysutcdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'utc')::timestamp $$;
CREATE OR REPLACE FUNCTION public.newid() RETURNS uuid LANGUAGE sql VOLATILE AS $$ SELECT gen_random_uuid() $$;
CREATE OR REPLACE FUNCTION public.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1, ' ')) $$;
CREATE OR REPLACE FUNCTION public.charindex(text, text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT strpos(lower($2), lower($1)) $$;
CREATE OR REPLACE FUNCTION public.charindex(text, text, int) RETURNS int LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0 ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION public.db_id(text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT oid::int FROM pg_database WHERE datname = lower($1) $$;
CREATE OR REPLACE FUNCTION public.db_id() RETURNS int LANGUAGE sql STABLE AS $$ SELECT oid::int FROM pg_database WHERE datname = current_database() $$;
CREATE OR REPLACE FUNCTION public.db_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT current_database()::text $$;
CREATE OR REPLACE FUNCTION public.tds_regclass(text) RETURNS regclass LANGUAGE sql STABLE AS
  $$ SELECT to_regclass(array_to_string(a[greatest(array_length(a, 1) - 1, 1):], '.'))
     FROM (SELECT string_to_array(lower(replace(replace(replace($1, '[', ''), ']', ''), '""', '')), '.') AS a) x $$;
CREATE OR REPLACE FUNCTION public.object_id(text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT coalesce(public.tds_regclass($1)::oid::int,
       (SELECT c.oid::int FROM pg_constraint c WHERE c.conname = lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', '')) LIMIT 1)) $$;
CREATE OR REPLACE FUNCTION public.object_id(text, text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT public.object_id($1) $$;
CREATE OR REPLACE FUNCTION public.col_length(text, text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT CASE WHEN a.attlen > 0 THEN a.attlen::int WHEN a.atttypmod > 4 THEN (a.atttypmod - 4) * 2 ELSE -1 END
     FROM pg_attribute a WHERE a.attrelid = public.tds_regclass($1) AND a.attname = lower($2) AND a.attnum > 0 AND NOT a.attisdropped $$;
CREATE OR REPLACE FUNCTION public.serverproperty(text) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT CASE lower($1) WHEN 'instancedefaultbackuppath' THEN '" + backup + @"' WHEN 'productversion' THEN '16.0.4096.0'
     WHEN 'productlevel' THEN 'RTM' WHEN 'edition' THEN 'Developer Edition (64-bit)' WHEN 'engineedition' THEN '3'
     WHEN 'servername' THEN 'localhost' WHEN 'machinename' THEN 'localhost' WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS'
     WHEN 'instancedefaultdatapath' THEN current_setting('data_directory') || '/' ELSE NULL END $$;
CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS
  $$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
CREATE OR REPLACE FUNCTION public.tds_bool_int_eq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.tds_int_bool_eq(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $2 = ($1 <> 0) $$;
CREATE OR REPLACE FUNCTION public.tds_bool_int_ne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.tds_int_bool_ne(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $2 <> ($1 <> 0) $$;
CREATE OR REPLACE FUNCTION public.tds_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '=' AND oprleft = 'boolean'::regtype AND oprright = 'integer'::regtype) THEN
    CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tds_bool_int_eq);
    CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tds_int_bool_eq);
    CREATE OPERATOR public.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tds_bool_int_ne);
    CREATE OPERATOR public.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tds_int_bool_ne);
    CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.tds_concat);
  END IF;
END $$;
CREATE OR REPLACE VIEW sys.databases AS
  SELECT datname::citext AS name, oid::int AS database_id, 'SQL_Latin1_General_CP1_CI_AS'::citext AS collation_name, 0 AS state
  FROM pg_database WHERE NOT datistemplate AND datname NOT IN ('postgres', 'tds_template');
CREATE OR REPLACE VIEW sys.schemas AS
  SELECT nspname::citext AS name, oid::int AS schema_id FROM pg_namespace;
CREATE OR REPLACE VIEW sys.objects AS
  SELECT c.relname::citext AS name, c.oid::int AS object_id, c.relnamespace::int AS schema_id,
         (CASE c.relkind WHEN 'r' THEN 'U' WHEN 'p' THEN 'U' WHEN 'v' THEN 'V' WHEN 'S' THEN 'SO' ELSE 'IT' END)::citext AS type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE c.relkind IN ('r', 'p', 'v', 'S') AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'pg_toast')
  UNION ALL
  SELECT k.conname::citext, k.oid::int, k.connamespace::int,
         (CASE k.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F' WHEN 'u' THEN 'UQ' ELSE 'C' END)::citext
  FROM pg_constraint k WHERE k.conrelid <> 0;
CREATE OR REPLACE VIEW sys.tables AS SELECT name, object_id, schema_id, type FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.views AS SELECT name, object_id, schema_id, type FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW sys.foreign_keys AS
  SELECT k.conname::citext AS name, k.oid::int AS object_id, k.conrelid::int AS parent_object_id, k.confrelid::int AS referenced_object_id
  FROM pg_constraint k WHERE k.contype = 'f';
CREATE OR REPLACE VIEW sys.columns AS
  SELECT a.attrelid::int AS object_id, a.attname::citext AS name, a.attnum::int AS column_id, NOT a.attnotnull AS is_nullable,
         (a.attidentity <> '') AS is_identity
  FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW sys.indexes AS
  SELECT c.relname::citext AS name, i.indrelid::int AS object_id, i.indexrelid::int AS index_id, i.indisunique AS is_unique,
         i.indisprimary AS is_primary_key
  FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid;
CREATE OR REPLACE VIEW sys.master_files AS
  SELECT oid::int AS database_id, 0 AS file_id, 0 AS type, datname::citext AS name,
         (current_setting('data_directory') || '/base/' || oid::text || '/' || datname)::citext AS physical_name
  FROM pg_database WHERE NOT datistemplate;
CREATE OR REPLACE VIEW tds_info.tables AS
  SELECT table_catalog::citext AS table_catalog, table_schema::citext AS table_schema, table_name::citext AS table_name,
         table_type::citext AS table_type FROM information_schema.tables;
CREATE OR REPLACE VIEW tds_info.columns AS
  SELECT table_catalog::citext AS table_catalog, table_schema::citext AS table_schema, table_name::citext AS table_name,
         column_name::citext AS column_name, ordinal_position::int AS ordinal_position, is_nullable::citext AS is_nullable,
         data_type::citext AS data_type, character_maximum_length::int AS character_maximum_length, column_default::citext AS column_default
  FROM information_schema.columns;
";
        }
    }
}
