/*
 * Controls one marker on the field map as a UI form. Every SetIcon_ method first calls HideIcons
 * and then turns on its own sprites. SetIcon_Port ties the marker to a trade city. On ordinary
 * maps, UIUpdate then calls UpdateOccupyCityTime every frame to show or hide the occupation
 * countdown; on quotes maps it shows the occupying guild's flag instead. The name label can be
 * shown or tweened, the occupy marker rescaled by zoom, and the marker's world position turned
 * into a forced field move.
 */
using UnityEngine;
using ValtaNix;
using DEFINE;

public class FieldMapIconDlg : UIForm
{
    public enum Components
    {
        NameRoot,
        Label_Name,
        icon_Map_Mycity_01,
        icon_Map_Mycarrier_01,
        icon_Map_Guildmaster_01,
        icon_Map_Guildmember_01,
        icon_Map_GuildFortress_01,
        icon_Map_City_01,
        icon_Map_City_02,
        icon_Map_GuildBuoy_01,
        icon_Map_VeteranEmpire_01,
        OccupyCity,
        Label_TimeRemaining,
        Sprite_Guild_Symbol,
        Sprite_GuildFlag,
    }

    /// <summary>
    /// Set by SetIcon_Port; while null, UpdateOccupyCityTime does nothing.
    /// </summary>
    TradeCity m_TradeCity = null;
    /// <summary>
    /// Whether the countdown should show; recomputed on each UpdateOccupyCityTime pass and cleared
    /// on Close.
    /// </summary>
    bool m_bSetTradeCity = false;
    /// <summary>
    /// Unscaled local scale of the occupy marker, used as the base for zoom scaling.
    /// </summary>
    Vector3 m_OriginOccupyScale = new Vector3();
    /// <summary>
    /// Target time of the current countdown, in the same units as StateStartTime.
    /// </summary>
    long m_lCompleteTimeValue = 0;

    GameObject m_OccupyCity = null;
    UILabel m_TimeLabelObject = null;
    Transform m_OccupyTransform = null;

    /// <summary>
    /// On quotes maps the countdown logic is skipped and the guild flag is shown instead.
    /// </summary>
    bool m_isQuotesMap = false;
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        // The name starts hidden as soon as controls are bound.
        VisibleName(false);
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();

    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();

