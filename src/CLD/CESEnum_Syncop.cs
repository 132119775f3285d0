namespace CLD
{
    /// <summary>
    /// 传送到权威服务器按排队的消息类型
    /// </summary>
    public enum CESEnum_Syncop
    {
        /// <summary>
        /// Implicit values 0 and 1.
        /// </summary>
        esopRegist, // 注册服务
        esopChangeServerName, // 修改服务器名称 

    }
}
