namespace CLD
{
    /// <summary>
    /// 文件控制的类型
    /// </summary>
    public enum CESEnum_AclType
    {
        /// <summary>
        /// Values start at 1; 0 has no member.
        /// </summary>
        CreDir = 1,   //创建目录
        DownLoadFile = 2,   //下载文件
        DownLoadFolder = 3,   //下载文件夹
        UpLoadFile = 4,   //上传文件
        UpLoadFolder = 5,   //上传文件夹
    }
}
