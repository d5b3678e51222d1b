// Replacement for CryptoPlayerPrefs (Unity asset store): PlayerPrefs with hashed keys and AES-encrypted values.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using ZKWCryptoPlayerPrefs;

public static class CryptoPlayerPrefs
{
	public static int GetInt(string key)
	{
		string value = GetString(key);
		return value == "" ? 0 : int.Parse(value);
	}

	public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

	public static string GetString(string key)
	{
		string stored = PlayerPrefs.GetString(Cipher.HashKey(key), "");
		return stored == "" ? "" : Cipher.Decrypt(stored);
	}

	public static void SetString(string key, string value) { PlayerPrefs.SetString(Cipher.HashKey(key), Cipher.Encrypt(value)); }

	public static void Save() { PlayerPrefs.Save(); }
}

namespace ZKWCryptoPlayerPrefs
{
	public static class Cipher
	{
		static readonly byte[] secret = SHA256.HashData(Encoding.UTF8.GetBytes("ZKW CryptoPlayerPrefs"));

		public static string HashKey(string key)
		{
			return Convert.ToHexString(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(key)));
		}

		// A fresh IV for each value, kept in front of the cipher text.
		public static string Encrypt(string plain)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = secret;
				byte[] iv = RandomNumberGenerator.GetBytes(16);
				byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), iv);
				byte[] all = new byte[16 + data.Length];
				iv.CopyTo(all, 0);
				data.CopyTo(all, 16);
				return Convert.ToBase64String(all);
			}
		}

		public static string Decrypt(string stored)
		{
			byte[] all = Convert.FromBase64String(stored);
			using (Aes aes = Aes.Create())
			{
				aes.Key = secret;
				return Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
			}
		}
	}
}
