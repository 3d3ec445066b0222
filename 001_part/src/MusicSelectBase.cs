using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the song card of the music list: keeps the album's song list, the shown index and the
/// host's handlers, opens and closes the card, and takes the song purchase reply while it is open.
/// </summary>
public class MusicSelectBase : UnityBehaviour
{
	public delegate void delegateRequestInfo( int albumIndex );
	public delegate void deleagteCloseClickedHandler();
	public delegate void delegateOnMusicPlay( SavedData savedData );
	public delegate void delegateOnPurchaseEnable( int albumIndex, int musicIdx, byte purchaseType );

	/// <summary>
	/// The card's state, handed to the host so it can reopen the card on return from play or the store.
	/// </summary>
	public class SavedData
	{
		public List<MusicInfoData>	mSavedMusicList;
		public int					mSavedCurrentInfoIndex;
		public int					mSavedAlbumIndex;
		public Vector3				mSavedAnimPosition;
		public bool					bIsAlbum;
		public int					nMusicIndex;
	}

	public GameObject	m_Panel;
	public PackedSprite	m_LoadingDetailIndicator;

	public string		m_slideSoundName;
	public string		m_startSoundName;
	public string		m_closeSoundName;

	protected List<MusicInfoData>	mMusicList			= new List<MusicInfoData>();
	protected int					mCurrentInfoIndex	= 0;
	protected int					mAlbumIndex			= 0;
	protected Vector3				mAnimPosition		= Vector3.zero;
	protected bool					m_bIsAlbum			= false;
	protected int					m_nMusicIndex		= -1;

	protected bool	mIsOpen			= false;
	protected bool	mMainMenuDone	= false;
	protected bool	mSubMenuDone	= false;
	protected bool	mbDefPosition	= false;

	protected delegateOnMusicPlay			mOnMusicPlayHandler		= null;
	protected deleagteCloseClickedHandler	mOnCloseClickedHandler	= null;
	protected delegateOnPurchaseEnable		mOnPurchaseEnableHandler	= null;

	public int CurrentInfoIndex
	{
		get { return mCurrentInfoIndex; }
	}

	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Opens the card for an album (or one song of it when musicIndex is set outside an album) and
	/// asks the host for the song list through requestHandler. Closing waits for the menus only
	/// when waitMainMenu / waitSubMenu are set.
	/// </summary>
	public virtual void Active( int albumIndex, Vector3 position, delegateRequestInfo requestHandler, deleagteCloseClickedHandler closeHandler, delegateOnMusicPlay playHandler, bool isAlbum, int musicIndex, bool waitMainMenu, bool waitSubMenu )
	{
		mIsOpen					= true;
		mAlbumIndex				= albumIndex;
		mAnimPosition			= position;
		mOnCloseClickedHandler	= closeHandler;
		mOnMusicPlayHandler		= playHandler;
		m_bIsAlbum				= isAlbum;
		m_nMusicIndex			= musicIndex;
		mMainMenuDone			= !waitMainMenu;
		mSubMenuDone			= !waitSubMenu;

		mMusicList.Clear();
		mCurrentInfoIndex = 0;

		gameObject.SetActiveRecursively( true );
		m_LoadingDetailIndicator.gameObject.active = true;

		NetworkHandler.Instance.Add_G2C_Handler<G2C_PurchaseMusicAck>( OnG2C_PurchaseMusicAck );

		if( requestHandler != null )
		{
			requestHandler( albumIndex );
		}
	}

	public virtual void ActiveDetail()
	{
	}

	public virtual void UpdateMusicInfo()
	{
	}

	protected void Close()
	{
		OnDeactiveAnimEnd( null );
	}

	protected void DownloadImage()
	{
	}

	protected virtual void OnDeactiveAnimEnd( EZAnimation anim )
	{
		mIsOpen = false;
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_PurchaseMusicAck>( OnG2C_PurchaseMusicAck );
		gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// Input was blocked when the purchase request was sent (CashPanel); every reply releases it.
	/// </summary>
	protected virtual void OnG2C_PurchaseMusicAck( G2C_PurchaseMusicAck packet )
	{
		GUI_Main.Instance.BlockInput( false );
	}
}
