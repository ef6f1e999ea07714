// Stand-in for the shop's servers: reads the fields of a request as the kiosk's WWWForm sends
// them (query string, application/x-www-form-urlencoded, or multipart/form-data with files).
using System;
using System.Collections.Generic;
using System.Text;

namespace ShopServer
{
	public class Form
	{
		public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

		/// <summary>The field's text, or fallback when the request lacks it.</summary>
		public string Get(string name, string fallback = null)
		{
			string value;
			return Fields.TryGetValue(name, out value) ? value : fallback;
		}

		public int GetInt(string name, int fallback)
		{
			int value;
			return int.TryParse(Get(name, string.Empty).Trim(), out value) ? value : fallback;
		}

		public static Form Parse(string query, string contentType, byte[] body)
		{
			Form form = new Form();
			form.ParseUrlEncoded(query == null ? string.Empty : query.TrimStart('?'));
			contentType = contentType ?? string.Empty;
			if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
			{
				form.ParseMultipart(contentType, body);
			}
			else if (body.Length > 0)
			{
				form.ParseUrlEncoded(Encoding.UTF8.GetString(body));
			}
			return form;
		}

		void ParseUrlEncoded(string text)
		{
			foreach (string pair in text.Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string name = Decode(eq < 0 ? pair : pair.Substring(0, eq));
				Fields[name] = eq < 0 ? string.Empty : Decode(pair.Substring(eq + 1));
			}
		}

		static string Decode(string s)
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}

		void ParseMultipart(string contentType, byte[] body)
		{
			string boundary = null;
			foreach (string part in contentType.Split(';'))
			{
				string p = part.Trim();
				if (p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
				{
					boundary = p.Substring("boundary=".Length).Trim('"');
				}
			}
			if (boundary == null) return;
			byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
			int pos = IndexOf(body, delimiter, 0);
			while (pos >= 0)
			{
				int start = pos + delimiter.Length;
				if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-') break;
				int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
				int next = IndexOf(body, delimiter, start);
				if (headerEnd < 0 || next < 0) break;
				string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
				int dataStart = headerEnd + 4;
				int dataEnd = next - 2;                         // the CRLF before the delimiter
				byte[] data = new byte[Math.Max(0, dataEnd - dataStart)];
				Array.Copy(body, dataStart, data, 0, data.Length);
				string name = HeaderParam(headers, "name");
				if (name != null)
				{
					if (HeaderParam(headers, "filename") != null) Files[name] = data;
					else Fields[name] = Encoding.UTF8.GetString(data);
				}
				pos = next;
			}
		}

		static string HeaderParam(string headers, string key)
		{
			foreach (string piece in headers.Split(';', '\r', '\n'))
			{
				string p = piece.Trim();
				if (p.StartsWith(key + "=\"", StringComparison.OrdinalIgnoreCase))
				{
					return p.Substring(key.Length + 2).TrimEnd('"');
				}
			}
			return null;
		}

		static int IndexOf(byte[] haystack, byte[] needle, int from)
		{
			for (int i = from; i <= haystack.Length - needle.Length; i++)
			{
				int j = 0;
				while (j < needle.Length && haystack[i + j] == needle[j]) j++;
				if (j == needle.Length) return i;
			}
			return -1;
		}
	}
}
