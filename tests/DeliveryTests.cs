/*
 * Checks end to end how rows in ES_Imq and ES_FW are delivered by the shared agent, and what
 * outcome each row gets. A test inserts a row and then waits for the worker. A client socket reads
 * the pushed frame, or an HttpListener on the configured open-interface URL takes the role of the
 * receiver. Sent then polls until SendTime is set before reading State and ErrDesc. Because the
 * fixture is shared, each test uses its own user ids and database names so that sessions and rows
 * from other tests do not match.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CLD;
using Newtonsoft.Json.Linq;
using Xunit;

[Collection("agent")]
public class DeliveryTests
{
    readonly AgentFixture m_oAgent;

    public DeliveryTests(AgentFixture agent)
    {
        m_oAgent = agent;
    }

    int AddImq(int userId, string db, CESEnum_ImQTarget target, CESEnum_ImQSourceType source, int appId, string body)
    {
        // MAX(ImId), read right after the insert, is the new row's id only if no other insert
        // happens in between.
        m_oAgent.Sql("INSERT INTO ES_Imq (UserId, Db, Target, SourceType, AppId, ImBody, SourceId) VALUES (?,?,?,?,?,?,'src')",
            userId, db, (int)target, (int)source, appId, body);
        return Convert.ToInt32(m_oAgent.Sql("SELECT MAX(ImId) FROM ES_Imq"));
    }

    /// <summary>
    /// Waits until the row has been handled; returns "State|ErrDesc".
    /// </summary>
    string Sent(int imId)
    {
        // IFNULL turns a NULL ErrDesc into "", so a success reads "1|" and a failure reads, for
        // example, "2|用户不在线".
        string sql = "SELECT CONCAT(State, '|', IFNULL(ErrDesc, '')) FROM ES_Imq WHERE ImId=? AND SendTime IS NOT NULL";
        // Sql returns null until the worker has set SendTime on the row.
        Assert.True(AgentFixture.WaitUntil(() => m_oAgent.Sql(sql, imId) != null));
        return (string)m_oAgent.Sql(sql, imId);
    }

    HttpListener OpenInterface()
    {
        string url = "", configErr = "";
        bool workItems = false, reminders = false;
        // Takes the URL from the service's config file, the same place the agent reads it; the
        // other outputs are not used here.
        modXml.GetMbOpeninterfaceInfo(ref url, ref workItems, ref reminders, ref configErr);
        HttpListener listener = new HttpListener();
        // HttpListener prefixes must end with "/".
        listener.Prefixes.Add(url + "/");
        listener.Start();
        return listener;
    }

    /// <summary>
    /// Answers the next request with an empty body (success); returns its path and JSON body.
    /// </summary>
    static Tuple<string, JObject> Receive(HttpListener listener)
    {
        Task<HttpListenerContext> next = listener.GetContextAsync();
        // If no request arrives within 20 seconds, the assertion fails instead of waiting forever.
        Assert.True(next.Wait(20000));
        HttpListenerContext ctx = next.Result;
        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
        ctx.Response.Close();
        return Tuple.Create(ctx.Request.Url.AbsolutePath, JObject.Parse(body));
    }

    [Fact]
    public void ClientReceivesTheMessageQueuedForIt()
    {
        using (TcpClient client = m_oAgent.SignIn("81", "dbD"))
        {
            // The row's Db "DBD" still reaches the session for "dbD", because SendImq compares the
            // lowercased key "81@dbd". The "<b>" in the body checks that markup survives the
            // frame.
            int imId = AddImq(81, "DBD", CESEnum_ImQTarget.client, CESEnum_ImQSourceType.imMsg, 0, "你好 <b>");

            cMsgInfoNew mi = AgentFixture.ReadFrame(client);
            Assert.Equal("你好 <b>", mi.MsgInfo.Body);
            Assert.Equal(CESEnum_ImQSourceType.imMsg, mi.MsgInfo.SourceType);
            Assert.Equal("1|", Sent(imId));
        }
    }

    [Fact]
    public void AppMessagesArePostedToTheOpenInterface()
    {
        HttpListener listener = OpenInterface();
        try
        {
            int todo = AddImq(82, "db1", CESEnum_ImQTarget.app, CESEnum_ImQSourceType.wfTodo, AgentFixture.ListedAppId, "待办");
            Tuple<string, JObject> request = Receive(listener);
            // The path depends on SourceType: wfTodo goes to submitwi here, and smartRmd goes to
            // SendReminder below.
            Assert.Equal("/api/mbopeninterface/submitwi", request.Item1);
            Assert.Equal("待办", (string)request.Item2["ImBody"]);
            Assert.Equal("1|", Sent(todo));

            int reminder = AddImq(82, "db1", CESEnum_ImQTarget.app, CESEnum_ImQSourceType.smartRmd, AgentFixture.ListedAppId, "提醒");
            Assert.Equal("/api/mbopeninterface/SendReminder", Receive(listener).Item1);
            Assert.Equal("1|", Sent(reminder));
        }
        finally
        {
            listener.Close();
        }
    }

    [Fact]
    public void OpenInterfaceUrlIsTheEntryWithTheHttpAddress()
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ES_Im_Server.exe.config");
        byte[] shipped = File.ReadAllBytes(path);
        try
        {
            // Adds a second appSettings entry that carries the same attribute with the value "x".
            // The original bytes are restored in finally, so other tests read the config as
            // shipped.
            File.WriteAllText(path, Encoding.UTF8.GetString(shipped).Replace("</appSettings>", "<add key=\"other\" cstrXMLB_3=\"x\" /></appSettings>"));
            string url = "", configErr = "";
            bool workItems = false, reminders = false;
            modXml.GetMbOpeninterfaceInfo(ref url, ref workItems, ref reminders, ref configErr);
            // The entry holding the http address must win over the added one, and no config error
            // may be reported.
            Assert.Equal("http://127.0.0.1:8088", url);
            Assert.Equal("", configErr);
        }
        finally
        {
            File.WriteAllBytes(path, shipped);
        }
    }

    [Fact]
    public void UndeliverableRowsTurnErrWithTheReason()
    {
        // User 999 has no session, so the row turns err with the offline text.
        int offline = AddImq(999, "db1", CESEnum_ImQTarget.client, CESEnum_ImQSourceType.imMsg, 0, "x");
        Assert.Equal("2|用户不在线", Sent(offline));

        int unlisted = AddImq(82, "db1", CESEnum_ImQTarget.app, CESEnum_ImQSourceType.wfTodo, 77, "x");
        // App id 77 is not in ES_WxDDApp, and the test expects this reason text for it.
        Assert.Equal("2|未配置接收的AppID", Sent(unlisted));

        // Target all: both parts fail, the user being offline and the open interface not listening.
        int both = AddImq(999, "db1", CESEnum_ImQTarget.all, CESEnum_ImQSourceType.wfTodo, AgentFixture.ListedAppId, "x");
        string result = Sent(both);
        // SendImq writes the client error first and joins the open-interface error after it with
        // "; ".
        Assert.StartsWith("2|用户不在线; ", result);
        // "onnect" matches a connection failure message whether it starts with a capital letter or
        // not.
        Assert.Contains("onnect", result.Substring("2|用户不在线; ".Length));
    }

    [Fact]
    public void FwGoesToTheSessionsOfItsDatabase()
    {
        using (TcpClient client = m_oAgent.SignIn("91", "dbF"))
        {
            // 'DBF' still reaches the "dbF" session because SendFw compares Db and DB ignoring
            // case.
            m_oAgent.Sql("INSERT INTO ES_FW (DB, TodoWis, DoneWis, DeleteWis) VALUES ('DBF', '1,2', '3', '')");
            int reached = Convert.ToInt32(m_oAgent.Sql("SELECT MAX(NotifyId) FROM ES_FW"));
            // No session has this database, so this row should fail.
            m_oAgent.Sql("INSERT INTO ES_FW (DB, TodoWis, DoneWis, DeleteWis) VALUES ('dbNone', '4', '', '')");
            int none = Convert.ToInt32(m_oAgent.Sql("SELECT MAX(NotifyId) FROM ES_FW"));

            cMsgInfoNew mi = AgentFixture.ReadFrame(client);
            Assert.Equal(CESEnum_IMesop.esopFw, mi.MsgInfo.ESop);
            Assert.Equal(reached.ToString(), mi.MsgInfo.SourceId);
            Assert.Equal("1,2", (string)JObject.Parse(mi.MsgInfo.Body)["TodoWis"]);

            string sql = "SELECT CONCAT(SendState, '|', SendResult) FROM ES_FW WHERE NotifyId=? AND SendTime IS NOT NULL";
            // GetFwToSend orders by NotifyId, so the later row is handled last; once it has a
            // SendTime, the first row has one too.
            Assert.True(AgentFixture.WaitUntil(() => m_oAgent.Sql(sql, none) != null));
            // SendState 1 with result "1" means a single session received the notification.
            Assert.Equal("1|1", m_oAgent.Sql(sql, reached));
            Assert.Equal("2|该数据库没有用户在线", m_oAgent.Sql(sql, none));
        }
    }
}
