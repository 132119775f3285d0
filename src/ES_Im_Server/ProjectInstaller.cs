/*
 * Registers the service with Windows when the assembly is run through an installer tool. The
 * RunInstaller attribute makes the tool pick up this class, which adds a process installer running
 * under LocalSystem and a service installer with automatic start.
 */
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace ES_Im_Server
{
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		private IContainer components;

		//Class Constructor
		public ProjectInstaller()
		{
			InitializeComponent();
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
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private ServiceProcessInstaller serviceProcessInstaller;
		private ServiceInstaller serviceInstaller;
		/// <summary>
		/// The ServiceName set here must equal the one in MyService.InitializeComponent, so the
		/// installed entry matches the service that runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.serviceProcessInstaller = new ServiceProcessInstaller();
			this.serviceInstaller = new ServiceInstaller();

			//# ServiceProcessInstaller
			this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
			this.serviceProcessInstaller.Password = null;
			this.serviceProcessInstaller.Username = null;

			//# ServiceInstaller
			this.serviceInstaller.Description = "Weaver eMobile IM Agent Service";
			this.serviceInstaller.ServiceName = "FW_Im_Service";
			this.serviceInstaller.StartType = ServiceStartMode.Automatic;

			//#Installers
			this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller, this.serviceInstaller });

		}
		#endregion //Component Designer generated code
	}
}
