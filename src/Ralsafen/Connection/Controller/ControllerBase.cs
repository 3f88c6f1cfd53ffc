/*
 * Base for each endpoint: subclasses supply url, method and auth, then hand themselves to
 * ServerConnectionManager.
 */
using Ralsafen.Connection.Model;

namespace Ralsafen.Connection.Controller
{
	public abstract class ControllerBase<T>
	{
		public System.Action<Model.Common.ResponseCommon<T>> callback { get; private set; }
		public string request_json;
		public abstract string url { get; }
		public abstract ServiceType type { get; }
		public virtual AuthType authType { get { return AuthType.USER; } }
		
		protected void SendBase(System.Action<Model.Common.ResponseCommon<T>> callback = null)
		{
			// A null callback keeps any earlier callback instead of clearing it.
			if(callback != null) this.callback = callback;
			ServerConnectionManager.instance.Send(this);
		}
	}
}
