namespace CLD
{
    /// <summary>
    /// 标准字段选择框检索类型
    /// </summary>
    public enum CESEnum_StdListQryType
    {
        /// <summary>
        /// Like is the default 0.
        /// </summary>
        Like = 0, // 以关键字模糊开头查询（默认）
        Equal = 1, // 以关键字等值查询
    }
}
