/*
 * Shows the stats of one aircraft kind at a time and lets the player step through every kind whose
 * AircraftType is 2. CheckShownList fills m_iAircraftKinds with those kinds once, in ascending
 * order, and m_currentIndex points into that list. The currentKind setter, Click_Prev and
 * Click_Next move the index and set m_indexChanged. Refresh redraws only when that flag is set and
 * clears it as it runs. It clamps the index, grays and reorders the arrow buttons at either end,
 * then fills the sprites, the name and ten stat labels from the matching AircraftInfo record.
 */
using Datas; //AircraftInfo
using ValtaNix; //NTextManager
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class StarportDetailDlg : UIForm
{
    const string KEY_VALUESUFFIX_ATTACKSPEED = "UI_BARRACK_DETAIL_ATTACK_SPEED";
    /// <summary>
    /// Scales the raw fire-speed value down by 10000 for display; 15000 becomes 1.50 after F2
    /// formatting.
    /// </summary>
    const float DEVIDER_ATTACKSPEED_PER_TURN = 1f / 10000f;

    private UISprite spr_ship;
    private UISprite spr_level;
    private UILabel lbl_name;
    private UILabel lbl_class;
    /// <summary>
    /// One label per eStats member, filled in the same order as Label_Contents1 to
    /// Label_Contents10.
    /// </summary>
    private UILabel[] lbl_stats = new UILabel[(int)eStats._Max];
    private UISprite spr_btn_prev;
    private UISprite spr_btn_next;
    /// <summary>
    /// Reused for each stat label; Refresh empties it before every label.
    /// </summary>
    private StringBuilder localstr = new StringBuilder(32);

    protected List<int> m_iAircraftKinds = new List<int>(20);
    protected int m_currentIndex = -1;
    /// <summary>
    /// Starts true so the first Refresh after opening draws even though the index has not moved.
    /// </summary>
    protected bool m_indexChanged = true;

    public enum Components
    {
        Back_Collider,
        Sprite_Tier,
        Sprite_Level,
        Label_Name,
        Label_Contents,
        Label_Contents1,//내구
        Label_Contents2,//함대대함포
        Label_Contents3,//함대지함포
        Label_Contents4,//함대지상포
        Label_Contents5,//연사
        Label_Contents6,//함대방어
        Label_Contents7,//이동력
        Label_Contents8,//선회력
        Label_Contents9,//총알
        Label_Contents10,//명중보정
        Button_Left,
        Button_Right,
        Button_X,
    }

    enum eStats
    {
        Durability,
        GunPowerToAircraft,
        GunPowerToShip,
        GunPowerToArmy,
        FireSpeed,
        Armor,
        Speed,
        Turn,
        GunPowder,
        PocusAim,
        _Max
    }

    /// <summary>
    /// Maps an aircraft kind to its position in the sorted list; a kind not in the list gives -1,
    /// which Refresh clamps to 0. While hidden, the index and flag are only stored and get drawn on
    /// the next Open.
    /// </summary>
    public int currentKind {
        set {
            CheckShownList();
            int newIndex = m_iAircraftKinds.IndexOf(value);
            m_indexChanged |= (newIndex != m_currentIndex);
            m_currentIndex = newIndex;
            if(Visible) Refresh();
        }
    }


    public override void Init()
    {
        base.Init();
        
    }
    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        spr_ship = this.GetControl<UISprite>(Components.Sprite_Tier);
        spr_level = this.GetControl<UISprite>(Components.Sprite_Level);
        lbl_name = this.GetControl<UILabel>(Components.Label_Name);
        lbl_class = this.GetControl<UILabel>(Components.Label_Contents);
        // Enum arithmetic maps Label_Contents1 to slot 0 and Label_Contents10 to slot 9, matching
        // the eStats order.
        for (Components c = Components.Label_Contents1; c <= Components.Label_Contents10; ++c) {
            lbl_stats[(int)(c) - (int)(Components.Label_Contents1)] = this.GetControl<UILabel>(c);
        }
        spr_btn_prev = this.GetControl<UISprite>(Components.Button_Left);
        spr_btn_next = this.GetControl<UISprite>(Components.Button_Right);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Left, Click_Prev);
        this.BindEvent<UIButton>(Components.Button_Right, Click_Next);
        this.BindEvent<UIButton>(Components.Button_X, Click_Close);
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Open()
    {
        base.Open();
        CheckShownList();
        Refresh();
    }

    void CheckShownList() {
        // Built only once: a non-empty list is kept for all later calls.
        if(m_iAircraftKinds.Count > 0) return;

        for(int i = 0, count = AircraftInfo.Length; i < count; ++i) {
            var  aircraftInfo = AircraftInfo.Get(i);

            if(aircraftInfo.AircraftType != 2) continue;

            m_iAircraftKinds.Add(aircraftInfo.Kind);

        }

        m_iAircraftKinds.Sort((l, r) => l.CompareTo(r));

    }

    public override void Refresh()
    {
        if(!m_indexChanged) return;

        m_indexChanged = false; // 매번  m_indexChanged = true;  하는 것 막기 위해, UIForm에서는 Refresh가 불특정한 경우 호출된다.

        m_currentIndex = Mathf.Clamp(m_currentIndex, 0, m_iAircraftKinds.Count - 1);
        
        // At either end of the list the two arrows swap depths, so the grayed arrow gets the
        // higher depth and the usable one the lower; depths 5 and 6 at index 0 give prev 6 and
        // next 5. In the middle, depths stay as they are.
        bool isCurMid = (0 < m_currentIndex && m_currentIndex < m_iAircraftKinds.Count - 1);
        int prevDp = -1; int nextDp = -1;
        if(!isCurMid && spr_btn_prev && spr_btn_next) {
            prevDp = Mathf.Min(spr_btn_prev.depth, spr_btn_next.depth);
            nextDp = Mathf.Max(spr_btn_prev.depth, spr_btn_next.depth);
        }
        if(spr_btn_prev) {
            spr_btn_prev.gray = (m_currentIndex <= 0);
            if(prevDp >= 0 || nextDp >= 0) {
                spr_btn_prev.depth = (0 < m_currentIndex) ? prevDp : nextDp;
            }
        }
        if(spr_btn_next) {
            spr_btn_next.gray = (m_currentIndex >= m_iAircraftKinds.Count - 1);
            if(prevDp >= 0 || nextDp >= 0) {
                spr_btn_next.depth = (m_currentIndex < m_iAircraftKinds.Count - 1) ? prevDp : nextDp;
            }

        }


        // The record is looked up by kind with a second argument of 1; when none is found, the
        // sprites fall back to kind 1 and every stat label is set to an empty string.
        var  aircraftInfoData = AircraftInfo.Find(m_iAircraftKinds[m_currentIndex], 1);
        

        if(spr_ship) {
            int kind = (aircraftInfoData != null) ? aircraftInfoData.Kind : 1;
            spr_ship.spriteName = PublicUIMethod.GetShipSpriteName(kind);
        }
        if(spr_level) {
            int kind = (aircraftInfoData != null) ? aircraftInfoData.Kind : 1;
            spr_level.spriteName = PublicUIMethod.GetTierSpriteName(kind);
        }

        if(lbl_name) {
            string nameKey = (aircraftInfoData != null) ? aircraftInfoData.Name : string.Empty;
            lbl_name.text = NTextManager.Instance.GetText(nameKey);
        }
        for(int i = 0; i < lbl_stats.Length; ++i) {
            var am = lbl_stats[i];
            if(!am) continue;

            localstr.Length = 0;
            // Only the listed stats write text, so the GunPowder label is set to an empty string
            // and PocusAim always shows 0.
            if(aircraftInfoData != null) switch((eStats)i) {
            case eStats.Durability: 
                // {0:n0} prints whole numbers with group separators, so 12345 shows as 12,345 in
                // an English culture.
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecDurability);
                break;
            case eStats.GunPowerToAircraft:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecGunpowerToAircraft);
                break;
            case eStats.GunPowerToShip:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecGunpowerToShip);
                break;
            case eStats.GunPowerToArmy:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecGunpowerToArmy);
                break;
            case eStats.FireSpeed:
                // Fire speed is the only value passed through a localized format text rather than
                // {0:n0}.
                localstr.AppendFormat(NTextManager.Instance.GetText(KEY_VALUESUFFIX_ATTACKSPEED),
                    (aircraftInfoData.SpecFireSpeed * DEVIDER_ATTACKSPEED_PER_TURN).ToString("F2"));
                break;
            case eStats.Armor:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecArmor);
                break;
            case eStats.Speed:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecSpeed);
                break;
            case eStats.Turn:
                localstr.AppendFormat("{0:n0}", aircraftInfoData.SpecTurn);
                break;
            case eStats.PocusAim:
                localstr.AppendFormat("{0:n0}", 0);
                break;
            }

            am.text = localstr.ToString();
        }
    }

    void Click_Close() {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    void Click_Prev() {
        const bool indexChanged = true;
        // At index 0 the decrement is undone and nothing else happens: no sound and no redraw;
        // Click_Next does the same at the last index.
        if(--m_currentIndex < 0) {
            m_currentIndex = 0; return;
        }

        PublicSoundMethod.PlayClickCommon();

        m_indexChanged |= indexChanged;
        Refresh();
    }

    void Click_Next() {
        const bool indexChanged = true;
        if(++m_currentIndex >= m_iAircraftKinds.Count) {
            m_currentIndex = m_iAircraftKinds.Count - 1; return;
        }

        PublicSoundMethod.PlayClickCommon();
        m_indexChanged |= indexChanged;
        Refresh();
    }

    /// <summary>
    /// Closes without the click sound that Click_Close plays.
    /// </summary>
    void OnClick_EmptySpace()
    {
        Close();
    }
}
