namespace CLD
{
    /// <summary>
    /// 应用程序代号
    /// </summary>
    public enum CESEnum_AppNo
    {
        /// <summary>
        /// Numbered from 0; values are stored, so do not renumber.
        /// </summary>
        AdminConsole = 0,    //管理工具
        ExcelClient = 1,    //Excel工具
        Web = 2,    //Web
        WebUpload = 3,    //WebUpload
        SysConsole = 4,    //快捷操作执行程序
        Service = 5,    //风琴
        QzBI = 6,    //BI
    }
}
