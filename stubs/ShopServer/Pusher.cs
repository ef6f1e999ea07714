// Stand-in for the Pusher websocket service (the part of Pusher protocol 7 that
// 002_LanguageCoreU/src/PusherClient/Pusher.cs speaks), served at /app/APPKEY:
//   on connect   → {"event":"pusher:connection_established","data":"{\"socket_id\":\"N.M\",\"activity_timeout\":120}"}
//   pusher:subscribe {"channel":C} → {"event":"pusher_internal:subscription_succeeded","channel":C,"data":"{}"}
//   pusher:unsubscribe {"channel":C} → the socket leaves C
//   pusher:ping  → {"event":"pusher:pong","data":"{}"}
// A payment (Shop.Pay) sends {"event":E,"channel":C,"data":"<JSON text>"} to every socket on C.
using System;
using System.Collections.Generic;
using LitJson;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace ShopServer
{
	public class PusherSocket : WebSocketBehavior
	{
		static readonly List<PusherSocket> sockets = new List<PusherSocket>();
		static readonly Random random = new Random();

		readonly HashSet<string> channels = new HashSet<string>();
		string socketId;

		static string Message(string eventName, string channel, string data)
		{
			JsonData m = new JsonData();
			m["event"] = eventName;
			if (channel != null) m["channel"] = channel;
			m["data"] = data;
			return m.ToJson();
		}

		protected override void OnOpen()
		{
			lock (random) socketId = random.Next(100000, 999999) + "." + random.Next(100000, 999999);
			lock (sockets) sockets.Add(this);
			Send(Message("pusher:connection_established", null, "{\"socket_id\":\"" + socketId + "\",\"activity_timeout\":120}"));
			Log("open", socketId);
		}

		protected override void OnClose(CloseEventArgs e)
		{
			lock (sockets) sockets.Remove(this);
			Log("close", socketId);
		}

		protected override void OnMessage(MessageEventArgs e)
		{
			string eventName = null, channel = null;
			try
			{
				JsonData m = JsonMapper.ToObject(e.Data);
				eventName = Shop.Str(m, "event");
				JsonData data = ((System.Collections.IDictionary)m).Contains("data") ? m["data"] : null;
				if (data != null && data.IsString) data = JsonMapper.ToObject((string)data);
				channel = Shop.Str(data, "channel");
			}
			catch (Exception)
			{
				Log("bad message", e.Data);
				return;
			}
			switch (eventName)
			{
				case "pusher:subscribe":
					lock (sockets) channels.Add(channel);
					Send(Message("pusher_internal:subscription_succeeded", channel, "{}"));
					break;
				case "pusher:unsubscribe":
					lock (sockets) channels.Remove(channel);
					break;
				case "pusher:ping":
					Send(Message("pusher:pong", null, "{}"));
					break;
			}
			Log(eventName, channel);
		}

		void Push(string text)
		{
			Send(text);
		}

		/// <summary>Sends the event to every socket subscribed to the channel; returns how many got it.</summary>
		public static int Trigger(string channel, string eventName, string data)
		{
			List<PusherSocket> targets = new List<PusherSocket>();
			lock (sockets)
			{
				foreach (PusherSocket s in sockets)
					if (channel != null && s.channels.Contains(channel)) targets.Add(s);
			}
			string text = Message(eventName, channel, data);
			foreach (PusherSocket s in targets) s.Push(text);
			Console.WriteLine("PUSH " + channel + " " + eventName + " to " + targets.Count + " socket(s)");
			return targets.Count;
		}

		static void Log(string what, string detail)
		{
			Console.WriteLine("WS " + what + (detail == null ? string.Empty : " " + detail));
			Console.Out.Flush();
		}
	}
}
