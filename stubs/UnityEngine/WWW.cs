// Stand-in of the Unity engine: WWW, a real HTTP or file request started at construction. A
// coroutine that yields it resumes once it is done. No cache: LoadFromCacheOrDownload downloads.
using System;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly string m_url;
		readonly WebFetch m_fetch;
		AssetBundle m_assetBundle;

		public WWW(string url)
		{
			m_url = url;
			m_fetch = new WebFetch(url);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }

		public override bool keepWaiting { get { return !m_fetch.isDone; } }
		public bool isDone { get { return m_fetch.isDone; } }

		public string error
		{
			get
			{
				if (!m_fetch.isDone) return null;
				if (m_fetch.failure != null) return m_fetch.failure;
				return m_fetch.httpError ? m_fetch.status + " " + m_fetch.reason : null;
			}
		}

		public string text { get { return m_fetch.isDone ? m_fetch.Text() : ""; } }

		public AssetBundle assetBundle
		{
			get
			{
				if (m_assetBundle == null && m_fetch.isDone && error == null) m_assetBundle = AssetBundle.FromBytes(m_fetch.bytes, m_url);
				return m_assetBundle;
			}
		}

		public void Dispose() { }
	}
}
