/*
 * Fills one row of a guild battle or rally list from a GridItem_GuildBattleInfo and keeps its
 * countdown running. SetGridData stores the row's info and calls Set. Set works out the rally,
 * member-count and condition labels, then hands off to SetUserInfo for both sides' portraits and
 * names, SetCoordinate for their cells and SetFxArrow for the direction arrow. Update keeps
 * calling SetTime while bNeedTimeSlider is set: Set turns the flag on and SetTime turns it off
 * once the time left goes negative. The coordinate buttons move the field view to a side's cell,
 * and the extra button opens the rally detail dialog for eligible rallies.
 */
using ValtaNix;
using System;
using UnityEngine;

public class GridItem_GuildRally : InfinityGridItem
{
    /// <summary>
    /// Keys passed to BindControl and then to GetControl, GetGameObject, SetActive and SetSprite to
    /// reach this item's child controls.
    /// </summary>
    public enum Components
    {
        Sprite_Lord,
        Texture_Lord,
        Label_Lv,
        Label_Name,
        Button_Coordinate,
        Label_Coordinate,
        Sprite_Enemy,
        Sprite_Enemy_bg,
        Texture_Enemy,
        Label_EnemyLv,
        Label_EnemyName,
        Sprite_EnemyColor,
        Button_Coordinate2,
        Label_Coordinate2,
        Slider_Time,
        Label_LastTime,
        Foreground,
        Label_Conditon,
        Assemble,
        LordNum,
        LordNum2,
        Label_LordNum,
        Label_LordNum2,
        EnemyExt,
        Label_ShipCount,
        Label_Troops,
        MyExt,
        Label_Assemble,
        ButtonExt,
        Window,
        FX_UI_BattleArrow_toR,
        FX_UI_BattleArrow_toL
    }

    /// <summary>
    /// Cached controls for my side and the other side; BindControls fills them, and SetUserInfo and
    /// SetCoordinate write them.
    /// </summary>
    private UISprite _sprMyImg;
    private UILabel _lblMyLevel;
    private UILabel _lblMyName;
    private UILabel _lblMyCoordinate;
    private UISprite _sprOtherImg;
    private UILabel _lblOtherLevel;
    private UILabel _lblOtherName;
    private UILabel _lblOtherCoordinate;
    /// <summary>
    /// Countdown controls that SetTime rewrites on each refresh; _sliderBar is the slider
    /// foreground, and Set picks its color by side.
    /// </summary>
    private UISlider _sliderTime;
    private UILabel _lblLastTime;
    private UISprite _sliderBar;
    private UILabel _lblCondition;
    private GameObject _objMyAssemble;
    private GameObject _objOtherAssemble;
    private UILabel _lblMyAssembleNum;
    private UILabel _lblOtherAssembleNum;
    private GameObject _objEnemyExt;
    private GameObject _objMyExt;
    /// <summary>
    /// Ship and freight labels, written in Set only for rally rows whose user type is neither USER
    /// nor OCCUPANT_USER.
    /// </summary>
    private UILabel _lblShipCount;
    private UILabel _lblFreightCount;
    private UILabel _lblMyExtButton;
    /// <summary>
    /// Pooled arrow effect kept between SetArrowEffect calls so the previous instance can go back
    /// to FXManager before a new one is taken.
    /// </summary>
    public GameObject _objEffectArrow;
    /// <summary>
    /// Parent for the pooled arrow effect; BindControls sets it to the Window object.
    /// </summary>
    public GameObject _objFxAnchor;

    /// <summary>
    /// Row data from SetGridData; null until bound. Set, SetUserInfo and SetTime check for null,
    /// but the click handlers and SetFxArrow read it without a check.
    /// </summary>
    GridItem_GuildBattleInfo _info;
    /// <summary>
    /// Gate for Update: Set turns it on for each binding, and SetTime turns it off when the time
    /// left drops below zero.
    /// </summary>
    private bool bNeedTimeSlider = true;

