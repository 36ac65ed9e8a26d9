// Working replacement for the SecurePlayerPrefs asset: each value is kept encrypted with the password,
// its key in plain, all in one file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurePlayerPrefs
{
	private static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "SecurePlayerPrefs.txt"); }
	}

	private static Dictionary<string, string> Load()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		if (File.Exists(FilePath))
		{
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				values[parts[0]] = parts[1];
			}
		}
		return values;
	}

	private static Aes Cipher(string password)
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
		return aes;
	}

	// The value is stored with a letter of its type, so that a Get of another type answers its default.
	private static void Set(string key, string value, string password)
	{
		Dictionary<string, string> values = Load();
		byte[] iv = RandomNumberGenerator.GetBytes(16);
		using (Aes aes = Cipher(password))
		{
			values[key] = Convert.ToBase64String(iv) + ":" + Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv));
		}
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in values)
		{
			lines.Add(pair.Key + "\t" + pair.Value);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(FilePath, lines);
	}

	private static string Get(string key, char type, string password)
	{
		string stored;
		if (!Load().TryGetValue(key, out stored))
		{
			return null;
		}
		string[] parts = stored.Split(':');
		using (Aes aes = Cipher(password))
		{
			string value = Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(parts[1]), Convert.FromBase64String(parts[0])));
			return value[0] == type ? value.Substring(1) : null;
		}
	}

	public static bool HasKey(string key)
	{
		return Load().ContainsKey(key);
	}

	public static int GetInt(string key, int defaultValue, string password)
	{
		string value = Get(key, 'i', password);
		return value == null ? defaultValue : int.Parse(value);
	}

	public static void SetInt(string key, int value, string password)
	{
		Set(key, "i" + value, password);
	}

	public static float GetFloat(string key, float defaultValue, string password)
	{
		string value = Get(key, 'f', password);
		return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
	}

	public static void SetFloat(string key, float value, string password)
	{
		Set(key, "f" + value.ToString(CultureInfo.InvariantCulture), password);
	}

	public static long GetLong(string key, long defaultValue, string password)
	{
		string value = Get(key, 'l', password);
		return value == null ? defaultValue : long.Parse(value);
	}

	public static void SetLong(string key, long value, string password)
	{
		Set(key, "l" + value, password);
	}

	public static string GetString(string key, string defaultValue, string password)
	{
		return Get(key, 's', password) ?? defaultValue;
	}

	public static void SetString(string key, string value, string password)
	{
		Set(key, "s" + value, password);
	}
}
