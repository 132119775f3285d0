using System.ServiceProcess;

namespace ES_Im_Server
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			//The Main Thread: This serves as a place to debug the service.
			//Once debugging is complete, this main thread is no longer 
			//used when deployed as a service.
			if (args == null || args.Length == 0) //This happens when run as a service
			{
				ServiceBase[] ServicesToRun;
				ServicesToRun = new ServiceBase[]{
										   new MyService()
					};
				ServiceBase.Run(ServicesToRun);
			}
			else
			{
				string arg = args[0];
				if (arg == null)
				{
					return;
				}
				// Arguments are compared exactly and case-sensitively; an unrecognised one exits
				// doing nothing.
				if (arg == "-debug")
				{
					modService.ServiceStart();
					return;
				}
				if (arg == "-install")
				{
					modService.InstallService();
					return;
				}
				if (arg == "-uninstall")
				{
					modService.UninstallService();
					return;
				}
			}
		}
	}
}
