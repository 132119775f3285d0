namespace CLD
{
    public enum CESEnum_DataFormat_Usefor
    {
        /// <summary>
        /// Tmp is 0, the default.
        /// </summary>
        Tmp = 0,//临时数据
        Word = 1,//Word数据格式
        Qry = 2,//快捷查询
        Shape = 3,//专题图中的数据格式（暂无）
    }
}
