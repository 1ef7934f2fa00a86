/*
 * Drives a lens dirt and flare material from the sun's position relative to the camera that
 * ReplayEnvironmentManager holds as lensCamera. Start records the screen size and registers this
 * object, the camera and the sun with the manager. LateUpdate reads lensCamera and sunPoint back
 * from the manager each frame, so other code can switch the camera by changing that field. The
 * sun's screen position picks the flare and line texture scale and offset between center and edge
 * values, and the camera-to-sun angle sets color and alpha.
 */
using UnityEngine;

public class LensDirtDynamicAlpha : MonoBehaviour
{
	public float valueMin = 0.1f;
	public float valueMax = 1f;
	public Camera currentCam;
	public Transform sunPos;
	public Material mat;
	public AnimationCurve valueCurve;
    /// <summary>
    /// Read once in Start and used as the reference for normalizing the sun's screen position.
    /// </summary>
    public float _screenW = 0;

    public float _screenH = 0;
    public Vector2 _screenPos = new Vector2();
	/// <summary>
	/// The sun's position relative to screen center, normalized to about -1..1 while the sun is on
	/// screen and beyond that range when it is off screen.
	/// </summary>
	public float tarCanvas_W = 0f;
	public float tarCanvas_H = 0f;
	/// <summary>
	/// Divisors that turn the normalized position into a lerp rate; for example, tarCanvas_W 0.7
	/// divided by 3.5 gives 0.2.
	/// </summary>
	public float canvasW_max =3.5f;
	public float canvasH_max = 2.5f;
	public AnimationCurve flareLayer_Curve;

	/// <summary>
	/// Laid out as (scaleX, scaleY, offsetX, offsetY); the edge vectors are read as x,z for
	/// horizontal and y,w for vertical.
	/// </summary>
	public Vector4 flareLayer_Center = new Vector4(1f, 1f, 0f, 0f);
	public Vector4 flareLayer_West= new Vector4(0.4f, 0.4f, 1f, 0.25f);
	public Vector4 flareLayer_East= new Vector4(0.43f, 0.45f, -0.2f, 0.5f);

	public Vector4 line1Layer_Center = new Vector4(1f, 1f, 0f, 0f);
	public Vector4 line1Layer_Val0= new Vector4(0.4f, 0.4f, 1f, 0.25f);
	public Vector4 line1Layer_Val1= new Vector4(0.43f, 0.45f, -0.2f, 0.5f);
	
	public Color lineColor_Val0= Color.white;
	public Color lineColor_Val1= Color.white;

	Vector4 lerpTarget_W= new Vector4();
	Vector4 lerpTarget_H= new Vector4();
	
	public bool _debugTestScene =false;

	// Use this for initialization
	void Start ()
	{
		_screenW = Screen.width;
		_screenH = Screen.height;

		ReplayEnvironmentManager.lensEfxObject = this.gameObject;

		if(ReplayEnvironmentManager.sunPoint != null)
		{
			sunPos = ReplayEnvironmentManager.sunPoint;
		}

		if(ReplayEnvironmentManager.sceneCamera != null)
		{
			currentCam = ReplayEnvironmentManager.sceneCamera;
			ReplayEnvironmentManager.lensCamera = currentCam;
 		}

		// materials returns per-renderer instances, so the edits below affect only this renderer
		// and not the shared asset.
		Material currentMaterial = gameObject.GetComponent<MeshRenderer>().materials[0];
		if(currentMaterial != null)
		{
			mat= currentMaterial;
		}
		
		Debug.Log("렌즈더트 이펙트 변수: lensCam = "+ReplayEnvironmentManager.lensCamera+" sceneCam = " + ReplayEnvironmentManager.sceneCamera + " sunPoint = "+ ReplayEnvironmentManager.sunPoint + " ");
		// In a standalone test scene, this fills the manager from the inspector values when
		// nothing else has set them, so LateUpdate has a camera and a sun.
		if(_debugTestScene)
		{
			if(ReplayEnvironmentManager.sunPoint == null)
			{
				ReplayEnvironmentManager.sunPoint = sunPos;
			}
			if(ReplayEnvironmentManager.lensCamera == null)
			{
				ReplayEnvironmentManager.sceneCamera = currentCam;
				ReplayEnvironmentManager.lensCamera = currentCam;
			}
		}
		
	}

	/// <summary>
	/// Registers again on each enable, because Start runs only once per component.
	/// </summary>
	void OnEnable()
	{
		ReplayEnvironmentManager.lensEfxObject = this.gameObject;
	}

