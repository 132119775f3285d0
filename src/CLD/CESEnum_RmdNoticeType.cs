namespace CLD
{
    /// <summary>
    /// 接收提醒方式
    /// </summary>
    public enum CESEnum_RmdNoticeType
    {
        /// <summary>
        /// none is 0, no notice.
        /// </summary>
        none=0,
        news=1, //消息
        email=2,//邮件
        sms=3//短信
    }
}
