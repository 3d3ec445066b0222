using UnityEngine;

/// <summary>
/// Content of a lobby popup: it reports its button presses by index, and hands its parameters (set
/// before Init) and its input values (getParams) to whoever opened it.
/// </summary>
public class PopupBase : UnityBehaviour
{
	public delegate void delegateOnClicked( int index );

	protected delegateOnClicked	mOnClicked	= null;
	protected object[]			mParams		= null;
	protected string			mTitle		= string.Empty;

	public virtual void Init( delegateOnClicked handler )
	{
		mOnClicked = handler;
	}

	public void UpdateParam( params object[] param )
	{
		mParams = param;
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
