/*
 * Runs a TCP server on all IPv4 interfaces of a given port and turns each client's incoming text
 * into queued messages. Init binds, listens and starts a background accept loop; then it calls
 * modMQ.Init, which creates the queue. The accept loop gives each client a receive thread. Each
 * client's socket and thread are stored under its remote endpoint string. A receive thread decodes
 * UTF-8, keeps unfinished text, and hands each complete <MsgInfo>…</MsgInfo> block to modMQ. When
 * a client goes, RemoveSocketClient nulls both entries, which the accept loop purges after its
 * next accept.
 */
using CLD;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class cSocket
{
    ConcurrentDictionary<string ,Socket > dict=new ConcurrentDictionary<string, Socket>();
    /// <summary>
    /// Receive thread for each client, under the same keys as dict.
    /// </summary>
    ConcurrentDictionary<string,Thread > dictThread=new ConcurrentDictionary<string ,Thread>();

    Thread threadWatch = null;
    Socket socketWatch;
    /// <summary>
    /// Bind is tried up to 20 times, 2 s apart, so a busy port gets about 40 s to free up; the loop
    /// stops at the first success.
    /// </summary>
    public void Init(int port)
    {

        socketWatch = new Socket(AddressFamily.InterNetwork , SocketType.Stream, ProtocolType.Tcp);
        IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Any, port);

        for (int i = 0; i < 20; i++)
        {
            try
            {

                socketWatch.Bind(ipEndPoint);
                modLogFile.WriteLog_("SocketSever OK");
                break;
            }
            catch (Exception er)
            {
                modLogFile.WriteLog_("Cant not Bind port " + port + ": " + er.Message + "  Server will retry  after 2s.");
                System.Threading.Thread.Sleep(2000);
                continue;
            }
        }

        // Up to 10 pending connections may wait for Accept.
        socketWatch.Listen(10);
        threadWatch = new Thread(new ParameterizedThreadStart (WatchConnection));
        threadWatch.IsBackground = true;
        threadWatch.Start();
        // The queue is created here, so receive threads and RemoveSocketClient have somewhere to
        // enqueue.
        modMQ.Init();
        modLogFile.WriteLog_("SocketSever on port: " + port + ",   SocketSever  is accepting client    ");
        
    }
    /// <summary>
    /// Only shuts down connected client sockets in both directions; entries stay in dict, and the
    /// first exception ends the loop and is logged.
    /// </summary>
    public void Dispose()
    {
        try
        {
            foreach (Socket v in dict.Values )
            {
                if (v !=null)
                {
                    if (v.Connected)
                    {
                        v.Shutdown(SocketShutdown.Both);
                    }
                }
            }

        }
        catch (Exception er)
        {
            modLogFile.WriteLog_("cSocket.Dispose: " +er.Message);
        }

    }

    /// <summary>
    /// Endless accept loop on its own background thread; Accept blocks until a client connects.
    /// </summary>
    void WatchConnection(Object obj)
    {
        while (true)
        {

            try
            {
                Socket socket = socketWatch.Accept();
                // The endpoint string is the client key everywhere; modMQ and RemoveSocketClient
                // split it at ':' into address and port.
                string key = socket.RemoteEndPoint.ToString();

                // A reused endpoint replaces the earlier socket under the same key.
                if (!dict.ContainsKey(key))
                {

                    dict.TryAdd(key, socket);

                }
                else
                {
                    dict[key] = socket;
                }

                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(RecMsg);

                Thread thread = new Thread(threadStart);
                thread .IsBackground =true ;



                thread.Start(socket);


                // An older receive thread for the same key is aborted, ignoring any error, and
                // replaced by the new one.
                if (dictThread.ContainsKey(key))
                {
                    try
                    {
                        dictThread[key].Abort();
                    }
                    catch
                    { }

                    dictThread[key ]=thread ;
                }
                else
                {
                    dictThread .TryAdd(key, thread );
                }

                //Sub hand Socket do not listening server
                List<string> lst = new List<string>();
                // Keys nulled by RemoveSocketClient are gathered first and removed afterwards, so
                // purging happens once per accepted connection.
                foreach (string v in dict.Keys)
                {
                    if (dict[v] == null)
                    {
                        lst.Add(v);
                    }
                }

                foreach (string s in lst)
                {
                    dict.TryRemove(s, out _);
                }

                lst = new List<string>();
                foreach (string k in dictThread.Keys)
                {
                    if (dictThread[k] == null)
                    {
                        lst.Add(k);
                    }
                }

                foreach (string d in lst)
                {
                    dictThread.TryRemove(d, out _);
                }

            }
            catch (Exception er)
            {
                modLogFile.WriteLog_("Open Receive Socket Error :" + 
                    er.ToString() + "\n" +
                    er.StackTrace+"\n"+
                    er.TargetSite+"\n"+
                    er.Source );
                
            }
        }
    }

    /// <summary>
    /// One instance runs per client thread; str carries text not yet forming a complete message
    /// from one receive to the next.
    /// </summary>
    void RecMsg(object socketClient)
    {
        string key="";
        string str="",t="";
        
        Socket socket = socketClient as Socket;

        key=socket .RemoteEndPoint.ToString();
        byte[] result=null;
        int n=-1;
        // Keeps the bytes of a character that a receive cuts in two until the rest arrives.
        Decoder decoder = Encoding.UTF8.GetDecoder();
       
        while (true)
        {
            // A fresh 1 MB buffer on each pass; a single receive never returns more than this.
            result  = new byte[1024*1024];//1MB;
            n=-1;
            try
            {
                // Receive blocks; 0 bytes means the peer closed, and both that and an exception
                // remove the client with notification.
                n = socket.Receive(result);
                if (n <= 0)
                {
                    RemoveSocketClient(key,true);
                    return;
                }

                // GetMaxCharCount(n) is large enough for anything the decoder can emit from n
                // bytes; a 3-byte character split 2+1 across receives comes out only after the
                // second receive.
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(n)];
                t = new string(chars, 0, decoder.GetChars(result, 0, n, chars, 0));
                str = str + t;
            }
            catch
            {
                RemoveSocketClient(key,true);
                return;
            }


            try
            {

                result = null;
                // Complete blocks are queued and only the unfinished tail is kept in str.
                str = UnPack(str, key);

                GC.Collect (2);
            }
            catch (Exception er)
            {
                modLogFile.WriteLog_(er.Message);
                // On failure, all buffered text for this client is dropped.
                str = "";
            }

        }

    }
   
    #region UnPack
    /// <summary>
    /// Example: "x&lt;MsgInfo&gt;a&lt;/MsgInfo&gt;&lt;MsgInfo&gt;b" gives posStart 1 and posEnd 11.
    /// It queues the 20-character block and returns "&lt;MsgInfo&gt;b" for the next receive. Any
    /// text before a start tag is lost.
    /// </summary>
    private string UnPack(string orgStr, string sClientKey)
    {
        int posStart = orgStr.IndexOf("<MsgInfo>");
        while (true)
        {
            int posEnd = orgStr.IndexOf("</MsgInfo>");
            if (posStart != -1 && posEnd != -1)
            {
                // 10 is the length of "</MsgInfo>", so the slice includes the closing tag.
                string infoClient = orgStr.Substring(posStart, (posEnd - posStart + 10));
                orgStr = orgStr.Substring(posEnd + 10);

                modMQ.Enqueue(sClientKey, infoClient);

                posStart = orgStr.IndexOf("<MsgInfo>");
            }
            else
                break;
        }
        return orgStr;
    }
    #endregion

    /// <summary>
    /// Sends the whole message as UTF-8 bytes. A missing, null or disconnected client is logged and
    /// removed with notification, and nothing is sent.
    /// </summary>
    public void SendMsg2Client(string clientKey, string msg)
    {
        if (string.IsNullOrEmpty(clientKey) || string.IsNullOrEmpty(msg))return;

        {
            string s  ="";

            byte[] result = Encoding.UTF8.GetBytes(msg);
            try
            {
                if (!CheckClientExist(clientKey)) // neu la socket rong : 
                {
                    s= "Client socket not found: "+ clientKey+" HD-434: Just remove socket client, have no removed from database";
                    modLogFile.WriteLog_(s);
                    RemoveSocketClient(clientKey, true);
                    return;
                }

                // Send failures are logged, not rethrown, and the client stays registered.
                dict[clientKey].Send(result);
            }
            catch (Exception er)
            {
                s = "Can not send socket to clientKey:" + clientKey + " , Error: " + er.Message;
                modLogFile.WriteLog_(s);
            }

        }
    }
    #region Check Client send Msg
    /// <summary>
    /// True only when the key exists, its socket is not null and the socket reports Connected.
    /// </summary>
    private bool CheckClientExist(string clientKey)
    {
        if (!dict.ContainsKey(clientKey))
        {
            return false;
        }

        if (dict[clientKey] == null)
        {return false;}

        if (!dict[clientKey].Connected)
        {return false;}

        return true;
    }
    #endregion

    #region Close the client
    /// <summary>
    /// Shuts the socket down, aborts the client's thread unless it is the caller, and nulls both
    /// entries. It then queues a session-terminate message when notify is set and a user is found,
    /// and finally deletes the stored user info.
    /// </summary>
    public void RemoveSocketClient(string key, bool notify=true)
    {
        try
        {
            try
            {
                if (dict.ContainsKey(key) && dict[key] != null && dict[key].Connected)
                {
                    dict[key].Shutdown(SocketShutdown.Both);
                    // The receive thread itself comes here when its client goes, and ends by returning.
                    if (dictThread[key] != Thread.CurrentThread) dictThread[key].Abort();
                }
                else if (dictThread.ContainsKey(key))
                {
                    // With no live socket, only a thread other than the calling one is aborted.
                    if (dictThread[key] != null && dictThread[key] != Thread.CurrentThread)
                    {
                        dictThread[key].Abort();
                    }
                }
            }
            catch{}
            finally
            {
                // Entries are nulled rather than removed; WatchConnection takes them out after its
                // next accept.
                if (dict.ContainsKey(key))
                {
                    dict[key] = null;
                }
                if (dictThread.ContainsKey(key))
                {
                    dictThread[key] = null;
                }
            }
            try
            {
                if (notify)
                {
                    cMsgInfoNew mi = new cMsgInfoNew();
                    mi.MsgInfo.ESop = CESEnum_IMesop.esopSesTerminate;
                    mi.UserInfo = Global.g_DBAgent.GetOne(key.Split(new char[] { ':' })[0], int.Parse(key.Split(new char[] { ':' })[1]));
                    if (mi.UserInfo != null)
                        modMQ.Enqueue(mi);
                }
            }
            catch (Exception er)
            {
                modLogFile.WriteLog_(String.Concat("RemoveSocketClient error: ", key, " ", er.Message));
            }
            // User info is deleted whether or not notify is set.
            Global.g_DBAgent.DeleteUserInfo(key);
        }
        catch (Exception er)
        {
            modLogFile.WriteLog_(String.Concat("RemoveSocketClient error: ", key, " ", er.Message));
        }
    }
    #endregion
}
