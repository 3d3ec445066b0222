/*
 * Sends the player out of the game to a store web page: Active resets the active content, clears
 * the current play and network data, opens a page chosen by the application identifier, then quits
 * the application.
 */
using UnityEngine;

public class GoStore
{

	private static GoStore _instance;

	public GoStore () {		
	}

	public static GoStore Instance
	{
		get 
		{
			// Lazily creates the single shared instance on first access.
			if ( _instance == null )
			{
				_instance = new GoStore();	
			}

			return _instance;
		}
	}

	public void Active()
	{
		Debug.Log("Moved Itunes page");

		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.None;

		GlobalData.Instance.g_NowPlayData.PlayClear();

		MNS.Singleton< NetworkData >.Instance.Clear();

		// Each of the three known identifiers opens its own page; any other identifier falls
		// through to the generic redirect page.
		if(_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Tstore)
		{
			Application.OpenURL("http://game.publisher.example/tstoreversion.html");
		}
		else if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.GooglePlay)
		{
			Application.OpenURL("http://game.publisher.example/playversion.html");
		}
		else if(_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OllehMarket)
		{
			Application.OpenURL("http://game.publisher.example/ollehversion.html");
		}
		else
		{
			Application.OpenURL("http://game.publisher.example/redirect.html");
		}

		// Quitting comes after OpenURL so the page request is made before the game exits.
		Application.Quit ();
	}

}
