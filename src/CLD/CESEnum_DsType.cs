namespace CLD
{
    /// <summary>
    /// 数据源类型
    /// </summary>
    public enum CESEnum_DsType
    {
        /// <summary>
        /// Implicit values 0, 1, 2; inserting a member shifts the rest.
        /// </summary>
        AppDb, // 应用库
        ForeignDB, // 外部库
        Apphisdb, // 应用历史库
    }
}
