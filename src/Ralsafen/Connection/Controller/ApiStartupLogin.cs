/*
 * Sends the startup login as a POST with LOGIN auth and returns its result, which carries only a
 * birthday flag, to the callback.
 */
namespace Ralsafen.Connection.Controller
{
	public class ApiStartupLogin : ControllerBase<ApiStartupLogin.Response>
	{
		public class Request
		{
		}

		public class Response
		{
			public bool is_birthday;
		}

		public override string url { get { return "/api/startup/login"; } }
		public override ServiceType type{ get { return ServiceType.POST; } }

		public override AuthType authType { get { return AuthType.LOGIN; } }




		public static void Send(System.Action<Model.Common.ResponseCommon<ApiStartupLogin.Response>> callback = null)
		{
			ApiStartupLogin controller = new ApiStartupLogin();

			// Request has no fields, so the serialized body is always an empty JSON object.
			Request rj = new Request();



			controller.request_json = Newtonsoft.Json.JsonConvert.SerializeObject(rj, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonSerializerSettings{ NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore });

			controller.SendBase(callback);
		}
	}
}
