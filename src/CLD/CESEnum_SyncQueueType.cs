/*
 * Two queue kinds: WaitImport is 0 and the default, WaitExport is 1.
 */
namespace CLD
{
  public  enum CESEnum_SyncQueueType
    {
        WaitImport = 0,
        WaitExport = 1,
    }
}
