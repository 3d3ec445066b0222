// Stand-in of the Unity engine for this project: the host's side of the engine (not Unity's API): scenes, frames, log, reset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class EngineHost {

		public const float FrameTime = 1f / 60f;

		/// Where Resources.Load looks.
		public static string ResourcesPath = Path.Combine( AppContext.BaseDirectory, "Resources" );

		/// build() creates the scene's root objects (new GameObject + AddComponent) and sets their
		/// inspector fields; Awake / OnEnable wait until it returns and the objects are wired.
		public static void RegisterScene( string name, Action build )
		{
			Engine.RegisterScene( name, build );
		}

		/// Loads at once, as a completed Application.LoadLevel.
		public static void LoadScene( string name )
		{
			Engine.LoadScene( name );
		}

		/// One frame: pending level load, Start, Update, coroutines, invokes, LateUpdate, OnGUI, destroy queue; then time advances.
		public static void Frame()
		{
			Engine.Frame();
		}

		/// Clicks the GUILayout button with this label drawn in the last OnGUI pass: Button returns true in
		/// the next pass. False when no such button was drawn.
		public static bool ClickGUIButton( string label )
		{
			return GUILayout.Click( label );
		}

		/// The labels of the GUILayout buttons drawn in the last OnGUI pass.
		public static IEnumerable<string> GUIButtons { get { return GUILayout.Drawn; } }

		public static bool QuitRequested { get { return Engine.s_quitRequested; } }

		public static event Action<LogType, string> LogMessage;

		internal static void RaiseLog( LogType type, string message )
		{
			Action<LogType, string> handler = LogMessage;
			if( handler != null ) handler( type, message );
		}

		/// Live root objects.
		public static IEnumerable<GameObject> Roots { get { return Engine.Roots(); } }

		/// Destroys everything and clears pending loads, invokes, coroutines, PlayerPrefs, the loaded
		/// level, time and QuitRequested. Registered scenes stay.
		public static void Reset()
		{
			Engine.Reset();
		}
	}
}
