using System;
using System.Threading;
using CLD;

/// <summary>
/// The IM agent: reads the ini, sets the database agent up, accepts clients through a cSocket and
/// handles what they send on one background worker.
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
		while (!m_bStop)
		{
			try
			{
				while (modMQ.Count() > 0)
				{
					HandleMsg(modMQ.Dequeue());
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
}
