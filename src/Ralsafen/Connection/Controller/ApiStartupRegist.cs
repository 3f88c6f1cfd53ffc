/*
 * Registers a new user by POSTing name, birthday and gender. Its response carries the new user id,
 * token and a birthday flag.
 */
namespace Ralsafen.Connection.Controller
{
	public class ApiStartupRegist : ControllerBase<ApiStartupRegist.Response>
	{
		public class Request
		{
			public string user_name;
			public string birthday;
			public int gender;
			public int platform;
		}

		public class Response
		{
			public int user_id;
			public string user_token;
			public bool is_birthday;
		}

		public override string url { get { return "/api/startup/regist"; } }
		public override ServiceType type{ get { return ServiceType.POST; } }

		/// <summary>
		/// Sent with APP auth, while the login endpoint uses LOGIN auth.
		/// </summary>
		public override AuthType authType { get { return AuthType.APP; } }




		public static void Send(string user_name, string birthday, int gender, System.Action<Model.Common.ResponseCommon<ApiStartupRegist.Response>> callback = null)
		{
			ApiStartupRegist controller = new ApiStartupRegist();

			Request rj = new Request();
			rj.user_name = user_name;
			rj.birthday = birthday;
			rj.gender = gender;

			// Callers cannot choose the platform; every registration sends 2.
			rj.platform = 2;

			// With NullValueHandling.Ignore, a null user_name or birthday is left out of the JSON
			// rather than sent as null.
			controller.request_json = Newtonsoft.Json.JsonConvert.SerializeObject(rj, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonSerializerSettings{ NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore });

			controller.SendBase(callback);
		}
	}
}
