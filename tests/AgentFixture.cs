/*
 * Gives every test class in the "agent" collection one shared running agent. The constructor
 * empties the queue, FW and app-id tables and lists ListedAppId as the only allowed app. It then
 * points the log at a fresh temporary file, and only after that starts the agent, so the worker
 * begins with nothing stale to deliver. Sql, Log, Connect, Send and ReadFrame let tests seed rows,
 * read the log and speak the socket protocol. SignIn and WaitUntil cover the delay before the
 * worker thread records a session.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// One cImAgent started on the shipped ini for all tests (cSocket.Dispose leaves the port bound),
/// with the log in a temporary file and helpers to reach its database and its port.
/// </summary>
public class AgentFixture : IDisposable
{
    /// <summary>
    /// The only row put into ES_WxDDApp, so an app message queued with any other id is not
    /// configured.
    /// </summary>
    public const int ListedAppId = 1;
    public readonly ServerIni Ini = new ServerIni();
    /// <summary>
    /// The "N" format gives 32 hex digits without hyphens, so each run gets its own log file.
    /// </summary>
    public readonly string LogPath = Path.Combine(Path.GetTempPath(), "ES_Im_Server.Tests." + Guid.NewGuid().ToString("N") + ".log");
    readonly string m_sConn;
    readonly cImAgent m_oAgent = new cImAgent();

    public AgentFixture()
    {
        Ini.Read("ES_Im_Server.ini");
        // Built the same way as the string in DBAgent.Init, so the tests reach the agent's own
        // database.
        m_sConn = string.Format("Driver={{MariaDB Unicode}};Server={0};Port={1};Database={2};Uid={3};Pwd={4};",
            Ini.dbServer, Ini.dbPort, Ini.db, Ini.dbUid, Ini.dbPwd);
        // These rows are cleared before Start so the worker does not deliver leftovers. ES_ImUser
        // is not cleared here because Start clears it itself.
        Sql("DELETE FROM ES_Imq");
        Sql("DELETE FROM ES_FW");
        Sql("DELETE FROM ES_WxDDApp");
        Sql("INSERT INTO ES_WxDDApp (AppId) VALUES (?)", ListedAppId);
        modLogFile.OpenLogFile(LogPath);
        m_oAgent.Start();
    }

    public void Dispose()
    {
        // The agent stops before the log closes, so the worker's last lines can still be written.
        m_oAgent.Dispose();
        modLogFile.CloseLogFile();
    }

    public object Sql(string sql, params object[] args)
    {
        using (OdbcConnection conn = new OdbcConnection(m_sConn))
        using (OdbcCommand cmd = new OdbcCommand(sql, conn))
        {
            conn.Open();
            foreach (object arg in args)
            {
                // Unlike NewCommand, a null argument is passed here exactly as given.
                cmd.Parameters.AddWithValue("?", arg);
            }
            // ExecuteScalar returns the first column of the first row, or null when no row
            // matches. Tests read that null as "not yet".
            return cmd.ExecuteScalar();
        }
    }

    public string Log()
    {
        // FileShare.ReadWrite lets this read succeed while another handle still has the file open
        // for writing.
        using (FileStream fs = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
        {
            return sr.ReadToEnd();
        }
    }

    public TcpClient Connect()
    {
        return new TcpClient("127.0.0.1", Ini.port);
    }

    public static void Send(TcpClient client, string text)
    {
        byte[] data = Encoding.UTF8.GetBytes(text);
        client.GetStream().Write(data, 0, data.Length);
    }

    /// <summary>
    /// Reads from the client up to the end of one MsgInfo frame.
    /// </summary>
    public static cMsgInfoNew ReadFrame(TcpClient client)
    {
        // A Read that waits longer than 20 seconds throws, instead of hanging the test.
        client.ReceiveTimeout = 20000;
        byte[] buffer = new byte[65536];
        string text = "";
        // One frame can arrive across several reads, so the decoded chunks are joined until the
        // closing tag appears.
        while (!text.Contains("</MsgInfo>"))
        {
            int n = client.GetStream().Read(buffer, 0, buffer.Length);
            text += Encoding.UTF8.GetString(buffer, 0, n);
        }
        cMsgInfoNew mi = new cMsgInfoNew();
        // Only the first frame is parsed; any text after its closing tag is dropped.
        mi.FromXml(text.Substring(0, text.IndexOf("</MsgInfo>") + "</MsgInfo>".Length));
        return mi;
    }

    /// <summary>
    /// Connects and signs in as uid of db, and waits until the agent has recorded the session.
    /// </summary>
    public TcpClient SignIn(string uid, string db)
    {
        TcpClient client = Connect();
        Send(client, LoginFrame(uid, db));
        // The login is recorded by the worker thread later, so the test polls ES_ImUser instead of
        // checking once.
        Assert.True(WaitUntil(() => Convert.ToInt32(Sql("SELECT COUNT(*) FROM ES_ImUser WHERE Uid=? AND Db=?", uid, db)) > 0));
        return client;
    }

    public static string LoginFrame(string uid, string db)
    {
        // For example, uid "5" gives ULogin "u5" and Uname "用户5". SessionTests expects this frame
        // to be handled as a login.
        return "<MsgInfo><UserInfo Uid=\"" + uid + "\" Db=\"" + db + "\" ULogin=\"u" + uid + "\" Uname=\"用户" + uid + "\"/><Info iESop=\"1\"/></MsgInfo>";
    }

    public static bool WaitUntil(Func<bool> done, int seconds = 10)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // The condition is checked before any sleep, so one that already holds returns at once.
        // Otherwise it is polled every 100 ms until the deadline.
        while (!done())
        {
            if (DateTime.Now > end) return false;
            Thread.Sleep(100);
        }
        return true;
    }
}

/// <summary>
/// xUnit creates a single AgentFixture for all classes marked [Collection("agent")] and does not
/// run the tests of one collection in parallel.
/// </summary>
[CollectionDefinition("agent")]
public class AgentCollection : ICollectionFixture<AgentFixture> { }
