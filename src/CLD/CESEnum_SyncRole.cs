/*
 * Roles -1 to 1; the default zero is Publisher, not All, which is -1.
 */
namespace CLD
{
    /// <summary>
    /// 同步角色
    /// </summary>
    public enum CESEnum_SyncRole
    {
        All = -1,
        Publisher = 0,
        Subscriber = 1,
    }
}
