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
		using (ProjectInstaller installer = NewInstaller())
		{
			IDictionary state = new Hashtable();
			installer.Install(state);
			installer.Commit(state);
		}
	}

	public static void UninstallService()
	{
		using (ProjectInstaller installer = NewInstaller())
		{
			installer.Uninstall(null);
		}
	}

	/// <summary>
	/// ProjectInstaller itself, with the exe's path in its context: Mono's AssemblyInstaller does not
	/// look up the [RunInstaller] classes of an assembly.
	/// </summary>
	static ProjectInstaller NewInstaller()
	{
		ProjectInstaller installer = new ProjectInstaller();
		installer.Context = new InstallContext(null, new string[] { "/assemblypath=" + typeof(modService).Assembly.Location });
		return installer;
	}
}
