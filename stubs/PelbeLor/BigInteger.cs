// The maker's library (written from its callers): a serializable whole number of any size.
using System;

namespace PelbeLor.Library.Data
{
	[Serializable]
	public struct BigInteger
	{
		System.Numerics.BigInteger m_value;

		public BigInteger(long value) { m_value = value; }

		BigInteger(System.Numerics.BigInteger value) { m_value = value; }

		public static implicit operator BigInteger(int value) { return new BigInteger(value); }

		public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.m_value + b.m_value); }
		public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.m_value - b.m_value); }
		public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.m_value * b.m_value); }
		public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.m_value / b.m_value); }
		public static BigInteger operator -(BigInteger a) { return new BigInteger(-a.m_value); }
		public static bool operator <(BigInteger a, BigInteger b) { return a.m_value < b.m_value; }
		public static bool operator >(BigInteger a, BigInteger b) { return a.m_value > b.m_value; }
		public static bool operator <=(BigInteger a, BigInteger b) { return a.m_value <= b.m_value; }
		public static bool operator >=(BigInteger a, BigInteger b) { return a.m_value >= b.m_value; }
		public static bool operator ==(BigInteger a, BigInteger b) { return a.m_value == b.m_value; }
		public static bool operator !=(BigInteger a, BigInteger b) { return a.m_value != b.m_value; }

		public override bool Equals(object obj) { return obj is BigInteger && ((BigInteger)obj).m_value == m_value; }

		public override int GetHashCode() { return m_value.GetHashCode(); }

		public override string ToString() { return m_value.ToString(); }

		public int IntValue() { return (int)m_value; }

		public float FloatValue() { return (float)m_value; }

		public static BigInteger Parse(string text) { return new BigInteger(System.Numerics.BigInteger.Parse(text)); }

		public static BigInteger FloatMultiplication(BigInteger value, float factor)
		{
			int bits = BitConverter.SingleToInt32Bits(factor);
			int exponent = (bits >> 23) & 0xFF;
			System.Numerics.BigInteger mantissa = exponent == 0 ? (bits & 0x7FFFFF) : (bits & 0x7FFFFF) | 0x800000;
			int shift = (exponent == 0 ? 1 : exponent) - 150;
			System.Numerics.BigInteger product = value.m_value * mantissa * (bits < 0 ? -1 : 1);
			return new BigInteger(shift >= 0 ? product << shift : product / System.Numerics.BigInteger.Pow(2, -shift));
		}
	}
}
