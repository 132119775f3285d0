namespace CLD
{
    /// <summary>
    /// 实时聊天端口类型，ServerIni 的 [Im] Port 默认值
    /// </summary>
    public enum CESEnum_ImPort
    {
        WEAVER,
    }
}
