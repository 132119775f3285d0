/*
 * Three location kinds 0 to 2; other, zero, is the default value.
 */
namespace CLD
{
    /// <summary>
    /// 位置定位方式
    /// </summary>
    public enum CESEnum_LocType
    {
        other = 0,
        address = 1,
        location = 2,
    }
}
