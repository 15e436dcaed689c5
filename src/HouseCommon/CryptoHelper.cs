/*
 * Hashes strings and files with MD5 and encrypts or decrypts strings with TripleDES, using an MD5
 * hash of the UTF-8 key string as the cipher key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace HouseCommon {
	/// <summary>
	/// CryptoHelper 的摘要说明
	/// </summary>
	public class CryptoHelper {

		/// <summary>
		/// 计算MD5
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string MakeMD5( string key ) {
			// Returns the 16-byte hash as 24 Base64 characters.
			return Convert.ToBase64String( makeMD5( Encoding.UTF8.GetBytes( key ) ) );
		}

		/// <summary>
		/// 计算MD5
		/// </summary>
		/// <param name="strArray"></param>
		/// <returns></returns>
		public static string MakeMD5( params string[] strArray ) {
			StringBuilder builder = new StringBuilder();
			// Strings are joined with no separator, so ("ab","c") and ("a","bc") hash the same.
			foreach ( var str in strArray ) {
				builder.Append( str );
			}
			return MakeMD5( builder.ToString() );
		}

		/// <summary>
		/// 加密字符串
		/// </summary>
		/// <param name="original"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string Encrypt( string original, string key ) {
			TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();

			byte[] buffer = Encoding.UTF8.GetBytes( original );
			byte[] keyBytes = Encoding.UTF8.GetBytes( key );

			// MD5 yields 16 bytes, which TripleDES takes as a two-part key; the same key string
			// always gives the same key.
			cryptoProvider.Key = makeMD5( keyBytes );
			// ECB takes no IV, so Decrypt needs only the key string to reverse Encrypt.
			cryptoProvider.Mode = CipherMode.ECB;

			ICryptoTransform transform = cryptoProvider.CreateEncryptor();
			byte[] encryptedBytes = transform.TransformFinalBlock( buffer, 0, buffer.Length );

			cryptoProvider.Clear();

			return Convert.ToBase64String( encryptedBytes );
		}

		/// <summary>
		/// 解密字符串
		/// </summary>
		/// <param name="encrypted"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string Decrypt( string encrypted, string key ) {
			TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();

			// A bad Base64 string, wrong key or bad padding makes this method return null rather
			// than throw.
			try {
				byte[] buffer = Convert.FromBase64String( encrypted );
				byte[] keyBytes = Encoding.UTF8.GetBytes( key );

				cryptoProvider.Key = makeMD5( keyBytes );
				cryptoProvider.Mode = CipherMode.ECB;

				ICryptoTransform transform = cryptoProvider.CreateDecryptor();
				byte[] deryptedBytes = transform.TransformFinalBlock( buffer, 0, buffer.Length );

				cryptoProvider.Clear();

				return Encoding.UTF8.GetString( deryptedBytes );
			}
			catch {
				return null;
			}
			finally {
				cryptoProvider.Clear();
			}
		}

		/// <summary>
		/// 生加哈希码
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private static byte[] makeMD5( byte[] key ) {
			MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
			byte[] resultKey = md5Provider.ComputeHash( key );
			md5Provider.Clear();

			return resultKey;
		}


		public static string MD5File( string fileName ) {
			// A missing file yields an empty string, not an exception.
			if ( !File.Exists( fileName ) )
				return string.Empty;

			using ( FileStream fileStream = new FileStream( fileName, FileMode.Open, FileAccess.Read ) ) {
				MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
				byte[] resultKey = md5Provider.ComputeHash( fileStream );
				md5Provider.Clear();

				// Returns 32 uppercase hex characters without dashes, a different form from the
				// Base64 that MakeMD5 returns.
				return BitConverter.ToString( resultKey ).Replace( "-", "" );
			}
		}
	}
}
