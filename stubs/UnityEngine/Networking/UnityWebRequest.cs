// Stand-in of the Unity engine: UnityEngine.Networking (UnityWebRequest, its async operation and
// download handlers). A request is a real HTTP or file request started by SendWebRequest; the
// operation it returns is done when the request is.
using System;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly string m_url;
		WebFetch m_fetch;
		AssetBundle m_assetBundle;

		UnityWebRequest(string url) { m_url = url; }

		public static UnityWebRequest GetAssetBundle(string uri) { return new UnityWebRequest(uri); }
		/// <summary>
		/// The version and crc are ignored here, while Unity uses them to cache the bundle and
		/// check its checksum.
		/// </summary>
		public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return new UnityWebRequest(uri); }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_fetch == null) m_fetch = new WebFetch(m_url);
			return new UnityWebRequestAsyncOperation(this);
		}

		public bool isDone { get { return m_fetch != null && m_fetch.isDone; } }
		/// <summary>
		/// Progress jumps from 0 to 1 here, while Unity reports the fraction downloaded so far.
		/// </summary>
		public float downloadProgress { get { return isDone ? 1f : 0f; } }
		public bool isNetworkError { get { return isDone && m_fetch.failure != null; } }
		public bool isHttpError { get { return isDone && m_fetch.httpError; } }

		public string error
		{
			get
			{
				if (isNetworkError) return m_fetch.failure;
				return isHttpError ? "HTTP/1.1 " + m_fetch.status + " " + m_fetch.reason : null;
			}
		}

		internal AssetBundle Bundle()
		{
			if (m_assetBundle == null && isDone && error == null) m_assetBundle = AssetBundle.FromBytes(m_fetch.bytes, m_url);
			return m_assetBundle;
		}

		public void Dispose() { }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		readonly UnityWebRequest m_request;

		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { m_request = request; }

		public override bool isDone { get { return m_request.isDone; } }
		public override float progress { get { return m_request.downloadProgress; } }
	}

	public class DownloadHandler
	{
	}

	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		public static AssetBundle GetContent(UnityWebRequest www) { return www.Bundle(); }
	}
}
