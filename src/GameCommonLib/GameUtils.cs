using System;
using UnityEngine;

namespace GameCommonLib
{
	public static class GameUtils
	{
		/// <summary>
		/// Unix time in seconds.
		/// </summary>
		public static long GetCurrentTimestamp()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>
		/// The device's unique id, encrypted with Aes when encrypt is true.
		/// </summary>
		public static string GetUniqueID(bool encrypt)
		{
			string id = SystemInfo.deviceUniqueIdentifier;
			return encrypt ? Aes.EncryptString(id) : id;
		}
	}
}
