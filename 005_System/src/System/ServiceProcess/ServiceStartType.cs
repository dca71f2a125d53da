namespace System.ServiceProcess
{
	/// <summary>
	/// The "Start" value of a service's registry key.
	/// </summary>
	public enum ServiceStartType : int
	{
		Boot = 0,
		System = 1,
		Automatic = 2,
		Manual = 3,
		Disabled = 4
	}
}
