using UnityEngine;

/// <summary>
/// One open lobby popup: it holds the popup's kind, texts and parameters, starts its content (a
/// PopupBase on the same object or below) and passes the content's button presses to the opener.
/// </summary>
public class PopupBackground : UnityBehaviour
{
	PopupControl.Kind							mKind;
	PopupControl.delegatePopupNotify			mNotifyHandler			= null;
	PopupControl.delegatePopupNotifyWithData	mNotifyWithDataHandler	= null;
	AlertData									mAlertData				= null;
	object[]									mParams					= new object[0];
	bool										mBackgroundTranslate	= false;
	PopupBase									mContent				= null;

	public void Init( PopupControl.Kind kind, PopupControl.delegatePopupNotify notifyHandler,
					  PopupControl.delegatePopupNotifyWithData notifyWithDataHandler, AlertData alertData )
	{
		mKind = kind;
		mNotifyHandler = notifyHandler;
		mNotifyWithDataHandler = notifyWithDataHandler;
		mAlertData = alertData;
	}

	/// <summary>
	/// The content is started here, after the opener has set its parameters through UpdateParam.
	/// </summary>
	protected override void DoStart()
	{
		mContent = gameObject.GetComponentInChildren<PopupBase>();
		if( mContent != null )
		{
			mContent.UpdateParam( mParams );
			mContent.UpdateAlertData( mAlertData );
			mContent.Init( OnContentClicked );
		}
	}

	public void UpdateParam( params object[] param )
	{
		mParams = param;
		if( mContent != null )
			mContent.UpdateParam( param );
	}

	public void EnableBackgroundTranslate( bool enable )
	{
		mBackgroundTranslate = enable;
	}

	public void Close()
	{
		gameObject.SetActiveRecursively( false );
		Destroy( gameObject );
	}

	/// <summary>
	/// The sign-up consent popup stays open between its buttons (its opener closes it); any other
	/// popup closes once the press is reported.
	/// </summary>
	void OnContentClicked( int index )
	{
		if( mNotifyHandler != null )
			mNotifyHandler( index, mKind );

		if( mNotifyWithDataHandler != null )
			mNotifyWithDataHandler( index, mKind, mContent.getParams() );

		if( mKind != PopupControl.Kind.SignUpConsent )
			Close();
	}
}
