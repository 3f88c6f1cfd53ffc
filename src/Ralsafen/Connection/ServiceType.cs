namespace Ralsafen.Connection
{
	/// <summary>
	/// HTTP method of a request.
	/// </summary>
	public enum ServiceType
	{
		GET,
		POST
	}
}
