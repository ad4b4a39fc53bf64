using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption for SecurePlayerPrefs: the key and IV are the two halves of the MD5 of the
/// password, and the cipher text is Base64.
/// </summary>
public class DESEncryption : IEncryption {

	public string Encrypt( string plainText, string password ){
		using (DES des = CreateDES(password)){
			byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
			return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length));
		}
	}

	public bool TryDecrypt( string cipherText, string password, out string plainText ){
		plainText = null;
		try {
			using (DES des = CreateDES(password)){
				byte[] cipherBytes = Convert.FromBase64String(cipherText);
				plainText = Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
				return true;
			}
		}
		// Text that is not Base64, or that does not decrypt under this password.
		catch (FormatException) {
			return false;
		}
		catch (CryptographicException) {
			return false;
		}
	}

	static DES CreateDES( string password ){
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
		DES des = DES.Create();
		des.Key = hash[..8];
		des.IV = hash[8..];
		return des;
	}
}
