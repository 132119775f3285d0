namespace CLD
{
    /// <summary>
    /// 统计方式
    /// </summary>
    public enum CESEnum_StatisticType
    {
        /// <summary>
        /// All is the default 0.
        /// </summary>
        All = 0, // 全部统计
        Sum = 1, // 求和
        Average = 2, // 求平均值
    }
}
