/*
 * Places a pooled map fixture at its builder's cell, records its footprint on the field map, and
 * releases it back to RecycleManager once it is far enough from the camera. SetFieldFixture is the
 * entry point: it copies position, size and kind from the builder and parents the object under one
 * of two map transforms, depending on whether a FieldFixturePort child exists. It then configures
 * that port and either marks occupancy (editor) or broadcasts OnCreateFixture. OnCreateFixture
 * records the footprint and starts a cull check that reschedules itself about once a second;
 * CheckCullOut and ReleaseFieldFixture clear the footprint and hand the object back to the pool.
 * FieldFixturePort looks up its trade port id, shows a city info dialog when the user has data for
 * that city, and on click opens a selection dialog and moves the camera there.
 */
using UnityEngine;

using GameLogic;
using GameLogic.Field;
using NDream;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class FieldFixture : MonoBehaviour
{
	/// <summary>
	/// Cached transform that also works as a flag: OnCreateFixture sets it to null for objects
	/// under a recycler, so later release and cull code skips clearing map cells.
	/// </summary>
	private Transform trx;
	private FieldMapMono fmapMono;
	private FieldFixturePort m_FFPort;
	private FieldObjBuilder m_cInfo;
	private FieldType m_fieldType = FieldType.None;
	public GameObject m_careZoneRes;
	private Transform m_tccol;

	public int size { get; set; }
	/// <summary>
	/// A kind of 0 turns off registration and culling in OnCreateFixture and CheckCullOut.
	/// </summary>
	public int realKind { get; set; }
	public bool controlCulling { get; set; }

	/// <summary>
	/// 生成附属物
	/// </summary>
	public void OnCreateFixture()
	{
        trx = transform;
        if(fmapMono == null)
            fmapMono = gameObject.GetComponentInParent<FieldMapMono>();  
        
        // Without a kind or a map there is nothing to register, so no footprint is marked and no
        // cull loop is started.
        if(realKind == 0 || fmapMono == null) return;
		
		// 回收点不能回收回收器
		if(trx.parent.name.Contains("Recycler"))
        {
            // Clearing trx makes ReleaseFieldFixture skip SetFixtureInstance and makes
            // CheckCullOut return at once.
            trx = null;
			return;
		}

		// The random 0.9–1.1 s delay spreads out the checks of fixtures created in the same frame.
		Invoke("CheckCullOut", Random.Range(0.9f, 1.1f));
		// World coordinates are truncated to cells, e.g. x = 12.7 gives cell 12.
		fmapMono.fMap.SetFixtureInstance((int)trx.position.x, (int)trx.position.z, size, true);

    }

	/// <summary>
	/// 释放附属物
	/// </summary>
	void OnDestroyFixture()
	{
        // Cancelling first keeps a pending CheckCullOut from releasing the same object a second
        // time.
        CancelInvoke();
        if (fmapMono == null)
        {
            fmapMono = gameObject.GetComponentInParent<FieldMapMono>();
        }
        if (fmapMono == null)
        {
            return;
        }
		ReleaseFieldFixture();
	}

	void ReleaseFieldFixture()
	{
		if (trx != null)
		{
			fmapMono.fMap.SetFixtureInstance((int)trx.position.x, (int)trx.position.z, size, false);
		}
		// The object goes back to the pool even when trx is null and no map cells were cleared.
		RecycleManager.Instance.ReleaseInstance(realKind, gameObject);
		if(m_careZoneRes != null)
		{
			Destroy(m_careZoneRes);
			m_careZoneRes = null;
		}
	}

    void CheckCullOut()
    {
        if (trx == null || realKind == 0 || fmapMono == null || !controlCulling)
            return;
        Vector3 pos = trx.position;
        // Squared lengths avoid a square root: with radius 20 the limit is 400, and an offset of
        // (15, 0, 15) gives 450, so the fixture is culled.
        if ((pos - GameCameraController.Instance.CamGroundPosition).sqrMagnitude > GameCameraController.Instance.sphereCollider.radius * GameCameraController.Instance.sphereCollider.radius)
        {
            CancelInvoke();
            fmapMono.fMap.SetFixtureInstance((int)pos.x, (int)pos.z, size, false);
            RecycleManager.Instance.ReleaseInstance(realKind, gameObject);
        }
        else
        {
            // The check reschedules itself until the fixture is culled, or until culling is turned
            // off or trx is cleared.
            Invoke("CheckCullOut", Random.Range(0.9f, 1.1f));
        }
    }

    void OnClick()
    {

    }

    /// <summary>
    /// 数据设定
    /// </summary>
    public void SetFieldFixture(FieldMapMono fieldMapMono, FieldObjBuilder cInfo, FieldType fieldType, bool editor, GameObject careZoneRes, Transform tccol)
    {
        if (fieldMapMono != null)
            fmapMono = fieldMapMono;
        else
            fmapMono = gameObject.GetComponentInParent<FieldMapMono>();

        m_cInfo = cInfo;
        m_fieldType = fieldType;
        m_tccol = tccol;

        // The builder's y becomes the world z; the ground height is fixed at 0.
        transform.position = new Vector3(m_cInfo.x, 0.0f, m_cInfo.y);

        // Fixtures that contain a port go under DTITransform, and all others go under
        // DDITransform.
        m_FFPort = GetComponentInChildren<FieldFixturePort>();
        if (m_FFPort != null)
        {
            transform.parent = fmapMono.DTITransform;
        }
        else
        {
            transform.parent = fmapMono.DDITransform;
        }


        size = m_cInfo.size;
        realKind = m_cInfo.realKind;

        // Only the user field, island and trade map types cull by camera distance.
        controlCulling = (m_fieldType == FieldType.UserField || m_fieldType == FieldType.UserIsland || m_fieldType == FieldType.UserTrade);
        gameObject.SetActive(true);

        if (m_FFPort)
        {
            m_FFPort.portId = fmapMono.fMap.GetTradePortID(m_FFPort.transform.position);
            if(m_FFPort.portId < 0)
                m_FFPort.portId = fmapMono.fMap.GetAndExchangeNearTradePortID(m_FFPort.transform.position);
            m_FFPort.portName = m_FFPort.portId.ToString();
            m_FFPort.m_parentFieldFixture = this;
            m_FFPort.m_DMFXTransform = transform.FindChildRecursive("DM_FX");
            m_FFPort.SetRealRecycleKind(m_cInfo.realKind);
            if (editor && careZoneRes != null)
			{
				m_careZoneRes = GameObject.Instantiate(careZoneRes) as GameObject;
				m_careZoneRes.transform.parent = m_tccol;
				// Truncating and then adding 0.5 centres the care zone on the port's cell, e.g.
				// 7.9 becomes 7.5.
				m_careZoneRes.transform.position = new Vector3(((int)m_FFPort.transform.position.x) + 0.5f, 0.0f, ((int)m_FFPort.transform.position.z) + 0.5f);
			}
        }

        transform.position = new Vector3(m_cInfo.x, 0.0f, m_cInfo.y);

		if (editor)
		{
        	// The editor path only marks occupancy and does not start the cull loop.
        	fmapMono.fMap.SetOccupancy(m_cInfo.x, m_cInfo.y, Field.Occupancy.Fixture, m_cInfo.size, false);
		}
		else
		{
            // BroadcastMessage also reaches the private OnCreateFixture of a child
            // FieldFixturePort.
            BroadcastMessage("OnCreateFixture");
        }
    }

    public void ChangeTradeCityRecycle(FieldFixturePort fieldFixturePort)
    {

    }
}

