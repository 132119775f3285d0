namespace CLD
{
    /// <summary>
    /// 导出文档类型标记
    /// </summary>
    public enum CESEnum_ExportFileType
    {
        /// <summary>
        /// WordOrExcelOnly is the default 0.
        /// </summary>
        WordOrExcelOnly = 0, // 仅导出Word或Excel
        PdfOnly = 1, // 仅导出Pdf
        All = 2, // 两种格式全部导出
    }
}
