/*
 * Direction filter 0 to 2; All, zero, is the default value.
 */
namespace CLD
{
    /// <summary>
    /// 查询哪方的同步服务器
    /// </summary>
    public enum CESEnum_SyncDirection
    {
        All = 0,
        Main2Sub = 1,
        Sub2Main = 2,
    }
}
