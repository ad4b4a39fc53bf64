/*
 * Password-based string encryption, with decryption reporting success through a boolean result.
 */
using System.Security.Cryptography;

public interface IEncryption {

		string Encrypt( string plainText, string password );

		bool TryDecrypt( string cipherText, string password, out string plainText );
}
