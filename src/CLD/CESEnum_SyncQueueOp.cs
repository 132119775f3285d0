namespace CLD
{
    // 对应 SYS_BizSyncQueue.SynQueOpID 和 LogQueOpID
     
    /// <summary>
    /// 同步或记录操作ID
    /// </summary>
   public  enum CESEnum_SyncQueueOp
   {
       /// <summary>
       /// Values 0 to 10 with 5 unused; they are stored in the queue table.
       /// </summary>
       Add = 0,
       Upd = 1,
       Del = 2,
       FstDo = 3, // 开始处理
       Do = 4, // 处理中

       Bak = 6, // 备份 20220217

       Undo = 7, // 撤单 受处理时间比较短的影响，目前往往已经到了DelProc一步了 20220928
       DelProc = 8, // 已删除可考虑清理 FstDo时间和当前时间六小时以前
       StopProc = 9, // 已停用暂停处理

       Repear = 10, // 修复
   }
}
