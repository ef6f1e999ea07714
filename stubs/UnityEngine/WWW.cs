// Part of the stand-in for the Unity engine: WWW and WWWForm over real HTTP (a background thread) and file:/// reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string, string>> m_Files = new List<Tuple<string, byte[], string, string>>();
		readonly string m_Boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Files.Add(Tuple.Create(fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
		}

		// url-encoded without binary fields, multipart/form-data with them
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", m_Files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + m_Boundary + "\"" } }; }
		}
		public byte[] data
		{
			get
			{
				if (m_Files.Count == 0)
				{
					var sb = new StringBuilder();
					foreach (var f in m_Fields) sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
					return Encoding.UTF8.GetBytes(sb.ToString());
				}
				var ms = new MemoryStream();
				Action<string> w = s => { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); };
				foreach (var f in m_Fields)
					w("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n" + f.Value + "\r\n");
				foreach (var f in m_Files)
				{
					w("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item3 + "\"\r\nContent-Type: " + f.Item4 + "\r\n\r\n");
					ms.Write(f.Item2, 0, f.Item2.Length);
					w("\r\n");
				}
				w("--" + m_Boundary + "--\r\n");
				return ms.ToArray();
			}
		}
	}

	// One HTTP exchange on a background thread; the player loop waits on it (PlayerHost sleeps briefly meanwhile).
	internal sealed class HttpExchange
	{
		internal const int TimeoutMs = 30000;
		internal volatile bool done;
		internal byte[] body = new byte[0];
		internal string error;
		internal long status;
		internal Dictionary<string, string> headers = new Dictionary<string, string>();

		internal HttpExchange(string url, string method, byte[] postData, Dictionary<string, string> requestHeaders, int timeoutMs)
		{
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { ReadFile(url); return; }
			int pending = Interlocked.Increment(ref PlayerLoop.s_PendingNet);
			// Mono starts each HttpWebRequest on a thread-pool thread, which can wait there for its ServicePoint's lock
			// while the lock's holder waits on the pool. Unity's own HTTP takes no pool thread: one a request under way,
			// besides the cores' own, keeps the scripts' timers and pool work running.
			int workers, io;
			ThreadPool.GetMinThreads(out workers, out io);
			if (workers < pending + Environment.ProcessorCount) ThreadPool.SetMinThreads(pending + Environment.ProcessorCount, io);
			var th = new Thread(() =>
			{
				try { Send(url, method, postData, requestHeaders, timeoutMs); }
				catch (Exception e) { error = e.Message; }
				finally
				{
					done = true;
					Interlocked.Decrement(ref PlayerLoop.s_PendingNet);
					PlayerLoop.s_NetSignal.Set();
				}
			}) { IsBackground = true };
			th.Start();
		}
		void ReadFile(string url)
		{
			string path = Uri.UnescapeDataString(url.Substring("file://".Length));
			while (path.StartsWith("//")) path = path.Substring(1);
			if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);   // file:///C:/...
			try { body = File.ReadAllBytes(path); status = 200; }
			catch (Exception) { error = "Couldn't open file " + path; }
			done = true;
		}
		void Send(string url, string method, byte[] postData, Dictionary<string, string> requestHeaders, int timeoutMs)
		{
			var req = (HttpWebRequest)WebRequest.Create(url);
			req.Method = method;
			req.Timeout = req.ReadWriteTimeout = timeoutMs;
			if (requestHeaders != null)
				foreach (var h in requestHeaders)
					if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value; else req.Headers[h.Key] = h.Value;
			if (postData != null)
			{
				if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
				req.ContentLength = postData.Length;
				using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
			}
			HttpWebResponse resp;
			try { resp = (HttpWebResponse)req.GetResponse(); }
			catch (WebException e)
			{
				resp = e.Response as HttpWebResponse;
				if (resp == null) throw;
			}
			using (resp)
			{
				status = (long)resp.StatusCode;
				foreach (string k in resp.Headers.AllKeys) headers[k.ToUpperInvariant()] = resp.Headers[k];
				using (Stream s = resp.GetResponseStream())
				using (var ms = new MemoryStream()) { s.CopyTo(ms); body = ms.ToArray(); }
				if (status >= 400) error = (int)status + " " + resp.StatusDescription;
			}
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly HttpExchange m_Exchange;
		Texture2D m_Texture;
		public string url { get; private set; }

		public WWW(string url) { this.url = url; m_Exchange = new HttpExchange(url, "GET", null, null, HttpExchange.TimeoutMs); }
		public WWW(string url, WWWForm form) { this.url = url; m_Exchange = new HttpExchange(url, "POST", form.data, form.headers, HttpExchange.TimeoutMs); }
		public WWW(string url, byte[] postData) { this.url = url; m_Exchange = new HttpExchange(url, postData == null ? "GET" : "POST", postData, null, HttpExchange.TimeoutMs); }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) { this.url = url; m_Exchange = new HttpExchange(url, postData == null ? "GET" : "POST", postData, headers, HttpExchange.TimeoutMs); }

		public override bool keepWaiting { get { return !m_Exchange.done; } }
		public bool isDone { get { return m_Exchange.done; } }
		public string error { get { return isDone ? m_Exchange.error : null; } }
		public byte[] bytes { get { return isDone ? m_Exchange.body : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_Exchange.body) : ""; } }
		public Texture2D texture
		{
			get
			{
				if (m_Texture == null) { m_Texture = new Texture2D(2, 2); LoadImageIntoTexture(m_Texture); }
				return m_Texture;
			}
		}
		public void LoadImageIntoTexture(Texture2D tex) { if (isDone) tex.LoadImage(m_Exchange.body); }
		public void Dispose() { }
	}
}
