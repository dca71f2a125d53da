// Stand-in for the kiosk's KwIfc interface library (not available here): only the members
// DordaVel uses. DordaVel stores and hands out an IVoIPProvider and picks it by VoIPProviders.
namespace KwIfc
{
	/// <summary>A VoIP provider of the kiosk; DordaVel only stores and returns it.</summary>
	public interface IVoIPProvider
	{
	}

	/// <summary>Provider numbers as the configuration tool stores them (VoIP\Provider Type).</summary>
	public enum VoIPProviders
	{
		None = 0,
		SIP = 2
	}
}
