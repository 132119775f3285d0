using System;

namespace CLD
{
    public enum CESEnum_FontClass
    {
        /// <summary>
        /// Values start at 1.
        /// </summary>
        Normal = 1, // 普通字符串
        Numerial = 2, // 数值
        DateTime = 3, // 日期或时间
        Time = 4, // 时间
        Custom = 5, // 自定义格式
    }
}
