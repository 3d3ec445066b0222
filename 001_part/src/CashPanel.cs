/*
 * Shows the player's coin and gem balances from the NetworkData singleton, and for a selected song
 * either a purchase button or a purchased label. It also runs the song purchase flow through
 * popups and a C2G_PurchaseMusic packet. Active must run before the per-frame DoUpdate, because it
 * caches the coin's unshifted position, the shift distance and the slide board. Each frame, the
 * coin text is moved left while the recharge timer reports a tick. UpdatePurchaseType picks which
 * purchase widget is visible, and PurchaseMusicAck switches to the purchased label once the server
 * answers.
 */
using UnityEngine;

public class CashPanel : UnityBehaviour {

    /// <summary>
    /// LEFT marks the frames in which the coin text is shifted left by the timer's text length, and
    /// RIGHT marks its resting position.
    /// </summary>
    private enum eCoinTranslateState {
        LEFT = 0,
        RIGHT = 1
    }

	public FT_Text m_Coin = null;
	public FT_Text m_Gem = null;

	// Toggle Purchase
	public UIButton m_btnPurchase = null;
	public PackedSprite m_imgPurchase = null;
	public FT_Text m_txtPurchase = null;
	
	private AddMusicInfo m_AddMusicInfo = null;
	public delegate void delegateUpdateMusicSelect();
	private delegateUpdateMusicSelect m_UpdateMusicSelectHandler = null;
	private EZValueChangedDelegate mOnStoreClickHandler = null;
	
	/// <summary>
	/// Hides both purchase widgets so that nothing shows until UpdatePurchaseType chooses one. It
	/// also hooks UpdateInfo into the recharge timer and caches the values DoUpdate uses every
	/// frame.
	/// </summary>
	public void Active( delegateUpdateMusicSelect _UpdateMusicSelectHandler ){
		gameObject.SetActiveRecursively( true );
        if (m_imgPurchase != null)
        {
            m_imgPurchase.gameObject.SetActiveRecursively(false);
        }

        if (m_btnPurchase != null)
        {
            m_btnPurchase.gameObject.SetActiveRecursively(false);
        }

		m_UpdateMusicSelectHandler = _UpdateMusicSelectHandler;
		
		// vecPrev is the baseline that DoUpdate offsets from. DeActive writes it back so that the
		// next Active does not read an already shifted position as the baseline.
		vecPrev = m_Coin.gameObject.transform.localPosition;
		
		m_Coin.SetText(PBX_Text.ConvertNumberTo3DigitComma((int)MNS.Singleton<NetworkData>.Instance.Coin));

		if (m_Gem != null) {
			m_Gem.SetText(PBX_Text.ConvertNumberTo3DigitComma((int)MNS.Singleton<NetworkData>.Instance.GEM));
		}
		if (m_btnPurchase != null) {
			m_btnPurchase.SetValueChangedDelegate(OnPurchaseClicked);
		}

        m_CoinRechargeTimer.Active(UpdateInfo);

        // The shift distance is whatever GetTextLength returns. For example, 40 moves a coin at x
        // = 100 to x = 60 while the timer ticks.
        COIN_TRANSLATE_X = m_CoinRechargeTimer.GetTextLength();
        m_CoinSlideBoard = m_Coin.GetComponent<FT_SlideBoard>();
		
	}
	
	public void DeActive(){
        m_CoinRechargeTimer.DeActive();

		m_AddMusicInfo = null;
        
		// Any exception raised while restoring the coin or hiding the panel is caught and only
		// logged, so DeActive itself does not throw.
		try{
			m_Coin.gameObject.transform.localPosition = vecPrev;
			gameObject.SetActiveRecursively( false );
		}catch ( System.Exception e ){
			Debug.Log("CashPanel gameObject MissingReference");
		}
	}

	private Vector3 mDefPosition = Vector3.zero;

