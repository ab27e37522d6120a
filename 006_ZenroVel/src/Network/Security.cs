/*
 * Static helpers that turn strings and bytes into hex digests and into Base64 TripleDES ciphertext
 * and back. The digests are MD5, SHA-1 of the device identifier, and HMAC-SHA1 with a built-in
 * key. The string overloads only encode text and forward to the byte overloads. Decrypt reverses
 * Encrypt only with the same key, and EncryptString uses its built-in key. Each call creates its
 * own hash or cipher object.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Network
{
  internal class Security
  {
    internal static string MD5Hash(string input)
    {
      byte[] inputBytes = Encoding.UTF8.GetBytes(input);
      return MD5Hash(inputBytes);
    }

    /// <summary>
    /// MD5 yields 16 bytes, each printed as two uppercase hex digits and then lowercased, so the
    /// result has 32 characters. The builder's capacity of 36 leaves room to spare.
    /// </summary>
    internal static string MD5Hash(byte[] inputBytes)
    {
        MD5 md5Hash = new MD5CryptoServiceProvider();
        byte[] hash = md5Hash.ComputeHash(inputBytes);
        StringBuilder buffer = new StringBuilder(hash.Length * 2 + 4);
        for (int i = 0; i < hash.Length; i++)
        {
            buffer.Append(hash[i].ToString("X2"));
        }
        return buffer.ToString().ToLower();
    }

    internal static string UnityDeviceIdentifier()
    {
      return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// Returns the HMAC-SHA1 as 40 lowercase hex characters (20 bytes). The text is read as ASCII,
    /// so any non-ASCII character hashes as '?'.
    /// </summary>
    internal static string HMAC(string stringToHash)
    {
      //Make your key and secret a byte array
      Console.WriteLine("hashing data " + stringToHash);
      string @string = "HMAC_KEY_PLACEHOLDER";
      byte[] keyBytes = System.Text.Encoding.ASCII.GetBytes(@string);

      //Initilize the Hash with your key
      HMACSHA1 hash = new HMACSHA1(keyBytes);
      
      //Get the value of your value as bytes for hashing
      keyBytes = System.Text.Encoding.ASCII.GetBytes(stringToHash);
      MemoryStream ms = new MemoryStream(keyBytes);
      
      //Hash the request and put it back into bytes
      byte[] hashBytes = hash.ComputeHash(ms);
      
      //Get the string representation of your hash
      string signedRequest = string.Empty;
      for (int i = 0; i < hashBytes.Length; i++)
      {
          signedRequest += string.Format("{0:x2}", hashBytes[i]);
      }

      return signedRequest;
    }

    /// <summary>
    /// BitConverter gives pairs such as "3F-A0"; stripping the dashes and lowercasing leaves 40 hex
    /// characters.
    /// </summary>
    internal static string ODIN1()
    {
      byte[] deviceIdBytes = null;
      string deviceId = SystemInfo.deviceUniqueIdentifier;
      SHA1Managed SHA1 = new SHA1Managed();

      deviceIdBytes = System.Text.Encoding.ASCII.GetBytes(deviceId);

      //create a SHA1 hash of the device ID
       deviceIdBytes = SHA1.ComputeHash(deviceIdBytes);

      //make the hash string url safe
      return BitConverter.ToString(deviceIdBytes).Replace("-", string.Empty).ToLower();
    }

    // Strings
    internal static string EncryptString(string stringToEncrypt)
    {
      return EncryptString(System.Text.Encoding.UTF8.GetBytes(stringToEncrypt));
    }

    // Encrypt and Decrypt helper functions
    internal static string Encrypt(string input, string key)
    {
       return Encrypt(System.Text.Encoding.UTF8.GetBytes(input), key);
    }

    internal static string Decrypt(string input, string key)
    {
       // Input must be Base64, as Encrypt returns it; otherwise Convert throws FormatException.
       return Decrypt(Convert.FromBase64String(input), key);
    }

    // Bytes
    internal static string EncryptString(byte[] stringToEncrypt)
    {
        string clientSecret = "REPLACE_WITH_24_BYTE_KEY";
        return Encrypt(stringToEncrypt, clientSecret);
    }

    /// <summary>
    /// The key's UTF-8 bytes must be 16 or 24 long, or setting Key throws. PKCS7 pads to 8-byte
    /// blocks, so a 5-byte input gives 8 bytes and 12 Base64 characters, and an 8-byte input gives
    /// 16 bytes.
    /// </summary>
    internal static string Encrypt(byte[] inputArray, string key)
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

        des.Key = Encoding.UTF8.GetBytes(key);
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;

        ICryptoTransform desEncrypt = des.CreateEncryptor();
        byte[] outputArray = desEncrypt.TransformFinalBlock(inputArray, 0, inputArray.Length);
        des.Clear();

        return Convert.ToBase64String(outputArray, 0, outputArray.Length);
    }
        
    /// <summary>
    /// Expects raw ciphertext from Encrypt made with the same key; a wrong key can leave bad
    /// padding, and then TransformFinalBlock throws.
    /// </summary>
    internal static string Decrypt(byte[] inputArray, string key)
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

        des.Key = Encoding.UTF8.GetBytes(key);
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;

        ICryptoTransform desDecrypt = des.CreateDecryptor();
        byte[] outputArray = desDecrypt.TransformFinalBlock(inputArray, 0, inputArray.Length);
        des.Clear();

        return Encoding.UTF8.GetString(outputArray);
    }

  }
}
