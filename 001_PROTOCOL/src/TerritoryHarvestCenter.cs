/*
 * Manages the floating heads-up display and the four resource-number pop-ups of a harvest building
 * in the territory. CreateHeadupDlg runs once per creation cycle. It starts ShowHeadUp repeating
 * every three seconds, finds the DM_Headup and DM_FX dummies, creates a number widget under each
 * HarvestNum_1 to HarvestNum_4 child, and creates a HarvestCenterHeadupDlg that points back to
 * this component. ReleaseToPool undoes all of this and clears hasCreated so the cycle can run
 * again. Each frame, Update scales the heads-up root against camera zoom.
 */
using DEFINE;
using UnityEngine;

[System.Serializable]
public class TerritoryHarvestCenter : MonoBehaviour
{
    HarvestCenterHeadupDlg _headupDlg;
    public Transform _headupRoot;
    public Transform _fxRoot;
    public N3DHarvestNum[] _n3dHarvestNum;

    /// <summary>
    /// Guards CreateHeadupDlg against running twice; only ReleaseToPool clears it.
    /// </summary>
    public bool hasCreated;

    private Vector3 BASIC_SCALE = new Vector3(1, 1, 1);

    [SerializeField] public float scaleText = 2.5f;
    [SerializeField] public float durationText = 3.0f;
    [SerializeField] public float durationOffsetText = 0.03f;

    public void CreateHeadupDlg()
    {
        if (hasCreated == true)
            return;

        // Starts right away and repeats every 3 seconds until ReleaseToPool cancels it.
        InvokeRepeating("ShowHeadUp", 0.0f, 3.0f);
        
        _headupRoot = gameObject.transform.FindChildRecursive("DM_Headup");
        _fxRoot = gameObject.transform.FindChildRecursive("DM_FX");
        
        // Indexes 0 to 3 match children HarvestNum_1 to HarvestNum_4; ShowResourceCount uses these
        // indexes.
        _n3dHarvestNum = new N3DHarvestNum[4];
        for (int i = 0; i < _n3dHarvestNum.Length; ++i)
        {
            string dummyName = string.Format("HarvestNum_{0}", i + 1);
            GameObject targetTrans = NkUtil.GetChild(gameObject, dummyName);
            _n3dHarvestNum[i] = UIFormManager.Instance.InstantiateUIForm3D<N3DHarvestNum>(
                "N3DHarvestNum", targetTrans, null, dummyName, "UI Root", true);
        }
        
        // 수확 창고 (발동 시 자원 클릭 이미지가 나타난다.)
        _headupDlg = UIFormManager.Instance.InstantiateUIForm3D<HarvestCenterHeadupDlg>("HeadupDlg", gameObject, "UI Root");
        if (_headupDlg != null)
        {
            _headupDlg._territoryHarvestCenter = this;
            _headupDlg.LoadResource();
        }
        
        hasCreated = true;
    }

    public void ReleaseToPool()
    {
        CancelInvoke("ShowHeadUp");

        if (_headupDlg != null)
        {
            // 2015-12-31 우측중앙 리뉴얼 (Dev-122) : _headupDlg가 파괴되는 경우에는 ReleaseToPool로 되돌리지 않고 Destroy한다. (싱글턴 인스턴스 들어가지 않도록 수정)
            Destroy(_headupDlg.gameObject);
            _headupDlg = null;
        }

        for (int i = 0; i < _n3dHarvestNum.Length; ++i)
        {
            if (_n3dHarvestNum[i] != null)
            {
                Destroy(_n3dHarvestNum[i].gameObject);
                _n3dHarvestNum[i] = null;
            }
        }

        _headupRoot = null;
        _fxRoot = null;
		
		hasCreated = false;
    }

    public void ShowHeadUp()
    {
        // Refreshes only while the main stage is TerritoryStage; on other stages the repeating
        // call does nothing.
        if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
            return;

        if (_headupDlg == null)
            CreateHeadupDlg();//CreateHeadupDlg는 InvokeRepeating("ShowHeadUp",0.0f,3.0f);에서 일단 만들기 때문에 이곳에서도 필요함

        if (_headupDlg != null)
            _headupDlg.SetControl();
    }

    public void Update()
    {
        // Scale is basic size times (1 - zoom × reduction range). For example, basic size 1, zoom
        // 0.5 and range 0.4 give 0.8 on each axis.
        if (_headupRoot != null)
            _headupRoot.localScale = BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() - BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
    }

    public void ShowFx()
    {
        if (_headupDlg == null)
            return;

        _headupDlg.ShowFx();

        AudioManager.Instance.PlayUI(gameObject, "n3dicon_harvest_resource_all",
                                     AudioManager.ePlayType.FORCE, 0f, 0.0f, 1.0f);
    }

    // 생산 자원 출력
    public void ShowResourceCount(int idx, GameDefine.eRESOURCE_TYPE type, int collect)
    {
        // Indexes outside 0 to 3, and slots whose widget was not created, are ignored.
        if (idx < 0 || idx >= _n3dHarvestNum.Length)
            return;

        if (_n3dHarvestNum[idx] == null)
            return;

        _n3dHarvestNum[idx].ShowResourceCount(type, collect, scaleText, durationText, durationOffsetText);
    }
}
