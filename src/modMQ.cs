/*
 * A static queue of cMsgInfoNew that socket receive threads and client removal fill and a consumer
 * drains with Dequeue. Init must run before use; calling it again discards pending messages.
 */
using System;
using System.Collections.Concurrent;

public class modMQ
{
static ConcurrentQueue<cMsgInfoNew> q ;

public static void  Init()
{
     q = new ConcurrentQueue<cMsgInfoNew>();
}

/// <summary>
/// The key's address and port overwrite the parsed UserInfo; a parse failure is logged and the
/// message is dropped.
/// </summary>
public static void Enqueue(string clientKey, string msg)
{
try
{
    // clientKey = 127.0.0.1:11926
    string[] str = clientKey.Split(new char[] { ':' });
    cMsgInfoNew mi = new cMsgInfoNew();
    mi.FromXml(msg);
    mi.UserInfo.ClientIp = str[0];
    mi.UserInfo.ClientPort =int.Parse (str [1]);
   q.Enqueue(mi);

}
catch(Exception er)
{
    modLogFile.WriteLog_("Enqueue ERROR: "+er.Message);
}
}

public static void Enqueue(cMsgInfoNew mi)
{
    q.Enqueue(mi);
}

/// <summary>
/// Returns null when the queue is empty.
/// </summary>
public static cMsgInfoNew Dequeue()
{
q.TryDequeue(out cMsgInfoNew mi);
return mi;
}

public static int Count()
{
   return  q.Count ;
}
}
