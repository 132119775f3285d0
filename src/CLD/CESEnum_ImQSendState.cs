namespace CLD
{
    public enum CESEnum_ImQSendState
    {
        /// <summary>
        /// notSend is 0, the default for a fresh queue row.
        /// </summary>
        notSend = 0, // 没发送
        succ = 1, // 发送成功
        err = 2, // 发送不出去，发送失败
    }
}
