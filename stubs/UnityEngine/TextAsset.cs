// Stand-in of the Unity engine for this project: UnityEngine.TextAsset (a text or bytes resource).
namespace UnityEngine {

	public sealed class TextAsset : Object {

		internal byte[] m_bytes = new byte[0];

		/// UTF-8, without a byte order mark.
		public string text { get { return System.Text.Encoding.UTF8.GetString( m_bytes ).TrimStart( '\uFEFF' ); } }
		public byte[] bytes { get { return m_bytes; } }

		public override string ToString() { return text; }
	}
}
