namespace CLD
{
    /// <summary>
    /// 标准统计字段类型
    /// </summary>
    public enum CESEnum_StdType
    {
        /// <summary>
        /// stdDynamic and stdQry share 6, so the value alone cannot tell them apart.
        /// </summary>
        unknown = 0, // 未知类型（择一判定时和空一样会判断为无效类型）
        stdSysvar = 1, // 系统变量
        stdAutoId = 2, // 自动附号
        stdDropdown = 3, // 代码表
        stdTree = 4, // 树形字段（当操作方式为树形_完整代码时，仅按最后一个代码字节存储）
        stdList = 5, // 选择表
        stdDynamic = 6, // 动态统计
        stdQry = 6,    // 快速查询
        stdNotQry = 7, // 非快速查询
        std2dBarcode = 8, // 2维码
        stdInfoCollection = 9, // 信息收集
        stdSignature = 10, // 手写签名
        stdOCR = 11, // 拍照OCR
        stdFormControl = 12, // 表单附属配置（表单复选框项、表单单选框项）
    }
}
