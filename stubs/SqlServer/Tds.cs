// SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol),
// not SQL Server. This file: TDS token writing (results, errors, environment changes), the mapping of
// SQLite values to TDS column types, and the reading of RPC parameter values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

enum Kind { Int, Bit, Dec, Flt, Date, NStr, Bin }

/// <summary>TDS type of a result column or returned parameter.</summary>
sealed class ColType
{
    public Kind Kind; public int Size = 4; public byte Scale; public bool Max;
    public ColType(Kind k, int size = 4, byte scale = 0) { Kind = k; Size = size; Scale = scale; }
}

sealed class ResultSet
{
    public string[] Names; public string[] DeclTypes; public List<object[]> Rows = new List<object[]>();
}

/// <summary>SQL Server style error, sent to the client as an ERROR token.</summary>
sealed class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

static class Types
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
    static readonly string[] DateFormats = {
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm",
        "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss.FFFFFFFK", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK" };

    /// <summary>How dates are stored in SQLite: text 'yyyy-MM-dd HH:mm:ss', with '.fff' only when there are milliseconds.</summary>
    static readonly System.Text.RegularExpressions.Regex DateTimeText =
        new System.Text.RegularExpressions.Regex(@"^\d{4}-\d\d-\d\d[ T]\d\d:\d\d(:\d\d(\.\d+)?)?$");

    public static string FormatDate(DateTime d) =>
        d.ToString(d.Ticks % TimeSpan.TicksPerSecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", Inv);

    public static bool TryParseDate(string s, out DateTime d) =>
        DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.None, out d);

    /// <summary>Column type from a declared SQLite column type; null when there is none.</summary>
    public static ColType FromDecl(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var d = decl.ToUpperInvariant();
        if (d.Contains("BIGINT")) return new ColType(Kind.Int, 8);
        if (d.StartsWith("BIT")) return new ColType(Kind.Bit, 1);
        if (d.Contains("INT")) return new ColType(Kind.Int, 4);
        if (d.Contains("DEC") || d.Contains("NUMERIC") || d.Contains("MONEY"))
        {
            var m = System.Text.RegularExpressions.Regex.Match(d, @"\(\s*\d+\s*(?:,\s*(\d+)\s*)?\)");
            byte scale = m.Success ? (m.Groups[1].Success ? byte.Parse(m.Groups[1].Value, Inv) : (byte)0) : (byte)4;
            return new ColType(Kind.Dec, 17, Math.Min(scale, (byte)20));
        }
        if (d.Contains("FLOAT") || d.Contains("REAL") || d.Contains("DOUB")) return new ColType(Kind.Flt, 8);
        if (d.Contains("DATE")) return new ColType(Kind.Date, 8);
        if (d.Contains("BLOB") || d.Contains("BINARY") || d.Contains("IMAGE")) return new ColType(Kind.Bin);
        return new ColType(Kind.NStr);
    }

    /// <summary>Column type for a set of values: the declared (or hinted) type when every value fits it, else inferred
    /// from the values: integers -> int (long if needed), numbers -> float, blobs -> varbinary, date-and-time text
    /// ('yyyy-MM-dd HH:mm[:ss[.fff]]', as from GETDATE() or MAX(EntryDate)) -> datetime, anything else -> nvarchar.</summary>
    public static ColType Choose(ColType t, IEnumerable<object> values)
    {
        var vals = values.Where(v => v != null).ToList();
        if (t != null && t.Kind != Kind.NStr && !vals.All(v => Conv(t, v, out _))) t = null;
        if (t == null)
        {
            if (vals.Count == 0) t = new ColType(Kind.NStr);
            else if (vals.All(v => v is long)) t = new ColType(Kind.Int, 4);
            else if (vals.All(v => v is long || v is double)) t = new ColType(Kind.Flt, 8);
            else if (vals.All(v => v is byte[])) t = new ColType(Kind.Bin);
            else if (vals.All(v => v is string s && DateTimeText.IsMatch(s) && Conv(new ColType(Kind.Date, 8), v, out _))) t = new ColType(Kind.Date, 8);
            else t = new ColType(Kind.NStr);
        }
        t = new ColType(t.Kind, t.Size, t.Scale);
        if (t.Kind == Kind.Int && t.Size < 8)
        {
            long max = t.Size == 1 ? byte.MaxValue : t.Size == 2 ? short.MaxValue : int.MaxValue;
            long min = t.Size == 1 ? 0 : t.Size == 2 ? short.MinValue : int.MinValue;
            foreach (var v in vals)
            {
                Conv(t, v, out var o); var l = (long)o;
                if (l > max || l < min) t.Size = l >= int.MinValue && l <= int.MaxValue ? 4 : 8;
            }
        }
        if (t.Kind == Kind.NStr) t.Max = vals.Any(v => ToStr(v).Length > 4000);
        if (t.Kind == Kind.Bin) t.Max = vals.Any(v => ((byte[])v).Length > 8000);
        return t;
    }

    public static string ToStr(object v) => v switch
    {
        null => null,
        string s => s,
        double d => d.ToString("R", Inv),
        IFormattable f => f.ToString(null, Inv),
        byte[] b => "0x" + Convert.ToHexString(b),
        _ => v.ToString()
    };

    /// <summary>Converts a SQLite value (long, double, string, byte[]) to the .NET value of a column type.</summary>
    public static bool Conv(ColType t, object v, out object r)
    {
        r = null;
        try
        {
            switch (t.Kind)
            {
                case Kind.Int:
                    if (v is long l) r = l;
                    else if (v is double d && d == Math.Floor(d) && Math.Abs(d) < 9e18) r = (long)d;
                    else if (v is string s && long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out l)) r = l;
                    break;
                case Kind.Bit:
                    if (v is long l2) r = l2 != 0;
                    else if (v is double d2) r = d2 != 0;
                    else if (v is string s2)
                    {
                        s2 = s2.Trim();
                        if (s2 == "1" || s2.Equals("true", StringComparison.OrdinalIgnoreCase)) r = true;
                        else if (s2 == "0" || s2.Equals("false", StringComparison.OrdinalIgnoreCase)) r = false;
                    }
                    break;
                case Kind.Dec:
                    decimal m;
                    if (v is long l3) m = l3;
                    else if (v is double d3) m = (decimal)d3;
                    else if (!(v is string s3) || !decimal.TryParse(s3.Trim(), NumberStyles.Float, Inv, out m)) break;
                    r = Math.Round(m, Math.Min((int)t.Scale, 28), MidpointRounding.AwayFromZero);
                    break;
                case Kind.Flt:
                    if (v is long l4) r = (double)l4;
                    else if (v is double d4) r = d4;
                    else if (v is string s4 && double.TryParse(s4.Trim(), NumberStyles.Float, Inv, out d4)) r = d4;
                    break;
                case Kind.Date:
                    if (v is string s5 && TryParseDate(s5, out var dt) && dt.Year >= 1753) r = dt;
                    break;
                case Kind.NStr: r = ToStr(v); break;
                case Kind.Bin: r = v as byte[]; break;
            }
        }
        catch (OverflowException) { r = null; }
        return r != null;
    }
}

