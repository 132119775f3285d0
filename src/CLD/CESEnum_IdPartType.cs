namespace CLD
{
    public enum CESEnum_IdPartType
    {
        /// <summary>
        /// Starts at 1.
        /// </summary>
        FixText = 1, // 文本
        sysVar = 2, // 系统变量
        dateVar = 3, // 日期变量
        Num = 4, // 数值
        thisCaseVar = 5, // 本记录变量
    }
}
