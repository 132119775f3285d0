namespace CLD
{
    /// <summary>
    /// 桌面菜单功能按钮
    /// </summary>
    public enum CESEnum_NodeOpType
    {
        //直接数据库执行
        opNone = 0,
        /// <summary>
        /// Values 0 to 5 are stored per menu node.
        /// </summary>
        opRtCaseNew = 1,
        // 转到其他班子上执行
        opToBannerItem = 2,
        // 转到WEB执行
        opToWeb = 3,
        // 执行外部程序
        opRunApp = 4,
        // 转到地图（2018./2.7.26）
        // 钉钉地图扫一扫,微信扫码获取地点等频繁使用场景
        opToMap = 5,


    }
}