    /// <summary>
    /// Runs the base binding and BindControl&lt;Components&gt; first, then caches the controls the
    /// setters write.
    /// </summary>
    public override void BindControls()
    {
        base.BindControls();

        this.BindControl<Components>();

        _sprMyImg = this.GetControl<UISprite>(Components.Sprite_Lord);
        _lblMyLevel = this.GetControl<UILabel>(Components.Label_Lv);
        _lblMyName = this.GetControl<UILabel>(Components.Label_Name);
        _lblMyCoordinate = this.GetControl<UILabel>(Components.Label_Coordinate);

        _sprOtherImg = this.GetControl<UISprite>(Components.Sprite_Enemy);
        _lblOtherLevel = this.GetControl<UILabel>(Components.Label_EnemyLv);
        _lblOtherName = this.GetControl<UILabel>(Components.Label_EnemyName);
        _lblOtherCoordinate = this.GetControl<UILabel>(Components.Label_Coordinate2);
        
        _sliderTime = this.GetControl<UISlider>(Components.Slider_Time);
        _lblLastTime = this.GetControl<UILabel>(Components.Label_LastTime);
        _sliderBar = this.GetControl<UISprite>(Components.Foreground);
        _lblCondition = this.GetControl<UILabel>(Components.Label_Conditon);

        _lblMyAssembleNum = this.GetControl<UILabel>(Components.Label_LordNum);
        _lblOtherAssembleNum = this.GetControl<UILabel>(Components.Label_LordNum2);

        _lblShipCount = this.GetControl<UILabel>(Components.Label_ShipCount);
        _lblFreightCount = this.GetControl<UILabel>(Components.Label_Troops);

        _objFxAnchor = GetGameObject(Components.Window);
    }

    /// <summary>
    /// Wires the two coordinate buttons and the extra button to their handlers after the base
    /// events are bound.
    /// </summary>
    protected override void BindEvents()
    {
        base.BindEvents();
        
        this.BindEvent<UIButton>(Components.Button_Coordinate, OnClick_Coordinate);
        this.BindEvent<UIButton>(Components.Button_Coordinate2, OnClick_Coordinate2);
        this.BindEvent<UIButton>(Components.ButtonExt, OnClick_ExtBtn);
    }

    /// <summary>
    /// Returns the empire icon name for an empire NPC guild; otherwise it returns the small image
    /// name for the report's OtherImgID, so it needs a bound row.
    /// </summary>
    string GetSpriteName(long guildID, int imgID)
    {
        string spriteName = string.Empty;

        if (PublicMethod.IsEmpireNPC(guildID))
        {
            spriteName = "icon_Empire";
        }
        else
        {
            spriteName = UserProfile.Common.GetSmallImageName2(_info.BattleReport.OtherImgID);
        }

        return spriteName;
    }

