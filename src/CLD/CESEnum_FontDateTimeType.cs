namespace CLD
{
    public enum CESEnum_FontDateTimeType
    {
        /// <summary>
        /// Format1 to Format8 narrow the date and time parts; Format9 follows the cell's precision.
        /// </summary>
        Format1 = 1, // 年月日
        Format2 = 2, // 月日
        Format3 = 3, // 年月
        Format4 = 4, // 年
        Format5 = 5, // 年月日 时分秒
        Format6 = 6, // 月日 时分秒
        Format7 = 7, // 年月 时分秒
        Format8 = 8, // 时分秒
        Format9 = 9, // 填写时间（按照单元格的精度格式化为：年月日时分秒）
    }
}
