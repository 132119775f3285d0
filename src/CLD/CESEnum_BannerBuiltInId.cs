/*
 * Eight built-in banner ids numbered 0 to 7 in order; Custom, zero, is the default.
 */
namespace CLD
{
    /// <summary>
    /// 标题栏顺序与节点项枚举一一对应
    /// </summary>
    public enum CESEnum_BannerBuiltInId
    {
        Custom = 0,
        Navigation = 1,
        System = 2,
        Design = 3,
        RepCaseData = 4,
        NFS = 5,
        DocManage = 6,
        BI = 7,
    }
}
