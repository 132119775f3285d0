namespace CLD
{
    /// <summary>
    ///  指纹发送状态
    /// </summary>
    public enum CESEnum_FWSendState
    {
        /// <summary>
        /// All is -1, a filter value rather than a stored state.
        /// </summary>
        All = -1,//全部
        Wait = 0,//待发送
        Succ = 1,//发送成功
        Fail = 2//发送失败
    }
}
