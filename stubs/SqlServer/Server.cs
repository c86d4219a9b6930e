// SQL Server stand-in: one client connection (PRELOGIN, LOGIN7, MARS sessions, requests, attention, reset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    // A T-SQL variable or parameter: its declared type (lower-case T-SQL name) and value.
    class Var
    {
        public string Type; public object Value;
        public Var(string type, object value) { Type = type; Value = value; }
    }

    partial class Conn
    {
        readonly TcpClient tcp;
        public int PacketSize = 4096;
        public Conn(TcpClient c) { tcp = c; }

        public void Run()
        {
            var ns = tcp.GetStream();
            try
            {
                var raw = new Session(this, new TcpChan(ns));
                byte type; bool reset;
                var pre = raw.ReadMessage(out type, out reset);
                if (type != 0x12) throw new IOException("expected PRELOGIN, got " + type);
                bool mars = false; int i = 0;
                while (pre[i] != 0xFF)
                {
                    int tok = pre[i], off = (pre[i + 1] << 8) | pre[i + 2], len = (pre[i + 3] << 8) | pre[i + 4];
                    if (tok == 0x04 && len > 0) mars = pre[off] == 1;
                    i += 5;
                }
                var opts = new byte[][] {
                    new byte[] { 16, 0, 0x10, 0x00, 0, 0 },   // VERSION 16.0.4096
                    new byte[] { 2 },                            // ENCRYPT_NOT_SUP: no TLS at all
                    new byte[] { 0 },                            // INSTOPT
                    new byte[0],                                 // THREADID
                    new byte[] { (byte)(mars ? 1 : 0) } };       // MARS
                var w = new TW(); int dataOff = opts.Length * 5 + 1; var data = new TW();
                for (int k = 0; k < opts.Length; k++)
                {
                    w.B(k); w.B((dataOff + (int)data.Length) >> 8); w.B(dataOff + (int)data.Length);
                    w.B(opts[k].Length >> 8); w.B(opts[k].Length); data.Bytes(opts[k]);
                }
                w.B(0xFF); w.Bytes(data.ToArray());
                raw.WriteMessage(0x04, w.ToArray());
                // LOGIN7 and its answer travel plain; SMP starts after a successful login.
                var lm = raw.ReadMessage(out type, out reset);
                if (type != 0x10) throw new IOException("expected LOGIN7, got " + type);
                if (!raw.Login(lm)) return;
                if (mars)
                {
                    var smp = new Smp(ns, ss => { var t = new Thread(() => new Session(this, ss).Loop()); t.IsBackground = true; t.Start(); });
                    smp.ReaderLoop();
                }
                else raw.Loop();
            }
            catch (Exception e) { if (!(e is EndOfStreamException)) Log.W("connection ended: " + e.GetType().Name + ": " + e.Message); }
            finally { Close(); tcp.Close(); }
        }
    }

    // One TDS conversation: the whole connection, or one SMP session of it.
    class Session
    {
        readonly Conn c; readonly Chan ch; byte pktId = 1;
        readonly object sync = new object(); bool busy; volatile bool attention;
        public Session(Conn c, Chan ch) { this.c = c; this.ch = ch; }

        public byte[] ReadMessage(out byte type, out bool reset)
        {
            var ms = new MemoryStream(); var h = new byte[8]; type = 0; reset = false;
            while (true)
            {
                ch.ReadFull(h, 0, 8);
                type = h[0]; int len = (h[2] << 8) | h[3];
                if ((h[1] & 0x18) != 0) reset = true;   // RESETCONNECTION / RESETCONNECTIONSKIPTRAN
                var body = new byte[len - 8]; ch.ReadFull(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        public void WriteMessage(byte type, byte[] payload)
        {
            int max = c.PacketSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, payload.Length - off);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(off + n >= payload.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[4] = 0; p[5] = 0x33; p[6] = pktId++; p[7] = 0;
                Buffer.BlockCopy(payload, off, p, 8, n);
                ch.WritePacket(p, 0, p.Length);
                off += n;
            } while (off < payload.Length);
        }

        public void Loop()
        {
            try
            {
                while (true)
                {
                    byte type; bool reset; var msg = ReadMessage(out type, out reset);
                    if (type == 0x06) { Attention(); continue; }
                    lock (sync) { while (busy) Monitor.Wait(sync); busy = true; attention = false; }
                    ThreadPool.QueueUserWorkItem(_ => Work(type, msg, reset));
                }
            }
            catch (EndOfStreamException) { }
            catch (Exception e) { Log.W("session error: " + e.Message); }
        }

        void Work(byte type, byte[] msg, bool reset)
        {
            byte[] answer;
            try
            {
                if (reset) c.Reset();
                switch (type)
                {
                    case 0x01: answer = c.Batch(this, Batch(msg)); break;
                    case 0x03: answer = Rpc(msg); break;
                    case 0x0E: answer = TxMgr(msg); break;
                    default: throw new InvalidDataException("unsupported request type " + type);
                }
            }
            catch (Exception e)
            {
                Log.W("request failed: " + e);
                // Any failure is sent as error 50000, state 1, severity 16 carrying the exception
                // text, whereas SQL Server reports the number and state of the specific error that
                // occurred.
                var w = new TW(); w.Msg(true, 50000, 1, 16, e.Message); w.Done(0xFD, 0x02, 0); answer = w.ToArray();
            }
            lock (sync)
            {
                try { if (!attention) WriteMessage(0x04, answer); }
                catch (Exception e) { Log.W("send failed: " + e.Message); }
                busy = false; Monitor.PulseAll(sync);
            }
        }

        // Attention: stop the running statement, then answer with DONE(ATTN) after whatever was sent.
        void Attention()
        {
            attention = true;
            c.Cancel(this);
            lock (sync) { while (busy) Monitor.Wait(sync); }
            var w = new TW(); w.Done(0xFD, 0x20, 0);
            WriteMessage(0x04, w.ToArray());
            attention = false;
        }

        static string Str(byte[] m, int ibPos, bool pwd = false)
        {
            int ib = BitConverter.ToUInt16(m, ibPos), cch = BitConverter.ToUInt16(m, ibPos + 2);
            var b = new byte[cch * 2]; Buffer.BlockCopy(m, ib, b, 0, b.Length);
            if (pwd) for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4)); }
            return Encoding.Unicode.GetString(b);
        }

        public bool Login(byte[] m)
        {
            int pkt = BitConverter.ToInt32(m, 8);
            string user = Str(m, 40), pwd = Str(m, 44, true), db = Str(m, 68);
            if (db == "") db = "master";
            var w = new TW();
            string expected;
            if (!Program.Settings.Logins.TryGetValue(user, out expected) || expected != pwd)
            {
                w.Msg(true, 18456, 1, 14, "Login failed for user '" + user + "'.");
                w.Done(0xFD, 0x02, 0); WriteMessage(0x04, w.ToArray()); return false;
            }
            string error = c.Open(db);
            if (error != null)
            {
                w.Msg(true, 4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                w.Msg(true, 18456, 1, 14, "Login failed for user '" + user + "'.");
                w.Done(0xFD, 0x02, 0); WriteMessage(0x04, w.ToArray()); return false;
            }
            int newPkt = pkt >= 512 && pkt <= 32767 ? pkt : 4096;
            w.EnvChange(1, TW.BV(db), TW.BV("master"));
            w.Msg(false, 5701, 2, 0, "Changed database context to '" + db + "'.");
            w.EnvChange(7, TW.BB(TW.Collation), new byte[] { 0 });
            w.EnvChange(2, TW.BV("us_english"), new byte[] { 0 });
            w.EnvChange(4, TW.BV(newPkt.ToString()), TW.BV(c.PacketSize.ToString()));
            // LOGINACK always names TDS 7.4 and server version 16.0.4096, whereas SQL Server
            // answers a client that asked for an older TDS version with that older version.
            var la = new TW(); la.B(1); la.B(0x74); la.B(0); la.B(0); la.B(4);
            la.BVar("Microsoft SQL Server"); la.B(16); la.B(0); la.B(0x10); la.B(0x00);
            var lab = la.ToArray(); w.B(0xAD); w.U16(lab.Length); w.Bytes(lab);
            w.Done(0xFD, 0, 0);
            WriteMessage(0x04, w.ToArray());
            c.PacketSize = newPkt;
            return true;
        }

        static int SkipAllHeaders(byte[] m) { return BitConverter.ToInt32(m, 0); }

        static string Batch(byte[] m)
        {
            int p = SkipAllHeaders(m);
            return Encoding.Unicode.GetString(m, p, m.Length - p);
        }

        byte[] Rpc(byte[] m)
        {
            int p = SkipAllHeaders(m); string proc;
            int nl = BitConverter.ToUInt16(m, p); p += 2;
            if (nl == 0xFFFF) { proc = "#" + BitConverter.ToUInt16(m, p); p += 2; }
            else { proc = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2; }
            p += 2;
            var prms = new List<KeyValuePair<string, Var>>();
            while (p < m.Length && m[p] != 0xFF && m[p] != 0xFE && m[p] != 0x80)
            {
                int n = m[p++]; string name = Encoding.Unicode.GetString(m, p, n * 2); p += n * 2;
                p++;
                prms.Add(new KeyValuePair<string, Var>(name, ReadTyped(m, ref p)));
            }
            // Only sp_executesql, by name or by procedure id 10, is run; any other procedure name
            // gets error 2812, whereas SQL Server would execute a procedure that exists.
            if (proc != "#10" && proc.ToLowerInvariant() != "sp_executesql")
            {
                var w = new TW(); w.Msg(true, 2812, 62, 16, "Could not find stored procedure '" + proc + "'."); w.Done(0xFE, 0x02, 0);
                return w.ToArray();
            }
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            // Parameters from the third on become variables; the declaration string that
            // sp_executesql takes as its second parameter is never read here, so declared types,
            // lengths and OUTPUT markers have no effect as they would in SQL Server.
            for (int i = 2; i < prms.Count; i++) vars[prms[i].Key] = prms[i].Value;
            return c.Rpc(this, prms.Count > 0 ? (string)prms[0].Value.Value ?? "" : "", vars);
        }

        // Reads TYPE_INFO and value of an RPC parameter.
        static Var ReadTyped(byte[] m, ref int p)
        {
            byte t = m[p++];
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
                    {
                        int max = m[p++]; int len = m[p++]; int s = p; p += len;
                        string ty = t == 0x26 ? (max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 4 ? "int" : "bigint")
                            : t == 0x68 ? "bit" : t == 0x6D ? (max == 4 ? "real" : "float") : t == 0x24 ? "uniqueidentifier"
                            : t == 0x6F ? "datetime" : "money";
                        if (len == 0) return new Var(ty, null);
                        object v;
                        if (t == 0x26) v = len == 1 ? (object)m[s] : len == 2 ? (object)BitConverter.ToInt16(m, s) : len == 4 ? (object)BitConverter.ToInt32(m, s) : BitConverter.ToInt64(m, s);
                        else if (t == 0x68) v = m[s] != 0;
                        else if (t == 0x6D) v = len == 4 ? (object)BitConverter.ToSingle(m, s) : BitConverter.ToDouble(m, s);
                        else if (t == 0x24) { var g = new byte[16]; Buffer.BlockCopy(m, s, g, 0, 16); v = new Guid(g); }
                        else if (t == 0x6F)
                        {
                            if (len == 4) v = new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, s)).AddMinutes(BitConverter.ToUInt16(m, s + 2));
                            else v = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, s)).AddTicks((long)Math.Round(BitConverter.ToUInt32(m, s + 4) * (TimeSpan.TicksPerSecond / 300.0)));
                        }
                        else v = len == 4 ? BitConverter.ToInt32(m, s) / 10000m : (((long)BitConverter.ToInt32(m, s) << 32) | BitConverter.ToUInt32(m, s + 4)) / 10000m;
                        return new Var(ty, v);
                    }
                case 0x6A: case 0x6C:
                    {
                        p++; int scale = m[p + 1]; p += 2; int len = m[p++];
                        if (len == 0) return new Var("decimal", null);
                        bool pos = m[p] == 1; var bits = new int[4];
                        for (int i = 0; i < len - 1 && i < 12; i++) bits[i / 4] |= m[p + 1 + i] << (8 * (i % 4));
                        p += len; return new Var("decimal", new decimal(bits[0], bits[1], bits[2], !pos, (byte)scale));
                    }
                case 0x28:
                    {
                        int len = m[p++]; if (len == 0) return new Var("date", null);
                        int days = m[p] | m[p + 1] << 8 | m[p + 2] << 16; p += 3;
                        return new Var("date", new DateTime(days * TimeSpan.TicksPerDay));
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = m[p++]; int len = m[p++];
                        string ty = t == 0x29 ? "time" : t == 0x2A ? "datetime2" : "datetimeoffset";
                        if (len == 0) return new Var(ty, null);
                        int tl = t == 0x29 ? len : t == 0x2A ? len - 3 : len - 5; long ticks = 0;
                        for (int i = 0; i < tl; i++) ticks |= (long)m[p + i] << (8 * i);
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        if (t == 0x29) { p += len; return new Var(ty, new TimeSpan(ticks)); }
                        int days = m[p + tl] | m[p + tl + 1] << 8 | m[p + tl + 2] << 16;
                        var d = new DateTime(days * TimeSpan.TicksPerDay + ticks);
                        if (t == 0x2B) { short off = BitConverter.ToInt16(m, p + tl + 3); p += len; return new Var(ty, new DateTimeOffset(d.AddMinutes(off), TimeSpan.FromMinutes(off))); }
                        p += len; return new Var(ty, d);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = BitConverter.ToUInt16(m, p); p += 2; bool chr = t == 0xE7 || t == 0xEF || t == 0xA7 || t == 0xAF;
                        // The five collation bytes are skipped, and char data is always decoded as
                        // code page 1252 further down, while SQL Server decodes varchar data by
                        // the collation sent with the parameter.
                        if (chr) p += 5;
                        string ty = t == 0xE7 || t == 0xEF ? "nvarchar" : chr ? "varchar" : "varbinary";
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(m, p); p += 8; if (total == -1) return new Var(ty, null);
                            var ms = new MemoryStream();
                            while (true) { int cl = BitConverter.ToInt32(m, p); p += 4; if (cl == 0) break; ms.Write(m, p, cl); p += cl; }
                            data = ms.ToArray();
                        }
                        else
                        {
                            int len = BitConverter.ToUInt16(m, p); p += 2; if (len == 0xFFFF) return new Var(ty, null);
                            data = new byte[len]; Buffer.BlockCopy(m, p, data, 0, len); p += len;
                        }
                        if (t == 0xE7 || t == 0xEF) return new Var(ty, Encoding.Unicode.GetString(data));
                        if (chr) return new Var(ty, Encoding.GetEncoding(1252).GetString(data));
                        return new Var(ty, data);
                    }
                default: throw new InvalidDataException("unsupported parameter type 0x" + t.ToString("X2"));
            }
        }

        byte[] TxMgr(byte[] m)
        {
            int p = SkipAllHeaders(m); int rt = BitConverter.ToUInt16(m, p); p += 2;
            var w = new TW();
            try
            {
                // Only begin (5), commit (7) and rollback (8) act here; any other transaction
                // manager request, such as a save point, still gets a successful DONE with nothing
                // done, unlike SQL Server.
                if (rt == 5) c.BeginTran(w, p < m.Length ? m[p] : 0);
                else if (rt == 7 || rt == 8)
                {
                    c.EndTran(w, rt == 7);
                    if (p < m.Length) { int nl = m[p]; if (p + 1 + nl < m.Length && (m[p + 1 + nl] & 1) != 0) c.BeginTran(w, 0); }
                }
                w.Done(0xFD, 0, 0);
            }
            catch (Exception e)
            {
                w = new TW(); w.Msg(true, 3902, 1, 16, e.Message); w.Done(0xFD, 0x02, 0);
            }
            return w.ToArray();
        }
    }
}