public class FieldFixturePort : MonoBehaviour
{
    public int portId;
    public string portName;
    FieldMapMono fmapMono;
    /// <summary>
    /// One-based offset of the real kind from the first trade city kind; it stays 0 for kinds below
    /// that start.
    /// </summary>
    public int m_iTradeCityRecycleType = 0;
    public FieldFixture m_parentFieldFixture;
    public Transform m_DMFXTransform;
    Datas.TradecityInfoData m_CityInfoData;
    /// <summary>
    /// Reached through the parent's broadcast; the id is looked up again with GetTradePortID only.
    /// </summary>
    private void OnCreateFixture()
    {
        if (fmapMono == null)
        {
            fmapMono = gameObject.GetComponentInParent<FieldMapMono>();
        }

        if (fmapMono == null)
        {
            return;
        }

        // 港口
        portId = fmapMono.fMap.GetTradePortID(transform.position);
        portName = string.Empty;
        portName = portId.ToString();

        _UpdateInfo();
    }
    void OnClick()
    {
        SelectObject();
    }

    void OnGenID()
    {
        // The shared static counter is pre-incremented, so the first id is the counter's old value
        // plus one.
        portId = ++DeployTradeIsle.s_genID;
        portName = portId.ToString();
    }

    /// <summary>
    /// Nothing is shown unless the user has a city for this port and info data exists for its kind.
    /// The dialog component is added and initialised only the first time it is found missing.
    /// </summary>
    void _UpdateInfo()
    {
        // 정보가 없으면 표시하지 않는다.
		TradeCity rdTradeCity = NrTSingleton<User>.Instance.GetTradeCity(portId);
		if (rdTradeCity == null)	
			return;

        m_CityInfoData = Datas.TradecityInfo.Find(rdTradeCity.CityKind);
        if (m_CityInfoData == null)
            return;

        Transform trDlgPort = transform.FindChildRecursive("TradeCityInfoDlg(Clone)");

        if (trDlgPort != null)
        {
            TradeCityInfoDlg tcInfoDlg = trDlgPort.GetComponent<TradeCityInfoDlg>();
            if (null == tcInfoDlg)
            {
                tcInfoDlg = trDlgPort.gameObject.AddComponent<TradeCityInfoDlg>();
                tcInfoDlg.Owner = UIFormManager.Instance;
                tcInfoDlg.BindUIControls();
                tcInfoDlg.BindUIEvents();
                tcInfoDlg.Init();
                tcInfoDlg.SetControl();
            }
            // A capture flag of 0 hides the dialog and leaves this object unreserved.
            if (m_CityInfoData.CaptureFlag == 0)
            {
                tcInfoDlg.gameObject.SetActive(false);
                return;
            }
            NrTSingleton<User>.Instance.SetReserveSelectFieldObject(this);
            tcInfoDlg.Open();
            tcInfoDlg.SetTradeCity(rdTradeCity);
        }
    }

