/*
 * One subscribed Pusher channel. Pusher creates it in Subscribe and marks it subscribed when the
 * server answers pusher_internal:subscription_succeeded. Every other event that arrives on the
 * channel goes to each BindAll callback with the event name and its data.
 */
using System;
using System.Collections.Generic;

namespace PusherClient
{
    public class Channel
    {
        private readonly List<Action<string, object>> generalListeners = new List<Action<string, object>>();

        public string Name;

        public bool IsSubscribed;

        public Channel(string channelName, Pusher pusher)
        {
            Name = channelName;
        }

        /// <summary>
        /// Receives every event of this channel as (eventName, data).
        /// </summary>
        public void BindAll(Action<string, object> listener)
        {
            lock (generalListeners)
            {
                generalListeners.Add(listener);
            }
        }

        internal void EmitEvent(string eventName, object data)
        {
            Action<string, object>[] listeners;
            lock (generalListeners)
            {
                listeners = generalListeners.ToArray();
            }
            foreach (Action<string, object> listener in listeners)
            {
                listener(eventName, data);
            }
        }
    }
}
