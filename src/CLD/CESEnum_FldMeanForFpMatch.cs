/*
 * Five match-field codes 0 to 4, paired as user, then department, then role; kMatchUserName is
 * default.
 */
namespace CLD
{
    // 配合CESEnum_ModType.kSiteDrawCellFpMatch 的 ModParaNo 使用参数

    public enum CESEnum_FldMeanForFpMatch
    {
        kMatchUserName = 0,
        kMatchUserLogin = 1,

        kMatchDeptNo = 2,
        kMatchDeptFullName = 3,

        kMatchRoleName = 4,
    }
}
