/*
 * Plain data records describe a connected user session and a message, and Global exposes one
 * static database agent instance shared by all code that uses it.
 */
using ClassCDB;
using System;
using CLD;


#region struct and DB

public class UserInfo
{
    public string SessionId ;  //sessionId@accountID@ip
    public string Uid ;
    public string Server;
    public string Db;
    public string ClientIp;
    public Int32 ClientPort;
    public string UserLogin;
    public string UserName;
    public bool IsIm;
    public string ToJid;//Course= cid , utoid , toJid = addr null

    public string Addr()
    {
        return ClientIp + ":" + ClientPort;
    }
    public string Jid()
    {
        return Uid + "@" + Server + "/" + Db + "@" + SessionId + "-" + ClientIp + "/" + ClientPort;
    }
    /// <summary>
    /// Lower-cased so the key matches regardless of case: Uid "Ab" and Db "Main" give "ab@main".
    /// </summary>
    public string UserKey()
    {
        return (Uid + "@" + Db).ToLower();
    }
    public UserInfo()
    {
    }
    public UserInfo(string sessionId, string uid, string server, string db, string clientIp, Int32 clientPort, string userLogin, string userName, bool isIm)
    {
   	  SessionId = sessionId;
      Uid = uid;
      Server = server;
      Db = db;
      ClientIp = clientIp;
      ClientPort = clientPort;
      UserLogin = userLogin;
      UserName = userName;
      IsIm = isIm;
    }
}

public class MsgInfo {
    public string Body;   //<msg>ss</msg>
    public CESEnum_IMesop ESop ;
    public string StopSesIds;
    public CESEnum_ImQSourceType SourceType;
    public string SourceId;
    public string FromDisp;//也就是fromId，
}
#endregion

public static class Global
{
    public static DBAgent g_DBAgent = new DBAgent();
}
