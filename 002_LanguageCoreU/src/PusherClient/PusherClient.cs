/*
 * Defines the global settings and client-side types used for Pusher real-time messaging. The
 * settings are plain static fields, and PusherOptions carries per-instance options. The authorizer
 * is the only part with behaviour: given a channel name and socket ID, it POSTs a form body to a
 * fixed endpoint and returns the server's reply unchanged. It fits the Authorizer slot in
 * PusherOptions, which private channels depend on. Errors can be raised as PusherException, which
 * carries a Pusher error code alongside the message.
 */
using UnityEngine;
using System;
using System.Net;

/// <summary>
/// Global settings for pusher-unity
/// </summary>
public class PusherSettings {
	/// <summary>
	/// Turns debugging information on or off. Default is true
	/// </summary>
	public static bool Verbose = true;
	/// <summary>
	/// Your pusher app key. Required
	/// </summary>
	public static string AppKey = string.Empty;
	/// <summary>
	/// API endpoint you setup to handle authenticating users. Required for private channels
	/// </summary>
	public static string HttpAuthUrl = string.Empty;
	/// <summary>
	/// Name of the client library, doesn't change much.
	/// </summary>
	public static string ClientName = "pusher-unity";
	/// <summary>
	/// Version of this library
	/// </summary>
	public static string ClientVersion = "1.0";
}

namespace PusherClient {
	/// <summary>
	/// An HTTP authorizer that POSTs the channel name and socket ID
	/// </summary>
	public class HttpAuthorizer : IAuthorizer {
		/// <summary>
		/// URI that accepts the POST, ie /pusher/authorize_channel
		/// </summary>
		private Uri _authEndpoint = null;
		/// <summary>
		/// Create a new Http authorizer
		/// </summary>
		/// <param name="authEndpoint"></param>
		public HttpAuthorizer(string authEndpoint) {
			// The endpoint string is parsed once here, so a string that Uri cannot parse throws at
			// construction rather than on the first authorization.
			_authEndpoint = new Uri(authEndpoint);
		}

		/// <summary>
		/// Blocking authorization, be sure to call this is worker thread
		/// </summary>
		/// <param name="socketId"></param>
		/// <param name="channelName"></param>
		public string Authorize(string channelName, string socketId) {
			string authRes = null;
			// The using block disposes the WebClient after each call, so every authorization uses
			// a fresh client and keeps no state between calls.
			using (WebClient http = new WebClient()) {
				// For channel "private-chat" and socket "123.45" this builds
				// channel_name=private-chat&socket_id=123.45, with both values inserted exactly as
				// given.
				var authPostBody = string.Format("channel_name={0}&socket_id={1}", channelName, socketId);
				// The form content type is set so the server reads the body as form fields rather
				// than raw text.
				http.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
				// UploadString blocks until the whole response has arrived and throws WebException
				// on a network failure or an error status, so the caller gets either the response
				// body or an exception.
				authRes = http.UploadString(_authEndpoint, "POST", authPostBody);
			}
			return authRes;
		}
	}

	/// <summary>
	/// A specialized channel that requires a HttpAuthorizer registered to the pusher client parent
	/// </summary>
	public class PrivateChannel : Channel {
		/// <summary>
		/// Create a private channel with a given name for a given pusher
		/// </summary>
		/// <param name="channelName"></param>
		/// <param name="pusher"></param>
		public PrivateChannel(string channelName, Pusher pusher)
			: base(channelName, pusher) {
		}
	}

	/// <summary>
	/// A pusher specific exception, you'll likely never generate one of these on your
	/// own unless you want it to flow through the native library internal mechanism.
	/// The various Pusher Error codes are well documented at http://pusherapp.com/docs/pusher_protocol
	/// </summary>
	public class PusherException : Exception {
		/// <summary>
		/// Create a new pusher exception with a given message/code
		/// </summary>
		/// <param name="message"></param>
		/// <param name="code"></param>
		public PusherException(string message, ErrorCodes code)
			: base(message) {
			// The code is stored next to the message so handlers can branch on the error code
			// instead of parsing text.
			PusherCode = code;
		}

		/// <summary>
		/// The error code associated with the exception
		/// </summary>
		public ErrorCodes PusherCode { get; set; }
	}

	/// <summary>
	/// Encompasses the available options when creating a new Pusher instance
	/// </summary>
	public class PusherOptions {
		/// <summary>
		/// Specifies that the communication protocol should be encrypted via SSL/TLS
		/// </summary>
		public bool Encrypted = false;

		/// <summary>
		/// An authorizer handles communicating with your server to authorize a private channel
		/// </summary>
		public IAuthorizer Authorizer = null;
	}
}
