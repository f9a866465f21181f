/*
 * Keeps the player's coin, crystal, level and XP in static fields as Base64 text of their decimal
 * digits. Each is loaded lazily from PlayerPrefs on first read and written back to PlayerPrefs on
 * every set. The sec/unSec pairs convert between plain values and that Base64 form. Md5Sum returns
 * a lowercase hex digest, and the get helpers turn loosely typed objects into strings, numbers or
 * bools, falling back to empty or zero on null.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public static class Security {

	static string _userCoin = string.Empty;
	public static int userCoin
	{
		get
		{
			// An empty cache means not yet loaded: the stored value, or Setting.defaultCoin, is
			// encoded once, and every later read decodes it, so 10000 is cached as the Base64 of
			// "10000".
			if ( _userCoin == string.Empty )
				_userCoin = secInt(PlayerPrefs.GetInt("Coin", Setting.defaultCoin));
			return unSecInt(_userCoin);
		}
		set
		{
			// Cache and PlayerPrefs are updated together, so later reads never go back to
			// PlayerPrefs.
			_userCoin = secInt(value);
			PlayerPrefs.SetInt("Coin", value);
		}
	}

	static string _userCristal = string.Empty;
	public static int userCristal
	{
		get
		{
			if ( _userCristal == string.Empty )
				_userCristal = secInt(PlayerPrefs.GetInt("Cristal", Setting.defaultCristal));
			return unSecInt(_userCristal);
		}
		set
		{
			_userCristal = secInt(value);
			PlayerPrefs.SetInt("Cristal", value);
		}
	}

	static string _userLevel = string.Empty;
	public static int userLevel
	{
		get
		{
			if ( _userLevel == string.Empty )
				_userLevel = secInt(PlayerPrefs.GetInt("PlayerLevel", 1));
			return unSecInt(_userLevel);
		}
		set
		{
			_userLevel = secInt(value);
			PlayerPrefs.SetInt("PlayerLevel", value);
		}
	}


	static string _userXP = string.Empty;
	public static int userXP
	{
		get
		{
			if ( _userXP == string.Empty )
				_userXP = secInt(PlayerPrefs.GetInt("PlayerXP", 0));
			return unSecInt(_userXP);
		}
		set
		{
			_userXP = secInt(value);
			PlayerPrefs.SetInt("PlayerXP", value);
		}
	}

	/// <summary>
	/// For example, 42 becomes the UTF-8 bytes of "42" in Base64; a minus sign is kept and parsed
	/// back by unSecInt.
	/// </summary>
	public static string secInt(int val)
	{
		byte[] bytes = Encoding.UTF8.GetBytes (val.ToString());
		string value = System.Convert.ToBase64String(bytes);
		return value;
	}
	public static string secFloat(float val)
	{
		byte[] bytes = Encoding.UTF8.GetBytes (val.ToString());
		string value = System.Convert.ToBase64String(bytes);
		return value;
	}
	public static string secString(string  val)
	{
		byte[] bytes = Encoding.UTF8.GetBytes (val);
		string value = System.Convert.ToBase64String(bytes);
		return value;
	}

	public static int unSecInt(string  sec)
	{
		// Empty input returns 0 without parsing; text that is not valid Base64 makes
		// Convert.FromBase64String throw FormatException.
		if(sec != string.Empty)
		{
			byte[] bytes = System.Convert.FromBase64String(sec);
			string value = Encoding.UTF8.GetString (bytes);
			return int.Parse(value);
		}else
			return 0;
	}
	public static float unSecFloat(string  sec)
	{
		if(sec != string.Empty)
		{
			byte[] bytes = System.Convert.FromBase64String(sec);
			string value = Encoding.UTF8.GetString (bytes);
			return float.Parse(value);
		}else
			return 0;
	}
	public static string unSecString(string  sec)
	{
		if(sec != string.Empty)
		{
			byte[] bytes = System.Convert.FromBase64String(sec);
			string value = Encoding.UTF8.GetString (bytes);
			return value;
		}else
			return string.Empty;
	}

	public static string Md5Sum(string  strToEncrypt){
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		string hashString = string.Empty;
		
		// Each byte becomes two hex digits, so 0x0a gives "0a", and the 16 MD5 bytes give 32
		// characters.
		for (int i = 0; i < hashBytes.Length; i++) hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		
		return hashString.PadLeft(32, '0');
	}

	public static string getString(object val){
		if (val != null) {
			return val.ToString();
		}else
			return string.Empty;
	}
	
	/// <summary>
	/// Null or empty text gives 0; any other text goes to int.Parse, which throws on non-numeric
	/// input.
	/// </summary>
	public static int getInt(object val){
		if (val != null) {
			if(val.ToString() != string.Empty)
				return int.Parse(val.ToString());
			else
				return 0;
		}else
			return 0;
	}
	public static float getFloat(object val){
		if (val != null) {
			if(val.ToString() != string.Empty)
				return float.Parse(val.ToString());
			else
				return 0.0f;
		}else
			return 0.0f;
	}
	public static bool getBool(object val){
		if (val != null) {
			// A non-null argument must be a boxed bool, or the cast throws InvalidCastException.
			return (bool)val;
		}else
			return false;
	}

}
