/*
 * Formats literals for statements built as text. Quote turns a'b into 'a''b' and null into a bare
 * NULL, and Num writes 12.5f as 12.5 even where the culture uses a decimal comma.
 */
using System.Globalization;

namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 事务语句中的字面值：数字使用固定区域格式，文本统一转义
    /// </summary>
    public static class SqlText
    {
        public static string Quote(string value)
        {
            if (value == null)
            {
                return "NULL";
            }
            return "'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        public static string Num(float value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
