namespace CLD.Ali
{
    /// <summary>
    /// 网络运营商
    /// </summary>
    public enum CESEnum_ModemType
    {
        /// <summary>
        /// isGSM is the default 0.
        /// </summary>
        isGSM = 0,//移动或联通
        isCDMA = 1,//电信
    }
}
