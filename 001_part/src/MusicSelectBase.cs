using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the song card of the music list: keeps the album's song list, the shown index and the
/// host's handlers, opens and closes the card, fills it from the album's song list reply, shows the
/// album's jacket from the download server, and takes the song purchase reply while it is open.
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
	public SimpleSprite	m_JacketImage;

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

	public int AlbumIndex
	{
		get { return mAlbumIndex; }
	}

	/// <summary>
	/// The song shown, or null while the list is empty.
	/// </summary>
	public _GetMusicInfobyAlbumIDX CurrentMusicInfo
	{
		get { return ( mCurrentInfoIndex >= 0 && mCurrentInfoIndex < mMusicList.Count ) ? mMusicList[ mCurrentInfoIndex ].MusicInfo : null; }
	}

	/// <summary>
	/// Told of a song bought on the card, with its album and new purchase type.
	/// </summary>
	public void SetPurchaseEnableHandler( delegateOnPurchaseEnable handler )
	{
		mOnPurchaseEnableHandler = handler;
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
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicInfoListbyAlbumIDXAck>( OnMusicInfoListAck );

		// Asked in the next frame, once the card (the subclass too) is set up: a reply that a send's own
		// pump brings at once must not come before.
		if( requestHandler != null )
		{
			StartCoroutine( RequestInfo( requestHandler, albumIndex ) );
		}
	}

	IEnumerator RequestInfo( delegateRequestInfo requestHandler, int albumIndex )
	{
		yield return null;
		requestHandler( albumIndex );
	}

	/// <summary>
	/// The album's songs asked for by the host; the reply also brings the wallet's coins.
	/// </summary>
	void OnMusicInfoListAck( G2C_RequestMusicInfoListbyAlbumIDXAck packet )
	{
		if( packet.album_idx != mAlbumIndex )
			return;

		NetworkData.Instance.Coin = packet.my_coin;
		NetworkData.Instance.CoinRechargeAt = packet.CoinRechargeAt;

		List<MusicInfoData> list = new List<MusicInfoData>();
		foreach( _GetMusicInfobyAlbumIDX info in packet.list )
		{
			MusicInfoData data = new MusicInfoData();
			data.MusicInfo = info;
			data.AlbumIndex = packet.album_idx;
			list.Add( data );
		}
		SetMusicList( list, 0 );
	}

	/// <summary>
	/// Fills the card with songs, shown from position, or from the song of the music index asked
	/// for when the list has it.
	/// </summary>
	public void SetMusicList( List<MusicInfoData> list, int position )
	{
		mMusicList = new List<MusicInfoData>( list );
		mCurrentInfoIndex = Mathf.Clamp( position, 0, Mathf.Max( 0, mMusicList.Count - 1 ) );
		int found = mMusicList.FindIndex( data => data.MusicInfo.music_idx == m_nMusicIndex );
		if( found >= 0 )
			mCurrentInfoIndex = found;
		ActiveDetail();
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

	/// <summary>
	/// The host is leaving: an open card closes without telling it.
	/// </summary>
	public void DeActive()
	{
		if( mIsOpen )
			Close();
		else
			gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// The shown song's album jacket, from the download server into the jacket's texture.
	/// </summary>
	protected void DownloadImage()
	{
		StopCoroutine( "LoadJacket" );
		StartCoroutine( "LoadJacket", CurrentMusicInfo.album_asset_idx );
	}

	IEnumerator LoadJacket( string asset )
	{
		WWW www = new WWW( Network.IMAGE_DOWNLOAD_URL + "jacket/" + asset + ".png" );
		yield return www;

		Texture2D texture = ( www.error == null ) ? BytesImage.Load( www.bytes ) : null;
		if( texture == null )
		{
			Debug.LogWarning( "MusicSelectBase: no jacket " + asset + " " + www.error );
			yield break;
		}
		texture.name = asset;
		m_JacketImage.renderer.material.mainTexture = texture;
		m_JacketImage.SetPixelToUV( texture );
	}

	protected virtual void OnDeactiveAnimEnd( EZAnimation anim )
	{
		mIsOpen = false;
		gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// The card hears its replies only while it is shown.
	/// </summary>
	protected override void DoOnDisable()
	{
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_PurchaseMusicAck>( OnG2C_PurchaseMusicAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicInfoListbyAlbumIDXAck>( OnMusicInfoListAck );
	}

	/// <summary>
	/// Input was blocked when the purchase request was sent (CashPanel); every reply releases it.
	/// </summary>
	protected virtual void OnG2C_PurchaseMusicAck( G2C_PurchaseMusicAck packet )
	{
		GUI_Main.Instance.BlockInput( false );
	}
}
