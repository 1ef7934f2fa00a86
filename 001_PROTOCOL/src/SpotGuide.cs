/*
 * Highlights a target object with a spot effect parented to the UI camera and a SpotGuideDlg
 * placed over the object's screen position. Guide records the target, acquires the effect and
 * positions it either once or every frame through a coroutine. Finish hides the effect, stops the
 * coroutine, closes the dialog and clears the target, but keeps the effect for reuse. The effect
 * comes from the FXManager pool, or else from a prefab load that is flagged so that ReleaseEffect
 * destroys it instead of returning it to the pool.
 */
using UnityEngine;
using System.Collections;

public class SpotGuide
{
    /// <summary>
    /// ONCE positions the effect and dialog a single time; TRACKING repositions them every frame
    /// until stopped.
    /// </summary>
    public enum FOLLOW_TYPE
	{
        ONCE,
		TRACKING
	}
	
	private GameObject _spotEffect = null;
	private GameObject _followingObject = null;
	
	private Coroutine _followingRoutine = null;

	/// <summary>
	/// True only when the effect came from the prefab load, not from the pool.
	/// </summary>
	private bool m_bManualLoadSpotEffect = false;
		
    /// <summary>
    /// Returns early only while a tracking routine is already following the same object, so a ONCE
    /// guide on the same object runs again. Any other earlier target is finished before the new one
    /// is set.
    /// </summary>
    public void Guide(GameObject go, FOLLOW_TYPE followtype, bool boxenable = true, GameObject dummy = null)
    {
		if(_followingRoutine != null && _followingObject == go)
			return ;
		
        if(_followingObject != null)
		{
            Finish();			
		}
		
		_followingObject = go;
		
		AcquireEffect(go);
        FollowObject(go, followtype, boxenable, dummy);
		
        BlockEscapeButton(true);
    }
	
    /// <summary>
    /// Deactivates the effect without releasing it, so the next Guide reuses it through
    /// AcquireEffect's null check; only ReleaseEffect returns or destroys it.
    /// </summary>
    public void Finish()
    {
		StopEffect();
		StopFollowing();
		
		CloseDlg();	

        _followingObject = null;

        BlockEscapeButton(false);
    }

	/// <summary>
	/// Tries the pool first, with the current UI camera as parent. If that yields nothing, it falls
	/// back to the NGUI camera and loads the prefab path. Any effect obtained is activated, scaled
	/// and faded in.
	/// </summary>
	private void AcquireEffect(GameObject go)
	{
		if(_spotEffect == null)
		{
			GameObject uiCameraObject = UICamera.currentCamera != null ? UICamera.currentCamera.gameObject : null; 
			_spotEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.KIND_FX_UI_SPOT_GUIDE
				, uiCameraObject, uiCameraObject, 10000, uiCameraObject != null ? uiCameraObject.layer : 0);
		}
		
		if(_spotEffect == null)
		{

			GameObject uiCameraObject = UICamera.currentCamera != null ? UICamera.currentCamera.gameObject : null;
			
			if(uiCameraObject == null)
			{
				Camera uiCamera = PublicMethod.GetNGUICamera();
				
				if(uiCamera != null)
				{
					uiCameraObject = uiCamera.gameObject;
				}
			}
			
			_spotEffect = FXManager.Instance.AcquireInstance("Assets/Bundles/Effects/Prefabs/UI/FX_UI_SpotGuide.prefab"
				, uiCameraObject, Vector3.zero, null, uiCameraObject, 10000, true, 0.0f
				, uiCameraObject != null ? uiCameraObject.layer : 0
				, true );
			
			// A loaded instance is not pooled, so this flag makes ReleaseEffect destroy it
			// instead.
			if(_spotEffect != null)
			{
				m_bManualLoadSpotEffect = true;
			}
		}
	    
