namespace CLD
{
    // 业务实例系统字段类型
    public enum CESEnum_SysFld
    {
        /// <summary>
        /// Values 0 to 6 identify system fields.
        /// </summary>
        sysRcId = 0, // 业务数据集记录Id
        sysWiId = 1, // 业务数据集单元ID
        sysRn = 2, // 记录编号
        sysCn = 3, // 流程编号
        sysRc1 = 4, // 表单生成器
        sysChanged = 5, // 最后修改时间
        sysRtId=6, // 荣誉类型ID 
    }
}
