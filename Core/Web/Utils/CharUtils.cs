namespace RenneDor.Dornevik.Core.Web.Utils
{
    /// <summary>
    /// 字符处理
    /// </summary>
    public static class CharUtils
    {
        /// <summary>
        /// 第 index 个字符的拼音首字母（大写；字母转大写，数字不变，其他字符为空串）
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="index">字符位置</param>
        /// <returns>首字母</returns>
        public static string IndexCode(string text, int index)
        {
            return HzPyFactory.HzToPy.ConvertToPyCody(text.Substring(index, 1));
        }
    }
}
