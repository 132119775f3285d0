namespace CLD
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum CESEnum_LogType
    {
        /// <summary>
        /// AutoTask is the default 0.
        /// </summary>
        AutoTask = 0, // 自动任务
        UserOperation = 1, // 用户操作
        ErrorOccur = 2, // 错误信息
        Backup = 3, // 备份 
    }
}
