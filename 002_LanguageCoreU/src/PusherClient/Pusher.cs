/*
 * A Pusher client over WebSocketSharp, speaking the part of Pusher protocol 7 that the kiosk uses.
 * Connect opens ws(s)://Host/app/APPKEY?protocol=7&client=...&version=... and waits for
 * pusher:connection_established (data {"socket_id"}), then reports Connected. Subscribe sends
 * pusher:subscribe {"channel"}; pusher_internal:subscription_succeeded marks the channel; every
 * other event on a subscribed channel goes to its BindAll callbacks with the event name and the
 * data parsed as JSON (a LitJson JsonData, or the text itself when it is not JSON). pusher:ping is
 * answered with pusher:pong. Events are raised on the WebSocket's thread.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using WebSocketSharp;

namespace PusherClient
{
    public class Pusher
    {
        /// <summary>
        /// Host (and ":port" when not the default one) of the Pusher websocket service.
        /// </summary>
        public static string Host = "ws.pusherapp.com";

        private readonly string applicationKey;
        private readonly PusherOptions options;
        private readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>();
        private WebSocket websocket;

        public event ConnectedEventHandler Connected;
        public event ConnectionStateChangedEventHandler ConnectionStateChanged;

        public ConnectionState State = ConnectionState.Initialized;

        public string SocketID;

        public Pusher(string applicationKey, PusherOptions options)
        {
            this.applicationKey = applicationKey;
            this.options = options ?? new PusherOptions();
        }

        /// <summary>
        /// Opens the connection; blocks until the websocket is open or has failed.
        /// </summary>
        public void Connect()
        {
            ChangeState(ConnectionState.Connecting);
            string url = (options.Encrypted ? "wss" : "ws") + "://" + Host + "/app/" + applicationKey
                + "?protocol=7&client=" + PusherSettings.ClientName + "&version=" + PusherSettings.ClientVersion;
            websocket = new WebSocket(url);
            websocket.OnMessage += websocket_OnMessage;
            websocket.OnClose += websocket_OnClose;
            websocket.Connect();
        }

        public void Disconnect()
        {
            if (websocket != null)
            {
                websocket.Close();
            }
        }

        public Channel Subscribe(string channelName)
        {
            Channel channel;
            lock (channels)
            {
                if (!channels.TryGetValue(channelName, out channel))
                {
                    channel = new Channel(channelName, this);
                    channels[channelName] = channel;
                }
            }
            if (State == ConnectionState.Connected)
            {
                SendSubscribe(channelName);
            }
            return channel;
        }

        private void SendSubscribe(string channelName)
        {
            JsonData data = new JsonData();
            data["channel"] = channelName;
            JsonData message = new JsonData();
            message["event"] = "pusher:subscribe";
            message["data"] = data;
            websocket.Send(message.ToJson());
        }

        private void websocket_OnMessage(object sender, MessageEventArgs e)
        {
            if (PusherSettings.Verbose)
            {
                Debug.Log("Pusher: " + e.Data);
            }
            JsonData message = JsonMapper.ToObject(e.Data);
            IDictionary fields = message;
            string eventName = (string)message["event"];
            object data = fields.Contains("data") ? ParseData(message["data"]) : null;
            Channel channel = null;
            if (fields.Contains("channel"))
            {
                lock (channels)
                {
                    channels.TryGetValue((string)message["channel"], out channel);
                }
            }

            switch (eventName)
            {
                case "pusher:connection_established":
                    SocketID = (string)((JsonData)data)["socket_id"];
                    ChangeState(ConnectionState.Connected);
                    string[] names;
                    lock (channels)
                    {
                        names = new string[channels.Count];
                        channels.Keys.CopyTo(names, 0);
                    }
                    foreach (string name in names)
                    {
                        SendSubscribe(name);
                    }
                    if (Connected != null)
                    {
                        Connected(this);
                    }
                    break;
                case "pusher:ping":
                    websocket.Send("{\"event\":\"pusher:pong\",\"data\":{}}");
                    break;
                case "pusher_internal:subscription_succeeded":
                    if (channel != null)
                    {
                        channel.IsSubscribed = true;
                    }
                    break;
                default:
                    if (channel != null && channel.IsSubscribed)
                    {
                        channel.EmitEvent(eventName, data);
                    }
                    break;
            }
        }

        private void websocket_OnClose(object sender, CloseEventArgs e)
        {
            lock (channels)
            {
                foreach (Channel channel in channels.Values)
                {
                    channel.IsSubscribed = false;
                }
            }
            ChangeState(ConnectionState.Disconnected);
        }

        // The protocol sends data as a JSON-encoded string; it is decoded once more here.
        private static object ParseData(JsonData data)
        {
            if (data == null || !data.IsString)
            {
                return data;
            }
            string text = (string)data;
            try
            {
                return JsonMapper.ToObject(text);
            }
            catch (JsonException)
            {
                return text;
            }
        }

        private void ChangeState(ConnectionState state)
        {
            State = state;
            if (ConnectionStateChanged != null)
            {
                ConnectionStateChanged(this, state);
            }
        }
    }
}
