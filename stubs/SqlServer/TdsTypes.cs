// The TDS data types the stand-in handles ([MS-TDS] 2.2.5.4, 2.2.5.5): what SqlClient sends as
// stored-procedure parameters, and what MariaDB result columns are mapped to. All are the nullable
// kinds (INTN, BITN, ...), whose values carry their own length.

using System.Data.Common;
using System.Globalization;
using System.Numerics;
using System.Text;

// Code is the TDS type; Length is the byte length (INTN, FLTN, ...) or maximum byte length (strings,
// 0xFFFF for MAX); Precision and Scale are for DECIMALN/NUMERICN, Scale also for DATETIME2N.
readonly record struct TdsType(byte Code, int Length = 0, byte Precision = 0, byte Scale = 0)
{
    public bool IsString => Code is TdsTypes.NVarChar or TdsTypes.NChar or TdsTypes.VarChar or TdsTypes.Char;
    public bool IsMax => IsString && Length == 0xFFFF;
}

static class TdsTypes
{
    public const byte Guid = 0x24, IntN = 0x26, DateN = 0x28, DateTime2N = 0x2A, DecimalN = 0x6A, NumericN = 0x6C,
        BitN = 0x68, FltN = 0x6D, MoneyN = 0x6E, DateTimeN = 0x6F, VarChar = 0xA7, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF;

    // Latin1_General_CI_AS-like: LCID 0x0409, ignore case/kana/width, sort id 52 (code page 1252).
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    static readonly DateTime SqlEpoch = new(1900, 1, 1);

    public static TdsType ReadTypeInfo(BinaryReader r)
    {
        byte code = r.ReadByte();
        switch (code)
        {
            case IntN or BitN or FltN or MoneyN or DateTimeN or Guid:
                return new(code, r.ReadByte());
            case DecimalN or NumericN:
                return new(code, r.ReadByte(), r.ReadByte(), r.ReadByte());
            case DateN:
                return new(code);
            case DateTime2N:
                return new(code, Scale: r.ReadByte());
            case NVarChar or NChar or VarChar or Char:
                var type = new TdsType(code, r.ReadUInt16());
                r.ReadBytes(5); // collation
                return type;
            default:
                // Any other parameter type, such as VARBINARY or TIME, ends the call here with
                // NotSupportedException, where SQL Server accepts it.
                throw new NotSupportedException($"parameter type 0x{code:X2} is not supported");
        }
    }

    public static void WriteTypeInfo(BinaryWriter w, TdsType t)
    {
        w.Write(t.Code);
        switch (t.Code)
        {
            // Every DECIMALN or NUMERICN column is declared with length 17 whatever its precision,
            // where SQL Server gives 5, 9, 13 or 17 according to the precision.
            case DecimalN or NumericN: w.Write((byte)17); w.Write(t.Precision); w.Write(t.Scale); break;
            case DateN: break;
            case DateTime2N: w.Write(t.Scale); break;
            case NVarChar or NChar or VarChar or Char: w.Write((ushort)t.Length); w.Write(Collation); break;
            default: w.Write((byte)t.Length); break;
        }
    }

