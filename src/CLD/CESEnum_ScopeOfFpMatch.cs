namespace CLD
{
    // 配合CESEnum_ActType.kFPMatchUser 的 ModParaNo 使用参数

    public enum CESEnum_ScopeOfFpMatch
    {
        /// <summary>
        /// Scopes widen with the value from 0 to 3.
        /// </summary>
        kUserOnThisSession = 0, // 仅和本登录账号比较
        kUsersCanLoginWithFp = 1, // 所有可用指纹登录的账号中比较

        kUsersThisWiTodo = 2, // 本工作流实例待办人及其一度关系人
        kUsersInFldScope = 3, // 表单上配置的文件夹下用户范围内比较，含子文件夹
    }
}
