/*
 * Hashes text to lowercase hex MD5, and decodes Base64 UTF-8 text, falling back to the input
 * unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;

//MD5与验证码解密
public class Util_MD5
{
	//UTF-8文本的MD5,32位小写十六进制
	public static string MD5Encoding(string str)
	{
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
		StringBuilder sb = new StringBuilder();
		foreach (byte b in hash)
		{
			// x2 writes two lowercase hex digits per byte, so the 16-byte hash gives 32
			// characters.
			sb.Append(b.ToString("x2"));
		}
		return sb.ToString();
	}

	//解密服务器发来的验证码(BASE64的UTF-8文本);不是BASE64时原样返回(同DES.DecryptDES)
	public static string jiemi(string str)
	{
		try
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(str.Trim()));
		}
		catch
		{
			return str;
		}
	}
}
