/*
 * Exercises the socket side of the shared agent and ServerIni parsing. A login frame becomes an
 * ES_ImUser row keyed by the client's address, and closing the socket removes the row and logs the
 * termination. Frames are put back together however TCP splits them, and the ini reader is checked
 * on a temporary file. Assertions poll the database or the log through WaitUntil, since the worker
 * handles queued messages on its own schedule.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

[Collection("agent")]
public class SessionTests
{
    readonly AgentFixture m_oAgent;

    public SessionTests(AgentFixture agent)
    {
        m_oAgent = agent;
    }

    [Fact]
    public void LoginKeepsTheSessionRowAndClosingRemovesIt()
    {
        TcpClient client = m_oAgent.Connect();
        // The agent records the client's local port as ClientPort, so that port picks out exactly
        // this session's row.
        IPEndPoint local = (IPEndPoint)client.Client.LocalEndPoint;
        AgentFixture.Send(client, AgentFixture.LoginFrame("5", "db1"));

        Assert.True(AgentFixture.WaitUntil(() => "5".Equals(m_oAgent.Sql(
            "SELECT Uid FROM ES_ImUser WHERE ClientIp=? AND ClientPort=? AND Db='db1' AND UserName='用户5'", "127.0.0.1", local.Port))));

        client.Close();
        Assert.True(AgentFixture.WaitUntil(() => Convert.ToInt32(m_oAgent.Sql(
            "SELECT COUNT(*) FROM ES_ImUser WHERE ClientPort=?", local.Port)) == 0));
        // The log line holds UserKey, "5@db1", then Addr, "ip:port".
        Assert.True(AgentFixture.WaitUntil(() => m_oAgent.Log().Contains("Session terminated: 5@db1 127.0.0.1:" + local.Port)));
    }

    [Fact]
    public void FramesAreCutWhereverThePacketsEnd()
    {
        using (TcpClient client = m_oAgent.Connect())
        {
            // A frame without UserInfo fails in Enqueue and the frames after it still arrive.
            AgentFixture.Send(client, "<MsgInfo><Info iESop=\"1\"/></MsgInfo>" + AgentFixture.LoginFrame("61", "dbA") + AgentFixture.LoginFrame("62", "dbA"));
            // The cut falls inside the UTF-8 bytes of 用 (all before it is ASCII).
            string split = AgentFixture.LoginFrame("63", "dbA");
            byte[] data = Encoding.UTF8.GetBytes(split);
            // Every character before 用 is ASCII, so its character index equals its byte index. The
            // first write therefore ends after the first of its three UTF-8 bytes.
            int cut = split.IndexOf("用") + 1;
            client.GetStream().Write(data, 0, cut);
            // The pause makes the two halves likely to arrive in separate reads.
            System.Threading.Thread.Sleep(300);
            client.GetStream().Write(data, cut, data.Length - cut);

            // The key is lowercased, so "dbA" is logged as "dba".
            Assert.True(AgentFixture.WaitUntil(() => m_oAgent.Log().Contains("Login: 63@dba")));
            Assert.Equal("用户63", m_oAgent.Sql("SELECT UserName FROM ES_ImUser WHERE Uid='63' AND Db='dbA'"));
            string log = m_oAgent.Log();
            // This comes from the first frame, the one without UserInfo.
            Assert.Contains("Enqueue ERROR", log);
            Assert.Contains("Login: 61@dba", log);
            Assert.Contains("Login: 62@dba", log);
        }
    }

    [Fact]
    public void ServerIniReadsSectionsWithoutRegardToCaseAndDefaultsMissingKeys()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
        // Covers a comment line, an uppercase section name, spaces around "=", non-ASCII text and
        // an empty value. There is no [FW] section.
        File.WriteAllText(file, "; comment\r\n[SERVER]\r\nPort = 1234\r\nMAX_FD_SIZE=55\r\n[Database]\r\nDB=中文库\r\nPwd=\r\n");
        try
        {
            ServerIni ini = new ServerIni();
            ini.Read(file);

            Assert.Equal(1234, ini.port);
            Assert.Equal(55, ini.max_fd_size);
            Assert.Equal("中文库", ini.db);
            Assert.Equal("", ini.dbPwd);
            // With no [FW] section, the defaults apply: an interval of 60 and FW not disabled.
            Assert.Equal(60, ini.fwInterval);
            Assert.False(ini.fwDisabled);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
