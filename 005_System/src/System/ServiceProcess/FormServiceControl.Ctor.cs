namespace System.ServiceProcess
{
	public partial class FormServiceControl
	{
		/// <summary>
		/// Controls the named service on MachineName, or on this computer when it is null.
		/// </summary>
		public FormServiceControl(string ServiceName, string MachineName)
		{
			InitializeComponent();
			svcControl = MachineName == null ? new ServiceControllerEx(ServiceName) : new ServiceControllerEx(ServiceName, MachineName);
		}
	}
}
