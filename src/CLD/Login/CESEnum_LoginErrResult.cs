namespace CLD.Login
{
    /// <summary>
    /// 登录错误类型
    /// </summary>
    public enum CESEnum_LoginErrResult
    {

        /// <summary>
        /// Implicit numbering from 0; order is the value, so append only.
        /// </summary>
        kLoginNoError, // 登录成功 或 指纹登录需要输入账号密码

        kLoginError, // 登录失败

        kLoginVersionLower, // 当前服务器版本更低，此用户可以登录需要升级客户端

        kLoginUserLocked, // 用户锁定

        kLoginConn, // 登录密码错误超出最大次数锁定

        kLoginNeedFp,//需要指纹登录

        kLoginUsernameBlank,//账号名为空

        kLoginPwdError,// 密码错误 

        kLoginPwdExpired, // 密码已过期

        kLoginDbVersionError, // 服务器端版本比客户端旧，MIS工具与快客户端不兼容

        kLoginRdIsZero, // 试用环境无使用用户名额

        kLoginUserNotExists,//用户不存在，或已删除，已注销

        kLoginUserLoginedFromOtherIP,// 已经登录

        kLoginIpNotValid,// 连接主机IP不合法

        kLoginAcctCanNotUse,// 账号不可用

        kloginNeedVerCode, // 需输入验证码

        kloginVerCodeErr,//验证码错误

        kloginVerCodeExpireTime,//验证码失效

        kLoginNeedTransError, // 需要输入差错类型和详情

        kLoginLdapUserPwdNoEnc, // 使用ldap域的用户密码不加密存储

        kLoginPwdTypeIsNotSm3, // 快客户端用户密码加密类型不是SM3
    }
}
