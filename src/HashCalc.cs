/*
 * Turns strings into digests: MD5 as lowercase hex or raw bytes, a 16-character MD5 excerpt,
 * SHA-256 as Base64 or raw bytes, and an HMAC-SHA256 signature. Each method is static and creates
 * its own hash object, so calls are independent of one another. The methods convert text with
 * different encodings, so the same string can hash differently across them when it holds non-ASCII
 * characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ByteWarsTeachTool.Encryption
{
    public class HashCalc
    {
        /// <summary>
        /// MD5
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static String MD5_32(string input, Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, so MD5_32 and MD5_32ToBytes agree when given
            // the same input.
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }

            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(encoding.GetBytes(input));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // The x2 format keeps leading zeros, so byte 0x0A becomes "0a" and the 16-byte
                    // digest always gives 32 characters.
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// MD5 32位加密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static byte[] MD5_32ToBytes(string input, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }

            using (MD5 md5Hash = MD5.Create())
            {
                return md5Hash.ComputeHash(encoding.GetBytes(input));
            }
        }

        /// <summary>
        /// MD5 16位加密
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static String MD5_16(string input)
        {
            using (MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider())
            {
                // This takes the 8 middle bytes of the digest, indexes 4 to 11. BitConverter
                // writes them as uppercase pairs joined by dashes, and the next line strips the
                // dashes to leave 16 uppercase hex characters. Encoding.Default depends on the
                // runtime, unlike the UTF-8 used by the other methods.
                string result = BitConverter.ToString(provider.ComputeHash(Encoding.Default.GetBytes(input)), 4, 8);
                result = result.Replace("-", "");
                return result;
            }
        }


        /// <summary>
        /// SHA256函数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String SHA256(string str)
        {
            byte[] SHA256Data = Encoding.UTF8.GetBytes(str);
            SHA256Managed Sha256 = new SHA256Managed();
            byte[] Result = Sha256.ComputeHash(SHA256Data);
            return Convert.ToBase64String(Result); //返回长度为44字节的字符串
        }

        /// <summary>
        /// SHA256函数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] SHA256ToBytes(string str)
        {
            byte[] SHA256Data = Encoding.UTF8.GetBytes(str);
            SHA256Managed Sha256 = new SHA256Managed();
            return Sha256.ComputeHash(SHA256Data);
        }

        /// <summary>
        /// HmacSHA256 加密签名
        /// </summary>
        /// <param name="message"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static string HmacSHA256(string message, string secret)
        {
            // A null secret becomes an empty key instead of making GetBytes throw.
            secret = secret ?? "";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] key = encoding.GetBytes(secret);
            byte[] bytes = encoding.GetBytes(message);
            using (HMACSHA256 hmacsha256 = new HMACSHA256(key))
            {
                byte[] hash = hmacsha256.ComputeHash(bytes);
                // 基础类库默认输出hash大写，需要处理
                string str = StringEx.BytesToString(hash, true).Replace(" ", "").ToLower();
                byte[] str_bytes = Encoding.Default.GetBytes(str);
                return Convert.ToBase64String(str_bytes);
            }
        }
    }
}