    // The TDS type of a MariaDB result column.
    public static TdsType ForColumn(DbColumn column)
    {
        var type = column.DataType;
        if (type == typeof(bool)) return new(BitN, 1);
        if (type == typeof(long) || type == typeof(ulong) || type == typeof(uint)) return new(IntN, 8);
        if (type == typeof(int) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte))
            return new(IntN, 4);
        if (type == typeof(decimal))
        {
            byte precision = (byte)Math.Clamp(column.NumericPrecision ?? 38, 1, 38);
            return new(DecimalN, 17, precision, (byte)Math.Min(column.NumericScale ?? 0, precision));
        }
        if (type == typeof(double)) return new(FltN, 8);
        if (type == typeof(float)) return new(FltN, 4);
        if (type == typeof(DateTime)) return new(DateTimeN, 8);
        int size = column.ColumnSize ?? int.MaxValue; // anything else goes as text
        return new(NVarChar, size is > 4000 or < 0 ? 0xFFFF : Math.Max(size, 1) * 2);
    }

    public static object ReadValue(BinaryReader r, TdsType t)
    {
        if (t.IsString)
        {
            byte[]? text = t.IsMax ? ReadPlp(r) : r.ReadUInt16() is var n and not 0xFFFF ? r.ReadBytes(n) : null;
            if (text == null) return DBNull.Value;
            return (t.Code is NVarChar or NChar ? Encoding.Unicode : Ansi).GetString(text);
        }
        int length = r.ReadByte();
        if (length == 0) return DBNull.Value;
        var b = r.ReadBytes(length);
        switch (t.Code)
        {
            case IntN:
                return length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => (object)BitConverter.ToInt64(b) };
            case BitN:
                return b[0] != 0;
            case FltN:
                return length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case MoneyN: // 8 bytes: high then low 32 bits; scaled by 10000
                long money = length == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4);
                return money / 10000m;
            case DateTimeN:
                return length == 4
                    ? SqlEpoch.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : SqlEpoch.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
            case DecimalN or NumericN: // sign byte, then the magnitude; SqlClient sends System.Decimal values, which fit 96 bits
                var m = new byte[16];
                Array.Copy(b, 1, m, 0, length - 1);
                return new decimal(BitConverter.ToInt32(m), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), b[0] == 0, t.Scale);
            case Guid:
                return new Guid(b);
            case DateN:
                return DateTime.MinValue.AddDays(ReadDays(b, 0));
            default: // DateTime2N: time in units of 10^-scale seconds, then the date
                var units = new byte[8];
                Array.Copy(b, units, length - 3);
                return DateTime.MinValue.AddDays(ReadDays(b, length - 3)).AddTicks(BitConverter.ToInt64(units) * (long)Math.Pow(10, 7 - t.Scale));
        }
    }

    public static void WriteValue(BinaryWriter w, TdsType t, object? value)
    {
        if (value is null or DBNull)
        {
            if (t.IsMax) w.Write(ulong.MaxValue);
            else if (t.IsString) w.Write((ushort)0xFFFF);
            else w.Write((byte)0);
            return;
        }
        var culture = CultureInfo.InvariantCulture;
        if (t.IsString)
        {
            var text = (t.Code is NVarChar or NChar ? Encoding.Unicode : Ansi).GetBytes(Convert.ToString(value, culture)!);
            if (t.IsMax) // PLP: total length, one chunk, terminator
            {
                w.Write((ulong)text.Length);
                if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                w.Write(0);
            }
            else
            {
                w.Write((ushort)text.Length);
                w.Write(text);
            }
            return;
        }
        switch (t.Code)
        {
            case IntN:
                w.Write((byte)t.Length);
                switch (t.Length)
                {
                    case 1: w.Write(Convert.ToByte(value, culture)); break;
                    case 2: w.Write(Convert.ToInt16(value, culture)); break;
                    case 4: w.Write(Convert.ToInt32(value, culture)); break;
                    default: w.Write(Convert.ToInt64(value, culture)); break;
                }
                break;
            case BitN:
                w.Write((byte)1);
                w.Write(Convert.ToBoolean(value, culture));
                break;
            case FltN:
                w.Write((byte)t.Length);
                if (t.Length == 4) w.Write(Convert.ToSingle(value, culture));
                else w.Write(Convert.ToDouble(value, culture));
                break;
            case MoneyN:
                long money = (long)Math.Round(Convert.ToDecimal(value, culture) * 10000m);
                w.Write((byte)t.Length);
                if (t.Length == 4) w.Write((int)money);
                else { w.Write((int)(money >> 32)); w.Write((uint)money); }
                break;
            case DateTimeN:
                var date = Convert.ToDateTime(value, culture);
                w.Write((byte)t.Length);
                if (t.Length == 4)
                {
                    w.Write((ushort)(date.Date - SqlEpoch).Days);
                    // The minute count is truncated, so 10:30:45 goes out as 10:30, where SQL
                    // Server rounds a smalldatetime to the nearest minute, here 10:31.
                    w.Write((ushort)date.TimeOfDay.TotalMinutes);
                }
                else // days since 1900, then 1/300 seconds since midnight
                {
                    long ticks = (long)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3);
                    int days = (date.Date - SqlEpoch).Days;
                    if (ticks == 300L * 86400) { days++; ticks = 0; }
                    w.Write(days);
                    w.Write((uint)ticks);
                }
                break;
            case DecimalN or NumericN:
                WriteDecimal(w, Convert.ToDecimal(value, culture), t.Scale);
                break;
            case Guid:
                w.Write((byte)16);
                w.Write((value is Guid g ? g : System.Guid.Parse(value.ToString()!)).ToByteArray());
                break;
            case DateN:
                w.Write((byte)3);
                WriteDays(w, Convert.ToDateTime(value, culture));
                break;
            default: // DateTime2N
                var dt = Convert.ToDateTime(value, culture);
                int timeLength = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                // Ticks finer than the scale are dropped. At scale 2, 0.126 s is 1260000 ticks /
                // 100000 = 12 units (0.12 s), where SQL Server rounds to 0.13 s.
                long timeUnits = dt.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - t.Scale);
                w.Write((byte)(timeLength + 3));
                w.Write(BitConverter.GetBytes(timeUnits), 0, timeLength);
                WriteDays(w, dt);
                break;
        }
    }

    // DECIMALN value: length 17, sign (1 = positive), then the 128-bit magnitude at the given scale.
    static void WriteDecimal(BinaryWriter w, decimal value, byte scale)
    {
        int[] bits = decimal.GetBits(value);
        int valueScale = (bits[3] >> 16) & 0xFF;
        var magnitude = (BigInteger)(uint)bits[2] << 64 | (BigInteger)(uint)bits[1] << 32 | (uint)bits[0];
        // Reducing the scale truncates. For 1.239 sent at scale 2, the magnitude 1239 at value
        // scale 3 is divided by 10, giving 123 (1.23), where SQL Server rounds to 1.24.
        magnitude = valueScale <= scale
            ? magnitude * BigInteger.Pow(10, scale - valueScale)
            : magnitude / BigInteger.Pow(10, valueScale - scale);
        var bytes = new byte[16];
        magnitude.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
        w.Write((byte)17);
        w.Write((byte)(value < 0 ? 0 : 1));
        w.Write(bytes);
    }

    // DATEN and DATETIME2N dates: 3 bytes of days since 0001-01-01.
    static int ReadDays(byte[] b, int at) => b[at] | b[at + 1] << 8 | b[at + 2] << 16;

    static void WriteDays(BinaryWriter w, DateTime date) =>
        w.Write(BitConverter.GetBytes((date.Date - DateTime.MinValue).Days), 0, 3);

    // PLP (2.2.5.2.3): total length (all ones = NULL), then chunks each with a length, ending in a 0.
    static byte[]? ReadPlp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue) return null;
        var data = new MemoryStream();
        for (int n = r.ReadInt32(); n != 0; n = r.ReadInt32()) data.Write(r.ReadBytes(n));
        return data.ToArray();
    }
}
