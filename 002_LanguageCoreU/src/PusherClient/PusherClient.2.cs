/*
 * Declares the shared types of a Pusher push-channel client: the channel kinds, the connection
 * states and the close and failure codes. It also declares the callback signatures raised on
 * connect, state change, member and subscription events. ConnectionState numbers its members 0–5
 * in lifecycle order, with Initialized as the default. ErrorCodes splits into two ranges:
 * 4000–4301 are conditions the server reports about the app or message rate, and 5000–5003 are
 * failures on the client side of connecting and subscribing.
 */
using System.Net.Sockets;
using LitJson;
using WebSocketSharp;

namespace PusherClient
{
    /// <summary>
    /// Pluggable signer for private and presence channels; ErrorCodes.ChannelAuthorizerNotSet names
    /// the failure when none has been set.
    /// </summary>
    public interface IAuthorizer
    {
        /// <summary>
        /// Takes the channel name and the connection's socket id and returns the authorization as a
        /// string, in whatever format the implementer produces.
        /// </summary>
        string Authorize(string channelName, string socketId);
    }

    /// <summary>
    /// Channel Types
    /// </summary>
    public enum ChannelTypes
    {
        /// <summary>
        /// Public
        /// </summary>
        Public,
        /// <summary>
        /// Private
        /// </summary>
        Private,
        /// <summary>
        /// Presence
        /// </summary>
        Presence
    }

    /// <summary>
    /// Connection State
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// The client has been initialized, but is not yet connected.
        /// </summary>
        Initialized = 0,
        /// <summary>
        /// The client is in the process of connecting to the server.
        /// </summary>
        Connecting = 1,
        /// <summary>
        /// The client is connected to the Pusher.com server.
        /// </summary>
        Connected = 2,
        /// <summary>
        /// The client is currently unavailable.
        /// </summary>
        Unavailable = 3,
        /// <summary>
        /// The client connection to the server has failed.
        /// </summary>
        Failed = 4,
        /// <summary>
        /// The client is disconnected from the server.
        /// </summary>
        Disconnected = 5,
    }
    /// <summary>
    /// Error codes that can raise from the server.
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unkown = 0,

        /// <summary>
        /// Current app is not allowed to use non SSL connections.
        /// </summary>
        MustConnectOverSSL = 4000,

        /// <summary>
        /// Current app key is not found or could not be retrieved.
        /// </summary>
        ApplicationDoesNotExist = 4001,

        /// <summary>
        /// Current app is disabled.
        /// </summary>
        ApplicationDisabled = 4003,

        /// <summary>
        /// This app exceeded its concurrent connection quota.
        /// </summary>
        ApplicationOverConnectionQuota = 4004,

        /// <summary>
        /// Path not found.
        /// </summary>
        PathNotFound = 4005,

        /// <summary>
        /// Too many messages received in the last 60 seconds.
        /// </summary>
        ClientOverRateLimit = 4301,

        /// <summary>
        /// Client failed to connect.
        /// </summary>
        ConnectionFailed = 5000,

        /// <summary>
        /// For private and presence channels, the ChannelAuthorizer has not been set
        /// </summary>
        ChannelAuthorizerNotSet = 5001,

        /// <summary>
        /// Cannot subscribed to a channel when the client is not connected to Pusher.com
        /// </summary>
        NotConnected = 5002,

        /// <summary>
        /// Subscription failed.
        /// </summary>
        SubscriptionError = 5003,
    }
    /// <summary>
    /// Connect, member and subscription handlers receive only the sender, so any further detail
    /// must be read from that object.
    /// </summary>
    public delegate void ConnectedEventHandler(object sender);
    /// <summary>
    /// Also passes the new ConnectionState, so a handler need not query the client for it.
    /// </summary>
    public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionState state);
    public delegate void MemberEventHandler(object sender);
    public delegate void SubscriptionEventHandler(object sender);
}
