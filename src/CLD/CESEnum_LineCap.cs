namespace CLD
{
    /// <summary>
    /// 章节线条端点形状集合
    /// </summary>
    public enum CESEnum_LineCap
    {
        /// <summary>
        /// Implicit values: None 0, Rhombus 1.
        /// </summary>
        None,
        Rhombus, // 钻石形
    }
}
