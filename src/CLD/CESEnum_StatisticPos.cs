namespace CLD
{
    /// <summary>
    /// 统计项位置
    /// </summary>
    public enum CESEnum_StatisticPos
    {
        /// <summary>
        /// Implicit values: BelowTable 0, AboveTable 1.
        /// </summary>
        BelowTable,//表格下方
        AboveTable,//表格上方
    }
}
