/*
 * Drives the field minimap overlay. It converts field cell coordinates to minimap world positions
 * and places icons there for the player's isle and carrier, the guild master, guild members, the
 * guild fortress, up to seven buoys, captured trade ports and veteran targets. UpdateInfo rebuilds
 * everything and sets the flag that makes Update call UpdateMyInfo every frame. Shared static
 * state (PVPMAPSIZE, transpos) ties the static TransformToFieldMap and TransformToField
 * conversions to whichever instance last enabled or started. The Visible* methods show or hide
 * icon groups after a rebuild, and the guild and trade-city toggles are saved to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using Datas;
using DEFINE;
using GameLogic.Field;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 미니맵 표시 조정 로직
/// </summary>
public class FieldMapContoller : MonoBehaviour
{
    // 미니맵 변환 행렬
    static Quaternion qrotToMinMap = Quaternion.AngleAxis(-45, Vector3.right)
        * Quaternion.AngleAxis(-45, Vector3.up);

    /// <summary>
    /// Map width in cells, copied from the MAIN_1 field map in OnEnable; while it is 0 or less,
    /// TransformToFieldMap returns its input unchanged.
    /// </summary>
    static int PVPMAPSIZE = 0;

    /// <summary>
    /// Its material's "_Amount" float is driven between 0 and 1 by VisibleResourceInfo through a
    /// tween.
    /// </summary>
    public MeshRenderer resourceAreaRenderer = null;

    /// <summary>
    /// Current group toggles; UpdateInfo re-applies all three at its end so freshly created icons
    /// follow them.
    /// </summary>
    bool visibleGuildInfoValue = true;
    bool visibleResourceInfoValue = false;
    /// <summary>
    /// OnEnable sets this back to true each time, even though VisibleTradeCityInfo writes it to
    /// PlayerPrefs.
    /// </summary>
    bool visibleTradeCityInfoValue = true;

    // 자신의 길드 준비
    public static Guild MyGuild
    {
        // Looked up through GuildManager on every access, so loops that call it per iteration
        // always see the current guild.
        get{ return NrTSingleton<GuildManager>.Instance.GetGuild(); }
    }

    public bool VisibleGuildInfoValue
    {
        get { return visibleGuildInfoValue; }
    }

    public bool VisibleResourceInfoValue
    {
        get { return visibleResourceInfoValue; }
    }

    public bool VisibleTradeCityInfoValue
    {
        get { return visibleTradeCityInfoValue; }
    }

    /// <summary>
    /// Static world origin of the minimap, read from miniMapCollider; both static conversions add
    /// or subtract it.
    /// </summary>
    static Vector3 transpos;
    public Transform miniMapCollider;

	private void OnEnable()
	{
        // OnEnable runs before Start on first activation, so the origin is valid before any icon
        // is placed.
        transpos = miniMapCollider.position;

        // Defaults to 1 when nothing is saved, so guild info starts visible.
        visibleGuildInfoValue = PlayerPrefs.GetInt("FieldMap_VisibleGuildInfo", 1) == 1;
        visibleTradeCityInfoValue = true;
        visibleResourceInfoValue = false;

        if (resourceAreaRenderer != null)
        {
            // Snaps the overlay to hidden at once, matching visibleResourceInfoValue being reset
            // to false above.
            resourceAreaRenderer.material.SetFloat("_Amount", 0.0f);
        }

        // If no MAIN_1 map exists yet, PVPMAPSIZE keeps whatever value it already had, possibly 0.
        FieldMapMono mono = FieldMapManager.Get(FieldType.MAIN_1);
        if (mono != null)
            FieldMapContoller.PVPMAPSIZE = mono.fMap.MAP_CELL_SIZE;
	}

	private void OnDisable()
	{
        // Stops the per-frame UpdateMyInfo until UpdateInfo runs again.
        _bSetInfo = false;
	}

    // Use this for initialization
    void Start()
    {
        // Gives the collider the same rotation TransformToFieldMap applies to icon offsets.
        miniMapCollider.transform.rotation = qrotToMinMap;
        transpos = miniMapCollider.position;

        // The fixed icons are created once here from the same prefab and are only moved or toggled
        // afterwards.
        myIsleIconDlg = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
        myIsleIconDlg.BindUIControls();
        myIsleIconDlg.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
        myIsleIconDlg.SetIcon_MyIsle();

        myCarrierIconDlg = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
        myCarrierIconDlg.BindUIControls();
        myCarrierIconDlg.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
        myCarrierIconDlg.SetIcon_MyCarrier();

        guildMasterIconDlg = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
        guildMasterIconDlg.BindUIControls();
        guildMasterIconDlg.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
        guildMasterIconDlg.SetIcon_GuildMaster();
        // An empty name is what VisibleGuildInfo reads as "no master to show".
        guildMasterIconDlg.SetName(string.Empty);

        guildFortressIconDlg = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
        guildFortressIconDlg.BindUIControls();
        guildFortressIconDlg.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
        guildFortressIconDlg.SetIcon_GuildFortress();

        // Seven slots, matching the guildBuoyIconDlg array and the loops in UpdateInfo and
        // VisibleGuildInfo.
        for (int i = 0; i < 7; ++i)
        {
            guildBuoyIconDlg[i] = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
            guildBuoyIconDlg[i].BindUIControls();
            guildBuoyIconDlg[i].gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
            guildBuoyIconDlg[i].SetIcon_GuildBuoy();
        }

        // Each child of FieldMapObject becomes a resource info box, with its label key numbered
        // from 1: child 0 gets "UI_FIELDMAP_RESOURCE_TAG_SECTOR_1".
        GameObject fieldMapObject = NkUtil.GetChild(gameObject, "FieldMapObject");

        if (fieldMapObject != null)
        {
            for (int i = 0; i < fieldMapObject.transform.childCount; ++i)
            {
                GameObject child = fieldMapObject.transform.GetChild(i).gameObject;
                resourceInfoBoxList.Add(child);

                UILabel label = NkUtil.GetChild<UILabel>(child, "Label_Resources");
                if (label != null)
                {
                    UITextLocalize txt = UITextLocalize.AddOrCreateComponent<UITextLocalize>(label.gameObject);
                    if (null != txt)
                    {
                        txt.key = "UI_FIELDMAP_RESOURCE_TAG_SECTOR_" + (i + 1).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set by UpdateInfo and cleared by OnDisable.
    /// </summary>
    bool _bSetInfo = false;
    public void Update()
    {
        if (_bSetInfo == true)
        {
            UpdateMyInfo();
        }
    }

    /// <summary>
    /// Repositions the player's isle and carrier icons and their strike-range circles; it runs
    /// every frame once UpdateInfo has run, so these icons follow live user data.
    /// </summary>
    public void UpdateMyInfo()
    {
        // isQuotesMap is only updated by UpdateInfo, so this reflects the state at the last
        // rebuild.
        bool isVisible = !isQuotesMap;

        #region 내 섬 아이콘 표시
        if (myIsleIconDlg != null)
        {
            // Field Y becomes the z axis, because the conversion works on the x/z plane.
            myIsleIconDlg.transform.position = TransformToFieldMap(new Vector3(NrTSingleton<User>.Instance.Field_Pos_X(FieldType.MAIN_1), 0f, NrTSingleton<User>.Instance.Field_Pos_Y(FieldType.MAIN_1)));
            myIsleIconDlg.gameObject.SetActive(true);

            // The AttackArea child is looked up by name on every call.
            GameObject mapObject = NkUtil.GetChild(gameObject, "AttackArea");
            if (mapObject != null)
            {
                int maxStrikeRange = NrTSingleton<User>.Instance.GetMaxStrikeRange();
                if (maxStrikeRange == 0 || isQuotesMap == true)
                {
                    mapObject.gameObject.SetActive(false);
                }
                else
                {
                    mapObject.gameObject.SetActive(true);
                    mapObject.transform.position = myIsleIconDlg.transform.position;
                    // The circle is scaled by range / 100 on x and z; for example, a range of 250
                    // gives a scale of (2.5, 1, 2.5).
                    mapObject.transform.localScale = new Vector3((1.0f * maxStrikeRange) / 100, 1.0f, (1.0f * maxStrikeRange) / 100);
                }
            }
        }

        #endregion

        #region 출격 지점
        if (myCarrierIconDlg != null)
        {
            Vector3 position = new Vector3(NrTSingleton<User>.Instance.Field_Pos_X(FieldType.MAIN_1, GameDefine.eDEPARTURE_SIDE.CARRIER), 0f, NrTSingleton<User>.Instance.Field_Pos_Y(FieldType.MAIN_1, GameDefine.eDEPARTURE_SIDE.CARRIER));
            myCarrierIconDlg.transform.position = TransformToFieldMap(position);

            bool isCarrierVisible = isVisible;
            // The carrier is shown only while forward deploying and when both of its coordinates
            // are non-negative.
            if (!NrTSingleton<Territory>.Instance.IsForwardDeploying()
                || position.x < 0 || position.z < 0)
            {
                isCarrierVisible = false;
            }

            myCarrierIconDlg.gameObject.SetActive(isCarrierVisible);

            GameObject mapObject = NkUtil.GetChild(gameObject, "AttackArea_Carrier");
            if (mapObject != null)
            {
                // The carrier's range circle is hidden whenever the carrier icon is hidden.
                if (isCarrierVisible == false || isQuotesMap == true)
                {
                    mapObject.gameObject.SetActive(false);
                }
                else
                {
                    int maxStrikeRange = NrTSingleton<User>.Instance.GetMaxStrikeRangeFromCarrier();
                    if (maxStrikeRange == 0)
                    {
                        mapObject.gameObject.SetActive(false);
                    }
                    else
                    {
                        mapObject.gameObject.SetActive(true);
                        mapObject.transform.position = myCarrierIconDlg.transform.position;
                        mapObject.transform.localScale = new Vector3((1.0f * maxStrikeRange) / 100, 1.0f, (1.0f * maxStrikeRange) / 100);
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Member icons keyed by person ID; they are destroyed and recreated on every UpdateInfo.
    /// </summary>
    Dictionary<long, FieldMapIconDlg> guildMemberObjectDic = new Dictionary<long, FieldMapIconDlg>();
    FieldMapIconDlg myIsleIconDlg = null;
    FieldMapIconDlg myCarrierIconDlg = null;
    FieldMapIconDlg guildMasterIconDlg = null;
    FieldMapIconDlg guildFortressIconDlg = null;
    /// <summary>
    /// Buoy slots are filled in building-list order, starting from slot 0.
    /// </summary>
    FieldMapIconDlg[] guildBuoyIconDlg = new FieldMapIconDlg[7];
    Dictionary<int, FieldMapIconDlg> portObjectDic = new Dictionary<int, FieldMapIconDlg>();
    /// <summary>
    /// True while the "WareHouseMainDlg" form is open; it then hides most icons and range circles
    /// and forces trade port names on.
    /// </summary>
    private bool isQuotesMap = false;

    /// <summary>
    /// Full rebuild. isQuotesMap has to be computed first, because UpdateMyInfo and every
    /// visibility choice below read it.
    /// </summary>
    public void UpdateInfo()
    {
        _bSetInfo = true;
        isQuotesMap = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg") != null;

        bool isVisible = !isQuotesMap;

        FieldMapMono mono = FieldMapManager.Get(FieldType.MAIN_1);
        if (mono != null)
        {

            #region 드래그 가능 박스 갱신
            GameObject mapObject = NkUtil.GetChild(gameObject, "FieldMapBox");
            if (mapObject != null)
            {
                // The draggable box follows the main field camera's last position, projected onto
                // the minimap.
                mapObject.transform.position = TransformToFieldMap(new Vector3(mono.lastCamPos.x, 0.0f, mono.lastCamPos.z));
                mapObject.gameObject.SetActive(isVisible);
            }
            #endregion
        }

        #region 내 섬, 내 이동이동기지
        UpdateMyInfo();
        #endregion

        #region 길드 마스터 표시
        if (guildMasterIconDlg != null)
        {
            // Hidden and cleared first, so the icon stays hidden with an empty name when no
            // eligible master is found.
            guildMasterIconDlg.gameObject.SetActive(false);
            guildMasterIconDlg.SetName(string.Empty);

            if (NrTSingleton<User>.Instance.HasGuild() == true)
            {
                for (int i = 0; i < MyGuild.GetMemberCount(); ++i)
                {
                    GuildMember guildMember = MyGuild.GetMemberInfoFromIndex(i);
                    // The local user is skipped, so a user who is the guild master sees no master
                    // icon.
                    if (guildMember != null && guildMember.GetPersonID() != NrTSingleton<User>.Instance.UID)
                    {
                        if (guildMember.GetPersonID() == MyGuild.GetMasterID())
                        {
                            // Members with a negative cell coordinate get no icon.
                            if (guildMember.CellX < 0 || guildMember.CellY < 0)
                                continue;

                            guildMasterIconDlg.SetName(guildMember.GetCharName());
                            guildMasterIconDlg.transform.position = TransformToFieldMap(new Vector3(guildMember.CellX, 0.0f, guildMember.CellY));
                            guildMasterIconDlg.gameObject.SetActive(isVisible);
                        }
                    }
                }
            }
        }
        #endregion

        #region 길드 멤버 정보 갱신
        if (guildMemberObjectDic != null)
        {
            // Member icons are not activated here; VisibleGuildInfo at the end of this method sets
            // their visibility.
            foreach (FieldMapIconDlg ui in guildMemberObjectDic.Values)
            {
                GameObject.Destroy(ui.gameObject);
            }
            guildMemberObjectDic.Clear();

            if (NrTSingleton<User>.Instance.HasGuild() == true)
            {
                for (int i = 0; i < MyGuild.GetMemberCount(); ++i)
                {
                    GuildMember guildMember = MyGuild.GetMemberInfoFromIndex(i);
                    if (guildMember != null && guildMember.GetPersonID() != NrTSingleton<User>.Instance.UID)
                    {
                        if (guildMember.GetPersonID() != MyGuild.GetMasterID())
                        {
                            if (guildMember.CellX < 0 || guildMember.CellY < 0)
                                continue;

                            FieldMapIconDlg ui = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
                            ui.BindUIControls();
                            ui.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
                            ui.SetIcon_GuildMember();
                            ui.transform.position = TransformToFieldMap(new Vector3(guildMember.CellX, 0.0f, guildMember.CellY));

                            guildMemberObjectDic.Add(guildMember.GetPersonID(), ui);
                        }
                    }
                }
            }
        }
        #endregion

        #region 길드요새 갱신
        if (guildFortressIconDlg != null)
        {
            // All guild building icons are hidden first, so buildings that no longer qualify
            // disappear.
            guildFortressIconDlg.gameObject.SetActive(false);

            for (int i = 0; i < 7; ++i)
            {
                if (guildBuoyIconDlg[i] != null)
                {
                    guildBuoyIconDlg[i].gameObject.SetActive(false);
                }
            }

            if (NrTSingleton<User>.Instance.HasGuild() == true)
            {
                int buoyCount = 0;
                List<FIELD_GUILD_INFO> buildingList = NrTSingleton<GuildManager>.Instance.GetGuildBuildList();
                for (int i = 0; i < buildingList.Count; ++i)
                {
                    // Each kind 1401 entry whose Status is not 2 moves the single fortress icon,
                    // so the last such entry wins.
                    if (buildingList[i].Kind == 1401 && buildingList[i].Status != 2)
                    {
                        if (guildFortressIconDlg != null)
                        {
                            Vector3 position = new Vector3(buildingList[i].Cell_X, 0f, buildingList[i].Cell_Y);
                            guildFortressIconDlg.transform.position = TransformToFieldMap(position);
                            guildFortressIconDlg.gameObject.SetActive(isVisible);
                        }
                    }
                    else if (buildingList[i].Kind == 1431 && buildingList[i].Status != 2 && guildBuoyIconDlg[buoyCount] != null)
                    {
                        // Each kind 1431 entry whose Status is not 2 takes the next free buoy
                        // slot; buoyCount advances only when one is placed.
                        Vector3 position = new Vector3(buildingList[i].Cell_X, 0f, buildingList[i].Cell_Y);
                        guildBuoyIconDlg[buoyCount].transform.position = TransformToFieldMap(position);
                        guildBuoyIconDlg[buoyCount].gameObject.SetActive(isVisible);

                        buoyCount++;
                    }
                }
            }
        }
        #endregion

        #region 교역소 갱신
        // Port icons are rebuilt from the MAIN_1 map's port list on each call.
        if (portObjectDic != null)
        {
            foreach (FieldMapIconDlg ui in portObjectDic.Values)
            {
                GameObject.Destroy(ui.gameObject);
            }
            portObjectDic.Clear();

            if (FieldMapManager.Get(FieldType.MAIN_1) != null)
            {
                FieldMap fieldMap = FieldMapManager.Get(FieldType.MAIN_1).fMap;
                int[] portIdList = fieldMap.PortIdList;

                foreach (int portId in portIdList)
                {
                    // 점령한 교역소만 표시
                    TradecityInfoData tradeinfo_data = TradecityInfo.Find(portId);
                    // Ports with no TradecityInfo entry are skipped as well.
                    if (null == tradeinfo_data || tradeinfo_data.CaptureFlag == 0)
                        continue;


                    Vector2 portPos = fieldMap.GetTradePortPosition(portId);

                    FieldMapIconDlg ui = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
                    ui.BindUIControls();

                    // 교역소 이름 표시
                    ui.SetName(ValtaNix.NTextManager.Instance.GetText(tradeinfo_data.Name));
                    ui.VisibleName(true);

                    ui.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
                    // The quotes-map flag is passed to the port icon so it can style itself for
                    // that view.
                    ui.SetIcon_Port(portId, isQuotesMap);
                    ui.transform.position = TransformToFieldMap(new Vector3(portPos.x, 0.0f, portPos.y));

                    portObjectDic.Add(portId, ui);
                }
            }
        }
        #endregion

        // Port names play when the quotes map is open or the C0 camera's orthographic size is
        // below 0.85, the same threshold ReviseOccupyIconScaleFieldName uses.
        float curZoom = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0).orthographicSize;
        VisibleTradeCityName(isQuotesMap || curZoom < 0.85f);

        // 세팅된 값 그대로 적용
        VisibleGuildInfo(visibleGuildInfoValue); 
        // VisibleResourceInfo tweens from the shader's current "_Amount", so an unchanged toggle
        // tweens to the same value.
        VisibleResourceInfo(visibleResourceInfoValue);
        VisibleTradeCityInfo(visibleTradeCityInfoValue);
    }

    /// <summary>
    /// Filled once in Start from the FieldMapObject children.
    /// </summary>
    List<GameObject> resourceInfoBoxList = new List<GameObject>();

	List<FieldMapIconDlg>	veteranObjectList = new List<FieldMapIconDlg>();

	// 퇴역병 목표지 정보
	public	void UpdateVeteranInfo( int iResult, long lNextDurationTime, List<UnityEngine.Vector2> veteranPosList )
	{
		// The result and next duration are passed to FieldMapDlg only when that form exists.
		FieldMapDlg	dlg	= UIFormManager.Instance.GetUIForm<FieldMapDlg>("FieldMapDlg", "UI Root");
		if( dlg != null )
		{
			dlg.SetVeteranInfo( iResult, lNextDurationTime );
		}

		FieldMapMono mono = FieldMapManager.Get(FieldType.MAIN_1);
		// Old veteran icons are replaced only when the MAIN_1 map exists; otherwise they stay as
		// they were.
		if( null != mono && null != veteranObjectList )
		{
            foreach (FieldMapIconDlg ui in veteranObjectList)
            {
                GameObject.Destroy(ui.gameObject);
            }

            veteranObjectList.Clear();

            for (int PointCount = 0; PointCount < veteranPosList.Count; PointCount++)			// Icon을 찍어준다
			{
                FieldMapIconDlg ui = this.CreateObject("Assets/Bundles/UI/Prefabs/FieldMapIconDlg.prefab").SetComponent<FieldMapIconDlg>();
                ui.BindUIControls();
                ui.gameObject.transform.SetParent(transform, Vector3.zero, Quaternion.identity, Vector3.one);
                ui.SetIcon_VeteranEmpire();
                // Each point's y becomes the z axis, as with the other field positions.
                ui.transform.position = TransformToFieldMap(new Vector3(veteranPosList[PointCount].x, 0.0f, veteranPosList[PointCount].y));
                ui.gameObject.SetActive(true);

                veteranObjectList.Add(ui);
			}
		}
	}

	void Test()
	{
	}

	/// <summary>
	/// Guild icons need the toggle on and a guild. Master, fortress and buoy icons also need the
	/// quotes map closed, while member icons ignore the quotes map.
	/// </summary>
	public void VisibleGuildInfo(bool value)
	{
		bool visibleValue = false;
		if( value && NrTSingleton<User>.Instance.HasGuild() == true )	visibleValue	= true;
		bool visibleIconValue = visibleValue && !isQuotesMap;

		int forcastleCount = 0;
		int buoyCount = 0;
		// Counts fortress and buoy entries with the same kind and Status filter UpdateInfo uses,
		// so the count matches the slots it filled.
		List<FIELD_GUILD_INFO> buildingList = NrTSingleton<GuildManager>.Instance.GetGuildBuildList();
		for (int i = 0; i < buildingList.Count; ++i)
		{
			if (buildingList[i].Kind == 1401 && buildingList[i].Status != 2)
			{
				forcastleCount++;
			}
			else if (buildingList[i].Kind == 1431 && buildingList[i].Status != 2)
			{
				buoyCount++;
			}
		}

		if( guildMasterIconDlg != null )
		{
			// No master was placed by the last UpdateInfo, so the icon stays hidden whatever the
			// toggle is.
			if( guildMasterIconDlg.GetName() == string.Empty )
			{
				guildMasterIconDlg.gameObject.SetActive(false);
			}
			else
			{
				guildMasterIconDlg.gameObject.SetActive(visibleIconValue);
			}
		}

		foreach (FieldMapIconDlg ui in guildMemberObjectDic.Values )
		{
			if( ui != null )
			{
                ui.gameObject.SetActive(visibleValue);
			}
		}

		// With no qualifying fortress the icon is left alone; UpdateInfo has already hidden it.
		if( guildFortressIconDlg != null && forcastleCount > 0)
		{
			guildFortressIconDlg.gameObject.SetActive(visibleIconValue);
		}

		// The loop stops at the first empty slot; slots at or past buoyCount are hidden.
		for (int i = 0; i < 7 && guildBuoyIconDlg[i] != null; ++i)
		{
			if (i < buoyCount)
			{
				guildBuoyIconDlg[i].gameObject.SetActive(visibleIconValue);						
			}
			else
			{
				guildBuoyIconDlg[i].gameObject.SetActive(false);						
			}
		}

		// Saves the requested value, not the effective one, so the preference survives while the
		// user has no guild.
		visibleGuildInfoValue = value;
		PlayerPrefs.SetInt("FieldMap_VisibleGuildInfo", visibleGuildInfoValue ? 1 : 0);
	}

	/// <summary>
	/// Sets the flag and shows or hides the resource boxes immediately, while the overlay fades
	/// over 0.5 s with easeOutQuart toward 1 or 0.
	/// </summary>
	public void VisibleResourceInfo(bool value)
	{
		visibleResourceInfoValue = value;

		if (resourceAreaRenderer != null)
		{
			float oldValue = resourceAreaRenderer.material.GetFloat("_Amount");
            float newValue = (value)? 1.0f : 0.0f;

            // iTween calls "TweenOnUpdateCallBack" on this object by name at each step, so
            // renaming that method breaks the fade.
            iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", oldValue,
                "to", newValue,
                "time", 0.5f,
                "onupdatetarget", this.gameObject,
                "onupdate", "TweenOnUpdateCallBack",
                "easetype", iTween.EaseType.easeOutQuart
            ));
		}

        foreach (GameObject child in resourceInfoBoxList)
        {
            child.SetActive(visibleResourceInfoValue);
        }
	}

    void TweenOnUpdateCallBack(float value)
    {
        // Receives each interpolated value from the iTween started in VisibleResourceInfo.
        resourceAreaRenderer.material.SetFloat("_Amount", value);
    }

	public void VisibleTradeCityInfo(bool value)
	{
		foreach (FieldMapIconDlg ui in portObjectDic.Values)
		{
			if (ui != null)
			{
				// Only ports currently in portObjectDic are affected; ports created by a later
				// UpdateInfo get the stored value re-applied there.
				ui.gameObject.SetActive(value);
			}
		}

		visibleTradeCityInfoValue = value;
		PlayerPrefs.SetInt("FieldMap_VisibleTradeCityInfo", visibleTradeCityInfoValue ? 1 : 0);
	}

    public void VisibleTradeCityName(bool value = true)
    {
        foreach (FieldMapIconDlg ui in portObjectDic.Values)
        {
            if (ui != null)
            {
                // Each port icon plays or hides its name label.
                ui.PlayName(value);
            }
        }
    }

    /// <summary>
    /// Centers the cell, scales the full map width to 1.7 units, rotates into the minimap tilt,
    /// then offsets by transpos. For example, with PVPMAPSIZE 200 the cell (150, 0, 50) becomes
    /// (50, 0, -50), then (0.425, 0, -0.425), before rotation and offset.
    /// </summary>
    public static Vector3 TransformToFieldMap(Vector3 v3)
    {
        if (PVPMAPSIZE <= 0)
            return v3;

        // PVPMAPSIZE / 2 is integer division, so for a size of 200 the center is (100, 0, 100).
        v3 -= new Vector3(PVPMAPSIZE / 2, 0, PVPMAPSIZE / 2);
        v3 *= 1.7f / PVPMAPSIZE;

        v3 = qrotToMinMap * v3;
        v3 += transpos;
        return v3;
    }

    /// <summary>
    /// Inverse of TransformToFieldMap, undoing its steps in reverse order; qrot here is the inverse
    /// of qrotToMinMap.
    /// </summary>
    public static Vector3 TransformToField(Vector3 v3)
    {
        v3 -= transpos;
        Quaternion qrot = Quaternion.AngleAxis(45, Vector3.up)
            * Quaternion.AngleAxis(45, Vector3.right);
        v3 = qrot * v3;
        // Dividing by the same factor undoes the scaling; with a size of 200, a minimap offset of
        // 0.425 becomes 50 cells again.
        v3 /= (1.7f / PVPMAPSIZE);
        v3 += new Vector3(PVPMAPSIZE / 2, 0, PVPMAPSIZE / 2);


        return v3;
    }

	public void ReviseOccupyIconScaleFieldName(float fCurZoomFactor)
	{

        // On the quotes map, names stay on as UpdateInfo set them, whatever the zoom.
        if( isQuotesMap == true )
            return;
        
		if(  fCurZoomFactor < 0.85f)
		{
            VisibleTradeCityName(true);
		}
		else
		{
            VisibleTradeCityName(false);
		}
	}

    /// <summary>
    /// Returns the ID of the port nearest to the camera's x/z position if it is within 30 units,
    /// otherwise 0. It expects the MAIN_1 map to exist and to list at least one port.
    /// </summary>
    public static int GetNearPortId(Vector3 cameraPosition)
    {
        FieldMap fieldMap = FieldMapManager.Get(FieldType.MAIN_1).fMap;

        Vector2 currentPos = new Vector2(cameraPosition.x, cameraPosition.z);
        
        int[] portIdList = fieldMap.PortIdList;

        List<KeyValuePair<int, float>> distanceList = new List<KeyValuePair<int, float>>();

        foreach (int portId in portIdList)
        {
            Vector2 portPos = fieldMap.GetTradePortPosition(portId);
            float distance = Util.Distance(portPos, currentPos);

            distanceList.Add(new KeyValuePair<int, float>(portId, distance));
        }

        // Sorted by ascending distance, so index 0 holds the closest port.
        distanceList.Sort((s1, s2) => s1.Value.CompareTo(s2.Value));
        
        if (distanceList[0].Value <= 30)
        {
            return distanceList[0].Key;
        }

        return 0;
    }
}
