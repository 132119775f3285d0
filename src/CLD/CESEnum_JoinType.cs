/*
 * Four join type codes 0 to 3; autoJoin, zero, is the default.
 */
namespace CLD
{
    public enum CESEnum_JoinType
    {
        autoJoin = 0,
        mergeJoin = 1,
        hashJoin = 2,
        loopJoin = 3,
    }
}
