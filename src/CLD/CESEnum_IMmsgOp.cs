/*
 * Two message operation codes, 1 and 2; the default zero names no member.
 */
namespace CLD
{
    public enum CESEnum_IMmsgOp
    {
        todo = 1,
        autoCmd = 2,
    }
}
