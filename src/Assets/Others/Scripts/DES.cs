/*
 * Encrypts and decrypts strings with the .NET DES provider. EncryptDES turns UTF-8 text into
 * Base64 ciphertext, and DecryptDES reverses it. Both take the first eight characters of the given
 * key as the key and the shared Keys array as the IV. Either method returns its input unchanged
 * when any step throws, so the caller gets no sign of failure.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;



public class DES
{
    public DES()
    {
    }
    /// <summary>
    /// Used as the IV by both methods, so decryption works only if it reads the same bytes
    /// encryption used.
    /// </summary>
    private static byte[] Keys = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };


    public static string EncryptDES(string encryptString, string encryptKey)
    {
        try
        {
            // DES needs an 8-byte key, so a key shorter than eight characters throws and lands in
            // the catch. So does one whose first eight characters encode to more than eight bytes.
            byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            using (MemoryStream mStream = new MemoryStream())
            {
                using (CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                {
                    cStream.Write(inputByteArray, 0, inputByteArray.Length);
                    cStream.FlushFinalBlock();
                    return Convert.ToBase64String(mStream.ToArray());
                }
            }
        }
        catch
        {
            return encryptString;
        }
    }


    public static string DecryptDES(string decryptString, string decryptKey)
    {
        try
        {
            byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            // Input that is not valid Base64 throws here and is returned as it came.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
            using (MemoryStream mStream = new MemoryStream())
            {
                using (CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                {
                    cStream.Write(inputByteArray, 0, inputByteArray.Length);
                    cStream.FlushFinalBlock();
                    return Encoding.UTF8.GetString(mStream.ToArray());
                } 
            }
        }
        catch
        {
            return decryptString;
        }
    }
}
