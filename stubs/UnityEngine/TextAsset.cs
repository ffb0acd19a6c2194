// Stand-in of the Unity engine: TextAsset (a .txt, .csv or .bytes file under Resources).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes = new byte[0];
		string m_text;

		internal TextAsset(byte[] bytes) { m_bytes = bytes; }

		public byte[] bytes { get { return m_bytes; } }

		public string text
		{
			get
			{
				if (m_text == null)
				{
					int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
					m_text = Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
				}
				return m_text;
			}
		}

		public override string ToString() { return text; }
	}
}
