using System;
using System.Security.Cryptography;
using System.Text;

namespace KW_ConfigTools
{
	/// <summary>
	/// The exit passcode as the settings store it: the old form keeps a numeric passcode as an
	/// encrypted number (Security\Password), the new form keeps a hash of any passcode text
	/// (Security\Password2).
	/// </summary>
	internal static class passcode
	{
		private const long CryptFactor = 7919;
		private const long CryptOffset = 104729;

		internal static long crypt_passcode(int code)
		{
			return ((long)code + CryptOffset) * CryptFactor;
		}

		/// <summary>
		/// The passcode an encrypted number stands for; -1 when the number is no encrypted passcode.
		/// </summary>
		internal static int decrypt_passcode(long crypted)
		{
			if (crypted % CryptFactor != 0)
				return -1;
			long code = crypted / CryptFactor - CryptOffset;
			if (code < int.MinValue || code > int.MaxValue)
				return -1;
			return (int)code;
		}

		/// <summary>
		/// Base64 of the SHA-256 hash of the passcode's UTF-8 bytes.
		/// </summary>
		internal static string HashPassword(string pass)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(pass ?? string.Empty)));
		}
	}
}
