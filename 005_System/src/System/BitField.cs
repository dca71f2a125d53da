namespace System
{
	/// <summary>
	/// A 64-bit value read bit by bit; bit n (0-63) has the value 2^n.
	/// </summary>
	public class BitField
	{
		private long _value;

		public BitField(long value)
		{
			_value = value;
		}

		public long Value
		{
			get { return _value; }
		}

		public bool this[int bit]
		{
			get { return (_value & (1L << bit)) != 0; }
		}

		/// <summary>
		/// value with bit set (state true) or cleared.
		/// </summary>
		public static long SetBitState(long value, int bit, bool state)
		{
			return state ? value | (1L << bit) : value & ~(1L << bit);
		}
	}
}
