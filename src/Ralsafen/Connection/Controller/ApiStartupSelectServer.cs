/*
 * Sends the client version as a GET with no auth. The response gives the API base URL, web base
 * URL and the two store links.
 */
namespace Ralsafen.Connection.Controller
{
	public class ApiStartupSelectServer : ControllerBase<ApiStartupSelectServer.Response>
	{
		public class Request
		{
			public string version;
		}

		public class Response
		{
			public string url_base;
			public string web_base;
			public string ios;
			public string android;
		}

		public override string url { get { return "/api/startup/selectserver"; } }
		public override ServiceType type{ get { return ServiceType.GET; } }

		/// <summary>
		/// No auth is needed here, because in the startup order this call runs before any user id
		/// or token is loaded.
		/// </summary>
		public override AuthType authType { get { return AuthType.NONE; } }




		public static void Send(System.Action<Model.Common.ResponseCommon<ApiStartupSelectServer.Response>> callback = null)
		{
			ApiStartupSelectServer controller = new ApiStartupSelectServer();

			Request rj = new Request();
			// The version is fixed in code, so it changes only when this line does.
			rj.version = "1.2.0";
			controller.request_json = Newtonsoft.Json.JsonConvert.SerializeObject(rj, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonSerializerSettings{ NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore });

			controller.SendBase(callback);
		}
	}
}
