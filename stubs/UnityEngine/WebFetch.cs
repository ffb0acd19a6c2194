// Stand-in of the Unity engine: a helper of WWW and UnityWebRequest. Fetches one URL (http, https
// or file) on a pool thread through the .NET HttpClient; isDone turns true once the body or the
// error is in, so code may wait on it by polling, in a coroutine or in a loop.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal sealed class WebFetch
	{
		static readonly HttpClient s_client = new HttpClient();
		volatile bool m_done;
		public byte[] bytes;
		public int status;
		public string reason;
		public string failure;

		public WebFetch(string url) { Task.Run(() => Run(url)); }

		public bool isDone { get { return m_done; } }
		public bool httpError { get { return status >= 400; } }

		void Run(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					bytes = File.ReadAllBytes(uri.LocalPath);
					status = 200;
				}
				else
				{
					using (HttpResponseMessage r = s_client.Send(new HttpRequestMessage(HttpMethod.Get, uri)))
					using (MemoryStream m = new MemoryStream())
					{
						r.Content.ReadAsStream().CopyTo(m);
						bytes = m.ToArray();
						status = (int)r.StatusCode;
						reason = r.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = (e.InnerException ?? e).Message;
			}
			m_done = true;
		}

		public string Text()
		{
			if (bytes == null) return "";
			using (StreamReader r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) return r.ReadToEnd();
		}
	}
}
