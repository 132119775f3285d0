namespace CLD
{
    /// <summary>
    /// 标识字段类型
    /// </summary>
    public enum CESEnum_KeyName
    {
        /// <summary>
        /// Several names share a value (3 and 4), so converting a value back to a name is
        /// ambiguous.
        /// </summary>
        esById = 1, //Id
        esbyname = 2, //名称
        esByNo = 3, //编号,
        esbylogin = 3, //登录账号
        esByAlias = 4, // 别名
        esByRt = 4, // 荣誉类型
        esByPattern = 3, //模式
        esByObjId = 5, // 对象ID
        esByDingUserId = 6,  // 钉钉userId
        esByWxUserId = 7,  // 微信userId 
        esByWxMiniOpenId = 8,  // 微信小程序openId
    }
}
