/*
 * Plain data holder with five settable string properties and no behaviour.
 */
namespace Ralsafen.Connection.Model.Common
{
	public class Header
	{
		public string alg { get; set; }
		public string iss { get; set; }
		public string aud { get; set; }
		public string iat { get; set; }
		public string exp { get; set; }
	}
	

}
