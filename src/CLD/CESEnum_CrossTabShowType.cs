/*
 * Two cross-tab display modes, 0 and 1; ByDataCount, zero, is the default.
 */
namespace CLD
{
    /// <summary>
    /// 交叉表展现类型
    /// </summary>
    public enum CESEnum_CrossTabShowType
    {
        ByDataCount = 0,
        ByRowCol = 1,
    }
}