    /// <summary>
    /// Fills portraits, levels and names for both sides by target type. For RESOURCE and TRADE
    /// targets, the side that did not act shows the target island and the acting side shows the
    /// player. For BUILDING, only the other side is written. Any other type shows both players.
    /// </summary>
    void SetUserInfo()
    {
        if(_info == null)
        {
            return;
        }

        if (_info.BattleReport.isleType == DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE.RESOURCE)
        {
            // Resource data for the target kind; when it is not found, the island side only gets
            // an empty name and keeps its old image and level.
            Datas.ResourceFleetInfoData data = Datas.ResourceFleetInfo.Find(_info.BattleReport.targetIsleKind);

            // isMyAction decides which side is the target: when true the other side shows the
            // island, otherwise my side does.
            if (_info.BattleReport.isMyAction)
            {
                if (data != null)
                {
                    // Hides the profile texture so the resource field sprite shows in its place.
                    SetActive(Components.Texture_Enemy, false);
                    _sprOtherImg.spriteName = ((DEFINE.GameDefine.eRESOURCE_TYPE)data.ResourceType).GetFieldSpriteName();
                    _lblOtherLevel.text = $"{PublicUIMethod.GetLevelString()}{data.Level}";
                    _lblOtherName.text = NTextManager.Instance.GetText(data.Name);
                }
                else
                {
                    _lblOtherName.text = string.Empty;
                }

                SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
                _lblMyLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.MyLevel}";
                // The name gets a bracketed guild prefix only when the guild nickname is
                // non-empty; nick ABC and name Foo give [ABC]Foo.
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : $"[{_info.BattleReport.MyGuildNickName}]{_info.BattleReport.MyName}";

                // My-side labels take the fixed (255, 209, 22) color; the other side's color is
                // set after all branches.
                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);
            }
            else
            {
                if (data != null)
                {
                    SetActive(Components.Texture_Lord, false);
                    _sprMyImg.spriteName = ((DEFINE.GameDefine.eRESOURCE_TYPE)data.ResourceType).GetFieldSpriteName();
                    _lblMyLevel.text = $"{PublicUIMethod.GetLevelString()}{data.Level}";
                    _lblMyName.text = NTextManager.Instance.GetText(data.Name);
                }
                else
                {
                    _lblMyName.text = string.Empty;
                }

                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
                _lblOtherLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.OtherLevel}";
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : $"[{_info.BattleReport.OtherGuildNickName}]{_info.BattleReport.OtherName}";
            }
        }
        else if(_info.BattleReport.isleType == DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE.TRADE)
        {
            // Trade city data supplies only the name. The level label is cleared, and every trade
            // target uses the same F_TradingIsland1 sprite.
            Datas.TradecityInfoData data = Datas.TradecityInfo.Find(_info.BattleReport.targetIsleKind);

            if (_info.BattleReport.isMyAction)
            {
                _lblOtherLevel.text = string.Empty;
                if (data != null)
                {
                    _lblOtherName.text = NTextManager.Instance.GetText(data.Name);
                }
                else
                {
                    _lblOtherName.text = string.Empty;
                }

                SetActive(Components.Texture_Enemy, false);
                _sprOtherImg.spriteName = "F_TradingIsland1"; 

                SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
                _lblMyLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.MyLevel}";
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : $"[{_info.BattleReport.MyGuildNickName}]{_info.BattleReport.MyName}";

                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);
            }
            else
            {
                _lblMyLevel.text = string.Empty;
                if (data != null)
                {
                    _lblMyName.text = NTextManager.Instance.GetText(data.Name);
                }
                else
                {
                    _lblMyName.text = string.Empty;
                }

                SetActive(Components.Texture_Lord, false);
                _sprMyImg.spriteName = "F_TradingIsland1";

                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
                _lblOtherLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.OtherLevel}";
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : $"[{_info.BattleReport.OtherGuildNickName}]{_info.BattleReport.OtherName}";
            }
        }
        else if (_info.BattleReport.isleType == DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE.BUILDING)
        {
            // The building sprite name is built from OtherImgID, so 3 gives Building_Guild_3. The
            // level is blanked, and this branch leaves my side unchanged.
            SetSprite(Components.Sprite_Enemy, $"Building_Guild_{_info.BattleReport.OtherImgID}");
            
            _lblOtherLevel.text = string.Format("");

            string buildingName = string.Empty;
            // Building kinds 1401, 1431 and 1441 each map to a title text; any other kind leaves
            // buildingName empty.
            if (_info.BattleReport.targetIsleKind == 1401)
            {
                buildingName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_BASE");
            }
            else if (_info.BattleReport.targetIsleKind == 1431)
            {
                buildingName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_ADVANCED_BASE");
            }
            else if (_info.BattleReport.targetIsleKind == 1441)
            {
                buildingName = NTextManager.Instance.GetText("UI_GUILD_FIELD_RAMPART");
            }

            // With a guild nickname, the building title follows the bracketed prefix; without one,
            // the other player's name shows instead.
            _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : $"[{_info.BattleReport.OtherGuildNickName}]{buildingName}";
        }
        else
        {
            //If the target is not lord/resource/trade/building then it must be occupant
            if (_info.BattleReport.isAiName)
            {
                //use the current empire icon
                SetSprite(Components.Sprite_Enemy, PublicUIMethod.GetEmpireFlagImage());
                // The empire flag sprite stands alone, with the profile texture and its background
                // hidden.
                SetActive(Components.Texture_Enemy, false);
                SetActive(Components.Sprite_Enemy_bg, false);
            }
            else
            {
                //use occupant icon 
                SetActive(Components.Sprite_Enemy_bg, true);
                // A non-AI occupant is drawn like a player, with its background shown.
                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
            }
            _lblOtherLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.OtherLevel}";
            _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : $"[{_info.BattleReport.OtherGuildNickName}]{_info.BattleReport.OtherName}";

            SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
            _lblMyLevel.text = $"{PublicUIMethod.GetLevelString()}{_info.BattleReport.MyLevel}";
            _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : $"[{_info.BattleReport.MyGuildNickName}]{_info.BattleReport.MyName}";

            _lblMyLevel.color = new Color32(255, 209, 22, 255);
            _lblMyName.color = new Color32(255, 209, 22, 255);
        }

        // Every path ends with the other side's level and name in the (200, 200, 200) color;
        // UpdateAnchors re-lays the level label after its text change.
        _lblOtherLevel.color = new Color32(200, 200, 200, 255);
        _lblOtherLevel.UpdateAnchors();
        _lblOtherName.color = new Color32(200, 200, 200, 255);
    }

    /// <summary>
    /// Shows each side's cell as X:Y, so cell (12, 34) shows as 12:34.
    /// </summary>
    void SetCoordinate()
    {
        _lblOtherCoordinate.text = $"{_info.BattleReport.OtherCellX}:{_info.BattleReport.OtherCellY}";
        _lblMyCoordinate.text = $"{_info.BattleReport.MyCellX}:{_info.BattleReport.MyCellY}";
    }

    /// <summary>
    /// Builds the whole row from _info. It returns at once when nothing is bound, which leaves the
    /// previous row's values on screen.
    /// </summary>
    void Set()
    {
        bool bAssemble = false;

        if (_info == null)
        {
            return;
        }

        // A row counts as an assemble only with a positive rallyID and either a RALLYING or
        // RALLYED action, or a USER row starting an assist.
        if (_info.BattleReport.rallyID > 0)
        {
            if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING ||
                _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYED)
            {
                bAssemble = true;
            }
            else if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER &&
                _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST_START)
            {
                bAssemble = true;
            }
        }

        if (bAssemble)
        {
            if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER && 
                _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST_START)
            {
                // Do Nothing
            }
            else
            {
                // 군수품/잔여비
                if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER ||
                    _info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.OCCUPANT_USER)
                {
                    // Do Nothing
                }
                else
                {
                    // The ship count comes from the report, while freight is always shown as a
                    // formatted zero.
                    _lblShipCount.text = _info.BattleReport.shipCount.ToString();
                    _lblFreightCount.text = PublicUIMethod.ThousandSeparateString(0);
                }
            }
        }
            
        // Side details and cells are written next; both read _info.BattleReport.
        SetUserInfo();
        SetCoordinate();

        // Restarts the countdown for this binding, since SetTime may have cleared the flag for an
        // earlier row.
        bNeedTimeSlider = true;
        if (_info.BattleReport.isMyAction ||
            _info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER)
        {
            _sliderBar.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.A);
        }
        else
        {
            _sliderBar.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.B);
        }

        // First-pass condition text for ATTACK, HELP and SEARCH. The block further down may
        // overwrite it, and any other action leaves the label as it was.
        if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ATTACK)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
        }
        else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.HELP)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT");
        }
        else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
        }

        bool bMyExt = false;
        bool bOtherExt = false;

        // The acting side shows its member count only while rallying or rallied. The other side
        // shows its count for ASSIST or more than one member. Example: not my action, RALLYING,
        // OtherMemberCount 5 and MyMemberCount 1 make bOtherExt true and bMyExt false.
        if (_info.BattleReport.isMyAction)
        {
            switch (_info.BattleReport.actionType)
            {
                case DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING:
                case DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYED:
                    bMyExt = true;
                    break;
            }

            bOtherExt = (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST ||
                                    _info.BattleReport.OtherMemberCount > 1);

        }
        else
        {
            switch (_info.BattleReport.actionType)
            {
                case DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING:
                case DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYED:
                    bOtherExt = true;
                    break;
            }

            bMyExt = (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST ||
                               _info.BattleReport.MyMemberCount > 1);
        }
        
        // The other side's count defaults to ? and is replaced only when the other side acted and
        // bOtherExt holds, as 5 in the example above.
        _lblOtherAssembleNum.text = "?";

        // LordNum, the parent of my count label, is shown only with bMyExt; the other side's count
        // object is not toggled here.
        if (bMyExt)
        {
            SetActive(Components.LordNum, true);
            _lblMyAssembleNum.text = _info.BattleReport.MyMemberCount.ToString();
        }
        else
        {
            SetActive(Components.LordNum, false);
        }

        if (bOtherExt)
        {
            if (_info.BattleReport.isMyAction)
            {
                _lblOtherAssembleNum.text = "?";
            }
            else
            {
                _lblOtherAssembleNum.text = _info.BattleReport.OtherMemberCount.ToString();
            }
        }
        
        //Expedition-regiment- if defending or attacking with allies in the same side
        if ((_info.BattleReport.isMyAction && _info.BattleReport.MyMemberCount >= 1) ||
            (!_info.BattleReport.isMyAction && _info.BattleReport.OtherMemberCount >= 1))
        {
            // When the acting side has at least one member, this block overrides the first pass.
            // HELP or ASSIST_START reads support, RALLYED reads attack rally, RALLYING reads now
            // rallying, and SEARCH or SEARCH_RESULT reads scout.
            if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.HELP ||
                _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST_START)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT");
            }
            else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYED)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_WATCHTOWER_ATTACK_RALLY");
            }
            else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING");
            }
            else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH ||
                     _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH_RESULT)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
            }
        }
        else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ATTACK)
        {
            // Reached only when the acting side's member count is below one.
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
        }
        else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH ||
                 _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH_RESULT)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
        }

        // The arrow direction depends only on the user type.
        SetFxArrow();
    }

    public void SetArrowEffect()
    {
        if (_objEffectArrow != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_BattleArrow, _objEffectArrow);
            _objEffectArrow = null;
        }

        if (_objEffectArrow == null)
        {
            _objEffectArrow = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_BattleArrow, _objFxAnchor);
        }

        if (_info.BattleReport.isMyAction)
        {
            _objEffectArrow.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            _objEffectArrow.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        }
    }

    /// <summary>
    /// Binds a row, taking obj[1] as the battle info. An entry of another type yields null, and Set
    /// then changes nothing. obj needs at least two entries.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_GuildBattleInfo;

        Set();
    }

    /// <summary>
    /// Refreshes the countdown each frame while bNeedTimeSlider is set.
    /// </summary>
    void Update()
    {
        if (bNeedTimeSlider)
        {
            SetTime();
        }
    }

    /// <summary>
    /// Computes the time left until CompleteTime and shows it on the slider and label. Progress is
    /// 1 - left/total: start 100, complete 400 and 75 seconds left give 1 - 75/300 = 0.75. The
    /// label prefix depends on the action type and falls back to the attack text.
    /// </summary>
    void SetTime()
    {
        if (_info != null)
        {
            long leftTime = PublicMethod.leftUTCDueDay(_info.BattleReport.CompleteTime);
            TimeSpan timespan = TimeSpan.FromSeconds(leftTime);
            float totalTime = (_info.BattleReport.CompleteTime - _info.BattleReport.StartTime);

            // When no time is left, the label shows 00:00:00 instead of formatting the due time.
            string leftTimeString = "00:00:00";
            if (leftTime > 0)
            {
                leftTimeString = PublicMethod.leftGameTimeToUTCString(_info.BattleReport.CompleteTime);
            }

            _sliderTime.value = 1.0f - (leftTime / totalTime);

            if (!bNeedTimeSlider)
            {
                _sliderTime.value = 1.0f;
            }

            if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING)
            {
                _lblLastTime.text = $"{NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING")} : {leftTimeString}";
            }
            else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH ||
                     _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.SEARCH_RESULT)
            {
                _lblLastTime.text = $"{NTextManager.Instance.GetText("UI_GUILD_COMBAT_RECON")} : {leftTimeString}";
            }
            else if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.NPC_AIR_STRIKE)
            {
                _lblLastTime.text = $"{NTextManager.Instance.GetText("UI_GUILD_COMBAT_AIRSTRIKE")} : {leftTimeString}";
            }
            else
            {
                _lblLastTime.text = $"{NTextManager.Instance.GetText("UI_GUILD_COMBAT_ATTACK")} : {leftTimeString}";
            }

            // Refreshing stops only once the time left goes below zero, so at exactly zero the row
            // keeps updating. An ASSIST_START row then shows the arrived text with a full slider.
            if (timespan.TotalSeconds < 0)
            {
                bNeedTimeSlider = false;

                if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST_START)
                {
                    _lblLastTime.text = NTextManager.Instance.GetText("UI_WATCHTOWER_REINFORCEMENT_ARRIVED");
                    _sliderTime.value = 1.0f;
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound, closes the status dialogs and moves the field view to my cell,
    /// mapping cell X to x and cell Y to z.
    /// </summary>
    void OnClick_Coordinate()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        int x = _info.BattleReport.MyCellX;
        int y = _info.BattleReport.MyCellY;
        UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
        UIFormManager.Instance.CloseUIForm<StatusDlg>("GuildSituationReportDlg");
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(x, 0, y));
    }


    /// <summary>
    /// Same as OnClick_Coordinate, but for the other side's cell.
    /// </summary>
    void OnClick_Coordinate2()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        int x = _info.BattleReport.OtherCellX;
        int y = _info.BattleReport.OtherCellY;
        UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
        UIFormManager.Instance.CloseUIForm<StatusDlg>("GuildSituationReportDlg");
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(x, 0, y));
    }


    /// <summary>
    /// Opens the rally detail only for a positive rallyID, a user type of USER or OCCUPANT_USER,
    /// and a RALLYING or RALLYED action. A USER row with ASSIST_START, and every other case, does
    /// nothing.
    /// </summary>
    void OnClick_ExtBtn()
    {
        // 결집군
        if (_info.BattleReport.rallyID <= 0)
        {
            return;
        }

        if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER &&
            _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.ASSIST_START)
        {
            // Do Nothing
            
        }
        // 군수품/잔여비
        else if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER ||
            _info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.OCCUPANT_USER)
        {
            // 결집 전,결집 중 목록 보기
            if (_info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYING ||
                _info.BattleReport.actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.RALLYED)
            {
                // The dialog receives the other side's cell and the rally id after it opens.
                AssembleDetailDlg_new assembleDetailDlg = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root", true);
                assembleDetailDlg.SetFieldObject(_info.BattleReport.OtherCellX, _info.BattleReport.OtherCellY);
                assembleDetailDlg.SetRallyID(_info.BattleReport.rallyID);
            }
        }
    }

    /// <summary>
    /// Hides both controls, then asks ProfileImageManager for the image. The callback shows exactly
    /// one control: the sprite for the passed id when the result id is 0, the sprite for the result
    /// id when there is no texture, otherwise the texture.
    /// </summary>
    void SetProfilePath(Components sprUI, Components texUI, int imageID, string profilePath)
    {
        SetActive(texUI, false);
        SetActive(sprUI, false);

        UserProfile.ProfileImageManager profileManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage profileImage = new UserProfile.ProfileImage();
        profileImage.imageID = imageID;
        profileImage.profilePath = profilePath;
        profileManager.GetOtherProfileImage(profileImage, profile =>
        {
            if (profile.imageID == 0)
            {
                SetActive(sprUI, true);
                SetSprite(sprUI, UserProfile.Common.GetSmallImageName2(imageID));
            }
            else if (profile.profileTexutre == null)
            {
                SetActive(sprUI, true);
                SetSprite(sprUI, UserProfile.Common.GetSmallImageName2(profile.imageID));
            }
            else
            {
                SetActive(texUI, true);
                GetControl<UITexture>(texUI).mainTexture = profile.profileTexutre;
            }
        });
    }

    /// <summary>
    /// OCCUPANT_USER and USER rows show the toR arrow and all others show toL, so exactly one of
    /// the two is active.
    /// </summary>
    void SetFxArrow()
    {
        bool isRight = false;
        if (_info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.OCCUPANT_USER ||
            _info.BattleReport.userType == DEFINE.GameDefine.eWT_USER_TYPE.ei_USER_TYPE_USER)
        {
            isRight = true;
        }

        SetActive(Components.FX_UI_BattleArrow_toR, isRight);
        SetActive(Components.FX_UI_BattleArrow_toL, !isRight);
    }
}
