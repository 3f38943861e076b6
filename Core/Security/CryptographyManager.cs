/*
 * Turns a password into the lowercase hexadecimal SHA-256 digest of its UTF-8 bytes, which is
 * always a 64-character string. Equal inputs always give equal output, so stored values can be
 * compared directly.
 */
using System.Security.Cryptography;
using System.Text;

namespace RenneDor.Dornevik.Core.Security
{
    /// <summary>
    /// 加密
    /// </summary>
    public static class CryptographyManager
    {
        /// <summary>
        /// 密码加密：UTF-8 文本的 SHA-256，小写十六进制
        /// </summary>
        /// <param name="password">原始密码</param>
        /// <returns>加密后的密码</returns>
        public static string EncodePassowrd(string password)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
                var result = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // x2 writes each byte as two lowercase hex digits, zero-padded, so 10 becomes
                    // 0a and 32 bytes become 64 characters.
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }
    }
}
