/*
 * Three sort orders 0 to 2; eOrderByNone, zero, is the default value.
 */
namespace CLD
{
    /// <summary>
    /// 排序方式枚举
    /// </summary>
    public enum CESEnum_OrdType
    {
        eOrderByNone =0,
        eOrderByAsc = 1,
        eOrderByDesc = 2
    }
}
