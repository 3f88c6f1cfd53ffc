namespace Ralsafen.Connection
{
	/// <summary>
	/// Which credentials a request's header carries.
	/// </summary>
	public enum AuthType
	{
		NONE,
		APP,
		USER,
		LOGIN
	}
}
