/*
 * Holds a portrait/landscape toggle pair. ActiveControl shows the object, sets both toggles from
 * the current orientation and hooks OnChangeDisplay to them; Close unhooks the handler and hides
 * the object. A toggle changes orientation only when its new state is "Active". Any button other
 * than m_Portrait is treated as the landscape button.
 */
using UnityEngine ;


/////////////////////////////////////////////////////////////////////////
public class OptionControl : UnityBehaviour
{
	public UIStateToggleBtn m_Portrait ;
	public UIStateToggleBtn m_Landscape ;

	private void OnChangeDisplay(IUIObject obj)
	{
		UIStateToggleBtn display = (UIStateToggleBtn) obj ;
		// Any other sender, not just m_Landscape, takes the landscape branch and applies
		// LandscapeLeft.
		if(m_Portrait == display)
		{
			Debug.Log("Portrait - " + display.StateName) ;
			if(display.StateName == "Active")
				GlobalData.Instance.DisplayChange(ScreenOrientation.Portrait) ;
		}
		else
		{
			Debug.Log("Landscape - " + display.StateName) ;
			if(display.StateName == "Active")
				GlobalData.Instance.DisplayChange(ScreenOrientation.LandscapeLeft) ;
		}
	}

	public void ActiveControl()
	{
		gameObject.SetActiveRecursively(true) ;
		// Only Portrait counts as portrait, so any other current orientation shows Landscape as
		// active.
		m_Portrait.SetToggleState(GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait ? "Active" : "Normal") ;
		m_Landscape.SetToggleState(GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait ? "Normal" : "Active") ;
		m_Portrait.SetValueChangedDelegate(OnChangeDisplay) ;
		m_Landscape.SetValueChangedDelegate(OnChangeDisplay) ;
	}

	public void Close()
	{
		// The handlers are detached before the object is deactivated.
		m_Portrait.SetValueChangedDelegate(null) ;
		m_Landscape.SetValueChangedDelegate(null) ;
		gameObject.SetActiveRecursively(false) ;
	}
}
