using UnityEngine;

/// <summary>
/// Click highlight of a button (the maker's EZ GUI add-on). BeginHighlight calls the handler with
/// true when the highlight starts and with false when it ends, HIGHLIGHT_DURATION seconds later,
/// also while the button's object is inactive.
/// </summary>
public class EZButtonEffect : UnityBehaviour
{
	public delegate void delegateHighlight( bool isBegin, object[] param );

	const float HIGHLIGHT_DURATION = 0.3f;

	public void BeginHighlight( delegateHighlight handler, object[] param )
	{
		if( handler != null )
		{
			handler( true, param );
		}
		HighlightTime.Do( gameObject, HIGHLIGHT_DURATION, anim =>
		{
			if( handler != null )
			{
				handler( false, param );
			}
		} );
	}

	sealed class HighlightTime : EZAnimation
	{
		public static void Do( GameObject sub, float dur, CompletionDelegate del )
		{
			new HighlightTime().Begin( sub, ANIM_MODE.By, null, dur, 0.0f, null, del );
		}
	}
}
