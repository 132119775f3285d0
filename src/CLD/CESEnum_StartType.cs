namespace CLD
{
    public enum CESEnum_StartType
    {
        /// <summary>
        /// 适用于文件夹
        /// </summary>
        stToRec = 0,
        /// <summary>
        /// 应用地理地图
        /// </summary>
        stToMap = 1,
        /// <summary>
        /// 切换菜单项
        /// </summary>
        stToModule = 2
    }
}
