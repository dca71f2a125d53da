/*
 * Computes MD5 and SHA-family digests of byte arrays, strings and files, and encrypts or decrypts
 * data with Rijndael under a key and IV derived from a passphrase. Each hash has a byte-array core
 * returning raw digest bytes, string wrappers that encode text first and render the digest as
 * uppercase hex through ByteArrayToString, and a file variant that streams the file into the hash.
 * The Passkey AES overloads derive a 32-byte key and 16-byte IV from Passkey and _salt, then call
 * the overloads taking explicit Key and IV.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Security.Cryptography;

namespace CS_Utility_Lib.EZCrypto
{
	public class Crypto
	{
		#region MD5
		public static byte[] MD5_Hash(byte[] Input)
		{
			MD5 md5_encODScli = MD5.Create();
			return md5_encODScli.ComputeHash(Input);
		}

		/// <summary>
		/// UTF-16 little-endian uses two bytes per char, so "ab" hashes 4 bytes and gives a
		/// different digest than MD5_HashA("ab"), which hashes 2; the result is 32 hex chars.
		/// </summary>
		public static string MD5_HashW(string Input)
		{
			byte[] Arr_in = Encoding.Unicode.GetBytes(Input);
			return ByteArrayToString(Crypto.MD5_Hash(Arr_in));
		}

		public static string MD5_HashA(string Input)
		{
			// Encoding.ASCII turns each char above 0x7F into '?', so strings differing only in
			// non-ASCII chars hash alike.
			byte[] Arr_in = Encoding.ASCII.GetBytes(Input);
			return ByteArrayToString(Crypto.MD5_Hash(Arr_in));
		}
		
		public static string MD5_Hash(System.IO.FileInfo Input)
		{
			// FileMode.Open throws if the file does not exist; FileShare.Read lets other readers
			// keep the file open while it is hashed.
			System.IO.FileStream md5_str_fs = new System.IO.FileStream(Input.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
			MD5 md5_encODScli = MD5.Create();
			string res = ByteArrayToString(md5_encODScli.ComputeHash(md5_str_fs));
			md5_str_fs.Close();
			md5_str_fs.Dispose();
			return res;
		}
		#endregion

		#region SHA1
		public static byte[] SHA1_Hash(byte[] Input)
		{
			SHA1 hash = SHA1.Create();
			return hash.ComputeHash(Input);
		}

		public static string SHA1_HashW(string Input)
		{
			byte[] Arr_in = Encoding.Unicode.GetBytes(Input);
			// SHA-1 digests are 20 bytes, giving 40 hex chars.
			return ByteArrayToString(Crypto.SHA1_Hash(Arr_in));
		}

		public static string SHA1_HashA(string Input)
		{
			byte[] Arr_in = Encoding.ASCII.GetBytes(Input);
			return ByteArrayToString(Crypto.SHA1_Hash(Arr_in));
		}
		
		public static string SHA1_Hash(System.IO.FileInfo Input)
		{
			System.IO.FileStream md5_str_fs = new System.IO.FileStream(Input.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
			SHA1 md5_encODScli = SHA1.Create();
			string res = ByteArrayToString(md5_encODScli.ComputeHash(md5_str_fs));
			md5_str_fs.Close();
			md5_str_fs.Dispose();
			return res;
		}
		#endregion

		#region SHA256
		public static byte[] SHA256_Hash(byte[] Input)
		{
			SHA256 hashSHA = SHA256.Create();
			return hashSHA.ComputeHash(Input);
		}

		public static string SHA256_HashW(string Input)
		{
			byte[] Arr_in = Encoding.Unicode.GetBytes(Input);
			// SHA-256 digests are 32 bytes, giving 64 hex chars.
			return ByteArrayToString(Crypto.SHA256_Hash(Arr_in));
		}

		public static string SHA256_HashA(string Input)
		{
			byte[] Arr_in = Encoding.ASCII.GetBytes(Input);
			return ByteArrayToString(Crypto.SHA256_Hash(Arr_in));
		}
		
		public static string SHA256_Hash(System.IO.FileInfo Input)
		{
			System.IO.FileStream md5_str_fs = new System.IO.FileStream(Input.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
			SHA256 md5_encODScli = SHA256.Create();
			string res = ByteArrayToString(md5_encODScli.ComputeHash(md5_str_fs));
			md5_str_fs.Close();
			md5_str_fs.Dispose();
			return res;
		}
		#endregion

		#region SHA384
		public static byte[] SHA384_Hash(byte[] Input)
		{
			SHA384 hash = SHA384.Create();
			return hash.ComputeHash(Input);
		}

		public static string SHA384_HashW(string Input)
		{
			byte[] Arr_in = Encoding.Unicode.GetBytes(Input);
			// SHA-384 digests are 48 bytes, giving 96 hex chars.
			return ByteArrayToString(Crypto.SHA384_Hash(Arr_in));
		}

		public static string SHA384_HashA(string Input)
		{
			byte[] Arr_in = Encoding.ASCII.GetBytes(Input);
			return ByteArrayToString(Crypto.SHA384_Hash(Arr_in));
		}
		
		public static string SHA384_Hash(System.IO.FileInfo Input)
		{
			System.IO.FileStream md5_str_fs = new System.IO.FileStream(Input.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
			SHA384 md5_encODScli = SHA384.Create();
			string res = ByteArrayToString(md5_encODScli.ComputeHash(md5_str_fs));
			md5_str_fs.Close();
			md5_str_fs.Dispose();
			return res;
		}
		#endregion

		#region SHA512
		public static byte[] SHA512_Hash(byte[] Input)
		{
			SHA512 hash = SHA512.Create();
			return hash.ComputeHash(Input);
		}

		public static string SHA512_HashW(string Input)
		{
			byte[] Arr_in = Encoding.Unicode.GetBytes(Input);
			// SHA-512 digests are 64 bytes, giving 128 hex chars.
			return ByteArrayToString(Crypto.SHA512_Hash(Arr_in));
		}

		public static string SHA512_HashA(string Input)
		{
			byte[] Arr_in = Encoding.ASCII.GetBytes(Input);
			return ByteArrayToString(Crypto.SHA512_Hash(Arr_in));
		}
		
		public static string SHA512_Hash(System.IO.FileInfo Input)
		{
			System.IO.FileStream md5_str_fs = new System.IO.FileStream(Input.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192);
			SHA512 md5_encODScli = SHA512.Create();
			string res = ByteArrayToString(md5_encODScli.ComputeHash(md5_str_fs));
			md5_str_fs.Close();
			md5_str_fs.Dispose();
			return res;
		}
		#endregion

		#region AES
		/// <summary>
		/// Text becomes UTF-16 before encryption and Base64 after, and AES_Decrypt(string, string)
		/// reverses both, so strings must round-trip through that pair; "Hello" is 10 bytes, pads
		/// to one 16-byte block and yields 24 Base64 chars.
		/// </summary>
		public static string AES_Encrypt(string clearText, string Passkey)
		{
			byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
			PasswordDeriveBytes AES_prePass = new PasswordDeriveBytes(Passkey, _salt);
			// Both GetBytes calls read one continuing derived stream, so the IV is the 16 bytes
			// after the 32-byte key; encrypt and decrypt must keep this same order.
			byte[] encryptedData = AES_Encrypt(clearBytes, AES_prePass.GetBytes(32), AES_prePass.GetBytes(16));
			return Convert.ToBase64String(encryptedData);
		}

		public static byte[] AES_Encrypt(byte[] clearData, string Passkey)
		{
			PasswordDeriveBytes AES_prePass = new PasswordDeriveBytes(Passkey, _salt);
			byte[] encryptedData = AES_Encrypt(clearData, AES_prePass.GetBytes(32), AES_prePass.GetBytes(16));
			return encryptedData;
		}

		public static byte[] AES_Encrypt(byte[] clearData, byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			// Rijndael.Create defaults to a 128-bit block with CBC and PKCS7 padding; a 32-byte
			// Key gives a 256-bit key.
			Rijndael alg = Rijndael.Create();
			alg.Key = Key; alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
			cs.Write(clearData, 0, clearData.Length);
			// Closing the CryptoStream flushes the final padded block into ms, so ToArray must
			// follow it or the last block is lost.
			cs.Close();
			byte[] encryptedData = ms.ToArray();
			ms.Close(); ms.Dispose(); ms = null;
			alg.Clear(); alg = null;
			return encryptedData;
		}

		public static string AES_Decrypt(string cipherText, string Passkey)
		{
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			PasswordDeriveBytes AES_prePass = new PasswordDeriveBytes(Passkey, _salt);
			byte[] decryptedData = AES_Decrypt(cipherBytes, AES_prePass.GetBytes(32), AES_prePass.GetBytes(16));
			return Encoding.Unicode.GetString(decryptedData);
		}

		public static byte[] AES_Decrypt(byte[] cipherData, string Passkey)
		{
			PasswordDeriveBytes AES_prePass = new PasswordDeriveBytes(Passkey, _salt);
			byte[] decryptedData = AES_Decrypt(cipherData, AES_prePass.GetBytes(32), AES_prePass.GetBytes(16));
			return decryptedData;
		}

		public static byte[] AES_Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key; alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(cipherData, 0, cipherData.Length);
			// The final block and its padding are processed here; a wrong Passkey or altered data
			// usually throws CryptographicException at this point.
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			ms.Close(); ms.Dispose();
			alg.Clear(); alg = null;
			return decryptedData;
		}
		#endregion

		#region Utilities
		/// <summary>
		/// Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF" and output is
		/// twice the input length.
		/// </summary>
		private static string ByteArrayToString(byte[] arrInput)
		{
			int i;
			StringBuilder sOutput = new StringBuilder(arrInput.Length);
			for (i = 0; i < arrInput.Length; i++)
			{
				sOutput.Append(arrInput[i].ToString("X2"));
			}
			return sOutput.ToString();
		}
		#endregion

		/// <summary>
		/// Shared by every Passkey overload, so a given Passkey always derives the same key and IV,
		/// which lets decryption reproduce them.
		/// </summary>
		private static readonly byte[] _salt = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	}
}
