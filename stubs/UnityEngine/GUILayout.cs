// Stand-in of the Unity engine for this project: UnityEngine.GUILayout (one OnGUI pass a frame; a button is clicked through EngineHost.ClickGUIButton).
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GUILayout {

		static HashSet<string> s_drawn = new HashSet<string>();
		static HashSet<string> s_drawing = new HashSet<string>();
		static HashSet<string> s_clicked = new HashSet<string>();
		static HashSet<string> s_pending = new HashSet<string>();

		/// True in the OnGUI pass after the host clicked the button with this label.
		public static bool Button( string text, params GUILayoutOption[] options )
		{
			s_drawing.Add( text );
			return s_clicked.Contains( text );
		}

		internal static void BeginPass()
		{
			s_clicked = s_pending;
			s_pending = new HashSet<string>();
			s_drawing = new HashSet<string>();
		}

		internal static void EndPass()
		{
			s_drawn = s_drawing;
			s_clicked.Clear();
		}

		/// Clicks a button drawn in the last pass; false when none has the label.
		internal static bool Click( string label )
		{
			if( !s_drawn.Contains( label ) ) return false;
			s_pending.Add( label );
			return true;
		}

		internal static IEnumerable<string> Drawn { get { return s_drawn; } }

		internal static void Reset()
		{
			s_drawn.Clear();
			s_pending.Clear();
		}
	}

	public sealed class GUILayoutOption {}
}
