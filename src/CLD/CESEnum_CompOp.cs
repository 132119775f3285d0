/*
 * Twelve comparison operator codes numbered 1 to 12; a default zero value names no operator.
 */
namespace CLD
{
    /// <summary>
    /// 关系运算符类型
    /// </summary>
    public enum CESEnum_CompOp
    {
        opEqual = 1,
        opNotEqual = 2,
        opGT = 3,
        opGE = 4,
        opLT = 5,
        opLE = 6,
        opBetween = 7,
        opLike = 8,
        opNotNull = 9,
        opNull=10,
        opRepeat = 11,
        opCount = 12,
    }
}
