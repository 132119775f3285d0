using System;
using System.Collections;
using System.Configuration.Install;
using ES_Im_Server;

/// <summary>
/// Runs the agent from the console (-debug) and installs or uninstalls the service through
/// ProjectInstaller.
/// </summary>
public class modService
{
	public static void ServiceStart()
	{
		modLogFile.OpenLogFile(MyService.AppStartPath + "\\LogFile.txt");
		cImAgent oIm = new cImAgent();
		try
		{
			oIm.Start();
			Console.WriteLine("FW_Im_Service is running; press Enter to stop.");
			Console.ReadLine();
		}
		finally
		{
			oIm.Dispose();
			modLogFile.CloseLogFile();
		}
	}

	public static void InstallService()
	{
		using (AssemblyInstaller installer = NewInstaller())
		{
			IDictionary state = new Hashtable();
			installer.Install(state);
			installer.Commit(state);
		}
	}

	public static void UninstallService()
	{
		using (AssemblyInstaller installer = NewInstaller())
		{
			installer.Uninstall(new Hashtable());
		}
	}

	static AssemblyInstaller NewInstaller()
	{
		AssemblyInstaller installer = new AssemblyInstaller(typeof(modService).Assembly, new string[0]);
		installer.UseNewContext = true;
		return installer;
	}
}
