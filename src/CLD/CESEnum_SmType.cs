namespace CLD
{
    /// <summary>
    /// 短消息类型
    /// </summary>
    public enum CESEnum_SmType
    {
        /// <summary>
        /// Starts at 1.
        /// </summary>
        smWi = 1,
        /// <summary>
        /// 催办消息
        /// </summary>
        smDm =2,
        /// <summary>
        /// 快捷查询card信息
        /// </summary>
        smQuery =3,

        smQryRmd = 4,

       /// <summary>
       /// smVerify is 5, after smQryRmd.
       /// </summary>
       smVerify  = 5 , //手机号验证码
        
    }
}
