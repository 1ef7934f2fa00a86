/*
 * Renders one recycled row of a guild battle status list. Each row shows the own and the other
 * side, their coordinates, an action label, rally member counts, an optional extension panel and a
 * countdown slider. SetGridData receives the row's GridItem_GuildBattleInfo, stores it in _info
 * and calls Set. Set chooses the extension panel, fills names and images through SetUserInfo and
 * SetCoordinate, colours the slider, works out the labels and finally picks the arrow direction.
 * Update then calls SetTime every frame while bNeedTimeSlider is true, and SetTime clears that
 * flag once the remaining time goes negative. BindControls must run before any of this, because it
 * fills every cached widget field that these methods read.
 */
using System;
using UnityEngine;
using DEFINE;
using ValtaNix;

/// <summary>
/// 그리드 자식 리스트 아이템
/// </summary>
public class GridItem_GuildBattleList : InfinityGridItem
{
    #region Component, Variable
    
    /// <summary>
    /// Pool kind passed to FXManager when SetArrowEffect both acquires and releases the arrow
    /// effect, so the two calls refer to the same pool.
    /// </summary>
    const Recycler.KIND_OBJ propLayerNumber = Recycler.KIND_OBJ.FX_UI_BattleArrow;
    /// <summary>
    /// Child widget keys: BindControl registers this enum, and every GetControl, GetGameObject,
    /// SetActive and BindEvent call in this class looks a widget up by one of these members.
    /// </summary>
    public enum Components
    {
        Sprite_Lord,
        Texture_Lord,
        Label_Lv,
        Label_Name,
        Button_Coordinate,
        Label_Coordinate,
        Sprite_Shield_01,
        Sprite_Sword_01,
        Sprite_Enemy,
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
        Side_MultiBlack,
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
        FX_UI_BattleArrow_toL,
        
    }
    
    private UISprite _sprMyImg;                // 세력 이미지
    private UILabel _lblMyLevel;                   // 세력 레벨 [레벨]
    private UILabel _lblMyName;                     // 세력명 [이름]
    private UILabel _lblMyCoordinate;           // 좌표값 [111:222]
    
    private UISprite _sprOtherImg;                // 상대 세력 이미지
    private UILabel _lblOtherLevel;                   // 세력 레벨 [레벨]
    private UILabel _lblOtherName;                     // 세력명 [이름]
    private UILabel _lblOtherCoordinate;           // 좌표값 [111:222]
    
    private UISlider _sliderTime;               // 시간 슬라이더
    private UILabel _lblLastTime;                     // 남은시간 [남은시간]
    /// <summary>
    /// Foreground sprite of the time slider; Set tints it according to which side is acting.
    /// </summary>
    private UISprite _sliderBar;                // 시간 슬라이더
    
    private UILabel _lblCondition;                     // 목표상태 [목표상태]
    
    private GameObject _objMyAssemble;         // 결집 텍스트
    private GameObject _objOtherAssemble;      // 결집 키

    private UILabel _lblMyAssembleNum;            // 결집 대기자 수
    private UILabel _lblOtherAssembleNum;         // 결집 대기자 수

    private GameObject _objEnemyExt;           // 적 확장 display
    private GameObject _objMyExt;              // 내 확장 display

    private UILabel _lblShipCount;            // 출격군 값
    private UILabel _lblMyExtButton;            // 확장버튼 타이틀
    
    /// <summary>
    /// Instance taken from the FX pool by SetArrowEffect; it is released back before a new one is
    /// acquired, so at most one is held per row.
    /// </summary>
    public GameObject _objEffectArrow;          // 툴팁 내 이펙트
    /// <summary>
    /// Filled from the Window child in BindControls and used as the parent when the arrow effect is
    /// acquired.
    /// </summary>
    public GameObject _objFxAnchor;
    /// <summary>
    /// Current row data; it is null until SetGridData runs with a matching object, and Set,
    /// SetUserInfo and SetTime do nothing while it is null.
    /// </summary>
    GridItem_GuildBattleInfo _info;            // 아이템 정보
    
