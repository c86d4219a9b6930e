// SQL Server stand-in: the TDS 7.4 side (packets, SMP/MARS sessions, tokens) as Mono's System.Data.SqlClient speaks it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Log
    {
        public static bool Trace;
        static readonly object l = new object();
        public static void W(string s) { lock (l) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + Thread.CurrentThread.ManagedThreadId + "] " + s); }
    }

    // A byte channel carrying TDS packets: plain TCP or one SMP session.
    abstract class Chan
    {
        public abstract int Read(byte[] b, int off, int n);   // 0 = closed
        public abstract void WritePacket(byte[] b, int off, int n);
        public void ReadFull(byte[] b, int off, int n)
        {
            while (n > 0) { int r = Read(b, off, n); if (r <= 0) throw new EndOfStreamException(); off += r; n -= r; }
        }
    }

    class TcpChan : Chan
    {
        readonly Stream s;
        public TcpChan(Stream s) { this.s = s; }
        public override int Read(byte[] b, int off, int n) { return s.Read(b, off, n); }
        public override void WritePacket(byte[] b, int off, int n) { lock (s) { s.Write(b, 0 + off, n); s.Flush(); } }
    }

    // SMP (session multiplexing, used for MARS): 16-byte header, SYN/ACK/FIN/DATA, a receive window per session.
    class Smp
    {
        readonly Stream s; readonly object wlock = new object();
        readonly Dictionary<ushort, SmpSession> sessions = new Dictionary<ushort, SmpSession>();
        readonly Action<SmpSession> onNew;
        public Smp(Stream s, Action<SmpSession> onNew) { this.s = s; this.onNew = onNew; }

        public void Send(byte flags, ushort sid, uint seq, uint wnd, byte[] data, int off, int n)
        {
            var h = new byte[16 + n];
            h[0] = 0x53; h[1] = flags; BitConverter.GetBytes(sid).CopyTo(h, 2);
            BitConverter.GetBytes((uint)(16 + n)).CopyTo(h, 4);
            BitConverter.GetBytes(seq).CopyTo(h, 8); BitConverter.GetBytes(wnd).CopyTo(h, 12);
            if (n > 0) Buffer.BlockCopy(data, off, h, 16, n);
            lock (wlock) { s.Write(h, 0, h.Length); s.Flush(); }
        }

        public void ReaderLoop()
        {
            var h = new byte[16];
            try
            {
                while (ReadFull(h, 16))
                {
                    if (h[0] != 0x53) throw new IOException("not SMP: " + h[0].ToString("X2"));
                    byte flags = h[1]; ushort sid = BitConverter.ToUInt16(h, 2);
                    uint len = BitConverter.ToUInt32(h, 4), wnd = BitConverter.ToUInt32(h, 12);
                    var data = new byte[len - 16];
                    if (data.Length > 0 && !ReadFull(data, data.Length)) break;
                    SmpSession ss;
                    lock (sessions) sessions.TryGetValue(sid, out ss);
                    if (flags == 0x01)
                    {
                        ss = new SmpSession(this, sid, wnd);
                        lock (sessions) sessions[sid] = ss;
                        onNew(ss);
                    }
                    else if (ss == null) Log.W("SMP packet for unknown session " + sid);
                    else if (flags == 0x02) ss.PeerWindow(wnd);
                    else if (flags == 0x04)
                    {
                        ss.Close(); Send(0x04, sid, ss.SeqSend, ss.HighRecv, null, 0, 0);
                        lock (sessions) sessions.Remove(sid);
                    }
                    else if (flags == 0x08) { ss.PeerWindow(wnd); ss.Enqueue(data); }
                }
            }
            catch (Exception e) { if (Log.Trace) Log.W("SMP reader ended: " + e.Message); }
            lock (sessions) foreach (var x in sessions.Values) x.Close();
        }

        bool ReadFull(byte[] b, int n)
        {
            int off = 0;
            while (off < n) { int r = s.Read(b, off, n - off); if (r <= 0) return false; off += r; }
            return true;
        }
    }

    class SmpSession : Chan
    {
        readonly Smp smp; public readonly ushort Sid;
        readonly Queue<byte[]> q = new Queue<byte[]>(); byte[] cur; int curOff; bool closed;
        public uint SeqSend, HighSend, HighRecv = 4;
        public SmpSession(Smp smp, ushort sid, uint peerWnd) { this.smp = smp; Sid = sid; HighSend = peerWnd; }
        public void PeerWindow(uint w) { lock (this) { HighSend = w; Monitor.PulseAll(this); } }
        public void Enqueue(byte[] d) { lock (this) { q.Enqueue(d); Monitor.PulseAll(this); } }
        public void Close() { lock (this) { closed = true; Monitor.PulseAll(this); } }
        public override int Read(byte[] b, int off, int n)
        {
            bool ack = false; int r; uint seq, high;
            lock (this)
            {
                while (cur == null)
                {
                    if (q.Count > 0) { cur = q.Dequeue(); curOff = 0; }
                    else if (closed) return 0;
                    else Monitor.Wait(this);
                }
                r = Math.Min(n, cur.Length - curOff);
                Buffer.BlockCopy(cur, curOff, b, off, r); curOff += r;
                if (curOff == cur.Length) { cur = null; HighRecv++; ack = true; }
                seq = SeqSend; high = HighRecv;
            }
            if (ack) smp.Send(0x02, Sid, seq, high, null, 0, 0);
            return r;
        }
        public override void WritePacket(byte[] b, int off, int n)
        {
            uint seq, high;
            lock (this)
            {
                while (SeqSend + 1 > HighSend && !closed) Monitor.Wait(this);
                if (closed) throw new IOException("session closed");
                seq = ++SeqSend; high = HighRecv;
            }
            smp.Send(0x08, Sid, seq, high, b, off, n);
        }
    }

    // TDS token writer.
    class TW
    {
        public MemoryStream M = new MemoryStream();
        public void B(int v) { M.WriteByte((byte)v); }
        public void U16(int v) { B(v); B(v >> 8); }
        public void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
        public void U64(long v) { U32(v); U32(v >> 32); }
        public void Bytes(byte[] b) { M.Write(b, 0, b.Length); }
        public void BVar(string s) { if (s.Length > 255) s = s.Substring(0, 255); B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() { return M.ToArray(); }
        public long Length { get { return M.Length; } }
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // LCID 1033, case-insensitive

        public void EnvChange(int type, byte[] newv, byte[] oldv)
        {
            B(0xE3); U16(1 + newv.Length + oldv.Length); B(type); Bytes(newv); Bytes(oldv);
        }
        public static byte[] BV(string s) { var t = new TW(); t.BVar(s); return t.ToArray(); }
        public static byte[] BB(byte[] b) { var r = new byte[b.Length + 1]; r[0] = (byte)b.Length; b.CopyTo(r, 1); return r; }
        public void Msg(bool error, int number, int state, int cls, string text)
        {
            var t = new TW();
            t.U32(number); t.B(state); t.B(cls); t.USVar(text.Length > 4000 ? text.Substring(0, 4000) : text);
            t.BVar(Program.ServerName); t.BVar(""); t.U32(1);
            var body = t.ToArray(); B(error ? 0xAA : 0xAB); U16(body.Length); Bytes(body);
        }
        public void Done(int token, int status, long count, int curCmd = 0) { B(token); U16(status); U16(curCmd); U64(count); }
    }

    enum K { TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, Decimal, Guid, DateTime2, Date, Time, NVarChar, VarBinary }

    // One result column: its TDS type and how its values are written.
    class Col
    {
        public string Name; public K Kind; public int Scale; public bool Plp;
        public Col(string n, K k) { Name = n; Kind = k; }

        public static void Meta(TW w, IList<Col> cols)
        {
            w.B(0x81); w.U16(cols.Count);
            foreach (var c in cols)
            {
                // Every column goes out with user type 0 and the same fixed flags, which include
                // the nullable bit. SQL Server instead reports each column's own user type and
                // nullability.
                w.U32(0); w.U16(0x0001 | 0x0008);
                switch (c.Kind)
                {
                    case K.TinyInt: w.B(0x26); w.B(1); break;
                    case K.SmallInt: w.B(0x26); w.B(2); break;
                    case K.Int: w.B(0x26); w.B(4); break;
                    case K.BigInt: w.B(0x26); w.B(8); break;
                    case K.Bit: w.B(0x68); w.B(1); break;
                    case K.Real: w.B(0x6D); w.B(4); break;
                    case K.Float: w.B(0x6D); w.B(8); break;
                    case K.Decimal: w.B(0x6A); w.B(17); w.B(38); w.B(c.Scale); break;
                    case K.Guid: w.B(0x24); w.B(16); break;
                    // The fractional-seconds scale is fixed at 7 for datetime2 here, and likewise
                    // for time below. SQL Server sends the scale the column was declared with.
                    case K.DateTime2: w.B(0x2A); w.B(7); break;
                    case K.Date: w.B(0x28); break;
                    case K.Time: w.B(0x29); w.B(7); break;
                    // Every nvarchar column carries the same fixed collation. SQL Server sends
                    // each column's own collation.
                    case K.NVarChar: w.B(0xE7); w.U16(c.Plp ? 0xFFFF : 8000); w.Bytes(TW.Collation); break;
                    case K.VarBinary: w.B(0xA5); w.U16(c.Plp ? 0xFFFF : 8000); break;
                }
                w.BVar(c.Name);
            }
        }

        public void Value(TW w, object v)
        {
            if (v == null || v is DBNull)
            {
                if (Kind == K.NVarChar || Kind == K.VarBinary) { if (Plp) w.U64(-1); else w.U16(0xFFFF); }
                else w.B(0);
                return;
            }
            switch (Kind)
            {
                case K.TinyInt: w.B(1); w.B(Convert.ToByte(v)); break;
                case K.SmallInt: w.B(2); w.U16(Convert.ToInt16(v)); break;
                case K.Int: w.B(4); w.U32(Convert.ToInt32(v)); break;
                case K.BigInt: w.B(8); w.U64(Convert.ToInt64(v)); break;
                case K.Bit: w.B(1); w.B(Convert.ToBoolean(v) ? 1 : 0); break;
                case K.Real: w.B(4); w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); break;
                case K.Float: w.B(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case K.Decimal:
                    {
                        decimal d = Convert.ToDecimal(v);
                        var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF;
                        var m = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                        if (sc < Scale) m *= BigInteger.Pow(10, Scale - sc); else if (sc > Scale) m /= BigInteger.Pow(10, sc - Scale);
                        var mb = m.ToByteArray(); var o = new byte[16]; Buffer.BlockCopy(mb, 0, o, 0, Math.Min(16, mb.Length));
                        w.B(17); w.B(d < 0 ? 0 : 1); w.Bytes(o); break;
                    }
                case K.Guid: w.B(16); w.Bytes(((Guid)v).ToByteArray()); break;
                case K.DateTime2:
                    {
                        var d = v is DateTimeOffset ? ((DateTimeOffset)v).LocalDateTime : Convert.ToDateTime(v); w.B(8);
                        long t = d.TimeOfDay.Ticks; for (int k = 0; k < 5; k++) w.B((int)(t >> (8 * k)));
                        Days(w, d); break;
                    }
                case K.Date: w.B(3); Days(w, Convert.ToDateTime(v)); break;
                case K.Time:
                    {
                        long t = ((TimeSpan)v).Ticks; w.B(5); for (int k = 0; k < 5; k++) w.B((int)(t >> (8 * k))); break;
                    }
                case K.NVarChar: Blob(w, Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))); break;
                case K.VarBinary: Blob(w, (byte[])v); break;
            }
        }

        static void Days(TW w, DateTime d) { int days = (int)(d.Date.Ticks / TimeSpan.TicksPerDay); w.B(days); w.B(days >> 8); w.B(days >> 16); }

        void Blob(TW w, byte[] b)
        {
            if (!Plp) { w.U16(b.Length); w.Bytes(b); return; }
            w.U64(b.Length);
            if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); }
            w.U32(0);
        }
    }
}
