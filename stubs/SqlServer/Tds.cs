// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: TDS wire primitives - reading request payloads (LOGIN7, RPC parameters) and writing
// response tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR, RETURNSTATUS, RETURNVALUE).
// Written from the MS-TDS specification (TDS 7.4 as used by System.Data.SqlClient).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL typed value: base type name (lower case, e.g. "int", "nvarchar") and a CLR value or null.</summary>
    public sealed class SqlVal
    {
        public string Type;
        public int Precision, Scale, Length;
        public object Value;
        public SqlVal(string type, object value) { Type = type; Value = value; }
        public override string ToString() => Type + ":" + (Value ?? "NULL");
    }

    public static class TdsConst
    {
        public const byte PktSqlBatch = 0x01, PktRpc = 0x03, PktReply = 0x04, PktAttention = 0x06,
            PktTransMgr = 0x0E, PktLogin7 = 0x10, PktPrelogin = 0x12;
        public const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5,
            CmdBeginXact = 0xD4, CmdEndXact = 0xD5, CmdProc = 0xE0;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static Encoding _cp1252;
        public static Encoding Cp1252
        {
            get
            {
                if (_cp1252 == null)
                {
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    _cp1252 = Encoding.GetEncoding(1252);
                }
                return _cp1252;
            }
        }
    }

    /// <summary>Little-endian reader over one request payload.</summary>
    public sealed class TdsReader
    {
        public readonly byte[] B;
        public int Pos;
        public TdsReader(byte[] b, int pos = 0) { B = b; Pos = pos; }
        public bool Eof => Pos >= B.Length;
        public byte U8() => B[Pos++];
        public ushort U16() { var v = BitConverter.ToUInt16(B, Pos); Pos += 2; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(B, Pos); Pos += 4; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(B, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, Pos, r, 0, n); Pos += n; return r; }
        public string UcsChars(int nchars) { var s = Encoding.Unicode.GetString(B, Pos, nchars * 2); Pos += nchars * 2; return s; }
        public string BVarChar() => UcsChars(U8());
        public string UsVarChar() => UcsChars(U16());

        /// <summary>Skips ALL_HEADERS; returns the transaction descriptor found there (0 if none).</summary>
        public ulong AllHeaders()
        {
            int start = Pos;
            uint total = U32();
            ulong desc = 0;
            while (Pos < start + total)
            {
                int hstart = Pos;
                uint hlen = U32();
                ushort htype = U16();
                // Only the transaction descriptor header (type 2) is kept. Query notification
                // headers (type 1) are skipped unread, whereas SQL Server registers the
                // notification they request.
                if (htype == 2) desc = BitConverter.ToUInt64(B, Pos);
                Pos = hstart + (int)hlen;
            }
            Pos = start + (int)total;
            return desc;
        }

        byte[] Plp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint chunk = U32();
                if (chunk == 0) break;
                ms.Write(B, Pos, (int)chunk);
                Pos += (int)chunk;
            }
            return ms.ToArray();
        }

        /// <summary>Reads TYPE_INFO followed by the value, as in an RPC parameter.</summary>
        public SqlVal TypedValue()
        {
            byte t = U8();
            switch (t)
            {
                case 0x1F: return new SqlVal("int", null);
                case 0x30: return new SqlVal("tinyint", (byte)U8());
                case 0x32: return new SqlVal("bit", U8() != 0);
                case 0x34: return new SqlVal("smallint", (short)U16());
                case 0x38: return new SqlVal("int", (int)U32());
                case 0x7F: return new SqlVal("bigint", (long)U64());
                case 0x3B: { var v = BitConverter.ToSingle(B, Pos); Pos += 4; return new SqlVal("real", v); }
                case 0x3E: { var v = BitConverter.ToDouble(B, Pos); Pos += 8; return new SqlVal("float", v); }
                case 0x3C: return new SqlVal("money", Money8());
                case 0x7A: return new SqlVal("smallmoney", (int)U32() / 10000m);
                case 0x3D: return new SqlVal("datetime", DateTime8());
                case 0x3A: return new SqlVal("smalldatetime", SmallDateTime());
                case 0x26: // INTN
                    {
                        U8(); int len = U8();
                        string ty = "int";
                        object v = null;
                        switch (len)
                        {
                            case 1: ty = "tinyint"; v = U8(); break;
                            case 2: ty = "smallint"; v = (short)U16(); break;
                            case 4: v = (int)U32(); break;
                            case 8: ty = "bigint"; v = (long)U64(); break;
                        }
                        return new SqlVal(ty, v);
                    }
                case 0x68: { U8(); int len = U8(); return new SqlVal("bit", len == 0 ? null : (object)(U8() != 0)); }
                case 0x6D:
                    {
                        int max = U8(); int len = U8();
                        if (len == 0) return new SqlVal(max == 4 ? "real" : "float", null);
                        if (len == 4) { var v = BitConverter.ToSingle(B, Pos); Pos += 4; return new SqlVal("real", v); }
                        var d = BitConverter.ToDouble(B, Pos); Pos += 8; return new SqlVal("float", d);
                    }
                case 0x6E:
                    {
                        int max = U8(); int len = U8();
                        if (len == 0) return new SqlVal("money", null);
                        if (len == 4) return new SqlVal("smallmoney", (int)U32() / 10000m);
                        return new SqlVal("money", Money8());
                    }
                case 0x6F:
                    {
                        U8(); int len = U8();
                        if (len == 0) return new SqlVal("datetime", null);
                        if (len == 4) return new SqlVal("smalldatetime", SmallDateTime());
                        return new SqlVal("datetime", DateTime8());
                    }
                case 0x6A:
                case 0x6C:
                    {
                        U8(); int prec = U8(); int scale = U8(); int len = U8();
                        var sv = new SqlVal("decimal", null) { Precision = prec, Scale = scale };
                        if (len == 0) return sv;
                        bool pos = U8() == 1;
                        var mag = new BigInteger(Bytes(len - 1), isUnsigned: true, isBigEndian: false);
                        sv.Value = ToDecimal(pos ? mag : -mag, scale);
                        return sv;
                    }
                case 0x28:
                    {
                        int len = U8();
                        if (len == 0) return new SqlVal("date", null);
                        return new SqlVal("date", DateFromDays(U24()));
                    }
                case 0x29:
                    {
                        int scale = U8(); int len = U8();
                        if (len == 0) return new SqlVal("time", null);
                        return new SqlVal("time", TimeSpan.FromTicks(TimeTicks(len, scale)));
                    }
                case 0x2A:
                    {
                        int scale = U8(); int len = U8();
                        if (len == 0) return new SqlVal("datetime2", null);
                        long ticks = TimeTicks(len - 3, scale);
                        return new SqlVal("datetime2", DateFromDays(U24()).AddTicks(ticks));
                    }
                case 0x2B:
                    {
                        int scale = U8(); int len = U8();
                        if (len == 0) return new SqlVal("datetimeoffset", null);
                        long ticks = TimeTicks(len - 5, scale);
                        var utc = DateFromDays(U24()).AddTicks(ticks);
                        short off = (short)U16();
                        return new SqlVal("datetimeoffset", new DateTimeOffset(utc, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(off)));
                    }
                case 0x24:
                    {
                        U8(); int len = U8();
                        return new SqlVal("uniqueidentifier", len == 0 ? null : (object)new Guid(Bytes(16)));
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        // The five collation bytes of a character parameter are discarded.
                        // Non-Unicode text is always decoded as code page 1252, whereas SQL Server
                        // decodes it using the collation the client sent.
                        int max = U16(); Bytes(5);
                        bool unicode = t == 0xE7 || t == 0xEF;
                        string ty = t == 0xE7 ? "nvarchar" : t == 0xEF ? "nchar" : t == 0xA7 ? "varchar" : "char";
                        byte[] data;
                        if (max == 0xFFFF) data = Plp();
                        else { int len = U16(); data = len == 0xFFFF ? null : Bytes(len); }
                        return new SqlVal(ty, data == null ? null : (unicode ? Encoding.Unicode.GetString(data) : TdsConst.Cp1252.GetString(data))) { Length = max };
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = U16();
                        byte[] data;
                        if (max == 0xFFFF) data = Plp();
                        else { int len = U16(); data = len == 0xFFFF ? null : Bytes(len); }
                        return new SqlVal("varbinary", data);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        U32(); if (t != 0x22) Bytes(5);
                        int len = (int)U32();
                        byte[] data = len == -1 ? null : Bytes(len);
                        if (t == 0x22) return new SqlVal("varbinary", data);
                        return new SqlVal(t == 0x63 ? "nvarchar" : "varchar",
                            data == null ? null : (t == 0x63 ? Encoding.Unicode.GetString(data) : TdsConst.Cp1252.GetString(data)));
                    }
                case 0xF1:
                    {
                        // The XML schema collection names are read and thrown away, and the value
                        // comes back as plain nvarchar. SQL Server keeps the xml type and
                        // validates typed XML against that schema collection.
                        if (U8() != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                        var data = Plp();
                        return new SqlVal("nvarchar", data == null ? null : Encoding.Unicode.GetString(data));
                    }
                default:
                    // Parameter types not listed above, such as sql_variant, CLR user types and
                    // table-valued parameters, make this stub throw. SQL Server accepts these in
                    // RPC requests.
                    throw new NotSupportedException("parameter TDS type 0x" + t.ToString("X2") + " is not supported by the stand-in");
            }
        }

        int U24() { int v = B[Pos] | (B[Pos + 1] << 8) | (B[Pos + 2] << 16); Pos += 3; return v; }
        decimal Money8() { long hi = (int)U32(); long lo = U32(); return ((hi << 32) | lo) / 10000m; }
        DateTime DateTime8()
        {
            int days = (int)U32(); uint t300 = U32();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(t300 * 10000000.0 / 300));
        }
        DateTime SmallDateTime() { int days = U16(); int mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
        static DateTime DateFromDays(int days) => new DateTime(1, 1, 1).AddDays(days);
        long TimeTicks(int len, int scale)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)B[Pos + i] << (8 * i);
            Pos += len;
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        public static decimal ToDecimal(BigInteger unscaled, int scale)
        {
            while (scale > 28 || BigInteger.Abs(unscaled) > new BigInteger(decimal.MaxValue)) { unscaled /= 10; scale--; }
            bool neg = unscaled < 0;
            var mag = BigInteger.Abs(unscaled);
            var bytes = new byte[12];
            var mb = mag.ToByteArray(isUnsigned: true, isBigEndian: false);
            Array.Copy(mb, bytes, Math.Min(12, mb.Length));
            return new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), neg, (byte)scale);
        }
    }

    /// <summary>A result column as sent in COLMETADATA.</summary>
    public sealed class ColInfo
    {
        public string Name;
        public byte Type;      // TDS type byte we send
        public int Size;       // INTN/FLTN size; 0xFFFF = MAX for var types
        public byte Precision, Scale;
    }

    /// <summary>Builds one response message (a stream of tokens).</summary>
    public sealed class TokenWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        int lastDoneStatusPos = -1;
        public long Length => ms.Length;
        public byte[] ToArray() => ms.ToArray();

        public void U8(byte v) => ms.WriteByte(v);
        public void U16(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        public void U32(uint v) { ms.Write(BitConverter.GetBytes(v), 0, 4); }
        public void I32(int v) { ms.Write(BitConverter.GetBytes(v), 0, 4); }
        public void U64(ulong v) { ms.Write(BitConverter.GetBytes(v), 0, 8); }
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void BVarChar(string s) { s ??= ""; U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var nv = Encoding.Unicode.GetBytes(newValue ?? ""); var ov = Encoding.Unicode.GetBytes(oldValue ?? "");
            U8(0xE3); U16(1 + 1 + nv.Length + 1 + ov.Length); U8(type);
            U8((byte)(newValue ?? "").Length); Bytes(nv); U8((byte)(oldValue ?? "").Length); Bytes(ov);
        }
        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            newValue ??= Array.Empty<byte>(); oldValue ??= Array.Empty<byte>();
            U8(0xE3); U16(1 + 1 + newValue.Length + 1 + oldValue.Length); U8(type);
            U8((byte)newValue.Length); Bytes(newValue); U8((byte)oldValue.Length); Bytes(oldValue);
        }

        public void LoginAck(string progName)
        {
            var pn = Encoding.Unicode.GetBytes(progName);
            U8(0xAD); U16(1 + 4 + 1 + pn.Length + 4);
            U8(1);                                   // SQL_TSQL
            U8(0x74); U8(0x00); U8(0x00); U8(0x04);  // TDS 7.4, big-endian as the spec shows it
            U8((byte)progName.Length); Bytes(pn);
            // The stub always reports TDS 7.4 and server version 11.0.2100, whatever the client's
            // LOGIN7 asked for. SQL Server answers with the TDS version it negotiated and its own
            // build number.
            U8(11); U8(0); U8(0x08); U8(0x34);       // server version 11.0.2100
        }

        public void Message(bool error, int number, byte state, byte cls, string text, string proc = "", int line = 1)
        {
            text ??= "";
            if (text.Length > 4000) text = text.Substring(0, 4000);
            // Every INFO and ERROR token carries the fixed server name SQLSTANDIN, where SQL
            // Server sends its own instance name.
            var t = Encoding.Unicode.GetBytes(text); var srv = Encoding.Unicode.GetBytes("SQLSTANDIN"); var pr = Encoding.Unicode.GetBytes(proc ?? "");
            U8(error ? (byte)0xAA : (byte)0xAB);
            U16(4 + 1 + 1 + 2 + t.Length + 1 + srv.Length + 1 + pr.Length + 4);
            I32(number); U8(state); U8(cls);
            U16(text.Length); Bytes(t);
            U8(10); Bytes(srv);
            U8((byte)(proc ?? "").Length); Bytes(pr);
            I32(line);
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            U8(token);
            lastDoneStatusPos = (int)ms.Position;
            U16(status); U16(curCmd); U64((ulong)count);
        }
        /// <summary>Sets or clears DONE_MORE on the last DONE written.</summary>
        public void MarkLastDone(bool more)
        {
            if (lastDoneStatusPos < 0) return;
            var buf = ms.GetBuffer();
            ushort st = (ushort)(buf[lastDoneStatusPos] | (buf[lastDoneStatusPos + 1] << 8));
            st = more ? (ushort)(st | TdsConst.DoneMore) : (ushort)(st & ~TdsConst.DoneMore);
            buf[lastDoneStatusPos] = (byte)st; buf[lastDoneStatusPos + 1] = (byte)(st >> 8);
        }
        public bool HasDone => lastDoneStatusPos >= 0;

        public void ReturnStatus(int v) { U8(0x79); I32(v); }

        // ---- result sets ----
        public void TypeInfo(ColInfo c)
        {
            U8(c.Type);
            switch (c.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x24: U8((byte)c.Size); break;
                case 0x6A: U8(17); U8(c.Precision); U8(c.Scale); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: U8(c.Scale); break;
                // Every nvarchar column is described with the one fixed collation from TdsConst,
                // whereas SQL Server sends each column's own collation.
                case 0xE7: U16(c.Size); Bytes(TdsConst.Collation); break;
                case 0xA5: U16(c.Size); break;
            }
        }

        public void ColMetadata(IList<ColInfo> cols)
        {
            U8(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                U32(0);           // user type
                // Every column is reported as nullable, whereas SQL Server reports each column's
                // real nullability in these flags.
                U16(0x0001 | 0x0008); // nullable, updateable-unknown
                TypeInfo(c);
                BVarChar(c.Name);
            }
        }

        public void Row(IList<ColInfo> cols, object[] values)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
        }

        public void Value(ColInfo c, object v)
        {
            if (v is DBNull) v = null;
            switch (c.Type)
            {
                case 0x26:
                    if (v == null) { U8(0); break; }
                    U8((byte)c.Size);
                    long l = Convert.ToInt64(v);
                    if (c.Size == 1) U8((byte)l); else if (c.Size == 2) U16((int)l); else if (c.Size == 4) I32((int)l); else U64((ulong)l);
                    break;
                case 0x68:
                    if (v == null) { U8(0); break; }
                    U8(1); U8(Convert.ToBoolean(v) ? (byte)1 : (byte)0); break;
                case 0x6D:
                    if (v == null) { U8(0); break; }
                    if (c.Size == 4) { U8(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); }
                    else { U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                    break;
                case 0x6A:
                    {
                        if (v == null) { U8(0); break; }
                        decimal d = Convert.ToDecimal(v);
                        d = Math.Round(d, c.Scale, MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(d);
                        int sc = (bits[3] >> 16) & 0xFF;
                        var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                        for (int i = sc; i < c.Scale; i++) mag *= 10;
                        int n = c.Precision <= 9 ? 4 : c.Precision <= 19 ? 8 : c.Precision <= 28 ? 12 : 16;
                        var mb = mag.ToByteArray(isUnsigned: true, isBigEndian: false);
                        var buf = new byte[n];
                        Array.Copy(mb, buf, Math.Min(n, mb.Length));
                        U8((byte)(n + 1)); U8(d < 0 ? (byte)0 : (byte)1); Bytes(buf);
                        break;
                    }
                case 0x28:
                    if (v == null) { U8(0); break; }
                    U8(3); U24(DaysSince0001(ToDateTime(v))); break;
                case 0x29:
                    {
                        if (v == null) { U8(0); break; }
                        var ts = v is TimeSpan t ? t : ToDateTime(v).TimeOfDay;
                        U8(5); U40(ts.Ticks); break;
                    }
                case 0x2A:
                    {
                        if (v == null) { U8(0); break; }
                        var dt = ToDateTime(v);
                        U8(8); U40(dt.TimeOfDay.Ticks); U24(DaysSince0001(dt)); break;
                    }
                case 0x24:
                    if (v == null) { U8(0); break; }
                    U8(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); break;
                case 0xE7:
                    {
                        string s = v == null ? null : ToText(v);
                        if (c.Size == 0xFFFF) Plp(s == null ? null : Encoding.Unicode.GetBytes(s));
                        else if (s == null) U16(0xFFFF);
                        else { var b = Encoding.Unicode.GetBytes(s); U16(b.Length); Bytes(b); }
                        break;
                    }
                case 0xA5:
                    {
                        var b = v as byte[];
                        if (v != null && b == null) b = Encoding.UTF8.GetBytes(v.ToString());
                        if (c.Size == 0xFFFF) Plp(b);
                        else if (b == null) U16(0xFFFF);
                        else { U16(b.Length); Bytes(b); }
                        break;
                    }
                // Only the column types handled above can be sent. Values for types SQL Server can
                // return, such as money, datetime, varchar or xml, throw here instead of being
                // written.
                default: throw new InvalidOperationException("column type");
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { U64(ulong.MaxValue); return; }
            U64((ulong)b.Length);
            if (b.Length > 0) { U32((uint)b.Length); Bytes(b); }
            U32(0);
        }
        void U24(int v) { U8((byte)v); U8((byte)(v >> 8)); U8((byte)(v >> 16)); }
        void U40(long v) { for (int i = 0; i < 5; i++) U8((byte)(v >> (8 * i))); }
        static int DaysSince0001(DateTime d) => (int)(d.Date - DateTime.MinValue).TotalDays;
        public static DateTime ToDateTime(object v)
        {
            if (v is DateTime dt) return dt;
            if (v is DateTimeOffset dto) return dto.UtcDateTime;
            if (v is DateOnly d) return d.ToDateTime(TimeOnly.MinValue);
            return Convert.ToDateTime(v);
        }
        public static string ToText(object v)
        {
            switch (v)
            {
                case string s: return s;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case bool b: return b ? "1" : "0";
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        /// <summary>RETURNVALUE token for an output parameter.</summary>
        public void ReturnValue(int ordinal, string name, ColInfo c, object v)
        {
            U8(0xAC); U16(ordinal); BVarChar(name); U8(0x01); U32(0); U16(0x0001);
            TypeInfo(c); Value(c, v);
        }
    }
}