    /// <summary>
    /// Keeps Update refreshing the countdown; Set turns it on for each new row and SetTime turns it
    /// off after the completion time has passed.
    /// </summary>
    bool bNeedTimeSlider = true;
    #endregion
    #region System
    public override void BindControls()
    {
        base.BindControls();        // base초기화 (루트 컴포넌트 바인딩)
        // Registers the Components enum; every GetControl and GetGameObject call below depends on
        // this having run.
        BindControl<Components>();
        
        // 세력 이미지
        _sprMyImg = GetControl<UISprite>(Components.Sprite_Lord);
        _lblMyLevel = GetControl<UILabel>(Components.Label_Lv);
        _lblMyName = GetControl<UILabel>(Components.Label_Name);
        _lblMyCoordinate = GetControl<UILabel>(Components.Label_Coordinate);
        
        _sprOtherImg = GetControl<UISprite>(Components.Sprite_Enemy);
        _lblOtherLevel = GetControl<UILabel>(Components.Label_EnemyLv);
        _lblOtherName = GetControl<UILabel>(Components.Label_EnemyName);
        _lblOtherCoordinate = GetControl<UILabel>(Components.Label_Coordinate2);

        _sliderTime = GetControl<UISlider>(Components.Slider_Time);
        _lblLastTime = GetControl<UILabel>(Components.Label_LastTime);
        _sliderBar = GetControl<UISprite>(Components.Foreground);
        
        _lblCondition = GetControl<UILabel>(Components.Label_Conditon);

        _lblMyAssembleNum = GetControl<UILabel>(Components.Label_LordNum);
        _lblOtherAssembleNum = GetControl<UILabel>(Components.Label_LordNum2);

        _objEnemyExt = GetGameObject(Components.EnemyExt);
        _objMyExt = GetGameObject(Components.MyExt);
        _lblShipCount = GetControl<UILabel>(Components.Label_ShipCount);
        _lblMyExtButton = GetControl<UILabel>(Components.Label_Assemble);
        
        // The Window object is the anchor under which SetArrowEffect parents the pooled arrow
        // effect.
        _objFxAnchor = GetGameObject(Components.Window);

    }
    protected override void BindEvents()
    {
        base.BindEvents();

        // Each handler reads _info, so clicks only have data to act on after SetGridData has set
        // it.
        BindEvent<UIButton>(Components.Button_Coordinate, OnClick_Coordinate);
        BindEvent<UIButton>(Components.Button_Coordinate2, OnClick_Coordinate2);
        BindEvent<UIButton>(Components.ButtonExt, OnClick_ExtBtn);
    }
    #endregion
    #region User Define Method
    string GetSpriteName(long guildID , int imgID)
    {
        string temp = string.Empty;
        if (PublicMethod.IsEmpireNPC(guildID))
            temp = "Monster_pic_00";
        else
            temp = UserProfile.Common.GetSmallImageName2(_info.BattleReport.OtherImgID);

        return temp;
    }
    /// <summary>
    /// Fills both sides' image, level and name according to the target island type: resource
    /// island, trade city, guild building, or any other target. In the first three cases isMyAction
    /// decides which side shows the island. When it is true, the other side shows the island and
    /// the own side shows the acting player's profile; when it is false the roles swap. Afterwards
    /// the other side's level and name are always greyed.
    /// </summary>
    void SetUserInfo()
    {
        if (_info == null)
            return;

        // 최종 피격지가 자원지인가
        if (_info.BattleReport.isleType == GameDefine.eWT_TARGET_ISLE_TYPE.eWTT_EMPIRE)
        {
            // Resource island data is looked up by targetIsleKind; when no entry is found, the
            // island side keeps its current image and level and only its name is cleared.
            Datas.ResourceFleetInfoData data = Datas.ResourceFleetInfo.Find(_info.BattleReport.targetIsleKind);
            if (_info.BattleReport.isMyAction)
            {
                if (data != null)
                {
                    SetActive(Components.Texture_Enemy, false);
                    // The image comes from the resource type's field sprite, so the profile
                    // texture widget is hidden to leave the sprite visible.
                    _sprOtherImg.spriteName = ((GameDefine.eRESOURCE_TYPE)data.ResourceType).GetFieldSpriteName();
                    _lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), data.Level);
                    _lblOtherName.text = NTextManager.Instance.GetText(data.Name);
                }
                else 
                {
                    _lblOtherName.text = string.Empty; 
                }

                SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
                _lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.MyLevel);
                // Shows '[tag]name' when a guild nickname is present, e.g. tag ABC and name Hero
                // become '[ABC]Hero', and the bare name otherwise.
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : string.Format("[{0}]{1}", _info.BattleReport.MyGuildNickName, _info.BattleReport.MyName);
                // Own-side labels are tinted gold (255, 209, 22) to set them apart from the grey
                // that the end of the method gives the other side.
                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);
             
            }
            else
            {
                if (data != null)
                {
                    SetActive(Components.Texture_Lord, false);
                    _sprMyImg.spriteName = ((GameDefine.eRESOURCE_TYPE)data.ResourceType).GetFieldSpriteName();
                    _lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), data.Level);
                    _lblMyName.text = NTextManager.Instance.GetText(data.Name);
                }
                else 
                {
                    _lblMyName.text = string.Empty;
                }

                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
                _lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.OtherLevel);
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : string.Format("[{0}]{1}", _info.BattleReport.OtherGuildNickName, _info.BattleReport.OtherName);

            }
        }
        else if (_info.BattleReport.isleType == GameDefine.eWT_TARGET_ISLE_TYPE.eWTT_TRADE)
        {
            // Trade city entries only supply a name; the island side gets a fixed trading-island
            // sprite and an empty level.
            Datas.TradecityInfoData data = Datas.TradecityInfo.Find(_info.BattleReport.targetIsleKind);
            if (_info.BattleReport.isMyAction)
            {
                _lblOtherLevel.text = string.Empty;

                if (data != null)
                    _lblOtherName.text = NTextManager.Instance.GetText(data.Name);
                else 
                    _lblOtherName.text = string.Empty;

                SetActive(Components.Texture_Enemy, false);
                _sprOtherImg.spriteName = "F_TradingIsland1";

                SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
                _lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.MyLevel);
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : string.Format("[{0}]{1}", _info.BattleReport.MyGuildNickName, _info.BattleReport.MyName);
                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);
            }
            else
            {
                _lblMyLevel.text = string.Empty;

                if (data != null)
                    _lblMyName.text = NTextManager.Instance.GetText(data.Name);
                else
                    _lblMyName.text = string.Empty;

                // Mirrors the branch above with the sides swapped, so the own side becomes the
                // trade city.
                SetActive(Components.Texture_Lord, false);
                _sprMyImg.spriteName = "F_TradingIsland1";

                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
                _lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.OtherLevel);
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : string.Format("[{0}]{1}", _info.BattleReport.OtherGuildNickName, _info.BattleReport.OtherName);
            }
        }
        else if (_info.BattleReport.isleType == GameDefine.eWT_TARGET_ISLE_TYPE.eWTT_GUILD)
        {
            if (_info.BattleReport.isMyAction)
            {
                // Guild buildings use a sprite named from the image ID, e.g. image ID 3 gives
                // 'Building_Guild_3', and show no level.
                SetSprite(Components.Sprite_Enemy, string.Format("Building_Guild_{0}", _info.BattleReport.OtherImgID), false);
                _lblOtherLevel.text = string.Format("");
                string OtherName = string.Empty;
                // targetIsleKind values 1401, 1431 and 1441 each pick a localized building title;
                // any other kind leaves the title empty.
                if (_info.BattleReport.targetIsleKind == 1401)
                {
                    OtherName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_BASE");
                }
                else if (_info.BattleReport.targetIsleKind == 1431)
                {
                    OtherName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_ADVANCED_BASE");
                }
                else if (_info.BattleReport.targetIsleKind == 1441)
                {
                    OtherName = NTextManager.Instance.GetText("UI_GUILD_FIELD_RAMPART");
                }
                // With a guild tag present, the building title follows the tag, e.g. '[ABC]' plus
                // the title; without a tag, the reported name is shown instead of the title.
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : string.Format("[{0}]{1}", _info.BattleReport.OtherGuildNickName, OtherName);

                SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
                _lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.MyLevel);
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : string.Format("[{0}]{1}", _info.BattleReport.MyGuildNickName, _info.BattleReport.MyName);
                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);
            }
            else
            {
                SetSprite(Components.Sprite_Lord, string.Format("Building_Guild_{0}", _info.BattleReport.MyImgID), false);
                _lblMyLevel.text = string.Format("");
                string MyName = string.Empty;
                if (_info.BattleReport.targetIsleKind == 1401)
                {
                    MyName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_BASE");
                }
                else if (_info.BattleReport.targetIsleKind == 1431)
                {
                    MyName = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_ADVANCED_BASE");
                }
                else if (_info.BattleReport.targetIsleKind == 1441)
                {
                    MyName = NTextManager.Instance.GetText("UI_GUILD_FIELD_RAMPART");
                }
                _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : string.Format("[{0}]{1}", _info.BattleReport.MyGuildNickName, MyName);
                _lblMyLevel.color = new Color32(255, 209, 22, 255);
                _lblMyName.color = new Color32(255, 209, 22, 255);

                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
                _lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.OtherLevel);
                _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : string.Format("[{0}]{1}", _info.BattleReport.OtherGuildNickName, _info.BattleReport.OtherName);

            }
        }
        else
        {
         
            // For all other target types the own side always shows the player's profile. The other
            // side uses the empire boss image, with the texture hidden, when isAiName is set, and
            // the profile image otherwise.
            if (_info.BattleReport.isAiName)
            {
                SetSprite(Components.Sprite_Enemy, PublicUIMethod.GetEmpireBossImage(), false);
                SetActive(Components.Texture_Enemy, false);
            }
            else
            {
                SetProfilePath(Components.Sprite_Enemy, Components.Texture_Enemy, _info.BattleReport.OtherImgID, _info.BattleReport.OtherProfilePath);
            }
            _lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.OtherLevel);
            _lblOtherName.text = string.IsNullOrEmpty(_info.BattleReport.OtherGuildNickName) ? _info.BattleReport.OtherName : string.Format("[{0}]{1}", _info.BattleReport.OtherGuildNickName, _info.BattleReport.OtherName);

            SetProfilePath(Components.Sprite_Lord, Components.Texture_Lord, _info.BattleReport.MyImgID, _info.BattleReport.MyProfilePath);
            _lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.BattleReport.MyLevel);
            _lblMyName.text = string.IsNullOrEmpty(_info.BattleReport.MyGuildNickName) ? _info.BattleReport.MyName : string.Format("[{0}]{1}", _info.BattleReport.MyGuildNickName, _info.BattleReport.MyName);
            _lblMyLevel.color = new Color32(255, 209, 22, 255);
            _lblMyName.color = new Color32(255, 209, 22, 255);
        }  
        // The other side's level and name end up grey in every branch; UpdateAnchors re-lays out
        // the level label after its text has changed.
        _lblOtherLevel.color = new Color32(200, 200, 200, 255);
        _lblOtherLevel.UpdateAnchors();
        _lblOtherName.color = new Color32(200, 200, 200, 255);
    }
    /// <summary>
    /// Coordinates are shown as 'x:y', e.g. cell 120, 45 gives '120:45'.
    /// </summary>
    void SetCoordinate()
    {
        _lblOtherCoordinate.text = string.Format("{0}:{1}", _info.BattleReport.OtherCellX, _info.BattleReport.OtherCellY);
        _lblMyCoordinate.text = string.Format("{0}:{1}", _info.BattleReport.MyCellX, _info.BattleReport.MyCellY);
    }
    /// <summary>
    /// Rebuilds the whole row from _info. The extension panel opens only for a rally (rallyID above
    /// zero) that is a rally start or join, or that is the player's own alliance support. The
    /// action label, rally counts and arrow are then chosen. The action label is set twice: first
    /// by action type, then again based on member counts.
    /// </summary>
    void Set()
    {
        bool bExtOpen = false;
        if(_info == null)
            return;

        if (_info.BattleReport.rallyID > 0)
        {
            switch (_info.BattleReport.actionType)
            {
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START :
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_JOIN :
                    bExtOpen = true;
                    break;
                default :
                    if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY && _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_SUPPORT)
                        bExtOpen = true;
                    break;
            }
        }

        // SetExtensionWindow gets the result before the inner panels are chosen; when bExtOpen is
        // false, the inner panels are not touched here.
        SetExtensionWindow(bExtOpen);
        if (bExtOpen)
        {
            // OnClick_ExtBtn tests the same conditions in the same order, so the panel set up here
            // corresponds to the branch that a click on the extension button takes.
            if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY && _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_SUPPORT)
            {
                _objEnemyExt.SetActive(false);
                _objMyExt.SetActive(true);
                _lblMyExtButton.text = NTextManager.Instance.GetText("UI_BATTLE_SUPPORT_LIST");
            }
            else if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY || _info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_NONE)
            {
                _objEnemyExt.SetActive(false);
                // For own or neutral rows the own panel with the rally title appears only on a
                // rally start, not on a join.
                _objMyExt.SetActive(_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START);
                _lblMyExtButton.text = NTextManager.Instance.GetText("UI_BATTLE_RALLY_TITLE");
            }
            else if(_info.BattleReport.IsEnemyAttack())
            {
                _objEnemyExt.SetActive(true);
                _objMyExt.SetActive(true);
                // An enemy attack shows both panels: the incoming ship count plus a button for
                // sending support fleets.
                _lblShipCount.text = _info.BattleReport.shipCount.ToString();
                _lblMyExtButton.text = NTextManager.Instance.GetText("UI_INFO_ALLIANCE_SUPPORT_FLEET");
            }
            else
            {
                _objEnemyExt.SetActive(true);
                _objMyExt.SetActive(false);
                _lblShipCount.text = _info.BattleReport.shipCount.ToString();

            }
        }
        SetUserInfo();
        SetCoordinate();
        
        // Switched on again for every new row, since a recycled item may have stopped its timer on
        // an earlier expired entry.
        bNeedTimeSlider = true;

        
        // The slider bar takes the guild colour for the player's own actions or own user type, and
        // the enemy colour otherwise.
        if (_info.BattleReport.isMyAction || _info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY)
        {
            _sliderBar.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GUILD_COLOR);
        }
        else
        {
            _sliderBar.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.ENEMY_COLOR);
        }

        
        // First pass at the condition label, chosen by action type; the member-count block further
        // down may overwrite it.
        if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ATTACK)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
        }
        else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SUPPORT)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT");
        }
        else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SCOUT)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
        }
        // 탄도
        else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_BALLISTIC)
        {
            _lblCondition.text = NTextManager.Instance.GetText("UI_GUILD_COMBAT_AIRSTRIKE");
        }

        // These flags decide whether member counts appear. The acting side counts as rallying on a
        // rally start or join; the opposing side counts when the action is an alliance rally or it
        // has more than one member. For example, isMyAction with RALLY_JOIN and OtherMemberCount 2
        // sets both flags.
        bool bMyAssemble = false;
        bool bEnemyAssemble = false;

        if (_info.BattleReport.isMyAction)
        {
            switch (_info.BattleReport.actionType)
            {
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START :
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_JOIN :
                    bMyAssemble = true;
                    break;
            }
           
            bEnemyAssemble = (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_RALLY) || _info.BattleReport.OtherMemberCount > 1;
        }
        else
        {
            switch (_info.BattleReport.actionType)
            {
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START :
                case GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_JOIN :
                    bEnemyAssemble = true;
                    break;
            }
           
            bMyAssemble = (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_RALLY) || _info.BattleReport.MyMemberCount > 1;
        }

        // The other side's count defaults to '?' and shows a real number only when the enemy is
        // the acting side and rallying.
        _lblOtherAssembleNum.text = "?";

        if (bMyAssemble)
        {
            SetActive(Components.LordNum, true);
            
            // E.g. MyMemberCount 4 shows '4' beside the own side.
            _lblMyAssembleNum.text = _info.BattleReport.MyMemberCount.ToString();
        }
        else
        {
            SetActive(Components.LordNum, false);
        }

        if (bEnemyAssemble)
        {
            if (_info.BattleReport.isMyAction)
            {
                _lblOtherAssembleNum.text = "?";
            }
            else
            {
                // 적의 출격군인 경우에만 표시
                _lblOtherAssembleNum.text = _info.BattleReport.OtherMemberCount.ToString();
            }
        }
        
        // Second pass at the condition label. When the acting side has at least one member,
        // support, rally and scout actions get their own wording; otherwise only attack and scout
        // or spy are relabelled. Action types matched in neither pass keep the text from the first
        // pass.
        if ((_info.BattleReport.isMyAction && _info.BattleReport.MyMemberCount >= 1) ||
            (!_info.BattleReport.isMyAction && _info.BattleReport.OtherMemberCount >= 1))
        {
            // 타켓상태 표시 좌표
            if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SUPPORT || _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_SUPPORT)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT");
            }
            else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_JOIN)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_WATCHTOWER_ATTACK_RALLY");
            }

            else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING");
            }
            else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SCOUT || _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SPY)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
            }
        }
        else
        {
            if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ATTACK)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
            }
            else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SCOUT || _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SPY)
            {
                _lblCondition.text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
            }
        }

        // The arrow direction is set last and depends only on userType.
        SetFxArrow();
    }
    
    /// <summary>
    /// Replaces any held arrow effect with a fresh pooled instance under _objFxAnchor and faces it
    /// by actor: no rotation for the player's own action, 180 degrees about Y for the other side.
    /// It reads _info, so SetGridData must have run first. Set does not call it; Set toggles the
    /// two fixed arrow children instead.
    /// </summary>
    public void SetArrowEffect()
    {
        if (_objEffectArrow != null)
        {
            FXManager.Instance.ReleaseInstance(propLayerNumber, _objEffectArrow);
            _objEffectArrow = null;
        }
        if (_objEffectArrow == null)
        {
            _objEffectArrow = FXManager.Instance.AcquireInstance(propLayerNumber, _objFxAnchor, true);
        }
     
        // 내 행위면
        if (_info.BattleReport.isMyAction)
        {
            _objEffectArrow.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        // 적 행위
        else
        {
            _objEffectArrow.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        }
    }
    /// <summary>
    /// obj[1] carries the row data; if it is not a GridItem_GuildBattleInfo, _info becomes null and
    /// Set leaves the widgets unchanged.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        _info = obj[1] as GridItem_GuildBattleInfo;
        Set();
    }

    
    /// <summary>
    /// Runs every frame; the countdown text and slider keep refreshing until SetTime clears
    /// bNeedTimeSlider.
    /// </summary>
    void Update()
    {
        if (bNeedTimeSlider)
        {
            SetTime();
        }
    }

    /// <summary>
    /// Computes progress as 1 minus remaining time over total duration. For example, StartTime 1000
    /// and CompleteTime 1600 give a total of 600; with 150 seconds left the slider reads 1 -
    /// 150/600 = 0.75. The time text falls back to '00:00:00' once no time is left, and the label
    /// prefix depends on the action type.
    /// </summary>
    void SetTime()
    {
        if(_info != null)
        {
            long leftSeconds = PublicMethod.leftUTCDueDay(_info.BattleReport.CompleteTime);
            TimeSpan ts = TimeSpan.FromSeconds(leftSeconds);
            // Kept as a float so the division below yields a fractional value rather than integer
            // division of two longs.
            float totalTime = _info.BattleReport.CompleteTime - _info.BattleReport.StartTime;
            string timeString = "00:00:00";
            
            if (leftSeconds > 0)
            {
                timeString = PublicMethod.leftGameTimeToUTCString(_info.BattleReport.CompleteTime);	
            }
            
            _sliderTime.value = 1 - (leftSeconds / totalTime);
            if (bNeedTimeSlider == false)
            {
                _sliderTime.value = 1.0f;
            }
            
            if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START)
            {
                _lblLastTime.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING"), timeString);
            }
            else if(_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SCOUT || _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_SPY)
            {
                _lblLastTime.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_RECON"), timeString);
            }
            // 탄도
            else if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_BALLISTIC)
            {
                _lblLastTime.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_AIRSTRIKE"), timeString);
            }
            else
            {
                _lblLastTime.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_ATTACK"), timeString);
            }

            // Stops only once the remaining time is negative; at exactly zero the timer keeps
            // running for another frame. A finished alliance support then shows the arrival text
            // and a full slider; other actions keep their last countdown text.
            if (ts.TotalSeconds < 0)
            {
                bNeedTimeSlider = false;
                if(_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_SUPPORT)
                {
                    _lblLastTime.text = NTextManager.Instance.GetText("UI_WATCHTOWER_REINFORCEMENT_ARRIVED");
                    _sliderTime.value = 1.0f;
                }
                
            }
        }
        
        
    }
    /// <summary>
    /// Closes the status dialogs and moves the field view to the own side's cell. Cell Y becomes
    /// the Z component with a height of 0, e.g. cell 120:45 becomes (120, 0, 45).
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
    /// Same steps as OnClick_Coordinate, but for the other side's cell.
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
    /// Does nothing unless the row belongs to a rally, and own alliance support rows have no
    /// action. For own or neutral rows on a rally start or join, it opens the rally detail dialog
    /// at the other side's cell, passes the rally ID and closes the report dialog. For an enemy
    /// attack, it finds the guild member named by MyName and opens a fleet support dialog at that
    /// member's cell, stopping silently if the guild or member is missing.
    /// </summary>
    void OnClick_ExtBtn()
    {
        if(_info.BattleReport.rallyID <= 0)
            return;

        if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY && _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_ALLIANCE_SUPPORT)// 지원보고
        {
        }
        else if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY || _info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_NONE)// 출격군
        {
            // Own or neutral rows with any other action type fall through without opening a
            // dialog.
            if (_info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_START || _info.BattleReport.actionType == GameDefine.eWT_ACTION_TYPE.eWT_ACTION_RALLY_JOIN)
            {
                AssembleDetailDlg_new dlg = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root" , true);
                dlg.SetFieldObject(_info.BattleReport.OtherCellX, _info.BattleReport.OtherCellY, GameLogic.Field.FieldType.NONE);
                dlg.SetRallyID(_info.BattleReport.rallyID);
                UIFormManager.Instance.CloseUIForm<GuildSituationReportDlg>("GuildSituationReportDlg");
            }
            
        }
        else if(_info.BattleReport.IsEnemyAttack())
        {
            Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
            if(guild == null)
                return;

            GuildMember member = guild.GetMemberInfoFromUserName(_info.BattleReport.MyName);
            if(member == null)
                return;

            FleetSupportDlg fleet = FleetSupportDlg.CreateDlg(member.m_lPersonID, _info.BattleReport.MyCellX, _info.BattleReport.MyCellY);
            if(fleet)
            {
                // The support dialog sits 100 depth above the list's base form so it draws over
                // it.
                fleet.SetPanelDepth(_info.BaseForm.GetPanelDepth() + 100);
            }

        }
        
    }
    /// <summary>
    /// Hides both the sprite and the texture widget, then asks ProfileImageManager for the image
    /// and shows one of them when the callback runs. A result with imageID 0 falls back to the
    /// sprite for the requested imageID. A result without a texture uses the sprite for the
    /// returned ID. Otherwise the loaded texture is shown.
    /// </summary>
    void SetProfilePath(Components sprUI, Components texUI, int imageID, string profilePath)
    {
        SetActive(texUI, false);
        SetActive(sprUI, false);

        // 유저프로필
        UserProfile.ProfileImageManager profileManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage profileInfo = new UserProfile.ProfileImage();
        profileInfo.imageID = imageID;
        profileInfo.profilePath = profilePath;

        profileManager.GetOtherProfileImage(profileInfo, delegate(UserProfile.ProfileImage profile)
            {
                if (profile.imageID == 0)
                {
                    SetActive(sprUI, true);
                    SetSprite(sprUI, UserProfile.Common.GetSmallImageName2(imageID), false);
                }
                else if(profile.profileTexutre == null)
                {
                    SetActive(sprUI, true);
                    SetSprite(sprUI, UserProfile.Common.GetSmallImageName2(profile.imageID), false);
                }
                else 
                {
                    SetActive(texUI, true);
                    GetControl<UITexture>(texUI).mainTexture = profile.profileTexutre;
                }
            });
    }

    /// <summary>
    /// Shows the right-pointing arrow for own or neutral rows and the left-pointing one for every
    /// other userType, so exactly one of the two is active.
    /// </summary>
    void SetFxArrow()
    {
        bool bnone = false;
        if (_info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_NONE || _info.BattleReport.userType == GameDefine.eWT_USER_TYPE.eWTO_MY)
        {
            bnone = true;
        }
        SetActive(Components.FX_UI_BattleArrow_toR, bnone);
        SetActive(Components.FX_UI_BattleArrow_toL, !bnone);
    }
    #endregion
}
