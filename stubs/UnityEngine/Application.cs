// Stand-in of the Unity engine for this project: UnityEngine.Application (an editor platform; scenes registered by the host).
namespace UnityEngine {

	public sealed class Application {

		internal static string s_loadedLevelName = "";
		internal static int s_loadedLevel = -1;
		internal static bool s_quitCancelled;
		static int s_targetFrameRate = -1;

		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
		public static bool isEditor { get { return true; } }

		/// The machine's language as Unity reports it: this game's market, Korean.
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static int targetFrameRate {
			get { return s_targetFrameRate; }
			set { s_targetFrameRate = value; }
		}

		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static int loadedLevel { get { return s_loadedLevel; } }

		/// Takes effect at the start of the next frame.
		public static void LoadLevel( string name )
		{
			Engine.RequestLoad( name );
		}

		public static void OpenURL( string url )
		{
			Debug.Log( "OpenURL: " + url );
		}

		/// OnApplicationQuit goes to every behaviour; unless one calls CancelQuit, the host's loop ends.
		public static void Quit()
		{
			Engine.Quit();
		}

		public static void CancelQuit()
		{
			s_quitCancelled = true;
		}

		internal static void ResetState()
		{
			s_loadedLevelName = "";
			s_loadedLevel = -1;
			s_quitCancelled = false;
			s_targetFrameRate = -1;
			Screen.ResetState();
			Random.ResetSeed();
		}
	}

	public enum RuntimePlatform {
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WiiPlayer = 6,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		XBOX360 = 10,
		PS3 = 9,
		Android = 11
	}

	public enum NetworkReachability {
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage {
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown, Hungarian = 18
	}
}
