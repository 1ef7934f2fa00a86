/*
 * Makes a territory statue respond to taps only when the user has Facebook enabled. On a tap, the
 * camera moves to a point three units off the statue on the x and z axes, and every child mesh
 * briefly pulses toward a darker tint and back. The castle info dialog and the property block used
 * for the tint are held in static fields, so all instances share them. CreateCastleInfoDlg reads
 * the static transform set in Start, so it can run only after some statue has started. Until that
 * dialog has been created, the pulse does nothing beyond setting and clearing its busy flag.
 */
using UnityEngine;
using System.Collections;

//=====================================================================================
// TerritoryFacebookStatue

public class TerritoryFacebookStatue : MonoBehaviour
{
    [SerializeField]
    private Color _focusColor = new Color(180f / 255f, 180f / 255f, 180f / 255f, 255f / 255f);                 // 포커스 색상
    private Color _baseColor = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
    private bool isFocusEffect = false;

    private static CastleInfoDlg _castleInfoDlg;
    /// <summary>
    /// Written by each instance's Start; the last one to start wins.
    /// </summary>
    private static Transform _thisTransform;
    private static N3DFBPresentDlg _n3dFBPresentDlg;

    /// <summary>
    /// Created only inside CreateCastleInfoDlg; while it is null, FocusEffect skips the colour
    /// steps.
    /// </summary>
    private static MaterialPropertyBlock focusMaterialPropertyBolck = null;

    public void Awake() 
    { 
	}

    public void Start()
    {
        _thisTransform = transform;
    }

    public static void CreateCastleInfoDlg()
    {
        if (!User.UseFacebook())
            return;

        // Creates the dialog only once per run because the field is static; later calls do nothing
        // once it exists.
        if (_castleInfoDlg == null)
        {
            focusMaterialPropertyBolck = new MaterialPropertyBlock();
            // Attaches the 3D dialog to the DM_Headup child of the statue whose Start ran last.
            _castleInfoDlg = UIFormManager.Instance.InstantiateUIForm3D<CastleInfoDlg>("CastleInfoDlg", _thisTransform.FindChildRecursive("DM_Headup").gameObject, "UI Root");
            if (_castleInfoDlg == null)
                NDream.WDebug.FLogError("_castleInfoDlg == null");
            else
            {
                _castleInfoDlg.BindUIControls();
                _castleInfoDlg.BindUIEvents();
                _castleInfoDlg.Init();

                // The dialog gets a building controller of its own, holding a new
                // TerritoryBuilding of kind 51, before SetTerritory is called.
                TerritoryBuildingController castleInfoController = _castleInfoDlg.gameObject.AddComponent<TerritoryBuildingController>();
                castleInfoController.BuildingData = new TerritoryBuilding();
                castleInfoController.BuildingData.kind = 51;
                _castleInfoDlg.SetTerritory(castleInfoController);
            }
        }
    }

    void Update()
    {
        if (_n3dFBPresentDlg != null)
        {
            // Each frame, keeps the present dialog at its parent's origin while the field is set.
            _n3dFBPresentDlg.transform.localPosition = Vector3.zero;
        }
    }
    //=====================================================================================

    public void OnClick()
    {

        if (!User.UseFacebook())
            return;

		// focus Effect가 실행중이면 return;
		if ( isFocusEffect == true )
				return;


        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + new Vector3(+3.0f, 0.0f, +3.0f), true, true);
        StartCoroutine(coShowFacebookDlg());

		StartCoroutine( FocusEffect() );
    }

    IEnumerator coShowFacebookDlg()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.25f);
    }

	/// <summary>
	/// Steps the tint in five frames over 0.15 seconds, so each step waits 0.03 seconds. The
	/// forward loop uses t = i/4, giving 0, 0.25, 0.5, 0.75 and 1 from base to focus. The second
	/// loop runs the same steps back, so one tap lasts about 0.3 seconds plus the initial yield.
	/// </summary>
	IEnumerator FocusEffect()
	{
		isFocusEffect = true;
	
		MeshRenderer[] meshRender = this.transform.GetComponentsInChildren<MeshRenderer>();

		yield return YieldInstructionCache.WaitForSeconds(0.0f);//renderer 계산이 끝나야 하므로 .


		if (focusMaterialPropertyBolck != null)
		{
			float durationTotal = 0.15f;
			int frameCount = 5;
			float durationFrame = durationTotal / frameCount;
			
			for (int i = 0; i < frameCount; i++)
			{
				yield return YieldInstructionCache.WaitForSeconds(durationFrame);
				
				for (int j = 0; j < meshRender.Length; j++)
				{
					// One shared property block is set per mesh, so the tint changes without
					// replacing the renderers' materials.
					focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(_baseColor, _focusColor, ((float)i / (frameCount - 1))));
					meshRender[j].SetPropertyBlock(focusMaterialPropertyBolck);
				}
			}
			
			for (int i = 0; i < frameCount; i++)
			{
				yield return YieldInstructionCache.WaitForSeconds(durationFrame);
				
				for (int j = 0; j < meshRender.Length; j++)
				{
					focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(_focusColor, _baseColor, ((float)i / (frameCount - 1))));
					meshRender[j].SetPropertyBlock(focusMaterialPropertyBolck);
				}
			}
		}
		isFocusEffect = false;
	}
}
