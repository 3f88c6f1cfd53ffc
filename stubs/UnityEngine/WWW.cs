// Stand-in for the engine's WWW and WWWForm: a real HTTP request with HttpClient (GET, or POST with the
// form bytes, with the given headers) that honours the standard http_proxy setting. A coroutine that
// yields it resumes when the answer is in; the frame loop waits for it, so the network takes no game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW : CustomYieldInstruction, IDisposable {
		readonly Task task;
		string m_Text = "", m_Error;

		public WWW(string url) : this(url, null, null) {}
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) { task = Send(url, postData, headers); }

		async Task Send(string url, byte[] postData, Dictionary<string, string> headers) {
			var proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) }) {
				try {
					var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (postData != null) {
						request.Content = new ByteArrayContent(postData);
						request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					}
					if (headers != null) foreach (var h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
					var response = await client.SendAsync(request).ConfigureAwait(false);
					m_Text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				} catch (Exception e) {
					m_Error = (e.InnerException ?? e).Message;
				}
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return m_Text; } }
		public string error { get { return m_Error; } }
		public override bool keepWaiting { get { return !isDone; } }
		internal void WaitDone() { task.Wait(TimeSpan.FromSeconds(40)); }
		public void Dispose() {}
	}

	public sealed class WWWForm {
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		/// <summary>The fields URL-encoded as a form body.</summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
	}
}
