// Stands in for the host program's SDK: the host's string encryption. Everything the host
// encrypts (the pane, its Action and this class) goes through this one scheme: AES with a key
// derived from the host's passphrase, a fresh IV in front of each cipher text, Base64 outside.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AutoMate.Utilities.v11
{
	public static class StringManager
	{
		private static readonly byte[] Key;

		static StringManager()
		{
			using (var derive = new Rfc2898DeriveBytes("host-stand-in passphrase", Encoding.UTF8.GetBytes("AutoMate.Utilities.v11"), 10000))
				Key = derive.GetBytes(32);
		}

		public static string EncryptWithMostAdvanced(string plainText)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = Key;
				aes.GenerateIV();
				using (var output = new MemoryStream())
				{
					output.Write(aes.IV, 0, aes.IV.Length);
					using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
						crypto.Write(plain, 0, plain.Length);
					}
					return Convert.ToBase64String(output.ToArray());
				}
			}
		}

		/// <summary>
		/// Throws a FormatException or CryptographicException when the text was not made by
		/// EncryptWithMostAdvanced.
		/// </summary>
		public static string DecryptWithMostAdvanced(string cipherText)
		{
			byte[] data = Convert.FromBase64String(cipherText);
			using (var aes = Aes.Create())
			{
				aes.Key = Key;
				byte[] iv = new byte[aes.BlockSize / 8];
				if (data.Length <= iv.Length)
					throw new FormatException("The text is not an encrypted string.");
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (var decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}
	}
}
