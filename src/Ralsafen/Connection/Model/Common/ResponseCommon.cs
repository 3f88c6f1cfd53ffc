/*
 * Response envelope for every controller here; callers treat status 0 as success and pass message
 * to Error otherwise.
 */
namespace Ralsafen.Connection.Model.Common
{
	[System.Serializable]
	public class User
	{
		public int id;
		public string user_name;
		public string birthday;
		public string last_login;
		public int heart;
		public int coin;
	}

	public class ResponseCommon<T>
	{
		public int status;
		public string message;
		public T data;
		public User user;
	}
}
