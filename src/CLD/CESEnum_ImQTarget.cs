namespace CLD
{
    // 对应 WebApi 下执行程序的结构参数 EsIM\ESMIms_SendMsg.aspx
    public enum CESEnum_ImQTarget
    {
        /// <summary>
        /// client is the default 0.
        /// </summary>
        client = 0,
        app = 1,
        all = 2,
    }
}
