/*
 * Three transaction modes 0 to 2; NotUseTrans, zero, is the default value.
 */
namespace CLD
{
    public enum CESEnum_DBTransType
    {
        NotUseTrans = 0,
        LocalTrans = 1,
        DistributedTrans = 2,
    }
}
