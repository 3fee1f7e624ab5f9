using System;
using System.Text;

namespace GameCommonLib
{
	/// <summary>
	/// AES (CBC, PKCS7) with the key and IV that the web agent shares.
	/// </summary>
	public static class Aes
	{
		internal static readonly byte[] Key = Encoding.ASCII.GetBytes("GameCommonLib-WebAgent-AES256Key");
		internal static readonly byte[] IV = Encoding.ASCII.GetBytes("GameCommonLib-IV");

		/// <summary>
		/// Encrypts the UTF-8 bytes of plainText and returns them in Base64.
		/// </summary>
		public static string EncryptString(string plainText)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Key = Key;
				return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), IV));
			}
		}
	}
}
