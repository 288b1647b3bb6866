/*
 * Stores objects in PlayerPrefs as JSON encrypted with TripleDES in ECB mode and encoded as
 * Base64, under a prefs key made from the MD5 hash of the logical key. Init must set the shared
 * secret first, since every encrypt and decrypt uses it. SetClass, GetClass, HasKey and DeleteKey
 * hash the key the same way, so they find the same entry; GetStringData and GetClass_String do the
 * same encryption on strings, without touching PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using JsonFx.Json;

// 플레이어프랩스 암호화

public class PlayerPrefsPro2 {
	
	/// <summary>
	/// The 16-byte MD5 digest of the secret passed to Init, used as the TripleDES key.
	/// </summary>
	private static byte[] secret;
	
	public static void Init(string secretKey)
	{
		MD5 md5 = new MD5CryptoServiceProvider();
		secret = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
	}
	
	
	/// <summary>
	/// JSONTEquion Data
	/// 한국어 미지원
	/// </summary>
	/// <returns>The string data.</returns>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	/// 
	public static string GetStringData(string key, object value)
	{
		// Produces the same Base64 ciphertext SetClass would store, but returns it instead of
		// writing it, for cloud upload.
		MD5 cMD5 = MD5.Create();
		byte[] keyBuff = cMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string secretKey = Encoding.UTF8.GetString(keyBuff);
		
		string json = JsonWriter.Serialize(value);
		
		byte[] buff = Encoding.UTF8.GetBytes(json);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform desTrans = des.CreateEncryptor();
		byte[] bin = desTrans.TransformFinalBlock(buff, 0, buff.Length);
		string encryptedMsg = Convert.ToBase64String(bin);
		
		return encryptedMsg;
	}




	/// <summary>
	/// Reverses GetStringData on text passed in by the caller; the Base64 decoding, the decryption
	/// and the JSON parsing can each throw on malformed input.
	/// </summary>
	public static T GetClass_String<T>(string key,string IntoStringData_)
	{
		string encryptedMsg = IntoStringData_;
		byte[] bin = Convert.FromBase64String(encryptedMsg);
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform desTrans = des.CreateDecryptor();
		byte[] buff = desTrans.TransformFinalBlock(bin, 0, bin.Length);
		string json = Encoding.UTF8.GetString(buff);
		
		return JsonReader.Deserialize<T>(json);
	}

	
	/// <summary>
	/// Sets the class.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void SetClass(string key, object value)
	{
		// The MD5 digest is turned into a string through UTF-8 decoding, and that string is the
		// real PlayerPrefs key.
		MD5 cMD5 = MD5.Create();
		byte[] keyBuff = cMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string secretKey = Encoding.UTF8.GetString(keyBuff);
		
		string json = JsonWriter.Serialize(value);
		
		byte[] buff = Encoding.UTF8.GetBytes(json);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform desTrans = des.CreateEncryptor();
		byte[] bin = desTrans.TransformFinalBlock(buff, 0, buff.Length);
		string encryptedMsg = Convert.ToBase64String(bin);
		
		PlayerPrefs.SetString( secretKey, encryptedMsg );
	}
	
	/// <summary>
	/// Gets the class.
	/// </summary>
	/// <returns>The class.</returns>
	/// <param name="key">Key.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T GetClass<T>(string key)
	{
		// The key must be hashed exactly as in SetClass to find the stored entry.
		MD5 cMD5 = MD5.Create();
		byte[] keyBuff = cMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string secretKey = Encoding.UTF8.GetString(keyBuff);
		
		// A missing key returns an empty string here, so callers check HasKey first, as
		// DataManager does.
		string encryptedMsg = PlayerPrefs.GetString(secretKey);
		
		byte[] bin = Convert.FromBase64String(encryptedMsg);
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform desTrans = des.CreateDecryptor();
		byte[] buff = desTrans.TransformFinalBlock(bin, 0, bin.Length);
		string json = Encoding.UTF8.GetString(buff);
		
		return JsonReader.Deserialize<T>(json);
	}
	
	/// <summary>
	/// Haves the key.
	/// </summary>
	/// <returns><c>true</c>, if key was haved, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public static bool HasKey(string key)
	{
		// Checks for the hashed key, not the plain name.
		MD5 cMD5 = MD5.Create();
		byte[] keyBuff = cMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string secretKey = Encoding.UTF8.GetString(keyBuff);
		
		return PlayerPrefs.HasKey(secretKey);
	}
	
	/// <summary>
	/// Deletes the key.
	/// </summary>
	/// <param name="key">Key.</param>
	public static void DeleteKey(string key)
	{
		MD5 cMD5 = MD5.Create();
		byte[] keyBuff = cMD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string secretKey = Encoding.UTF8.GetString(keyBuff);
		
		PlayerPrefs.DeleteKey(secretKey);
	}

	public static void DeleteAll()
	{
		// Clears all PlayerPrefs, including plain entries written by other scripts.
		PlayerPrefs.DeleteAll ();
	}
}
