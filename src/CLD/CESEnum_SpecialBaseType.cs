namespace CLD
{
    public enum CESEnum_SpecialBaseType
    {
        /// <summary>
        /// Tens digit gives the group: 1x number, 2x text, 3x date, 6x picture, 7x file.
        /// </summary>
        num = 10, // 数字
        autoId = 11, // 自动附号

        str = 20, // 字符
        addr = 21, // 地址
        location = 22, // 经纬度坐标点
        url = 23, // 链接
        fp = 24, // 指纹特征值

        dateortime = 30, // 日期/时间
        date = 31, // 日期
        time = 32, // 时间
        dateandtime = 33, // 日期和时间

        /// <summary>
        /// Values inside a group leave gaps, e.g. 62 to 64.
        /// </summary>
        pic = 60, // 图片
        qrcode = 61, // 二维码
        signature = 65, // 手写签名
        ocr = 66, // 普通OCR

        file = 70, // 文件
        files = 71, // 多文件
    }
}
