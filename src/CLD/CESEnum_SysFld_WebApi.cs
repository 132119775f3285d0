namespace CLD
{
    /// <summary>
    /// 展示界面和详情服务需要固定返回的字段
    /// </summary>
    public enum CESEnum_SysFld_WebApi
    {
        /// <summary>
        /// Values 0 to 3 in return order.
        /// </summary>
        sysUpdTime = 0, //最后修改时间
        sysRcId = 1,       //记录Id
        sysPRN = 2,       //父位号
        sysRn = 3,         //流水号
    }
}
