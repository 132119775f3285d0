/*
 * Eight time format codes numbered 1 to 8; the default zero names no member.
 */
namespace CLD
{
    public enum CESEnum_FontTimeType
    {
        Format1 = 1,   
        Format2 = 2,
        Format3 = 3,
        Format4 = 4, 
        Format5 = 5, 
        Format6 = 6, 
        Format7 = 7, 
        Format8 = 8,    
    }
}
