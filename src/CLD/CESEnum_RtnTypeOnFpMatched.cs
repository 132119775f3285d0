namespace CLD
{
    // 配合CESEnum_ModType.kSiteDrawCellFpMatch 的 ModParaNo 使用参数

    public enum CESEnum_RtnTypeOnFpMatched
    {
        /// <summary>
        /// kRtnUserName is the default 0.
        /// </summary>
        kRtnUserName = 0, // 返回用户姓名
        kRtnUserLogin = 1, // 返回用户登录账号

        kRtnConst = 2, // 返回文本  用于自动填报
    }
}
