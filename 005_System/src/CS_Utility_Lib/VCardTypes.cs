namespace CS_Utility_Lib
{
	/// <summary>
	/// A vCard address, held by DeliveryAddressCollection.
	/// </summary>
	public class DeliveryAddress
	{
	}

	/// <summary>
	/// vCard TEL types; TelephoneNumber prints the name as written.
	/// </summary>
	public enum TelephoneNumberType
	{
		PREF,
		WORK,
		HOME,
		VOICE,
		FAX,
		MSG,
		CELL,
		PAGER,
		BBS,
		MODEM,
		CAR,
		ISDN,
		VIDEO
	}
}
