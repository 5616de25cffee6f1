/*
 * Converts text to and from a Base64 variant where '+' and '/' become "-P" and "-B", padding is
 * dropped and the first character moves to the end. Decoding reverses these steps, restores
 * padding and reads the bytes with the given encoding, UTF-8 by default.
 */
using System;
using System.Text;

namespace Common {
	public sealed class Base64 {
		public static string EncodeBase64(Encoding encode, string source) {
			string strRet = string.Empty;
			byte[] bytes = encode.GetBytes(source);
			try {
				strRet = Convert.ToBase64String(bytes);
			} catch {
				strRet = source;
			}
			strRet = strRet.Replace("+", "-P").Replace("/", "-B").Replace("=", string.Empty);
			if (strRet.Length > 0) {
				// For "ABC", "QUJD" becomes "UJDQ".
				strRet = strRet.Substring(1) + strRet.Substring(0, 1);
			}
			return strRet;
		}
 
		public static string EncodeBase64(string source) {
			return EncodeBase64(Encoding.UTF8, source);
		}
 
		public static string DecodeBase64(Encoding encode, string result) {
			if (result.Length > 0) {
				// The rotation is undone before unescaping, because rotation can split a leading
				// "-P" or "-B" across the two ends.
				result = result.Substring(result.Length - 1) + result.Substring(0, result.Length - 1);
			}
			result = result.Replace("-P", "+").Replace("-B", "/");
			int mod = result.Length % 4;
			// A length of 6 gives mod 2, so two '=' are appended.
			if (mod > 0) {
				for (int i = 4 - mod, j = 0; j < i; j++) {
					result += '=';
				}
			}
			string decode = string.Empty;
			byte[] bytes = Convert.FromBase64String(result);
			try {
				decode = encode.GetString(bytes);
			} catch {
				decode = result;
			}
 
			return decode;
		}
 
		public static string DecodeBase64(string result) {
			return DecodeBase64(Encoding.UTF8, result);
		}
	}
}
