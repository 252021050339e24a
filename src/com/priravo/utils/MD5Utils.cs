/*
 * Hashes a string with MD5 into lowercase hex and cuts hex strings down to a prefix.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace com.priravo.utils
{
	public class MD5Utils
	{
		public static string PHP_MD5(string password)
		{
	        // Encoding.Default makes the hash of non-ASCII text depend on the platform's default
	        // encoding.
	        Byte[] byteSource = System.Text.Encoding.Default.GetBytes(password);
	        try
	        {
	        	MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
	            Byte[] EncryptedSource = md5.ComputeHash(byteSource);
	        
	            String s_return=String.Empty;
	            // Bytes below 16 get a leading zero, so the result is always 32 hex digits.
	            foreach(Byte itm in EncryptedSource)
	                if(itm<16)
	                    s_return += "0" + itm.ToString("x");
	                else
	                    s_return+=itm.ToString("x");
	            return s_return;
	        }
	        catch
	        {
	            throw;
	        }
		}
		
		/// <summary>
		/// md5字符串截取
		/// </summary>
		/// <returns>The short name.</returns>
		/// <param name="md5">Md5.</param>
		public static string GetShortName(string md5, int length)
		{
			if(md5 != null){
				// A length longer than the string makes Substring throw; null is returned
				// unchanged.
				return	md5.Substring(0, length);
			}
			return md5;
		}
	}
}
