/*
 * Three cross-tab dimension marks 0 to 2; Data, zero, is the default.
 */
namespace CLD
{
    /// <summary>
    /// 交叉表维度类型
    /// </summary>
    public enum CESEnum_CrossTabMark
    {
        Data = 0,
        Row = 1,
        Col = 2,
    }
}
