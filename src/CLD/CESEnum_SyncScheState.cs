namespace CLD
{
    // 对应 SYS_SyncSchedule.EnableState 同步状态
    // 未执行 = 0,  执行成功 = 1, 执行失败 =2，执行中 = 3
    public enum CESEnum_SyncScheState
    {
        /// <summary>
        /// Values match the stored EnableState codes 0 to 3.
        /// </summary>
        Unexec = 0,  //未执行
        Succ = 1,  // 执行成功
        Fail = 2,  // 执行失败
        Doing = 3 // 执行中
    }
}
