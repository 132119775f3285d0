namespace CLD
{
    /// <summary>
    /// 密码存储加密方式
    /// </summary>
    public enum CESEnum_PwdType
    {
        /// <summary>
        /// Implicit values 0 to 3; order must stay fixed since stored users refer to it.
        /// </summary>
        IsMd5, // 直接用logopwd存储md5加密密码
        IsMd5SM4,//logopwd存储的是对md5加密的密码进行sm4加密。

        IsSM3SM4,//logInPwdOlder用SM3算法，后存在logopwd表中，logInPwd是SM4算法，存储登录账号中；

        IsSM3 // 直接用logopwd表中存储的是SM3加密的密码

    }
}
