namespace CLD
{
    /// <summary>
    /// 快速敏捷首页类型
    /// </summary>
    public enum CESEnum_MbFirstPage
    {
        /// <summary>
        /// Work is the default 0.
        /// </summary>
        Work = 0, // 工作之页
        Todo = 1, // 待办之页
    }
}
