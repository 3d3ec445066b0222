using UnityEngine;
using System.Collections.Generic;
public class ContentsControl : UnityBehaviour
{
	public		GUI_MainMenu		m_MainMenu		= null;
	public		GUI_SubMenu			m_SubMenu		= null;

	private	GlobalEnum.ContentsSub			mCurrentContents	= GlobalEnum.ContentsSub.None;
	
	private MenuContentsBase	mContents			= null;

	public List<MenuContentsBase> m_MenuContents = new List<MenuContentsBase>();
	
	public static Vector3 CONTENT_SIZE = new Vector3( 1536.0f, 2048.0f, 0.0f );
	public static Vector3 CONTENTS_POSITION = Vector3.zero;
	public static Vector3 CONTENTS_LOCAL_POSITION = Vector3.zero;
	public static Vector3 CONTENTS_CENTER
	{
		get
		{
			Vector3 ContentsCenter = Vector3.zero;
			ContentsCenter.x = 0.0f;
			ContentsCenter.y = (CONTENTS_LOCAL_POSITION.y / EZCamera.GetPerspectiveScale( CONTENTS_POSITION.z ) );
			return ContentsCenter;
		}
	}

	#region Local MonoBehaviour Funtions
	public void DoInit()
	{
		m_MainMenu.DoInit();
		m_SubMenu.DoInit();
	}
	
	public void InitContents(GlobalEnum.ContentsSub contents)
	{
		gameObject.active = true;
		
		mCurrentContents = contents;
		
		List<GlobalEnum.MainMenus>	listMainMenus	= new List<GlobalEnum.MainMenus>();
		List<GlobalEnum.SubMenus>	listSubMenus	= new List<GlobalEnum.SubMenus>();
		
		switch(contents)
		{
		case GlobalEnum.ContentsSub.MusicSelect:
		case GlobalEnum.ContentsSub.MusicSelect1:
			listMainMenus.Add(GlobalEnum.MainMenus.MUSICLIST_MusicList);
			listMainMenus.Add(GlobalEnum.MainMenus.MUSICLIST_Sort);
			listMainMenus.Add(GlobalEnum.MainMenus.MUSICLIST_MyAlbum);
			listMainMenus.Add(GlobalEnum.MainMenus.MUSICLIST_Search);
			
			listMainMenus.Add(GlobalEnum.MainMenus.SELECTMUSIC_AddFavorite);
			listMainMenus.Add(GlobalEnum.MainMenus.SELECTMUSIC_DetailInfo);
			listMainMenus.Add(GlobalEnum.MainMenus.SELECTMUSIC_DelFavorite);
			
			listSubMenus.Add(GlobalEnum.SubMenus.KeySelect);
			listSubMenus.Add(GlobalEnum.SubMenus.DifficultySelect);		
			listSubMenus.Add(GlobalEnum.SubMenus.SpeedSelect);
			listSubMenus.Add(GlobalEnum.SubMenus.ChipSelect);
			
			listSubMenus.Add(GlobalEnum.SubMenus.MUSICLIST_All);
			listSubMenus.Add(GlobalEnum.SubMenus.FILTER0);
			listSubMenus.Add(GlobalEnum.SubMenus.FILTER1);
			listSubMenus.Add(GlobalEnum.SubMenus.FILTER2);
			listSubMenus.Add(GlobalEnum.SubMenus.MUSICLIST_SID);
			
			listSubMenus.Add(GlobalEnum.SubMenus.SORT_Difficuty);
			listSubMenus.Add(GlobalEnum.SubMenus.SORT_Title);
			listSubMenus.Add(GlobalEnum.SubMenus.SORT_Inventory);
			
			listSubMenus.Add(GlobalEnum.SubMenus.MYALBUM_List);
			listSubMenus.Add(GlobalEnum.SubMenus.MYALBUM_Edit);
			listSubMenus.Add(GlobalEnum.SubMenus.MYALBUM_Play);
			
			listSubMenus.Add(GlobalEnum.SubMenus.SEARCH_Title);
			listSubMenus.Add(GlobalEnum.SubMenus.SEARCH_Artist);
			listSubMenus.Add(GlobalEnum.SubMenus.SEARCH_Album);
			
			break;
			
		case GlobalEnum.ContentsSub.Store:
			listMainMenus.Add(GlobalEnum.MainMenus.STORE_Coin);
			listMainMenus.Add(GlobalEnum.MainMenus.STORE_Music);
			listMainMenus.Add(GlobalEnum.MainMenus.STORE_Item);
			
			listSubMenus.Add(GlobalEnum.SubMenus.STOREPOINTGEM_Gem);
			listSubMenus.Add(GlobalEnum.SubMenus.STOREPOINTGEM_Point);
			
			listSubMenus.Add(GlobalEnum.SubMenus.STOREMUSIC_Point);
			listSubMenus.Add(GlobalEnum.SubMenus.STOREMUSIC_Gem);
			listSubMenus.Add(GlobalEnum.SubMenus.STOREMUSIC_Search);
			break;
			
		case GlobalEnum.ContentsSub.MyInfo:
			listMainMenus.Add(GlobalEnum.MainMenus.MYINFO_Account);
			listMainMenus.Add(GlobalEnum.MainMenus.MYINFO_Inventory);
			listMainMenus.Add(GlobalEnum.MainMenus.MYINFO_Mission);
			
			listSubMenus.Add(GlobalEnum.SubMenus.MYINFO_MyInfo);
			listSubMenus.Add(GlobalEnum.SubMenus.MYINFO_STATE);
			listSubMenus.Add(GlobalEnum.SubMenus.MYINFO_SNS);
			
			listSubMenus.Add(GlobalEnum.SubMenus.INVENTORY_Music);
			listSubMenus.Add(GlobalEnum.SubMenus.INVENTORY_Ticket);
			break;
			
		case GlobalEnum.ContentsSub.Option:
			listMainMenus.Add(GlobalEnum.MainMenus.OPTION_Setup);
			listMainMenus.Add(GlobalEnum.MainMenus.OPTION_Optimize);
			listMainMenus.Add(GlobalEnum.MainMenus.OPTION_Support);
			listMainMenus.Add(GlobalEnum.MainMenus.OPTION_Community);
			
			listSubMenus.Add(GlobalEnum.SubMenus.OPTIMIZE_Preset);
			listSubMenus.Add(GlobalEnum.SubMenus.OPTIMIZE_Play);
			listSubMenus.Add(GlobalEnum.SubMenus.OPTIMIZE_UI);
			break;
			
		case GlobalEnum.ContentsSub.Result:
			listMainMenus.Add(GlobalEnum.MainMenus.RESULT_Home);
			listMainMenus.Add(GlobalEnum.MainMenus.RESULT_Retry);
			listMainMenus.Add(GlobalEnum.MainMenus.RESULT_NextPlayRandom);
			listMainMenus.Add(GlobalEnum.MainMenus.MYINFO_Inventory);
			
			listSubMenus.Add(GlobalEnum.SubMenus.Result_Facebook);
			listSubMenus.Add(GlobalEnum.SubMenus.Result_Twitter);
			break;
		}
		
		m_MainMenu.InitMenus(listMainMenus);
		m_SubMenu.InitMenus(listSubMenus);
	}
	
