namespace CLD
{
    /// <summary>
    /// 快捷查询·结束条件判断时机
    /// </summary>
    public enum CESEnum_RuleQryStopCondJudgeAt
    {
        /// <summary>
        /// 执行后判断（先执行，直到符合结束条件后，停止执行）
        /// </summary>
        AfterExec = 0,

        /// <summary>
        /// 执行前判断（执行之前，判断是否达到结束条件，远期版本可用）
        /// </summary>
        BeforeExec = 1,
    }
}
