using UnityEngine;

/// <summary>
/// Content of a lobby popup: it is given its parameters and alert texts before Init, reports its
/// button presses by index, and hands its input values (getParams) to whoever opened it.
/// </summary>
public class PopupBase : UnityBehaviour
{
	public delegate void delegateOnClicked( int index );

	protected delegateOnClicked	mOnClicked	= null;
	protected object[]			mParams		= null;
	protected string			mTitle		= string.Empty;
	protected AlertData			mAlertData	= null;

	public virtual void Init( delegateOnClicked handler )
	{
		mOnClicked = handler;
	}

	public virtual void UpdateParam( params object[] param )
	{
		mParams = param;
	}

	public void UpdateAlertData( AlertData alertData )
	{
		mAlertData = alertData;
	}

	public virtual object[] getParams()
	{
		return mParams;
	}

	protected void SetTitle( string title )
	{
		mTitle = title;
	}

	protected virtual void OnContentClicked( int index )
	{
		if( mOnClicked != null )
			mOnClicked( index );
	}
}
