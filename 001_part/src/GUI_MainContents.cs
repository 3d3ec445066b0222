/*
 * Wraps the main contents screen: on activation it picks a default content from the selected home
 * tab when none is set, unloads whichever of the normal or Christmas materials is not in use, and
 * has ContentsControl build and then show that content. On deactivation it closes ContentsControl,
 * forcing the flag true when gameplay comes next and otherwise passing the inverse of OptionImage.
 */
using UnityEngine;

public class GUI_MainContents : GUIBehaviour
{
	public ContentsControl m_ContentsControl;
	#region Methods...........................................................................
	public override void DoInit()
	{
		m_ContentsControl.DoInit();
	}

	public override int GetGUIType()
	{
		return (int)GlobalEnum.GUIType.MainContents;
	}

	/// <summary>
	/// The content is built before base activation so it exists when the screen appears;
	/// ContentsActive waits for PostActivation.
	/// </summary>
	protected override void PreActivation()
	{
		if( GlobalData.Instance.g_ActiveContents == GlobalEnum.ContentsSub.None )
		{
			GlobalData.Instance.g_ActiveContents = GetDefaultContents();
		}

		if( GlobalData.Instance.m_bChristmas )
		{
			O2Singleton<MaterialManager>.Ptr.UnLoad( GlobalEnum.SubMaterialType.MainContents, true );
		}
		else
		{
			O2Singleton<MaterialManager>.Ptr.UnLoad( GlobalEnum.SubMaterialType.Christmas_MainContents , true );
		}
		m_ContentsControl.InitContents( GlobalData.Instance.g_ActiveContents );
		
		base.PreActivation();
	}

	protected override void PostActivation()
	{
		base.PostActivation();
		
		m_ContentsControl.ContentsActive();
	}
	
	public override void Deactivation( delegateDeactiveComplete handler, int nextActiveGUI, bool showSplash ){
		if( nextActiveGUI == (int)GlobalEnum.GUIType.GamePlay  ){
			
			m_ContentsControl.Close( 
				true
			);
		}else{
			m_ContentsControl.Close( 
				!GlobalData.Instance.OptionImage
			);
		}

		base.Deactivation( handler, nextActiveGUI, showSplash );
	}
	
	#endregion

	#region Private Methods...................................................................
	/// <summary>
	/// Start and MyAlbum both open music select; the promotion, notice, update and privacy tabs and
	/// any unlisted value give None.
	/// </summary>
	private GlobalEnum.ContentsSub GetDefaultContents()
	{
		switch( GlobalData.Instance.g_SelectedHome )
		{
		case GlobalEnum.HomeSub.Start:
		case GlobalEnum.HomeSub.MyAlbum: 	return GlobalEnum.ContentsSub.MusicSelect;
		case GlobalEnum.HomeSub.MyInfo: 	return GlobalEnum.ContentsSub.MyInfo;
		case GlobalEnum.HomeSub.Option: 	return GlobalEnum.ContentsSub.Option;
		case GlobalEnum.HomeSub.Store: 		return GlobalEnum.ContentsSub.Store;				
		case GlobalEnum.HomeSub.Promotion: 	return GlobalEnum.ContentsSub.None;
		case GlobalEnum.HomeSub.Notice: 	return GlobalEnum.ContentsSub.None;
		case GlobalEnum.HomeSub.UpdateIssue: 	return GlobalEnum.ContentsSub.None;
		case GlobalEnum.HomeSub.privacy:	return GlobalEnum.ContentsSub.None;
		}
		
		return GlobalEnum.ContentsSub.None;
	}
	#endregion
}
