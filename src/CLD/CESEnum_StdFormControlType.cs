namespace CLD
{
    /// <summary>
    /// 表单控件类型
    /// </summary>
   public enum CESEnum_StdFormControlType
    {
        /// <summary>
        /// Checkbox is the default 0.
        /// </summary>
        Checkbox = 0, // 表单复选框选项
        Radiobox = 1, // 表单单选框选项
    }
}
