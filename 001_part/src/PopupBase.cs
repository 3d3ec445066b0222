using UnityEngine;

/// <summary>
/// Content of a lobby popup: it is given its parameters and alert texts before Init, reports its
/// button presses by index, and hands its input values (getParams) to whoever opened it.
/// </summary>
public class PopupBase : UnityBehaviour
{
	public delegate void delegateOnClicked( int index );

	/// <summary>
	/// The popup's buttons: a tap on the button at index i reports i.
	/// </summary>
	public UIButton[]			m_Buttons	= new UIButton[0];

	protected delegateOnClicked	mOnClicked	= null;
	protected object[]			mParams		= null;
	protected string			mTitle		= string.Empty;
	protected AlertData			mAlertData	= null;

	public virtual void Init( delegateOnClicked handler )
	{
		mOnClicked = handler;
		for( int i = 0; i < m_Buttons.Length; ++i )
		{
			int index = i;
			m_Buttons[ i ].SetValueChangedDelegate( delegate( IUIObject obj ) { OnContentClicked( index ); } );
		}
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
