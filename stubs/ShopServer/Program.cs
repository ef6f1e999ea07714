// Stand-in for the shop's servers: the console program that serves, on 127.0.0.1 only, every
// outside server the kiosk calls: the shop API (ConstManager.Url_*), the pictures its data names,
// the Face++ API (/facepp/v3/...) and the Pusher websocket (/app/APPKEY). Every answer is computed
// from data.json and the request. One line per request goes to stdout: method, path, result.
using System;
using System.IO;
using System.Net;
using System.Text;
using LitJson;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace ShopServer
{
	/// <summary>An answer: status, content type, body and what the log line shows.</summary>
	public class Reply
	{
		public int Status = 200;
		public string ContentType;
		public byte[] Body;
		public string Log;

		public static Reply Json(JsonData jd, int status = 200)
		{
			System.Collections.IDictionary fields = jd.IsObject ? (System.Collections.IDictionary)jd : null;
			string log = "json";
			if (fields != null && fields.Contains("result_code")) log = Shop.Str(jd, "result_code");
			else if (fields != null && fields.Contains("error_message")) log = "error_message=" + Shop.Str(jd, "error_message");
			else if (fields != null && fields.Contains("error")) log = "error=" + Shop.Str(jd, "error");
			else if (fields != null && fields.Contains("faces")) log = "faces=" + jd["faces"].Count;
			else if (fields != null && fields.Contains("results")) log = "results=" + jd["results"].Count;
			else if (jd.IsArray) log = "items=" + jd.Count;
			return new Reply { Status = status, ContentType = "application/json; charset=utf-8", Body = Encoding.UTF8.GetBytes(jd.ToJson()), Log = status + " " + log };
		}

		public static Reply Png(byte[] png)
		{
			return new Reply { ContentType = "image/png", Body = png, Log = "200 image/png" };
		}

		public static Reply Bytes(byte[] data, string contentType)
		{
			return new Reply { ContentType = contentType, Body = data, Log = "200 " + contentType };
		}

		public static Reply NotFound(string what)
		{
			JsonData jd = new JsonData();
			jd["result_code"] = "not_found";
			jd["message"] = what;
			return Json(jd, 404);
		}
	}

	public static class Program
	{
		static Shop shop;

		public static int Main(string[] args)
		{
			int port = 8800;
			string dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--port") port = int.Parse(args[++i]);
				else if (args[i] == "--data") dataPath = args[++i];
			}
			shop = new Shop(JsonMapper.ToObject(File.ReadAllText(dataPath, Encoding.UTF8)));

			HttpServer server = new HttpServer(IPAddress.Loopback, port);
			server.Log.Level = LogLevel.Fatal;
			server.OnGet += Handle;
			server.OnPost += Handle;
			string appKey = Shop.Str(shop.Data["pusher"], "app_key");
			server.AddWebSocketService<PusherSocket>("/app/" + appKey);
			server.Start();
			Console.WriteLine("ShopServer listening on http://127.0.0.1:" + port + "/ (Pusher: ws://127.0.0.1:" + port + "/app/" + appKey + ")");
			Console.Out.Flush();
			// Runs until killed; stdin is not read, so the server also works in the background.
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}

		static void Handle(object sender, HttpRequestEventArgs e)
		{
			WebSocketSharp.Net.HttpListenerRequest req = e.Request;
			WebSocketSharp.Net.HttpListenerResponse res = e.Response;
			string path = req.Url.AbsolutePath;
			Reply reply;
			try
			{
				byte[] body = new byte[0];
				if (req.HasEntityBody)
				{
					MemoryStream ms = new MemoryStream();
					req.InputStream.CopyTo(ms);
					body = ms.ToArray();
				}
				Form form = Form.Parse(req.Url.Query, req.ContentType, body);
				lock (shop)
				{
					shop.Base = "http://" + req.Url.Authority;
					reply = shop.Route(req.HttpMethod, path, form);
				}
			}
			catch (Exception ex)
			{
				JsonData jd = new JsonData();
				jd["result_code"] = "server_error";
				jd["message"] = ex.Message;
				reply = Reply.Json(jd, 500);
				Console.Error.WriteLine(ex);
			}
			res.StatusCode = reply.Status;
			res.ContentType = reply.ContentType;
			res.ContentLength64 = reply.Body.Length;
			res.OutputStream.Write(reply.Body, 0, reply.Body.Length);
			res.Close();
			Console.WriteLine(req.HttpMethod + " " + path + " " + reply.Log);
			Console.Out.Flush();
		}
	}
}