/// <summary>Builds the token stream of one TDS response message.</summary>
sealed class Resp
{
    public const ushort More = 0x01, Error = 0x02, Count = 0x10, Attn = 0x20;
    public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
    /// <summary>
    /// Every nvarchar column and returned parameter carries this one collation, whatever the column
    /// was declared with. SQL Server sends each column's own collation.
    /// </summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, case-insensitive, LCID 1033
    readonly MemoryStream ms = new MemoryStream();
    readonly BinaryWriter w;
    int lastDone = -1; // offset of the last DONE-family token
    public Resp() { w = new BinaryWriter(ms, Encoding.Unicode); }

    public void B(int v) => w.Write((byte)v);
    public void US(int v) => w.Write((ushort)v);
    public void I(int v) => w.Write(v);
    public void Bytes(byte[] b) => w.Write(b);
    public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); B(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { s ??= ""; if (s.Length > 4000) s = s.Substring(0, 4000); US(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token with a ushort length prefix: tok, length, body.</summary>
    void Sized(byte tok, Action<Resp> body)
    {
        var inner = new Resp(); body(inner);
        var bytes = inner.ms.ToArray();
        B(tok); US(bytes.Length); Bytes(bytes);
    }

    public void Done(byte tok, ushort status, ushort curCmd, long count)
    {
        lastDone = (int)ms.Length;
        B(tok); US(status); US(curCmd); w.Write(count);
    }

    public void ErrorToken(int number, string message, string proc, int line) => Sized(0xAA, r =>
    {
        // The state is always 1, the severity is 10 for error number 0 and 16 for all other
        // numbers, and the server name is fixed text. SQL Server sends each error's own state and
        // severity, and its instance name.
        r.I(number); r.B(1); r.B(number == 0 ? 10 : 16); r.USVarChar(message); r.BVarChar("SqlServerStandIn"); r.BVarChar(proc); r.I(line);
    });

    public void EnvString(byte type, string newValue, string oldValue) => Sized(0xE3, r => { r.B(type); r.BVarChar(newValue); r.BVarChar(oldValue); });

    public void EnvBytes(byte type, byte[] newValue, byte[] oldValue) => Sized(0xE3, r =>
    {
        r.B(type); r.B(newValue.Length); r.Bytes(newValue); r.B(oldValue.Length); r.Bytes(oldValue);
    });

    public void LoginAck(byte[] tdsVersionBigEndian) => Sized(0xAD, r =>
    {
        r.B(1); r.Bytes(tdsVersionBigEndian); r.BVarChar("Microsoft SQL Server"); r.Bytes(new byte[] { 16, 0, 0x03, 0xE8 });
    });

    public void ReturnStatus(int value) { B(0x79); I(value); }

    public void ReturnValue(int ordinal, string name, ColType t, object value)
    {
        B(0xAC); US(ordinal); BVarChar(name); B(1); I(0); US(1); TypeInfo(t); Value(t, value);
    }

    public void Result(ResultSet rs, byte doneTok)
    {
        var types = new ColType[rs.Names.Length];
        for (int c = 0; c < types.Length; c++)
            types[c] = Types.Choose(Types.FromDecl(rs.DeclTypes[c]), rs.Rows.Select(row => row[c]));
        B(0x81); US(types.Length);
        // Every column gets user type 0 and only the nullable flag. SQL Server sets these flags
        // per column from its schema.
        for (int c = 0; c < types.Length; c++) { I(0); US(0x0001); TypeInfo(types[c]); BVarChar(rs.Names[c]); }
        foreach (var row in rs.Rows)
        {
            B(0xD1);
            for (int c = 0; c < types.Length; c++) Value(types[c], row[c]);
        }
        Done(doneTok, More | Count, 0xC1, rs.Rows.Count);
    }

    void TypeInfo(ColType t)
    {
        switch (t.Kind)
        {
            case Kind.Int: B(0x26); B(t.Size); break;
            case Kind.Bit: B(0x68); B(1); break;
            // Decimal columns always go out with precision 38, whatever precision was declared.
            // SQL Server sends the declared precision.
            case Kind.Dec: B(0x6A); B(17); B(38); B(t.Scale); break;
            case Kind.Flt: B(0x6D); B(8); break;
            // All date kinds are sent as datetime, with its 1/300-second steps and Conv's lower
            // bound of year 1753. Date, datetime2 and datetimeoffset columns therefore come back
            // as datetime, unlike SQL Server, which keeps each type.
            case Kind.Date: B(0x6F); B(8); break;
            case Kind.NStr: B(0xE7); US(t.Max ? 0xFFFF : 8000); Bytes(Collation); break;
            case Kind.Bin: B(0xA5); US(t.Max ? 0xFFFF : 8000); break;
        }
    }

    void Value(ColType t, object v)
    {
        if (v == null || !Types.Conv(t, v, out var o))
        {
            if (t.Kind == Kind.NStr || t.Kind == Kind.Bin) { if (t.Max) w.Write(ulong.MaxValue); else US(0xFFFF); }
            else B(0);
            return;
        }
        switch (t.Kind)
        {
            case Kind.Int:
                var l = (long)o; B(t.Size);
                if (t.Size == 1) B((byte)l); else if (t.Size == 2) w.Write((short)l); else if (t.Size == 4) I((int)l); else w.Write(l);
                break;
            case Kind.Bit: B(1); B((bool)o ? 1 : 0); break;
            case Kind.Flt: B(8); w.Write((double)o); break;
            case Kind.Dec:
                var bits = decimal.GetBits((decimal)o);
                var mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                int sc = (bits[3] >> 16) & 0xFF;
                if (sc < t.Scale) mag *= BigInteger.Pow(10, t.Scale - sc); else if (sc > t.Scale) mag /= BigInteger.Pow(10, sc - t.Scale);
                var mb = new byte[16]; mag.ToByteArray(true, false).CopyTo(mb, 0);
                B(17); B(bits[3] < 0 && !mag.IsZero ? 0 : 1); Bytes(mb);
                break;
            case Kind.Date:
                var dt = (DateTime)o;
                long ticks300 = (long)Math.Round((dt - dt.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond);
                B(8); I((dt.Date - new DateTime(1900, 1, 1)).Days); w.Write((uint)Math.Min(ticks300, 300L * 86400 - 1));
                break;
            case Kind.NStr:
            case Kind.Bin:
                var data = o as byte[] ?? Encoding.Unicode.GetBytes((string)o);
                if (!t.Max) { US(data.Length); Bytes(data); break; }
                w.Write((ulong)data.Length);
                if (data.Length > 0) { I(data.Length); Bytes(data); }
                I(0);
                break;
        }
    }

    /// <summary>The message body; the last DONE token loses its MORE bit. A batch gets a final DONE if it ended otherwise.</summary>
    public byte[] Finish(bool batch)
    {
        if (lastDone < 0 || (batch && ms.GetBuffer()[lastDone] != TokDone) || lastDone + 13 != ms.Length) Done(TokDone, 0, 0, 0);
        var bytes = ms.ToArray();
        bytes[lastDone + 1] &= unchecked((byte)~More);
        return bytes;
    }
}

/// <summary>An RPC parameter as read from the request.</summary>
sealed class RpcParam
{
    public string Name; public bool Output; public object Value; public ColType Type;
}

/// <summary>Reads the values of TDS requests (little-endian).</summary>
sealed class TdsReader
{
    readonly byte[] d; public int Pos;
    public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
    public bool End => Pos >= d.Length;
    public byte Peek => d[Pos];
    public byte B() => d[Pos++];
    public ushort US() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public int I() { var v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public long L() { var v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, Pos, b, 0, n); Pos += n; return b; }
    public string Chars(int n) { var s = Encoding.Unicode.GetString(d, Pos, n * 2); Pos += n * 2; return s; }
    public string BVarChar() => Chars(B());
    public ulong UVal(int n) { ulong v = 0; for (int i = 0; i < n; i++) v |= (ulong)d[Pos + i] << (8 * i); Pos += n; return v; }

    /// <summary>Skips ALL_HEADERS (TDS 7.2+) at the start of a batch, RPC or transaction request.</summary>
    public void SkipAllHeaders()
    {
        if (d.Length >= 4) { var total = BitConverter.ToInt32(d, 0); if (total >= 4 && total <= d.Length) Pos = total; }
    }

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(d, Pos); Pos += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I()) != 0;) ms.Write(Bytes(n), 0, n);
        return ms.ToArray();
    }

    static string Text(byte[] b, bool unicode) =>
        b == null ? null : (unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b)).TrimStart('\uFEFF');

    /// <summary>Reads TYPE_INFO and value of one RPC parameter. Values become long, double, string or byte[];
    /// dates become text the way they are stored (Types.FormatDate).</summary>
    public object Param(out ColType type)
    {
        byte t = B(); type = null;
        switch (t)
        {
            case 0x1F: return null;                                                // NULL
            case 0x30: type = new ColType(Kind.Int, 1); return (long)B();          // INT1
            case 0x34: type = new ColType(Kind.Int, 2); return (long)(short)US();  // INT2
            case 0x38: type = new ColType(Kind.Int, 4); return (long)I();          // INT4
            case 0x7F: type = new ColType(Kind.Int, 8); return L();                // INT8
            case 0x32: type = new ColType(Kind.Bit, 1); return (long)B();          // BIT
            case 0x3B: type = new ColType(Kind.Flt, 8); return (double)BitConverter.ToSingle(Bytes(4), 0);
            case 0x3E: type = new ColType(Kind.Flt, 8); return BitConverter.ToDouble(Bytes(8), 0);
            case 0x3C: case 0x7A: type = new ColType(Kind.Dec, 17, 4); return Money(t == 0x3C ? 8 : 4);
            case 0x3D: case 0x3A: type = new ColType(Kind.Date, 8); return DateTimeValue(t == 0x3D ? 8 : 4);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: case 0x25: case 0x2D: case 0x27: case 0x2F:
            {
                B(); // max length
                if (t == 0x27 || t == 0x2F) Bytes(5);
                int len = B();
                type = t switch
                {
                    0x26 => new ColType(Kind.Int, 4), 0x68 => new ColType(Kind.Bit, 1), 0x6D => new ColType(Kind.Flt, 8),
                    0x6E => new ColType(Kind.Dec, 17, 4), 0x6F => new ColType(Kind.Date, 8), 0x25 or 0x2D => new ColType(Kind.Bin),
                    _ => new ColType(Kind.NStr)
                };
                if (len == 0) return null;
                switch (t)
                {
                    case 0x26: var v = (long)UVal(len); return len == 8 ? v : len == 4 ? (int)v : len == 2 ? (short)v : v;
                    case 0x68: return (long)(B() != 0 ? 1 : 0);
                    case 0x6D: return len == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                    case 0x6E: return Money(len);
                    case 0x6F: return DateTimeValue(len);
                    case 0x24: return new Guid(Bytes(16)).ToString().ToUpperInvariant();
                    case 0x27: case 0x2F: return Text(Bytes(len), false);
                    default: return Bytes(len);
                }
            }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:                            // DECIMALN / NUMERICN
            {
                B(); B(); byte scale = B(); int len = B();
                type = new ColType(Kind.Dec, 17, scale);
                if (len == 0) return null;
                bool positive = B() == 1;
                var mag = new BigInteger(Bytes(len - 1), true, false);
                // DECIMAL and NUMERIC parameters become a double here. Values with more than about
                // 15 significant digits lose precision, whereas SQL Server keeps them exact up to
                // 38 digits.
                return (double)(positive ? mag : -mag) / Math.Pow(10, scale);
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B:                            // DATEN, TIMEN, DATETIME2N, DATETIMEOFFSETN
            {
                byte scale = t == 0x28 ? (byte)0 : B(); int len = B();
                type = t == 0x29 ? new ColType(Kind.NStr) : new ColType(Kind.Date, 8);
                if (len == 0) return null;
                int timeLen = t == 0x28 ? 0 : len - (t == 0x29 ? 0 : 3) - (t == 0x2B ? 2 : 0);
                long timeTicks = timeLen > 0 ? (long)UVal(timeLen) * (long)Math.Pow(10, 7 - scale) : 0;
                if (t == 0x29) return new TimeSpan(timeTicks).ToString("c", CultureInfo.InvariantCulture);
                var date = new DateTime(1, 1, 1).AddDays(UVal(3)).AddTicks(timeTicks);
                if (t == 0x2B) date = date.AddMinutes((short)US());
                return t == 0x28 ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Types.FormatDate(date);
            }
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:      // (N)VARCHAR, (N)CHAR, VARBINARY, BINARY
            {
                int max = US(); bool chars = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                if (chars) Bytes(5);
                type = new ColType(chars ? Kind.NStr : Kind.Bin);
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int len = US(); b = len == 0xFFFF ? null : Bytes(len); }
                return chars ? Text(b, unicode) : b;
            }
            case 0x23: case 0x63: case 0x22:                                       // TEXT, NTEXT, IMAGE
            {
                I(); if (t != 0x22) Bytes(5);
                type = new ColType(t == 0x22 ? Kind.Bin : Kind.NStr);
                int len = I();
                if (len == -1) return null;
                var b = Bytes(len);
                return t == 0x22 ? b : Text(b, t == 0x63);
            }
            case 0xF1:                                                             // XML
            {
                if (B() != 0) { BVarChar(); BVarChar(); Chars(US()); }
                type = new ColType(Kind.NStr);
                return Text(Plp(), true);
            }
            // Any type not listed above gives error 50000 here, for example table-valued
            // parameters or sql_variant, which SQL Server accepts.
            default: throw new SqlError(50000, $"SqlServer stand-in: RPC parameter type 0x{t:X2} is not supported.");
        }
    }

    object Money(int len)
    {
        long v = len == 4 ? I() : ((long)I() << 32) | (uint)I();
        // Money and smallmoney parameters also become a double rather than an exact decimal as in
        // SQL Server.
        return v / 10000.0;
    }

    object DateTimeValue(int len)
    {
        DateTime dt = len == 4
            ? new DateTime(1900, 1, 1).AddDays(US()).AddMinutes(US())
            : new DateTime(1900, 1, 1).AddDays(I()).AddTicks((long)Math.Round((uint)I() * (TimeSpan.TicksPerSecond / 300.0)));
        return Types.FormatDate(dt);
    }
}
