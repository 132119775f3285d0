namespace CLD.Login
{
    /// <summary>
    /// 登录方式类型
    /// </summary>
    public enum CESEnum_LoginType
    {
        /// <summary>
        /// logUnknow is -1, outside the range of real login types.
        /// </summary>
        logUnknow = -1, // 异常借用
        logPC = 0, 
        logESWeb = 1,
        logIESWeb = 2,
        logWx = 3,
        logIOS = 4,
        logAndroid = 5,
        logWxMp = 6,
        logDing = 7,
        logWxMini = 8,
        // 9  esbi 打印助手
        logESBI = 9,

        // 10 wps 金刚
        logWpsJsCln = 10,
    }
}
