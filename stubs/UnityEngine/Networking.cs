// Part of the stand-in for the Unity engine: UnityEngine.Networking's UnityWebRequest over the same HTTP exchange as WWW.
using System.Text;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal HttpExchange m_Exchange;
		public byte[] data { get { return m_Exchange != null && m_Exchange.done ? m_Exchange.body : null; } }
		public string text { get { byte[] d = data; return d == null ? null : Encoding.UTF8.GetString(d); } }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
	}

	public class UnityWebRequest : System.IDisposable
	{
		byte[] m_PostData;
		System.Collections.Generic.Dictionary<string, string> m_Headers = new System.Collections.Generic.Dictionary<string, string>();
		HttpExchange m_Exchange;
		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			var r = new UnityWebRequest(uri, "POST") { m_PostData = formData.data };
			foreach (var h in formData.headers) r.m_Headers[h.Key] = h.Value;
			return r;
		}
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			m_Exchange = new HttpExchange(url, method, m_PostData, m_Headers, timeout > 0 ? timeout * 1000 : HttpExchange.TimeoutMs);
			downloadHandler.m_Exchange = m_Exchange;
			HttpExchange ex = m_Exchange;
			return new UnityWebRequestAsyncOperation { m_IsDone = () => ex.done };
		}
		public bool isDone { get { return m_Exchange != null && m_Exchange.done; } }
		public string error { get { return isDone ? m_Exchange.error : null; } }
		public long responseCode { get { return isDone ? m_Exchange.status : 0; } }
		public void Dispose() { }
	}
}