	public void ContentsActive()
	{
		float perspectiveScale = EZCamera.GetPerspectiveScale( transform.position.z );
		float menuHeight = m_MainMenu.GetPanelHeight();
		Vector3 pos = transform.localPosition;
		pos.y = menuHeight * 0.5f * perspectiveScale;
		transform.localPosition = pos;

		CONTENTS_LOCAL_POSITION = transform.localPosition;
		CONTENTS_POSITION = transform.position;
		
		//display changed
		Vector3 contentsAngle = transform.localEulerAngles;
		contentsAngle.z = GlobalData.Instance.GetOrientationAngle();
		transform.localEulerAngles = contentsAngle;

		// Opening the screen woke every contents made so far; only the current one stays.
		foreach( MenuContentsBase mcb in m_MenuContents )
			mcb.gameObject.SetActiveRecursively( false );

		mContents = GetContents(mCurrentContents);
		
		if(mContents == null)
		{
			Debug.LogWarning("Invalid Contents : " + mCurrentContents);
			return;
		}
		
		mContents.ActiveContents(m_MainMenu, m_SubMenu, transform.position);							
	}
	
	private MenuContentsBase GetContents(GlobalEnum.ContentsSub contents)
	{
		foreach( MenuContentsBase mcb in m_MenuContents )
		{
			if( mcb.IsThis(contents) == true )
			{
				Debug.Log( "mcb.gameObject.active - " + mcb.gameObject.active );
				return mcb;
			}
		}
		
		string resourceName	= "Contents/" + contents.ToString();
		GameObject res 		= GUI_Base.PrefabLoad(resourceName);
		
		if(res != null)
		{				
			GameObject contentObject = (GameObject)GameObject.Instantiate(res);

			Debug.Log("!!!******************************************************");

			contentObject.transform.parent = gameObject.transform;
			contentObject.transform.localPosition = res.transform.localPosition;
			contentObject.transform.localEulerAngles = res.transform.localEulerAngles;

#if UNITY_EDITOR
			if( res.transform.localRotation != contentObject.transform.localRotation )
			{
				contentObject.transform.localRotation = res.transform.localRotation;
				Debug.LogWarning( "Prefab rotation is not zero. Resource Name : " + resourceName );
			}
#endif

			MenuContentsBase contentsBase	= contentObject.GetComponent<MenuContentsBase>();			
			m_MenuContents.Add( contentsBase );

			//발견된 스펙에 따라 텍스쳐 변경
			List<GameObject> allGUI = new List<GameObject>();
			EZCamera.GetAllGUIObject(contentObject, ref allGUI, false);
			
			if(GlobalData.IsHD() == false)
			{
				for(int i=0; i<allGUI.Count; ++i)
				{
					SimpleSprite ss = allGUI[i].GetComponent<SimpleSprite>();
					if(ss != null)
					{
						if(ss.renderer.material.mainTexture != null)
						{
							ss.IsHalfTexture = true;
						}
					}
				}
			}

			EZCamera.Rescale(contentObject);
			EZCamera.Sort();

			contentObject.SetActiveRecursively(false);
			
			return contentsBase;
		}
		
		return null;
	}
	
	public void Close()
	{
		Close(false);	
	}

	public void Close(bool noContentsAnimation)
	{
		if(mContents != null)
		{
			mContents.DeactiveContent(noContentsAnimation);
		}
		
		m_MainMenu.Close();
		m_SubMenu.Close();
		
		mCurrentContents = GlobalEnum.ContentsSub.None;
	}	
	#endregion
}
