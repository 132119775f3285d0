namespace CLD
{
    /// <summary>
    /// 基本数据类型
    /// </summary>
    public enum CESEnum_BaseType
    {
        /// <summary>
        /// Numbers are not contiguous; 4, 5, 9 and 10 have no member.
        /// </summary>
        esBaseTypeNum = 1,    //数字型
        esBaseTypeString = 2,    //字符型
        esBaseTypeDate = 3,    //日期型
        esBaseTypePic = 6,    //图片型
        esBaseTypeLink = 7,    //链接型
        esBaseTypeNText = 8,    //长文本
        esBaseTypeFpTmp = 11,    //指纹特征值
    }
}
