using System;

namespace BRIRONO.Shared.UtilityLib.ExtensionMethods
{
	/// <summary>
	/// Contains extension methods that provide a utility function for converting
	/// types to z-base-32 encoded strings.
	/// </summary>
	public static class ZBase32Encoder
	{
		#region ToZBase32
		/// <summary>
		/// Encodes a <c>string</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The string value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this string data)
		{
			// The target is fully qualified because, inside this class, the simple name
			// ZBase32Encoder binds to this extension class itself. An unqualified call would
			// therefore not reach the encoder in BRIRONO.Shared.UtilityLib, which all overloads
			// below rely on.
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>string</c> as a z-base-32 string, using the specified encoding.
		/// </summary>
		/// <param name="data">The string value to encode</param>
		/// <param name="encoding">The value encoding to use when extracting bytes</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this string data, System.Text.Encoding encoding)
		{
			// The encoding is passed through unchanged.
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data, encoding);
		}
		
		/// <summary>
		/// Encodes a <c>byte</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The byte value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this byte data)
		{
			// Each overload passes its argument with its own static type, so the compiler picks
			// the matching Encode overload. Changing a parameter type here changes which Encode
			// runs.
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>byte[]</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The byte value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this byte[] data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>Guid</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this Guid data)
		{
			// CrossProcessLock calls the same Encode overload with a new Guid to name an unnamed
			// lock.
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>short</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this short data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>ushort</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this ushort data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>int</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this int data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>uint</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this uint data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>long</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this long data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>ulong</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this ulong data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>float</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this float data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		
		/// <summary>
		/// Encodes a <c>double</c> as a z-base-32 string.
		/// </summary>
		/// <param name="data">The value to encode</param>
		/// <returns>The encoded string</returns>
		public static string ToZBase32(this double data)
		{
			return BRIRONO.Shared.UtilityLib.ZBase32Encoder.Encode(data);
		}
		#endregion
	}
}
