namespace BRIRONO.Shared.UtilityLib.Cryptography
{
	/// <summary>
	/// The standard CRC-32 (polynomial 0xEDB88320, reflected, initial and final value 0xFFFFFFFF).
	/// </summary>
	public static class Crc32
	{
		private static readonly uint[] Table = new uint[256];

		static Crc32()
		{
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				Table[i] = c;
			}
		}

		public static int Compute(byte[] data)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data)
				crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return unchecked((int)~crc);
		}
	}
}
