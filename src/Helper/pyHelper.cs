/*
 * Turns Chinese characters into the upper-case first letter of their pinyin. It encodes each
 * character in GB2312 and finds which range of the sorted code table its two-byte code falls in.
 * Characters outside those ranges pass through unchanged.
 */
using System;
using System.Text;

namespace ShopPrice.Helper
{
    /// <summary>
    /// 拼音首字母
    /// </summary>
    public static class pyHelper
    {
        // GB2312 一级汉字按拼音排序，每个首字母的起始区位码（没有 I、U、V），最后一个是一级汉字的结尾
        private static readonly int[] codes = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
            0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取汉字的拼音首字母，其他字符不变
        /// </summary>
        public static string GetFirstLetter(string text)
        {
            if (text == null) return null;
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder result = new StringBuilder();
            foreach (char c in text)
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // Single-byte characters such as 'A' or '1' get code 0, which is below every table
                // entry. FindLastIndex then answers -1 and the character is kept, as in A1区号 →
                // A1QH.
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                int i = Array.FindLastIndex(codes, start => start <= code);
                // Index i picks the letter whose range starts at codes[i]. The last table entry
                // only closes the final range, and its index equals letters.Length, so codes at or
                // past it are kept as they are.
                result.Append(i >= 0 && i < letters.Length ? letters[i] : c);
            }
            return result.ToString();
        }
    }
}
