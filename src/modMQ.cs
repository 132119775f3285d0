using System;
using System.Collections.Generic;

public class modMQ
{
static Queue<cMsgInfoNew> q ;

public static void  Init()
{
     q = new Queue<cMsgInfoNew>();
}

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

public static cMsgInfoNew Dequeue()
{
return q.Dequeue();
}

public static int Count()
{
   return  q.Count ;
}
}
