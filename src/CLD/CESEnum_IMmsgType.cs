namespace CLD
{
    /// <summary>
    /// 系统内部多级消息类型
    /// </summary>
    public enum CESEnum_IMmsgType
    {
        /// <summary>
        /// msgGeneral is the default 0.
        /// </summary>
        msgGeneral = 0,
        msgEsop = 1, // 系统相关操作到服务器端的消息 包括进入退出服务等 传送到实时通讯服务器端 保存到系统消息 ReplyMessages中
    }
}
