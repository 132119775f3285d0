namespace CLD
{
    /// <summary>
    /// 操作标准字段类型
    /// </summary>
    public enum CESEnum_StdFldOp
    {
        /// <summary>
        /// Values 0 to 12, with 9 unused.
        /// </summary>
        sfUnknown = 0, // 未知类型 
        sfDropdown = 1, // 编辑或选择代码表项
        sfTreeGrade = 2, // 编辑或选级

        sfTreeId = 3, // 自动显示索引所在代码值
        sfTreeK = 4, // 索引值转换为代码值
        sfTreeFk = 5, // 外键值转换为代码值
        //  返回 sqlExpress 后续用 KK=
        sfTreeDisp = 6, // 自动显示代码中的显示值
        sfTreeRtn = 7, // 自动回填代码字段中的回填值

        sfList = 8, // 编辑或选择
        sfDropdownOrder = 10, // 按ItemOrder排序，否则按ListLevel 排序
        sfFormControl = 11, // 表单控件
        sfFormControlOrder = 12 // 表单控件选项显示处理
    }
}
