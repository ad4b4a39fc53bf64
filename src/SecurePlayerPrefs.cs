using UnityEngine;


using System.Text;

using System.Security;

using System.Security.Cryptography;


/// <summary>
/// PlayerPrefs wrapper that stores values under the MD5 hex of the key and encrypts them with the
/// given password, so both must match on read and write.
/// </summary>
public static class SecurePlayerPrefs{

	// Set crypted 

	public static void SetString(string key, string value, string password){

		//Hash the key with MD5 & encrypt the given value

		var DESEncrypter = new DESEncryption();

		string encryptKey = GenerateMD5(key);

		string encryptedValue = DESEncrypter.Encrypt(value, password);
		PlayerPrefs.SetString(encryptKey, encryptedValue);
	}

	// Get normal 

	public static string GetString(string key, string password){

		//Hash the given key

		string encryptKey = GenerateMD5(key);

		//Check if key exist
		if(PlayerPrefs.HasKey(encryptKey))

		{
			// A decrypt failure is not reported; the result of TryDecrypt is ignored and
			// decryptedValue is returned as is.
			var DESEncrypter = new DESEncryption();
			string encryptedValue = PlayerPrefs.GetString(encryptKey);
			string decryptedValue;

			//Decrypt given value
			DESEncrypter.TryDecrypt(encryptedValue, password, out decryptedValue);
			
			return decryptedValue;
		} 

		// A missing key gives an empty string, which float.TryParse turns into 0.
		return string.Empty;
	}

	/// <summary>
	/// The middle argument is the fallback returned when the key is absent; callers that pass two
	/// arguments reach the two-parameter overload instead, which treats the second argument as the
	/// password.
	/// </summary>
	public static string GetString(string key, string defaultValue, string password){

		if(HasKey(key)){
			return GetString(key, password);
		}
		return defaultValue;
	}

	public static bool HasKey(string key)
	{
		// Encode key with MD5 & check if key is in playerprefs
		string encryptKey = GenerateMD5(key);
		return PlayerPrefs.HasKey(encryptKey);
	}

	/// <summary>
	/// Produces 32 uppercase hex characters, two per byte of the 16-byte digest.
	/// </summary>
	static string GenerateMD5(string text){
		
		// Hash the key given
		MD5 md5Hasher = MD5.Create();
		byte[] hashedBytes = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(text));
		
		StringBuilder stringBuilder = new StringBuilder ();
		for (int i = 0; i < hashedBytes.Length; i++) {
			stringBuilder.Append (hashedBytes [i].ToString ("X2"));
		}
		
		return stringBuilder.ToString ();
	}
}
