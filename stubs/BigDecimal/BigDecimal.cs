// Stands in for CognitioConsulting.Numerics.BigDecimal (asset-store arbitrary precision decimal):
// value = mantissa / 10^scale, both exact. + - * are exact. Division is exact when the quotient has
// a finite decimal expansion (the reduced divisor is 2^a*5^b, e.g. 10000), else it is truncated
// toward zero at max(50, both scales) fractional digits. Floats and doubles convert through their
// shortest round-trip text (0.01f is 0.01).
using System;
using System.Globalization;
using System.Numerics;

namespace CognitioConsulting.Numerics
{
    public sealed class BigDecimal : IEquatable<BigDecimal>, IComparable<BigDecimal>
    {
        const int Digits = 50;
        readonly BigInteger mantissa;
        readonly int scale;

        BigDecimal(BigInteger m, int s)
        {
            if (s < 0) { m *= BigInteger.Pow(10, -s); s = 0; }
            mantissa = m; scale = s;
        }

        public static BigDecimal Parse(string s)
        {
            s = s.Trim();
            int exp = 0, e = s.IndexOfAny(new[] { 'e', 'E' });
            if (e >= 0) { exp = int.Parse(s.Substring(e + 1), CultureInfo.InvariantCulture); s = s.Substring(0, e); }
            int dot = s.IndexOf('.');
            int frac = dot < 0 ? 0 : s.Length - dot - 1;
            if (dot >= 0) s = s.Remove(dot, 1);
            return new BigDecimal(BigInteger.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture), frac - exp);
        }

        public BigInteger GetWholePart() => BigInteger.Divide(mantissa, BigInteger.Pow(10, scale));

        public static BigDecimal Pow(BigDecimal x, int n)
        {
            if (n < 0) return (BigDecimal)1 / Pow(x, -n);
            return new BigDecimal(BigInteger.Pow(x.mantissa, n), x.scale * n);
        }

        public static BigDecimal Pow1(BigDecimal x, int n) => Pow(x, n);

        public override string ToString()
        {
            string d = BigInteger.Abs(mantissa).ToString(CultureInfo.InvariantCulture).PadLeft(scale + 1, '0');
            if (scale > 0) d = d.Insert(d.Length - scale, ".");
            return mantissa.Sign < 0 ? "-" + d : d;
        }

        static BigInteger Scaled(BigDecimal x, int s) => x.mantissa * BigInteger.Pow(10, s - x.scale);
        public int CompareTo(BigDecimal o) { int s = Math.Max(scale, o.scale); return Scaled(this, s).CompareTo(Scaled(o, s)); }
        public bool Equals(BigDecimal o) => o is not null && CompareTo(o) == 0;
        public override bool Equals(object o) => o is BigDecimal b && Equals(b);
        public override int GetHashCode()
        {
            BigInteger m = mantissa; int s = scale;
            while (s > 0 && m % 10 == 0) { m /= 10; s--; }
            return HashCode.Combine(m, s);
        }

        public static implicit operator BigDecimal(long v) => new BigDecimal(v, 0);
        public static implicit operator BigDecimal(BigInteger v) => new BigDecimal(v, 0);
        public static implicit operator BigDecimal(float v) => Parse(v.ToString("R", CultureInfo.InvariantCulture));
        public static implicit operator BigDecimal(double v) => Parse(v.ToString("R", CultureInfo.InvariantCulture));
        public static implicit operator BigDecimal(decimal v) => Parse(v.ToString(CultureInfo.InvariantCulture));
        public static implicit operator BigInteger(BigDecimal v) => v.GetWholePart();

        public static BigDecimal operator +(BigDecimal a, BigDecimal b) { int s = Math.Max(a.scale, b.scale); return new BigDecimal(Scaled(a, s) + Scaled(b, s), s); }
        public static BigDecimal operator -(BigDecimal a, BigDecimal b) { int s = Math.Max(a.scale, b.scale); return new BigDecimal(Scaled(a, s) - Scaled(b, s), s); }
        public static BigDecimal operator -(BigDecimal a) => new BigDecimal(-a.mantissa, a.scale);
        public static BigDecimal operator *(BigDecimal a, BigDecimal b) => new BigDecimal(a.mantissa * b.mantissa, a.scale + b.scale);

        public static BigDecimal operator /(BigDecimal a, BigDecimal b)
        {
            // a/b = n/d with n = ma*10^sb, d = mb*10^sa; reduce, then look for factors other than 2 and 5.
            BigInteger n = a.mantissa * BigInteger.Pow(10, b.scale), d = b.mantissa * BigInteger.Pow(10, a.scale);
            if (d.Sign < 0) { n = -n; d = -d; }
            BigInteger g = BigInteger.GreatestCommonDivisor(n, d);
            if (!g.IsZero) { n /= g; d /= g; }
            BigInteger r = d; int twos = 0, fives = 0;
            while (!r.IsZero && r.IsEven) { r /= 2; twos++; }
            while (!r.IsZero && r % 5 == 0) { r /= 5; fives++; }
            int s = r.IsOne ? Math.Max(twos, fives) : Math.Max(Digits, Math.Max(a.scale, b.scale));
            return new BigDecimal(BigInteger.Divide(n * BigInteger.Pow(10, s), d), s);
        }

        // Mixed BigInteger / long forms pick the exact operator where both implicit conversions apply.
        public static BigDecimal operator *(BigInteger a, BigDecimal b) => (BigDecimal)a * b;
        public static BigDecimal operator *(BigDecimal a, BigInteger b) => a * (BigDecimal)b;
        public static BigDecimal operator *(long a, BigDecimal b) => (BigDecimal)a * b;
        public static BigDecimal operator *(BigDecimal a, long b) => a * (BigDecimal)b;

        public static bool operator ==(BigDecimal a, BigDecimal b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(BigDecimal a, BigDecimal b) => !(a == b);
        public static bool operator <(BigDecimal a, BigDecimal b) => a.CompareTo(b) < 0;
        public static bool operator >(BigDecimal a, BigDecimal b) => a.CompareTo(b) > 0;
        public static bool operator <=(BigDecimal a, BigDecimal b) => a.CompareTo(b) <= 0;
        public static bool operator >=(BigDecimal a, BigDecimal b) => a.CompareTo(b) >= 0;
        public static bool operator >=(BigInteger a, BigDecimal b) => ((BigDecimal)a).CompareTo(b) >= 0;
        public static bool operator <=(BigInteger a, BigDecimal b) => ((BigDecimal)a).CompareTo(b) <= 0;
    }
}
