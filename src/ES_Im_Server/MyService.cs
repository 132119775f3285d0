/*
 * Hosts an agent object as a Windows service. The constructor opens a shared log file beside the
 * executable. Start and continue create and start a new agent, while stop, pause and shutdown
 * dispose it and close the log. A failure during start is logged, and the service then stops
 * itself.
 */
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using System;

namespace ES_Im_Server
{
	public class MyService : ServiceBase
	{

		cImAgent oIm;
		private IContainer components;

		public MyService()
		{
			InitializeComponent();
			//打开日志文件
			modLogFile.OpenLogFile(AppStartPath + "\\LogFile.txt");
		}

		protected override void OnStart(string[] args)
		{
			ServiceStart();
		}

		protected override void OnStop()
		{
			ServiceStop();
		}

		protected override void OnPause()
		{
			base.OnPause();
			ServiceStop();
		}

		protected override void OnContinue()
		{
			base.OnContinue();
			ServiceStart();
		}

		protected override void OnShutdown()
		{
			base.OnShutdown();
			ServiceStop();
		}


		//Start the service
		private void ServiceStart()
		{
			try
			{
				//写日志内容
				modLogFile.WriteLog_("AppStart");
				oIm = new cImAgent();
				oIm.Start();
				modLogFile.WriteLog_("AppEnd");
			}
			catch (Exception ex)
			{
				modLogFile.WriteLog_("ServiceStart:" + ex.Message);
				// Stop() runs OnStop, so a failed start still goes through ServiceStop and closes
				// the log.
				this.Stop();
			}
		}
		//Stop the service
		private void ServiceStop()
		{
			try
			{
				//写日志内容
				modLogFile.WriteLog_("ServiceStop:");
				modLogFile.WriteLog_("Service Stopped!");
				if (oIm != null)
				{
					oIm.Dispose();
				}
			}
			catch (Exception ex)
			{
				modLogFile.WriteLog_("ServiceStop:" + ex.Message);
			}
			finally
			{
				//关闭日志文件
				modLogFile.CloseLogFile();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Component designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.ServiceName = "FW_Im_Service";
		}
		/// <summary>
		/// This is the directory holding the executable, taken from Windows Forms, and the log file
		/// path is built from it.
		/// </summary>
		internal static string AppStartPath
		{
			get
			{
				return System.Windows.Forms.Application.StartupPath;
			}
		}
	}
}
