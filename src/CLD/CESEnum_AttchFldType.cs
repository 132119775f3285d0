/*
 * Three attached-field kinds numbered 0 to 2; None, zero, is the default.
 */
namespace CLD
{
    public enum CESEnum_AttchFldType
    {
        None = 0,
        ComputeFld = 1,
        JoinFld = 2,
    }
}
