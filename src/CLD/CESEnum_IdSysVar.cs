/*
 * Ten system-variable codes: department 1 to 4, organisation 5 to 8, user 9 to 10; zero names
 * none.
 */
namespace CLD
{
    public enum CESEnum_IdSysVar
    {
        DeptNo = 1,
        deptName = 2,
        DeptDispName = 3,
        DeptFullName = 4,
        OrgNo = 5,
        OrgName = 6,
        OrgDispName = 7,
        OrgFullName = 8,
        userName = 9,
        userLogin = 10,
    }
}