	/// <summary>
	/// Running in LateUpdate means the camera is read after it has moved during this frame's
	/// Update.
	/// </summary>
	void LateUpdate()
	{
		if(this.gameObject.activeSelf)
		{
			// Nothing is updated until the manager has both a lens camera and a sun point and a
			// material was found.
			if(ReplayEnvironmentManager.lensCamera != null && ReplayEnvironmentManager.sunPoint != null && mat != null )
			{

				
				currentCam = ReplayEnvironmentManager.lensCamera;
				sunPos = ReplayEnvironmentManager.sunPoint;


				_screenPos = currentCam.WorldToScreenPoint(sunPos.position);

				// For example, width 1000 with the sun at x 750 gives (750 - 500) / 500 = 0.5, and
				// the exact center gives 0.
				tarCanvas_W = (_screenPos.x - (_screenW*0.5f)) / (_screenW*0.5f);
				tarCanvas_H = (_screenPos.y - (_screenH*0.5f)) / (_screenH*0.5f);


				// The angle is 180 when the camera looks straight at the sun, because forward is
				// then opposite the sun-to-camera direction, so tempA is 1 when facing the sun and
				// 0 when facing directly away.
				float angle = Vector3.Angle(currentCam.transform.forward, currentCam.transform.position - sunPos.position);
				float tempA = angle/180;
				// Maps tempA into valueMin..valueMax; with 0.1 and 1, a tempA of 0.5 gives 0.55,
				// which is then passed through valueCurve and offset by valueMin.
				float tempB = ((valueMax - valueMin)*tempA) +valueMin;

				float targetValue = valueCurve.Evaluate(tempB) + valueMin;

				// 이펙트 모바일 셰이더에서 값 적용 안됨
				mat.SetColor("_Color", new Color(targetValue,targetValue,targetValue,targetValue));

				// 랜즈플레어 칸버스 조작 할때
				float flareLayer_lerpRate_X = tarCanvas_W/canvasW_max;
				float flareLayer_lerpRate_Y= tarCanvas_H/canvasH_max;

				

				// A positive value means the sun projects past the horizontal center; that side
				// lerps toward the West values, while the other side flips the rate's sign so Lerp
				// gets a positive t.
				if(tarCanvas_W > 0)	// 왼쪽
				{
					lerpTarget_W = new Vector4(flareLayer_West.x, flareLayer_West.z, line1Layer_Val0.x , line1Layer_Val0.z);
				}
				else 				// 오른쪽
				{
					flareLayer_lerpRate_X *= -1;
					lerpTarget_W = new Vector4(flareLayer_East.x, flareLayer_East.z, line1Layer_Val1.x , line1Layer_Val0.z);
				}

				if(tarCanvas_H > 0)	// 위
				{					
					lerpTarget_H = new Vector4(flareLayer_West.y, flareLayer_West.w, line1Layer_Val0.y , line1Layer_Val0.w);
				}					
				else 				// 아래
				{
					flareLayer_lerpRate_Y *= -1;
					lerpTarget_H = new Vector4(flareLayer_East.y, flareLayer_East.w, line1Layer_Val1.y , line1Layer_Val0.w);
				}

				// Mathf.Lerp clamps t to 0..1, so a rate above 1 holds the edge value; for
				// example, rate 0.2 from center scale 1 toward West 0.4 gives 0.88.
				float flareLayer_ScaleX =		Mathf.Lerp(flareLayer_Center[0], lerpTarget_W[0], flareLayer_lerpRate_X);
				float flareLayer_ScaleY = 		Mathf.Lerp(flareLayer_Center[1], lerpTarget_H[0], flareLayer_lerpRate_Y);
				float flareLayer_OffsetX = 	Mathf.Lerp(flareLayer_Center[2], lerpTarget_W[1], flareLayer_lerpRate_X);
				float flareLayer_OffsetY = 	Mathf.Lerp(flareLayer_Center[3], lerpTarget_H[1], flareLayer_lerpRate_Y);
				
				mat.SetTextureScale	 	("_MainTex1", new Vector2 (flareLayer_ScaleX,  flareLayer_ScaleY));
				mat.SetTextureOffset 	("_MainTex1", new Vector2 (flareLayer_OffsetX, flareLayer_OffsetY));


				// 노말라인 값
				if(tarCanvas_H > 0)	// 위
				{					

					// Above center the line layer lerps toward line1Layer_Val1 and below it toward
					// Val0, by the vertical rate; the line color uses the raw vertical position,
					// which Color.Lerp clamps.
					mat.SetTextureScale	 	("_lensFxLine"		, Vector2.Lerp(new Vector2(line1Layer_Center[0], line1Layer_Center[1]), new Vector2(line1Layer_Val1.x, line1Layer_Val1.y), flareLayer_lerpRate_Y));
					mat.SetTextureOffset 	("_lensFxLine"		, Vector2.Lerp(new Vector2(line1Layer_Center[2], line1Layer_Center[3]), new Vector2(line1Layer_Val1.z, line1Layer_Val1.w), flareLayer_lerpRate_Y));
					mat.SetColor			( "_lensFxLineColor", Color.Lerp(lineColor_Val0, lineColor_Val1, tarCanvas_H));
				}					
				else 				// 아래
				{
					mat.SetTextureScale	 	("_lensFxLine"		, Vector2.Lerp(new Vector2(line1Layer_Center[0], line1Layer_Center[1]), new Vector2(line1Layer_Val0.x, line1Layer_Val0.y), flareLayer_lerpRate_Y));
					mat.SetTextureOffset 	("_lensFxLine"		, Vector2.Lerp(new Vector2(line1Layer_Center[2], line1Layer_Center[3]), new Vector2(line1Layer_Val0.z, line1Layer_Val0.w), flareLayer_lerpRate_Y));
					mat.SetColor			( "_lensFxLineColor", Color.Lerp(lineColor_Val0, lineColor_Val1, tarCanvas_H * -1f));
				}

				// Both alphas come from flareLayer_Curve at tempA, so they rise and fall together
				// as the camera turns toward the sun.
				mat.SetFloat			( "_MainTex1_alpha" , flareLayer_Curve.Evaluate(tempA));
				mat.SetFloat 			( "_lensFxLine_alpha" , flareLayer_Curve.Evaluate(tempA));

				
				// Debug lines to the sun and along the camera's forward and up axes, each lasting
				// a single frame.
				Debug.DrawLine (currentCam.transform.position, sunPos.position, Color.white, 0f);
				Debug.DrawLine (currentCam.transform.position, currentCam.transform.position + (currentCam.transform.forward * 200), Color.blue, 0f);
				Debug.DrawLine (currentCam.transform.position, currentCam.transform.position + (currentCam.transform.up * 200), Color.red, 0f);
			}
		}
	}
}
