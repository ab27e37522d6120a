// Stands in for the Gluon client SDK's Encryption (a sign-in service not rebuilt here). EncryptAES
// does real AES-256-CBC under a key made afresh for each run; nothing here decrypts, so what it
// stores can't be read back in a later run.
using System;
using System.Security.Cryptography;

namespace zenmetor.Gluon
{
	public static class Encryption
	{
		private static readonly byte[] key = RandomNumberGenerator.GetBytes(32);

		/// <summary>
		/// Returns base64 of the random IV followed by the ciphertext.
		/// </summary>
		public static string EncryptAES(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				byte[] cipher = aes.EncryptCbc(data, aes.IV);
				byte[] result = new byte[aes.IV.Length + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
				Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
				return Convert.ToBase64String(result);
			}
		}
	}
}
