namespace CLD
{
    /// <summary>
    /// 自定义错误的起始序号
    /// </summary>
    public enum CESEnum_CustomErrStart
    {
        /// <summary>
        /// ErrDBUtility and ErrDept share 1000, so the two cannot be told apart by value.
        /// </summary>
        ErrDBUtility = 1000,

        // 以下为CBusObj 的子类，都必须从200以后开始
        ErrBO = 200,

        /// <summary>
        /// Most values are a class number times 100, e.g. 101 * 100 = 10100, leaving 100 codes per
        /// class.
        /// </summary>
        ErrBOTable = 101 * 100,  // 记录类

        ErrBoSet = 102 * 100, // 数据表类集合和适配器类？

        ErrBOList = 104 * 100, // 记录类

        /// <summary>
        /// ErrDept, ErrUser and ErrRole are spaced 100 apart: 1000, 1100, 1200.
        /// </summary>
        ErrDept = 1000,
        ErrUser = 1100,
        ErrRole = 1200,
        ErrHome = 556 * 100, // 应用首页功能类

        ErrRoleGroup = 554 * 100, // 角色分组功能类

        /// <summary>
        /// ErrRoleClass is 60100, separate from ErrRoleGroup at 55400 despite the shared comment.
        /// </summary>
        ErrRoleClass = 601 * 100, // 角色分组功能类

        ErrGlobalSafe = 3000, // 全局安全
        ErrTmpSafe = 333 * 100, // 文件安全

        ErrSession = 555 * 100, // 会话

        ErrDataDomain = 4400, // 数据域
        ErrAutoId = 1500, // 自增序列

        ErrRule = 6300, // 计算规则
        ErrRuleAgent = 372 * 100, // 规则代理对象
        ErrStdDropdown = 387 * 100, // 代码表
        ErrStdList = 360 * 100, // 选择表
        ErrStdTree = 371 * 100, // 树形表
        ErrRuleQryFillManner = 356 * 100, // 统计

        ErrWebApi = 858 * 100, // webapi

        ErrStdFormControl = 861 * 100, // 表单控件

        /// <summary>
        /// ErrNothing is 0 and means no custom error range.
        /// </summary>
        ErrNothing = 0,
    }
}