	/// <summary>
	/// Slides the panel on or off screen over 0.3 s, with a direction of -1 when bLeft is set and
	/// +1 otherwise.
	/// </summary>
	public void ScreenInOut(bool screenIn, bool bLeft)
	{
		EZAnimation.CompletionDelegate func = null;

		if (screenIn)
		{
            // The resting position is captured only on screen-in, and OnDeactiveAnimEnd restores
            // it after sliding out.
            mDefPosition = base.transform.position;

			gameObject.SetActiveRecursively(true);
			func = OnActiveAnimEnd;
		}
		else
		{
			func = OnDeactiveAnimEnd;
		}

		// Portrait mode slides along the first axis argument; every other orientation slides along
		// the second.
		if (GlobalData.Instance.CurrentDisplay == ( ScreenOrientation.Portrait ))
		{
			AnimateScreenInOut.Do(gameObject, (bLeft)? -1.0f : 1.0f, 0.0f, screenIn, mDefPosition,
				ContentsControl.CONTENT_SIZE,
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BACK_IN),
				0.3f, 0.0f, null, func
				);
		}
		else
		{
			AnimateScreenInOut.Do(gameObject, 0.0f, (bLeft)? -1.0f : 1.0f, screenIn, mDefPosition, 
				ContentsControl.CONTENT_SIZE, 
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BACK_IN), 
				0.3f, 0.0f, null, func
				);
		}
	}
	void OnActiveAnimEnd(EZAnimation anim)
	{

	}

	void OnDeactiveAnimEnd(EZAnimation anim)
	{
		// Hides the panel first and then snaps it back to its resting position, so the next
		// screen-in starts from there.
		gameObject.SetActiveRecursively(false);

		transform.position = mDefPosition;
	}

	protected void Update() 
	{ 
		try 
		{ 
			// DoUpdate runs only when MonoBehaviourUpdateAllow is set, and any exception it throws
			// goes to HandleException instead of stopping the update.
			if (MonoBehaviourUpdateAllow)
			{ 
				DoUpdate();
			}
		} 
		catch (System.Exception e) 
		{ 
			HandleException(e); 
		} 
	} 
	protected override void DoUpdate() 
	{       
		{
			// Tick must come before IsTick, so the tick state checked below is the one for this
			// frame.
			m_CoinRechargeTimer.Tick();

            if (Input.GetMouseButtonDown(1))
            {
                Debug.LogError("m_CoinRechargeTimer.IsTick() : " + m_CoinRechargeTimer.IsTick());
            }

			if (m_CoinRechargeTimer.IsTick())
			{
				m_CoinSlideBoard.Deactive();
				m_nCurrentCoinTranslateState = CashPanel.eCoinTranslateState.LEFT;
				
				// The coin keeps its y and z and is offset only along x from vecPrev, so repeated
				// frames never accumulate the shift.
				m_Coin.gameObject.transform.localPosition = new Vector3( vecPrev.x - COIN_TRANSLATE_X ,vecPrev.y, vecPrev.z );
			}
			else
			{
				m_CoinSlideBoard.Active();
				m_nCurrentCoinTranslateState = CashPanel.eCoinTranslateState.RIGHT;

				m_Coin.gameObject.transform.localPosition = new Vector3( vecPrev.x ,vecPrev.y, vecPrev.z );
			}

			// Rewriting both balances every frame makes changes in NetworkData appear without
			// waiting for UpdateInfo.
			RefreshText();
		}
	}
	
	/// <summary>
	/// This is the callback given to the recharge timer in Active. It refreshes the coin text and
	/// then notifies the music-select handler, if one was supplied.
	/// </summary>
	private void UpdateInfo(  ){
		
		m_Coin.SetText(PBX_Text.ConvertNumberTo3DigitComma((int)MNS.Singleton<NetworkData>.Instance.Coin));
		m_nCurrentCoinTranslateState = CashPanel.eCoinTranslateState.RIGHT ;
		if (m_UpdateMusicSelectHandler != null) {
			m_UpdateMusicSelectHandler();
		}
		
	}
	
	public void RefreshText(){
		m_Coin.SetText(PBX_Text.ConvertNumberTo3DigitComma((int)MNS.Singleton<NetworkData>.Instance.Coin));
		if (m_Gem != null) {
			m_Gem.SetText(PBX_Text.ConvertNumberTo3DigitComma((int)MNS.Singleton<NetworkData>.Instance.GEM));
		}
	}

	public void UpdatePurchaseType( AddMusicInfo _addMusicInfo ,EZValueChangedDelegate _OnStoreClickHandler ) {
		m_AddMusicInfo = _addMusicInfo;
		mOnStoreClickHandler = _OnStoreClickHandler;
			
		// Both purchase widgets are hidden first so exactly one of them is shown below; the button
		// leaves an earlier song's disabled state even when Active has already hidden it.
        m_btnPurchase.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		if (m_btnPurchase.gameObject.active) {
			m_btnPurchase.gameObject.SetActiveRecursively(false);
		}
			
		if (m_imgPurchase.gameObject.active) {
			m_imgPurchase.gameObject.SetActiveRecursively(false);
		}
			
		// Purchase types 5 to 9 show the image and the purchased text; every other type shows the
		// button.
		if ( m_AddMusicInfo.purchase_type == 6
            || m_AddMusicInfo.purchase_type == 7
            || m_AddMusicInfo.purchase_type == 5
            || m_AddMusicInfo.purchase_type == 8
            || m_AddMusicInfo.purchase_type == 9
            ) {
            Debug.LogError("isMusic TRUE!!!");
			m_imgPurchase.gameObject.SetActiveRecursively(true);
			m_txtPurchase.SetText(GlobalData.GetString(StringDataEnum.UITEXT.CASHPANEL_PURCHASE));
		} else {
			m_btnPurchase.gameObject.SetActiveRecursively(true);
		}
		
		// Type 0 keeps the button visible but disabled.
		if (m_AddMusicInfo.purchase_type == 0) {
            m_btnPurchase.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}

    private void OnPurchaseClicked(IUIObject _Obj)
    {
        // The popup receives the current song info, and the user's choice returns through
        // OnPurchaseMusicClick.
        PopupBackground popup = GUI_Main.Instance.Popup(  PopupControl.Kind.PurchaseMusic, OnPurchaseMusicClick);
		popup.UpdateParam(m_AddMusicInfo);
	}

    // 음악 구매하기 선택
    private void OnPurchaseMusicClick(int _nIndex, PopupControl.Kind _eKind)
    {
        // Only index 1 continues the purchase; any other index does nothing.
        if (_nIndex == 1)
        {
            // Type 1 is checked against the coin balance, and every other type against the gem
            // balance. Both are compared with purchase_gem_cost; for example, 500 coins against a
            // cost of 800 opens the alert.
            long nPurchase = (m_AddMusicInfo.purchase_type == 1) ? MNS.Singleton<NetworkData>.Instance.Coin : MNS.Singleton<NetworkData>.Instance.GEM;

            if ((int)nPurchase < m_AddMusicInfo.purchase_gem_cost)
            {
                string ga = (m_AddMusicInfo.purchase_type == 1)? 
                    GlobalData.GetString(StringDataEnum.ShopText.SHOP_COINFailed)
                    : GlobalData.GetString(StringDataEnum.ShopText.SHOP_GEMFailed);

                string txt2 = (m_AddMusicInfo.purchase_type == 1)? 
                    GlobalData.GetString( StringDataEnum.ShopText.SHOP_MUSIC_COINFailed )
                    : GlobalData.GetString(StringDataEnum.ShopText.SHOP_MUSIC_GEMFailed);

                // The alert's choice returns through OnPurchasePointAndGemClick, which can
                // redirect the player to the store.
                PopupBackground popup = GUI_Main.Instance.Popup( PopupControl.Kind.PurchaseAlert , OnPurchasePointAndGemClick );
                popup.UpdateParam(2, GlobalData.GetString( StringDataEnum.UITEXT.ALERT ), ga ,txt2 );
            }
            else
            {
                // Input is blocked before the purchase packet is sent.
                GUI_Main.Instance.BlockInput(true, true, true);

                C2G_PurchaseMusic cConPurMusic = new C2G_PurchaseMusic();
                cConPurMusic.music_idx = m_AddMusicInfo.music_idx;
                MNS.Singleton<Network>.Instance.SendPacket(cConPurMusic);
            }
        }

    }

	/// <summary>
	/// On index 1, selects the store's coin menu with the point or gem submenu to match the song's
	/// currency, then calls the store handler with a null object.
	/// </summary>
	private void OnPurchasePointAndGemClick( int _nIndex , PopupControl.Kind _eKind ) {
		if(_nIndex == 1){
			GlobalData.Instance.g_eSelectedStoreMainmenu = GlobalEnum.MainMenus.STORE_Coin;
			
			if( m_AddMusicInfo.purchase_type == 1 ){
				GlobalData.Instance.g_eSelectedStoreSubmenu = GlobalEnum.SubMenus.STOREPOINTGEM_Point;
			}else{
				GlobalData.Instance.g_eSelectedStoreSubmenu = GlobalEnum.SubMenus.STOREPOINTGEM_Gem;	
			}
			
			if (mOnStoreClickHandler != null) {
				mOnStoreClickHandler(null);	
			}
		}
	}
	
	/// <summary>
	/// Handles the server's purchase reply: it shows the purchased label in place of the button and
	/// rereads both balances.
	/// </summary>
	public void PurchaseMusicAck( G2C_PurchaseMusicAck packet ){
		
		m_btnPurchase.gameObject.SetActiveRecursively( false );
		m_imgPurchase.gameObject.SetActiveRecursively( true );
		RefreshText();
		
		if (!m_imgPurchase.gameObject.active) {
			m_imgPurchase.gameObject.SetActiveRecursively( true );
		}
		
		m_txtPurchase.SetText( GlobalData.GetString(StringDataEnum.UITEXT.CASHPANEL_PURCHASE) );
	}


    /// <summary>
    /// Shift distance taken from the recharge timer's text length in Active.
    /// </summary>
    float COIN_TRANSLATE_X;
    FT_SlideBoard m_CoinSlideBoard;
    eCoinTranslateState m_nCurrentCoinTranslateState = eCoinTranslateState.RIGHT;

    public CoinRechargeTimer m_CoinRechargeTimer = null;

    /// <summary>
    /// Coin position recorded in Active before any shift.
    /// </summary>
    Vector3 vecPrev;
	bool m_CoinTranslate_state;
}
