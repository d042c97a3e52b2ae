// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: the TCP listener, one Connection per client socket (PRELOGIN without encryption,
// LOGIN7), TDS packet framing, and MARS (SMP session multiplexing) when the client asks for it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class Server
    {
        readonly int port;
        public Server(int port) { this.port = port; }

        public void Run()
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log.Info("listening on 127.0.0.1:" + port + ", PostgreSQL " + Config.PgDescription);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var c = new Connection(client);
                var t = new Thread(c.Run) { IsBackground = true, Name = "tds-conn" };
                t.Start();
            }
        }
    }

    /// <summary>One client socket. Reads packets; hands complete requests to a Channel (one per MARS session).</summary>
    public sealed class Connection
    {
        static int nextId;
        public readonly int Id = Interlocked.Increment(ref nextId);
        readonly TcpClient client;
        readonly Stream stream;
        readonly object writeLock = new object();
        public int PacketSize = 4096;
        bool mars;
        public Session Session;   // SQL Server session state shared by all MARS channels
        readonly Dictionary<ushort, Channel> channels = new Dictionary<ushort, Channel>();

        public Connection(TcpClient c) { client = c; stream = c.GetStream(); }

        public void Run()
        {
            try
            {
                // PRELOGIN
                var (type, status, payload) = ReadTdsMessage();
                if (type != TdsConst.PktPrelogin) { Log.Info($"conn {Id}: expected PRELOGIN, got 0x{type:X2}"); return; }
                byte clientMars = 0;
                var opt = PreloginOptions(payload);
                if (opt.TryGetValue(4, out var m) && m.Length > 0) clientMars = m[0];
                SendTds(null, TdsConst.PktReply, PreloginReply(clientMars));

                // LOGIN7
                (type, status, payload) = ReadTdsMessage();
                if (type != TdsConst.PktLogin7) { Log.Info($"conn {Id}: expected LOGIN7, got 0x{type:X2} (encryption requested?)"); return; }
                Session = new Session(this);
                var tw = new TokenWriter();
                bool ok = Session.Login(payload, tw);
                SendTds(null, TdsConst.PktReply, tw.ToArray());
                if (!ok) return;
                mars = clientMars == 1;
                Log.Debug($"conn {Id}: logged in to {Session.Database} (MARS {(mars ? "on" : "off")}, packet size {PacketSize})");

                if (!mars)
                {
                    var ch = new Channel(this, 0, false);
                    channels[0] = ch;
                    while (true)
                    {
                        var (hdr, body) = ReadTdsPacket();
                        if (hdr == null) break;
                        ch.Feed(hdr, body);
                    }
                }
                else
                {
                    var hdr = new byte[16];
                    while (true)
                    {
                        if (!ReadFull(hdr, 16)) break;
                        if (hdr[0] != 0x53) throw new IOException("bad SMP header");
                        byte flags = hdr[1];
                        ushort sid = BitConverter.ToUInt16(hdr, 2);
                        uint len = BitConverter.ToUInt32(hdr, 4);
                        uint wnd = BitConverter.ToUInt32(hdr, 12);
                        var body = new byte[len - 16];
                        if (!ReadFull(body, body.Length)) break;
                        Channel ch;
                        lock (channels) channels.TryGetValue(sid, out ch);
                        if ((flags & 0x01) != 0) // SYN
                        {
                            ch = new Channel(this, sid, true);
                            ch.SetSendWindow(wnd);
                            lock (channels) channels[sid] = ch;
                            continue;
                        }
                        if (ch == null) continue;
                        if ((flags & 0x04) != 0) { ch.Close(); lock (channels) channels.Remove(sid); continue; } // FIN
                        ch.SetSendWindow(wnd);
                        if ((flags & 0x08) != 0) // DATA: one TDS packet
                        {
                            ch.CountReceived();
                            var th = new byte[8]; Buffer.BlockCopy(body, 0, th, 0, 8);
                            var tb = new byte[body.Length - 8]; Buffer.BlockCopy(body, 8, tb, 0, tb.Length);
                            ch.Feed(th, tb);
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Log.Info($"conn {Id}: {e}"); }
            finally
            {
                lock (channels) foreach (var ch in channels.Values) ch.Close();
                try { client.Close(); } catch { }
                Session?.Dispose();
                Log.Debug($"conn {Id}: closed");
            }
        }

        static Dictionary<byte, byte[]> PreloginOptions(byte[] p)
        {
            var r = new Dictionary<byte, byte[]>();
            int i = 0;
            while (i < p.Length && p[i] != 0xFF)
            {
                byte tok = p[i]; int off = (p[i + 1] << 8) | p[i + 2]; int len = (p[i + 3] << 8) | p[i + 4];
                var v = new byte[len]; Buffer.BlockCopy(p, off, v, 0, len); r[tok] = v;
                i += 5;
            }
            return r;
        }

        /// <summary>
        /// The reply declares encryption unsupported whatever the client asks, unlike SQL Server,
        /// which can negotiate TLS during PRELOGIN. A client that requires encryption therefore
        /// fails at login here.
        /// </summary>
        static byte[] PreloginReply(byte mars)
        {
            var opts = new List<(byte, byte[])>
            {
                (0x00, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), // version 11.0.2100
                (0x01, new byte[] { 0x02 }),                     // ENCRYPT_NOT_SUP
                (0x02, new byte[] { 0x00 }),                     // instance ok
                (0x03, new byte[0]),                             // thread id
                (0x04, new byte[] { mars }),                     // MARS echoed
            };
            int headerLen = opts.Count * 5 + 1;
            var ms = new MemoryStream();
            int off = headerLen;
            foreach (var (t, v) in opts)
            {
                ms.WriteByte(t); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte((byte)(v.Length >> 8)); ms.WriteByte((byte)v.Length);
                off += v.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var (_, v) in opts) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        bool ReadFull(byte[] buf, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        (byte[] hdr, byte[] body) ReadTdsPacket()
        {
            var hdr = new byte[8];
            if (!ReadFull(hdr, 8)) return (null, null);
            int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadFull(body, body.Length)) return (null, null);
            return (hdr, body);
        }

        (byte type, byte status, byte[] payload) ReadTdsMessage()
        {
            var ms = new MemoryStream();
            byte type = 0, status = 0; bool first = true;
            while (true)
            {
                var (hdr, body) = ReadTdsPacket();
                if (hdr == null) throw new IOException("closed");
                if (first) { type = hdr[0]; status = hdr[1]; first = false; }
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 0x01) != 0) break;
            }
            return (type, status, ms.ToArray());
        }

        /// <summary>Sends one message split into TDS packets; through the channel's SMP session when MARS is on.</summary>
        public void SendTds(Channel ch, byte type, byte[] payload)
        {
            int max = Math.Max(512, PacketSize) - 8;
            int off = 0; byte pid = 1;
            do
            {
                int n = Math.Min(max, payload.Length - off);
                bool last = off + n >= payload.Length;
                var pkt = new byte[8 + n];
                pkt[0] = type; pkt[1] = last ? (byte)1 : (byte)0;
                pkt[2] = (byte)((8 + n) >> 8); pkt[3] = (byte)(8 + n);
                // Bytes 4 and 5 carry the same fixed SPID on every connection and every packet.
                // SQL Server puts the session's own SPID in each reply header.
                pkt[4] = 0; pkt[5] = 0x35; pkt[6] = pid++; pkt[7] = 0;
                Buffer.BlockCopy(payload, off, pkt, 8, n);
                if (ch != null && ch.Smp) ch.SendSmpData(pkt);
                else lock (writeLock) stream.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < payload.Length);
        }

        public void WriteSmp(byte flags, ushort sid, uint seq, uint wnd, byte[] data)
        {
            int len = 16 + (data?.Length ?? 0);
            var buf = new byte[len];
            buf[0] = 0x53; buf[1] = flags;
            BitConverter.GetBytes(sid).CopyTo(buf, 2);
            BitConverter.GetBytes((uint)len).CopyTo(buf, 4);
            BitConverter.GetBytes(seq).CopyTo(buf, 8);
            BitConverter.GetBytes(wnd).CopyTo(buf, 12);
            if (data != null) Buffer.BlockCopy(data, 0, buf, 16, data.Length);
            lock (writeLock) stream.Write(buf, 0, buf.Length);
        }
    }

    /// <summary>
    /// One request stream: the whole connection without MARS, or one SMP session with it.
    /// Complete requests run on the channel's own worker thread, so attention and SMP ACKs
    /// are read while a request executes.
    /// </summary>
    public sealed class Channel
    {
        readonly Connection conn;
        public readonly ushort Sid;
        public readonly bool Smp;
        readonly BlockingCollection<(byte type, byte status, byte[] payload)> queue = new BlockingCollection<(byte, byte, byte[])>();
        MemoryStream cur; byte curType, curStatus;
        volatile bool attention;
        // SMP flow control
        uint sendSeq, sendWindow = 4, received;
        readonly object smpLock = new object();

        public Channel(Connection c, ushort sid, bool smp)
        {
            conn = c; Sid = sid; Smp = smp;
            new Thread(Work) { IsBackground = true, Name = "tds-chan" }.Start();
        }

        public void SetSendWindow(uint w) { lock (smpLock) { if (w > sendWindow) { sendWindow = w; Monitor.PulseAll(smpLock); } } }

        public void CountReceived()
        {
            uint r;
            lock (smpLock) r = ++received;
            // Grant the client more room to send: acknowledge every packet with a fresh window.
            conn.WriteSmp(0x02, Sid, sendSeq, r + 4, null);
        }

        public void SendSmpData(byte[] tdsPacket)
        {
            uint seq, wnd;
            lock (smpLock)
            {
                while (sendSeq >= sendWindow) Monitor.Wait(smpLock, 1000);
                seq = sendSeq++; wnd = received + 4;
            }
            conn.WriteSmp(0x08, Sid, seq, wnd, tdsPacket);
        }

        public void Feed(byte[] hdr, byte[] body)
        {
            byte type = hdr[0], status = hdr[1];
            if (type == TdsConst.PktAttention)
            {
                attention = true;
                cur = null; // a request cut off by the attention is dropped
                conn.Session?.Cancel();
                queue.Add((TdsConst.PktAttention, status, null));
                return;
            }
            if (cur == null) { cur = new MemoryStream(); curType = type; curStatus = status; }
            cur.Write(body, 0, body.Length);
            if ((status & 0x01) != 0)
            {
                queue.Add((curType, curStatus, cur.ToArray()));
                cur = null;
            }
        }

        public void Close() { queue.CompleteAdding(); }

        void Work()
        {
            try
            {
                foreach (var (type, status, payload) in queue.GetConsumingEnumerable())
                {
                    if (type == TdsConst.PktAttention)
                    {
                        var tw = new TokenWriter();
                        tw.Done(0xFD, TdsConst.DoneAttn, 0, 0);
                        attention = false;
                        conn.SendTds(this, TdsConst.PktReply, tw.ToArray());
                        continue;
                    }
                    byte[] reply;
                    try { reply = conn.Session.Handle(type, status, payload, () => attention); }
                    catch (Exception e)
                    {
                        Log.Info("request failed: " + e);
                        var tw = new TokenWriter();
                        tw.Message(true, 50000, 1, 16, "stand-in internal error: " + e.Message);
                        tw.Done(0xFD, TdsConst.DoneError, 0, 0);
                        reply = tw.ToArray();
                    }
                    if (attention) continue; // the client discards it; the ATTN ack follows
                    conn.SendTds(this, TdsConst.PktReply, reply);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
        }
    }

    public static class Log
    {
        public static bool Verbose = Environment.GetEnvironmentVariable("STANDIN_VERBOSE") == "1";
        static readonly object l = new object();
        public static void Info(string s) { lock (l) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s); }
        public static void Debug(string s) { if (Verbose) Info(s.Length > 2000 ? s.Substring(0, 2000) + "..." : s); }
    }
}
