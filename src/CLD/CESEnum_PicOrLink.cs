/*
 * Three codes numbered 0 to 2; none, zero, is the default value.
 */
namespace CLD
{
    public enum CESEnum_PicOrLink
    {
        none = 0,
        ePic = 1,
        eLink = 2,
    }
}
