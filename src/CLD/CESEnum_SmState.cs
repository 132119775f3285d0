namespace CLD
{
    /// <summary>
    /// 短信消息发送状态
    /// </summary>
    public enum CESEnum_SmState
    {
        /// <summary>
        /// 所有状态
        /// </summary>
        smAll = 0,
        /// <summary>
        /// 等待发送
        /// </summary>
        smwait = 1,
        /// <summary>
        /// 发送成功
        /// </summary>
        smSucc = 2,
        /// <summary>
        /// 发送失败
        /// </summary>
        smFail = 3,

        /// <summary>
        /// smRecv follows the send states at 4.
        /// </summary>
        smRecv = 4,
    }
}
