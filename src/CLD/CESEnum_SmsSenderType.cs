/*
 * Implicitly numbered: isSmsModem is 0 and the default, isSmsHttpPlatform is 1.
 */
namespace CLD
{
    /// <summary>
    /// 短信通知人员
    /// </summary>
    public enum CESEnum_SmsSenderType
    {
        isSmsModem,
        isSmsHttpPlatform,
    }
}