        m_bSetTradeCity = false;
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        UpdateOccupyCityTime();
    }

    /// <summary>
    /// Sprite_Guild_Symbol and NameRoot are not touched here, so they keep their earlier state.
    /// </summary>
    void HideIcons()
    {
        GetGameObject(Components.icon_Map_Mycity_01).SetActive(false);
        GetGameObject(Components.icon_Map_Mycarrier_01).SetActive(false);
        GetGameObject(Components.icon_Map_Guildmaster_01).SetActive(false);
        GetGameObject(Components.icon_Map_Guildmember_01).SetActive(false);
        GetGameObject(Components.icon_Map_GuildFortress_01).SetActive(false);
        GetGameObject(Components.icon_Map_City_01).SetActive(false);
        GetGameObject(Components.icon_Map_City_02).SetActive(false);
        GetGameObject(Components.icon_Map_GuildBuoy_01).SetActive(false);
        GetGameObject(Components.icon_Map_VeteranEmpire_01).SetActive(false);
        GetGameObject(Components.OccupyCity).SetActive(false);
        GetGameObject(Components.Sprite_GuildFlag).SetActive(false);
    }

    public void SetIcon_MyIsle()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_Mycity_01).SetActive(true);
    }

    public void SetIcon_MyCarrier()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_Mycarrier_01).SetActive(true);
    }

    public void SetIcon_GuildMaster()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_Guildmaster_01).SetActive(true);
    }

    public void SetIcon_GuildMember()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_Guildmember_01).SetActive(true);
    }

    public void SetIcon_GuildFortress()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_GuildFortress_01).SetActive(true);
    }

    public void SetIcon_GuildBuoy()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_GuildBuoy_01).SetActive(true);
    }

    public void SetIcon_Port(int iTradeCityID, bool isQuotesMap)
    {
        m_isQuotesMap = isQuotesMap;
        HideIcons();

        m_OccupyCity = GetGameObject(Components.OccupyCity);
        m_TimeLabelObject = GetControl<UILabel>(Components.Label_TimeRemaining);

        // Without the occupy marker or time label, the method stops before anything else is set.
        if (m_OccupyCity == null || m_TimeLabelObject == null)
        {
            m_bSetTradeCity = false;
            return;
        }

        m_bSetTradeCity = false;

        // With an id of 0 or less, no city sprite is turned on and m_TradeCity keeps its earlier
        // value.
        if (iTradeCityID > 0)
        {
            m_TradeCity = User.Instance.GetTradeCity(iTradeCityID);
            if (m_TradeCity == null)
            {
                return;
            }

            // OccupationFlag 0 shows icon_Map_City_02; any other value shows icon_Map_City_01.
            if (m_TradeCity.OccupationFlag == 0)
            {
                GetGameObject(Components.icon_Map_City_01).SetActive(false);
                GetGameObject(Components.icon_Map_City_02).SetActive(true);
            }
            else
            {
                GetGameObject(Components.icon_Map_City_01).SetActive(true);
                GetGameObject(Components.icon_Map_City_02).SetActive(false);
            }

            UpdateOccupyCityTime();
        }

        // The scale is captured only on the first call, before m_OccupyTransform is set, so later
        // calls do not record a scale already changed by ReviseOccupyIconScale.
        if (m_OccupyTransform == null)
            m_OriginOccupyScale = m_OccupyCity.transform.localScale;
        m_OccupyTransform = m_OccupyCity.transform;

        TradeCity tradeCity = User.Instance.GetTradeCity(iTradeCityID);
        if (isQuotesMap && tradeCity != null)
        {
            GetGameObject(Components.Sprite_GuildFlag).SetActive(true);

            short guildFlagBG = (short)tradeCity.OccupationGuildFlag;
            short guildFlagSymbol = tradeCity.OccupationGuildFlagSymbol;

            // When the user belongs to the occupying guild, the background comes from the user's
            // own guild data; the symbol always comes from the city record.
            if (User.Instance.IsInGuild(tradeCity.OccupationGuildID))
            {
                guildFlagBG = GuildManager.Instance.GetGuild().GetGuildFlagBG();
            }

            var flagBG = Datas.GuildFlag.Find(guildFlagBG);
            if (flagBG != null)
            {
                SetSprite(Components.Sprite_GuildFlag, flagBG.SprName);
            }
            else
            {
                // An unknown background id hides the flag; an unknown symbol id leaves the
                // previous symbol sprite in place.
                GetGameObject(Components.Sprite_GuildFlag).SetActive(false);
            }

            var flagSymbol = Datas.GuildFlagSymbol.Find(guildFlagSymbol);
            if (flagSymbol != null)
            {
                SetSprite(Components.Sprite_Guild_Symbol, flagSymbol.SprName);
            }
        }
    }

    /// <summary>
    /// Picks the countdown target by state. BATTLE_READY uses StateStartTime plus the battle wait,
    /// so StateStartTime 1000 with a wait of 600 gives 1600. CITYWAR_EXTRA_TIME shows an ongoing
    /// label with no timer. For other non-PEACE states, an occupied city adds buffedPeaceTime, and
    /// an unoccupied one with a non-zero StateStartTime counts to StateStartTime itself.
    /// </summary>
    public void UpdateOccupyCityTime()
    {
        if (m_TradeCity != null && false == m_isQuotesMap)
        {
            if (m_TradeCity.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.BATTLE_READY)
            {
                m_bSetTradeCity = true;
                long stateDelayTime = Datas.ConstInfo.CityOccupationBattleWaitTime;
                m_lCompleteTimeValue = m_TradeCity.StateStartTime + stateDelayTime;
            }
            else if (m_TradeCity.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.CITYWAR_EXTRA_TIME)
            {
                m_bSetTradeCity = true;

                GetGameObject(Components.OccupyCity).SetActive(true);
                if (m_TimeLabelObject != null)
                {
                    m_TimeLabelObject.text = NTextManager.Instance.GetText("UI_QUEST_PROGRESS_ONGOING");
                }

                return;
            }
            else if (m_TradeCity.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.PEACE)
            {
                m_bSetTradeCity = false;
            }
            else if (m_TradeCity.OccupationGuildID > 0)
            {
                m_bSetTradeCity = true;
                m_lCompleteTimeValue = m_TradeCity.StateStartTime + m_TradeCity.buffedPeaceTime;
            }
            else if (m_TradeCity.StateStartTime > 0)
            {
                m_bSetTradeCity = true;
                m_lCompleteTimeValue = m_TradeCity.StateStartTime;
            }
            else
            {
                m_bSetTradeCity = false;
            }


            long CompleteUTCTime = PublicMethod.leftUTCDueDay(m_lCompleteTimeValue);

            // Once the target time has passed, the occupy marker is hidden.
            if (CompleteUTCTime <= 0)
            {
                GetGameObject(Components.OccupyCity).SetActive(false);
                return;
            }

            // The countdown appears only near the end. With CityTerritoryStartTimeAppear at 3600,
            // 5000 remaining stays hidden, while 3000 remaining shows.
            if (CompleteUTCTime > Datas.ConstInfo.CityTerritoryStartTimeAppear)
                m_bSetTradeCity = false;


            if (m_bSetTradeCity == false)
            {
                GetGameObject(Components.OccupyCity).SetActive(false);
                return;
            }

            GetGameObject(Components.OccupyCity).SetActive(true);
            string completeTimeStr = PublicMethod.leftGameTimeToUTCString(m_lCompleteTimeValue);

            if (m_TimeLabelObject != null)
            {
                m_TimeLabelObject.text = completeTimeStr;
            }
        }
    }



    /// <summary>
    /// Scales relative to the captured original, so a zoom factor of 0.5 halves the marker.
    /// m_OccupyCity is assigned only in SetIcon_Port, so that call must come first.
    /// </summary>
    public void ReviseOccupyIconScale(float fCurZoomFactor)
    {
        m_OccupyCity.transform.localScale = m_OriginOccupyScale * fCurZoomFactor;
    }

    public void SetIcon_VeteranEmpire()
    {
        HideIcons();

        GetGameObject(Components.icon_Map_VeteranEmpire_01).SetActive(true);
    }

    public void SetName(string name)
    {
        GetGameObject(Components.Label_Name).GetComponent<UILabel>().text = name;
    }

    public string GetName()
    {
        return GetGameObject(Components.Label_Name).GetComponent<UILabel>().text;
    }

    public void VisibleName(bool value)
    {
        GetGameObject(Components.NameRoot).SetActive(value);
    }
    /// <summary>
    /// The tween targets NameRoot and its children; true plays it forward and false plays it in
    /// reverse.
    /// </summary>
    public void PlayName(bool value)
    {
        UIPlayTween playTween = gameObject.SetComponent<UIPlayTween>();
        playTween.tweenTarget = GetGameObject(Components.NameRoot);
        playTween.includeChildren = true;

        playTween.Play(value);
    }

    /// <summary>
    /// Editor context menu entry that plays the name tween forward for testing.
    /// </summary>
    [ContextMenu("Play")]
    public void Play()
    {
        UIPlayTween playTween = gameObject.SetComponent<UIPlayTween>();
        playTween.tweenTarget = GetGameObject(Components.NameRoot);
        playTween.includeChildren = true;

        playTween.Play(true);
    }

    /// <summary>
    /// Converts this marker's world position into field coordinates and forces the user to that
    /// spot on the field stage.
    /// </summary>
    public void TransformToField()
    {
        User.Instance.ForceMoveFieldStage(FieldMapContoller.TransformToField(transform.position));
    }
}