    public void SelectObject()
    {
        // Selection depends on data loaded by _UpdateInfo and is refused when the capture flag is
        // 0.
        if (null == m_CityInfoData)
        {
            return;
        }
        if (null != m_CityInfoData &&  m_CityInfoData.CaptureFlag == 0)
        {
            return;
        }
        MainFieldSelectDlg mfSelectDlg = null;
        Transform trDM_Menu = gameObject.transform.FindChildRecursive("DM_Menu");
        if (trDM_Menu != null)
        {
            mfSelectDlg = UIFormManager.Instance.OpenUIForm3D<MainFieldSelectDlg>("MainFieldSelectDlg", trDM_Menu.gameObject, "DM_Headup", "UI Root");
        }
        else
        {
            mfSelectDlg = UIFormManager.Instance.OpenUIForm3D<MainFieldSelectDlg>("MainFieldSelectDlg", this.gameObject, "DM_Headup", "UI Root");
        }
        // The position always comes from the UserField map and is truncated to short for the
        // dialog.
        Vector2 posXZ = FieldMapManager.Get(FieldType.UserField).fMap.GetTradePortPosition(portId);
        Vector3 mfPos = new Vector3(posXZ.x, 0f, posXZ.y);
        if (mfSelectDlg)
        {
            mfSelectDlg.transform.localScale = new Vector3(0.006899999f, 0.0069f, 0.006899999f);
            mfSelectDlg.SetPos((short)posXZ.x, (short)posXZ.y);
        }
        GameCameraController.Instance.SetTargetPos(mfPos, true, true);
    }
    public void SetRealRecycleKind(int iRealKind)
    {
        int iStartIdx = Recycler.KindId.GetKindValue(Recycler.RecycleType.Fixture, 1351);

        // If the start kind is S, real kind S gives type 1 and S + 2 gives type 3.
        if (iRealKind >= iStartIdx)
        {
            m_iTradeCityRecycleType = iRealKind - (iStartIdx - 1);
        }
    }
    public void ChangeTradeCityRecycle()
    {
        // If the reference was never set, the parent's FieldFixture is used.
        if (m_parentFieldFixture == null)
        {
            Transform parentTransform = transform.parent;
            m_parentFieldFixture = parentTransform.GetComponent<FieldFixture>();
        }

        if (m_parentFieldFixture == null)
        {
            return;
        }

        if(m_DMFXTransform != null)
        {
            m_DMFXTransform = m_parentFieldFixture.transform.FindChildRecursive("Center");
        }

        m_parentFieldFixture.ChangeTradeCityRecycle(this);
    }
}
