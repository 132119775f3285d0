namespace CLD
{
    /// <summary>
    /// 背景图片布局
    /// </summary>
    public enum CESEnum_BGImgLayout
    {
        /// <summary>
        /// 平铺
        /// </summary>
        Tile = 1,

        /// <summary>
        /// 居中
        /// </summary>
        Center = 2,

        /// <summary>
        /// 拉伸
        /// </summary>
        Stretch = 3,

        /// <summary>
        /// 缩放至合适大小
        /// </summary>
        Zoom = 4,

        /// <summary>
        /// 填充
        /// </summary>
        Fill = 5,
    }
}
