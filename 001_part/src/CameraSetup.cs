/*
 * Configures Camera.main once on awake, unless PB_Display2D is already initialised; in that case
 * the GUI camera hierarchy is switched off instead. An orthographic setup gives one world unit per
 * screen pixel. A perspective setup instead scales the camera's x and y by twice
 * projectionMatrix.m00. When iPad handling is on and the aspect matches IPadBaseSize,
 * EZAnchor.VGap receives half the vertical space left over by the scaled base height.
 */
using UnityEngine;

public class CameraSetup : UnityBehaviour {
	
	
	public bool m_UsePerspective = false;
	public bool m_SeperateIPadAspect = false;
	
	public Camera GUICamera;
	
	public Vector2 BaseSize = new Vector2( 640 , 960 );
	public Vector2 IPadBaseSize = new Vector2(1024 , 768);
	
	protected override void DoAwake()
	{
		if(PB_Display2D.DisplayInit) {
			Debug.Log("== Detecting PB_Display2D - this camera has been disabled!");
			GUICamera.gameObject.SetActiveRecursively(false);
			return;
		}

		transform.position = new Vector3(0.5f, -0.5f, 0);
		SetupCamera();
	}
	protected override void DoStart()
	{
		if(PB_Display2D.DisplayInit)
			return;
		
	}

	void SetupCamera()
	{
		Debug.Log("SetupCamera : " + Screen.width + "/" + Screen.height + " isOrtho:" + !m_UsePerspective);
		Camera.main.isOrthoGraphic = !m_UsePerspective;
			
		bool bIPad = false;
		// The aspects are compared with exact float equality, so a slightly different ratio is
		// treated as the retina case.
		if( m_SeperateIPadAspect && Camera.main.aspect == IPadBaseSize.x/IPadBaseSize.y){
			bIPad = true;
			Debug.Log("CameraSetup : camera for ipad");
		}
		else{
			Debug.Log("CameraSetup : camera for retina");
		}
		if ( m_UsePerspective == false ){					
			// Half the screen height makes one unit equal one pixel; for example, a height of 960
			// gives an orthographicSize of 480.
			Camera.main.orthographicSize = Screen.height * 0.5f;
		}else{			
			float pscale = Camera.main.projectionMatrix.m00 * 2f;
			Vector3 campos = Camera.main.transform.localPosition;
			campos.x *= pscale;
			campos.y *= pscale;
			Camera.main.transform.localPosition = campos;
		}
		
		if ( bIPad )
		{
			// For example, a height of 1536 with CameraScale 1.5 gives (1536 - 960 × 1.5) × 0.5 =
			// 48.
			EZAnchor.VGap = Mathf.Round((Screen.height - BaseSize.y * EZCamera.CameraScale)*0.5f);
		}
	}
	
}