		if(_spotEffect != null)
		{
            _spotEffect.SetActive(true);
			_spotEffect.transform.localScale = new Vector3(3000, 3000, 1);
			StartTweenalpha();
		}
	}

	public void ReleaseEffect()
	{	
        if(_spotEffect != null)
		{
			EndTweenAlpha();
			
			if(m_bManualLoadSpotEffect == true)
			{
				GameObject.Destroy(_spotEffect);
			}
			else
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.KIND_FX_UI_SPOT_GUIDE, _spotEffect);
			}

			_spotEffect = null;

			m_bManualLoadSpotEffect = false;
		}
	}
	
	private void StopEffect()
    {
		if(_spotEffect != null)
		{
			EndTweenAlpha();
            _spotEffect.SetActive(false);
        }
    }
	
	/// <summary>
	/// For TRACKING, StopFollowing runs first, so the null check always passes and the new
	/// coroutine replaces any old one.
	/// </summary>
	private void FollowObject(GameObject go, FOLLOW_TYPE followtype, bool boxenable = true, GameObject dummy = null)
	{
		switch(followtype)
		{
		case FOLLOW_TYPE.ONCE:		FollowObject(go, boxenable, dummy);		break;
		case FOLLOW_TYPE.TRACKING:
			StopFollowing();
			
			if(_followingRoutine == null)
				_followingRoutine = Util.StaticCoroutine.DoCoroutine(CoFollowObject(go, boxenable, dummy));
			
			break;
		}
	}

	/// <summary>
	/// A non-null dummy replaces go as the anchor for position and size, while the dialog still
	/// gets go. The offset moves the screen origin to the centre before scaling by UIRoot; for
	/// example, on a 1280x720 screen a point at (640,360) becomes (0,0,z).
	/// </summary>
	private void FollowObject(GameObject go, bool boxenable = true, GameObject dummy = null)
	{
		GameObject followObject = dummy == null ? go : dummy; 

		Vector3 position = GetScreenPosition(followObject);
		Vector3 size = GetSize(followObject);
		
        if(_spotEffect != null)
		{
			if(followObject == null)
			{
				// A null anchor parks the effect far off screen.
				_spotEffect.transform.localPosition = new Vector3(9999, 9999, 9999);
			}
			else
			{				
				_spotEffect.transform.localPosition = position + GetOffset();
			}
		}
        
		GameObject goUIRoot = GameObject.Find("UI Root");
		
		if(goUIRoot != null)
        {
            UIRoot uiRoot = goUIRoot.GetComponent<UIRoot>();
			
            if(uiRoot != null && _spotEffect != null)
            {
                _spotEffect.transform.localPosition *= uiRoot.pixelSizeAdjustment;
            }
        }

        OpenDlg(size, position, go, boxenable);
	}
	
	/// <summary>
	/// Shifts the object by its collider centre for the projection, then restores the shift, so the
	/// projected point is the collider centre. With no camera for the layer, the result is zero.
	/// </summary>
	private Vector3 GetScreenPosition(GameObject go)
	{
		if(go == null)
		{
			return new Vector3(0f, 0f, 0f);
		}

		Camera camera = GetCamera(go.layer);
		
		Vector3 screenPos = Vector3.zero;

		if(camera != null)
		{
			BoxCollider boxCollider = go.GetComponent<BoxCollider>();
			Vector3 delta = Vector3.zero;
			
			if(boxCollider != null)
			{
				delta = boxCollider.center;
			}
			
			go.transform.localPosition += delta;
			screenPos = camera.WorldToScreenPoint(go.transform.position);
			go.transform.localPosition -= delta;
		}
		else
		{

		}
		
		return screenPos;
	}
	
	/// <summary>
	/// NGUI_2D objects use the collider size, or else the widget bounds. Other layers project the
	/// collider bounds to a GUI rect and halve it; for example, a 200x100 rect gives (100,50,0).
	/// Objects on other layers without a collider get zero.
	/// </summary>
	private Vector3 GetSize(GameObject go)
	{
		if(go == null)
		{
			return new Vector3(0f, 0f, 0f);
		}
		
		Vector3 size = Vector3.zero;

		if(go.layer == LayerMask.NameToLayer("NGUI_2D"))
		{
			BoxCollider boxCollider = go.GetComponent<BoxCollider>();
			
			if(boxCollider != null)
			{
				size = boxCollider.size;
			}
			else
			{
				size = NGUIMath.CalculateRelativeWidgetBounds(go.transform).size;
			}
		}
		else
		{
			BoxCollider boxCollider = go.GetComponent<BoxCollider>();
			
			if(boxCollider != null)
			{
				Camera camera = GetCamera(go.layer);

				if(camera == null)
				{
					camera = PublicMethod.GetNGUICamera();
				}

				// Enabled only for the measurement, because a disabled collider reports empty
				// bounds; the earlier state is restored afterwards.
				bool isEnabled = boxCollider.enabled;
				boxCollider.enabled = true;

				Rect rect = PublicUIMethod.GUIRectWithObject(go.transform.position, boxCollider.bounds.size, camera);
				size = new Vector3(rect.width, rect.height, 0) * 0.5f;

				boxCollider.enabled = isEnabled;
			}
		}
		
		return size;
	}
	
	/// <summary>
	/// NGUI_2D maps to the current UI camera and layers C0 to C5 map to the matching game camera.
	/// Any other layer, or a missing GameCameraController, gives null.
	/// </summary>
	public static Camera GetCamera(int layer)
	{
		Camera camera = null;

		if(layer == LayerMask.NameToLayer("NGUI_2D"))
		{
			camera = UICamera.currentCamera;
		}
		else
		{
			if(GameCameraController.Instance == null)
				return camera;
			
			if(layer == LayerMask.NameToLayer("C0"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);
			}
			else if(layer == LayerMask.NameToLayer("C1"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
			}
			else if(layer == LayerMask.NameToLayer("C2"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2);
			}
			else if(layer == LayerMask.NameToLayer("C3"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C3);
			}
			else if(layer == LayerMask.NameToLayer("C4"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
			}
			else if(layer == LayerMask.NameToLayer("C5"))
			{
				camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C5);
			}
		}
		
		return camera;
	}
	
	/// <summary>
	/// Never ends by itself; only KillCoroutine in StopFollowing stops it.
	/// </summary>
	private IEnumerator CoFollowObject(GameObject go, bool boxenable = true, GameObject dummy = null)
	{
		while(true)
		{
            FollowObject(go, boxenable, dummy);
			
			yield return null;
		}
	}
	
	private Vector3 GetOffset()
	{
		return new Vector3(-Screen.width * 0.5F, -Screen.height * 0.5F, 0f);
	}
	
	private void StopFollowing()
	{
		if(_followingRoutine != null)
		{
			Util.StaticCoroutine.KillCoroutine(_followingRoutine);
			_followingRoutine = null;
		}
	}
	
	private void OpenDlg(Vector3 size, Vector3 screenPosition, GameObject go, bool boxenable = true)
	{        
		SpotGuideDlg spotGuideDlg = UIFormManager.Instance.GetUIForm<SpotGuideDlg>("SpotGuideDlg", "UI Root");
		
		if(spotGuideDlg != null)
		{
			spotGuideDlg.OpenWith(size, screenPosition, go, boxenable);
		}
	}
	
	private void CloseDlg()
	{
		UIFormManager.Instance.CloseUIForm<SpotGuideDlg>("SpotGuideDlg");
	}
	
	private void BlockEscapeButton(bool block)
	{
	}
	
	/// <summary>
	/// Fades the effect to alpha 130/255 over 0.4 seconds; EndTweenAlpha drops it to zero at once.
	/// </summary>
	private void StartTweenalpha()
	{
		TweenAlpha tweenAlpha = TweenAlpha.Begin(_spotEffect, 0.4f, 130 / 255.0f);
	}
	
	private void EndTweenAlpha()
	{
		TweenAlpha tweenAlpha = TweenAlpha.Begin(_spotEffect, 0f, 0f);
	}

	private static GameObject m_ManualLoadSpotObject = null;
}
