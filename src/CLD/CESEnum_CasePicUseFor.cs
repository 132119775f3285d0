namespace CLD
{
    public enum CESEnum_CasePicUseFor
    {
        /// <summary>
        /// Pictures here either belong to a form or to a record independently of any form.
        /// </summary>
        caseForm = 0, // 表单中查看 关联到表单 
        addProp = 1, // 附属属性关联 和表单无关 与记录相关
    }
}
