using System;
using System.Collections.Generic;
using System.Threading;
using CLD;
using Newtonsoft.Json;

/// <summary>
/// The IM agent: reads the ini, sets the database agent up, accepts clients through a cSocket and
/// handles what they send on one background worker, which also delivers the IM queue (ES_Imq) to
/// clients and the open interface, and FW notifications to clients every [FW] FwInterval seconds.
/// </summary>
public class cImAgent
{
	ServerIni m_oIni = new ServerIni();
	cSocket m_oSocket = new cSocket();
	Thread m_oWorker;
	volatile bool m_bStop = false;

	public void Start()
	{
		m_oIni.Read("ES_Im_Server.ini");
		Global.g_DBAgent.Init(m_oIni);
		// No client is connected to a new process, so sessions left from an earlier run are stale.
		Global.g_DBAgent.DeleteAllUserInfo();
		modWebService.Init();
		// cSocket.Init runs modMQ.Init, so the worker starts after it.
		m_oSocket.Init(m_oIni.port);
		m_oWorker = new Thread(Work);
		m_oWorker.IsBackground = true;
		m_oWorker.Start();
	}

	public void Dispose()
	{
		m_bStop = true;
		if (m_oWorker != null)
		{
			m_oWorker.Join();
		}
		m_oSocket.Dispose();
	}

	void Work()
	{
		DateTime dtNextFw = DateTime.Now;
		while (!m_bStop)
		{
			try
			{
				while (modMQ.Count() > 0)
				{
					HandleMsg(modMQ.Dequeue());
				}
				SendImq();
				if (!m_oIni.fwDisabled && DateTime.Now >= dtNextFw)
				{
					dtNextFw = DateTime.Now.AddSeconds(m_oIni.fwInterval);
					SendFw();
				}
			}
			catch (Exception er)
			{
				modLogFile.WriteLog_("cImAgent.Work: " + er.Message);
			}
			Thread.Sleep(1000);
		}
	}

	void HandleMsg(cMsgInfoNew mi)
	{
		switch (mi.MsgInfo.ESop)
		{
			case CESEnum_IMesop.esopLogin:
				Global.g_DBAgent.AddUserInfo(mi.UserInfo);
				modLogFile.WriteLog_("Login: " + mi.UserInfo.UserKey() + " " + mi.UserInfo.Addr());
				break;
			case CESEnum_IMesop.esopLogout:
				Global.g_DBAgent.DeleteUserInfo(mi.UserInfo.Addr());
				modLogFile.WriteLog_("Logout: " + mi.UserInfo.UserKey() + " " + mi.UserInfo.Addr());
				break;
			case CESEnum_IMesop.esopSesTerminate:
				// cSocket.RemoveSocketClient has already removed the session's row.
				modLogFile.WriteLog_("Session terminated: " + mi.UserInfo.UserKey() + " " + mi.UserInfo.Addr());
				break;
			default:
				modLogFile.WriteLog_("Unhandled op " + mi.MsgInfo.ESop + " from " + mi.UserInfo.Addr());
				break;
		}
	}

	/// <summary>
	/// Sends msg to each of sessions; returns how many there were.
	/// </summary>
	int SendToSessions(List<UserInfo> sessions, string msg)
	{
		foreach (UserInfo ui in sessions)
		{
			m_oSocket.SendMsg2Client(ui.Addr(), msg);
		}
		return sessions.Count;
	}

	void SendImq()
	{
		List<UserInfo> sessions = Global.g_DBAgent.GetAllUserInfo();
		foreach (cImq imq in Global.g_DBAgent.GetImqToSend())
		{
			string err = "";
			if (imq.Target != CESEnum_ImQTarget.app)
			{
				string key = (imq.UserId + "@" + imq.Db).ToLower();
				if (SendToSessions(sessions.FindAll(ui => ui.UserKey() == key), imq.ToMsgInfo()) == 0)
				{
					err = "用户不在线";
				}
			}
			string errmsg = "";
			if (imq.Target != CESEnum_ImQTarget.client && !modWebService.SendMsg2Wx(imq, ref errmsg))
			{
				err = (err == "") ? errmsg : err + "; " + errmsg;
			}
			imq.State = (err == "") ? CESEnum_ImQSendState.succ : CESEnum_ImQSendState.err;
			imq.ErrDesc = err;
			imq.SendTime = DateTime.Now;
			Global.g_DBAgent.UpdateImq(imq);
		}
	}

	void SendFw()
	{
		List<UserInfo> sessions = Global.g_DBAgent.GetAllUserInfo();
		foreach (FW fw in Global.g_DBAgent.GetFwToSend())
		{
			cMsgInfoNew mi = new cMsgInfoNew();
			mi.MsgInfo.ESop = CESEnum_IMesop.esopFw;
			mi.MsgInfo.SourceId = fw.NotifyId.ToString();
			mi.MsgInfo.Body = JsonConvert.SerializeObject(new { fw.TodoWis, fw.DoneWis, fw.DeleteWis });
			int count = SendToSessions(sessions.FindAll(ui => string.Equals(ui.Db, fw.DB, StringComparison.OrdinalIgnoreCase)), mi.ToXml());
			fw.SendState = (count > 0) ? CESEnum_FWSendState.Succ : CESEnum_FWSendState.Fail;
			fw.SendResult = (count > 0) ? count.ToString() : "该数据库没有用户在线";
			fw.SendTime = DateTime.Now;
			Global.g_DBAgent.UpdateFw(fw);
		}
	}
}
