/*
 * Maps text to an uppercase initials code. ASCII letters and digits pass through. Each Chinese
 * character is looked up by its GB2312 code in a table of ranges, one letter per range.
 */
using System.Text;

namespace RenneDor.Dornevik.Core
{
    /// <summary>
    /// 汉字转拼音
    /// </summary>
    public static class HzPyFactory
    {
        /// <summary>
        /// 汉字转拼音首字母
        /// </summary>
        public static class HzToPy
        {
            /// <summary>
            /// GB2312 code where each initial letter starts (level-1 characters, sorted by pinyin).
            /// The last entry is the end of level 1.
            /// </summary>
            private static readonly int[] Boundaries =
            {
                0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
                0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6,
                0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7F9
            };

            /// <summary>
            /// Letters[i] covers codes from Boundaries[i] up to but not including Boundaries[i +
            /// 1], so its 23 letters need the table's 24 entries.
            /// </summary>
            private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

            /// <summary>
            /// 取每个汉字拼音的首字母（大写）；英文字母转大写，数字保留，其他字符略去
            /// </summary>
            /// <param name="text">文本</param>
            /// <returns>拼音首字母</returns>
            public static string ConvertToPyCody(string text)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }

                Encoding gb2312 = Encoding.GetEncoding("gb2312");
                var result = new StringBuilder();
                foreach (char c in text)
                {
                    // ASCII characters other than letters and digits, such as spaces and
                    // punctuation, fall through every branch and are dropped.
                    if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    {
                        result.Append(char.ToUpperInvariant(c));
                    }
                    else if (c >= '0' && c <= '9')
                    {
                        result.Append(c);
                    }
                    else if (c > 127)
                    {
                        byte[] bytes = gb2312.GetBytes(c.ToString());
                        // A character whose GB2312 bytes are not exactly two long adds nothing.
                        if (bytes.Length == 2)
                        {
                            // Big-endian code from the two bytes, e.g. 0x12 and 0x34 give 0x12 *
                            // 256 + 0x34 = 0x1234.
                            int code = bytes[0] * 256 + bytes[1];
                            for (int i = 0; i < Letters.Length; i++)
                            {
                                // A code below the first entry, or at or past the last entry,
                                // matches no range and adds nothing.
                                if (code >= Boundaries[i] && code < Boundaries[i + 1])
                                {
                                    result.Append(Letters[i]);
                                    break;
                                }
                            }
                        }
                    }
                }
                return result.ToString();
            }
        }
    }
}
