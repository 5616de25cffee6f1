/*
 * Encrypts and decrypts byte arrays with Triple DES. The key and IV are derived on each access
 * from Visitor.Items.DeviceID, PublicStaticManage.alh and a fixed text. Each derivation repeats
 * its seed string until it is long enough, cuts it to the provider's default key or IV length and
 * ASCII-encodes it. Encrypto writes through a CryptoStream into memory. Decrypto reads through one
 * back into an array as long as the ciphertext.
 */
using System;

using System.Linq;

using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace DataCentral
{
	/// <summary>
	/// 對稱加密解密法是使⽤⼀把密匙，加密解密采⽤同⼀密匙
	/// </summary>
	public static class SymmetricMethod
	{
        /// <summary>
        /// Decrypto key
        /// </summary>
        private static byte[] Key
        {
            get
            {
                // The key depends on alh and Items.DeviceID. Both must hold the same values as when the
                // data was encrypted, or decryption produces wrong output or fails on padding.
                string package = string.Empty;
                // When alh is nonzero, its decimal text followed by "_new" joins the key seed. The
                // IV seed adds the number without that suffix.
                if (PublicStaticManage.alh != 0)
                {
                    package = PublicStaticManage.alh.ToString() + "_new";
                }

                String sImgDir = Visitor.Items.DeviceID + package + "KEY_SALT_PLACEHOLDER";
                string sTemp = sImgDir;
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                // The default Triple DES key is 24 bytes. For example, a 10-character seed is
                // repeated to 30 characters and then cut to 24.
                int length = des.Key.Length;
                while (sTemp.Length < length)
                {
                    sTemp += sImgDir;
                }
                if (sTemp.Length > length)
                {
                    sTemp = sTemp.Substring(0, length);
                }
                // ASCII gives one byte per character, so the array matches the cut length. A
                // character outside ASCII becomes '?'.
                return System.Text.ASCIIEncoding.ASCII.GetBytes(sTemp);
            }
        }

        /// <summary>
        /// IV
        /// </summary>
        private static byte[] IV
        {
            get
            {
                string package = string.Empty;
                if (PublicStaticManage.alh != 0)
                {
                    package = PublicStaticManage.alh.ToString();
                }

                String sImgDir = Visitor.Items.DeviceID + package + "IV_SALT_PLACEHOLDER";
                string sTemp = sImgDir;
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                // The IV is 8 bytes, the Triple DES block size.
                int length = des.IV.Length;
                while (sTemp.Length < length)
                {
                    sTemp += sImgDir;
                }
                if (sTemp.Length > length)
                {
                    sTemp = sTemp.Substring(0, length);
                }
                return System.Text.ASCIIEncoding.ASCII.GetBytes(sTemp);
            }
        }
        /// <summary>
        /// 加密
        /// </summary>
        public static byte[] Encrypto(byte[] value)
		{
			MemoryStream ms = new MemoryStream();

            TripleDESCryptoServiceProvider mobjCryptoService = new TripleDESCryptoServiceProvider();
            CryptoStream encStream = new CryptoStream(ms, mobjCryptoService.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
			encStream.Write(value, 0, value.Length);
			// FlushFinalBlock writes the padded last block, so the output is the input rounded up
			// to the next multiple of 8. For example, 4044 bytes become 4048.
			encStream.FlushFinalBlock();

			byte[] ret = ms.ToArray();

			encStream.Close();
			ms.Close();

			return ret;
		}

		/// <summary>
		/// 解密
		/// </summary>
		public static byte[] Decrypto(byte[] value)
		{
			MemoryStream ms = new MemoryStream(value);

			TripleDESCryptoServiceProvider mobjCryptoService = new TripleDESCryptoServiceProvider();
			CryptoStream decStream = new CryptoStream(ms, mobjCryptoService.CreateDecryptor(Key, IV), CryptoStreamMode.Read);

			// The array is sized to the ciphertext, which is at least as long as the unpadded
			// plaintext. Any bytes after the plaintext stay zero.
			byte[] ret = new byte[value.Length];

			// Read may return less than asked, so it is called until the stream ends.
			int read = 0;
			int n;
			while (read < ret.Length && (n = decStream.Read(ret, read, ret.Length - read)) > 0)
			{
				read += n;
			}
			
			ms.Close();
			decStream.Close();

			return ret;
		}

	}
}
