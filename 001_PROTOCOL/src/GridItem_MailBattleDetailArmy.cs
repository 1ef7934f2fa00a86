/*
 * Fills one battle-report row of up to four ground-unit slots from a slice of a unit list.
 * BindControls looks up each slot's controls by enum offset and groups them into SlotItems. OnData
 * maps slot i to unit minIndex + i and hides slots past the end of the list. Each shown slot gets
 * a portrait and tier from the unit kind, then either recon counts (total and injured) or result
 * counts (returned, injured, dead). Result rows also show an annihilation marker when nothing
 * returned. UID returns the uid stored with the data.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;

/// <summary>
/// GridItem_MailBattleDetailArmy 에서 사용하는 UI 리스트
/// </summary>
public class GridItem_MailBattleDetailArmy : GridItem_MailBattleDetailBase
{
    // - Soldier_Leaf_01, Soldier_Leaf_02, Soldier_Leaf_03, Soldier_Leaf_04
    // - Soldier_Leaf_01_Tier, Soldier_Leaf_02_Tier, Soldier_Leaf_03_Tier, Soldier_Leaf_04_Tier
    // - Soldier_Leaf_01_Port, Soldier_Leaf_02_Port, Soldier_Leaf_03_Port, Soldier_Leaf_04_Port
    // - Sinking_01, Sinking_02, Sinking_03, Sinking_04
    // - Label_Sinking_01_01, Label_Sinking_02_01, Label_Sinking_03_01, Label_Sinking_04_01
    // - Destroyed_01, Destroyed_02, Destroyed_03, Destroyed_04
    // - Soldier_Leaf_01_Annihilation, Soldier_Leaf_02_Annihilation, Soldier_Leaf_03_Annihilation, Soldier_Leaf_04_Annihilation
    // - Label_Annihilatio_01, Label_Annihilatio_02, Label_Annihilatio_03, Label_Annihilatio_04
    // - Medical_History_01, Medical_History_02, Medical_History_03, Medical_History_04
    // - Medical_History_01_Label, Medical_History_02_Label, Medical_History_03_Label, Medical_History_04_Label
    // - Injury_01, Injury_02, Injury_03, Injury_04
    // - Injury_01_Label, Injury_02_Label, Injury_03_Label, Injury_04_Label
    // - Death_01, Death_02, Death_03, Death_04
    // - Death_01_Label, Death_02_Label, Death_03_Label, Death_04_Label
    // - Sprite_LordResul_Back_01, Sprite_LordResul_Back_02, Sprite_LordResul_Back_03, Sprite_LordResul_Back_04
    private enum Components
    {
        /// <summary>
        /// Groups of four consecutive values, one per slot. BindControls adds the slot index to
        /// each group's _01 member, so the order inside a group must match slot order.
        /// </summary>
        Soldier_Leaf_01 = 0,
        Soldier_Leaf_02,
        Soldier_Leaf_03,
        Soldier_Leaf_04,

        Soldier_Leaf_01_Tier,
        Soldier_Leaf_02_Tier,
        Soldier_Leaf_03_Tier,
        Soldier_Leaf_04_Tier,

        Soldier_Leaf_01_Port,
        Soldier_Leaf_02_Port,
        Soldier_Leaf_03_Port,
        Soldier_Leaf_04_Port,

        Sinking_01,
        Sinking_02,
        Sinking_03,
        Sinking_04,

        Label_Sinking_01_01,
        Label_Sinking_02_01,
        Label_Sinking_03_01,
        Label_Sinking_04_01,

        Destroyed_01,
        Destroyed_02,
        Destroyed_03,
        Destroyed_04,

        Soldier_Leaf_01_Annihilation,
        Soldier_Leaf_02_Annihilation,
        Soldier_Leaf_03_Annihilation,
        Soldier_Leaf_04_Annihilation,

        Label_Annihilatio_01,
        Label_Annihilatio_02,
        Label_Annihilatio_03,
        Label_Annihilatio_04,

        /// <summary>
        /// The Medical_History, Injury and Death members are each bound twice, as a GameObject and
        /// as a UISprite, so one scene object serves both fields of a slot.
        /// </summary>
        Medical_History_01,
        Medical_History_02,
        Medical_History_03,
        Medical_History_04,

        Medical_History_01_Label,
        Medical_History_02_Label,
        Medical_History_03_Label,
        Medical_History_04_Label,

        Injury_01,
        Injury_02,
        Injury_03,
        Injury_04,

        Injury_01_Label,
        Injury_02_Label,
        Injury_03_Label,
        Injury_04_Label,

        Death_01,
        Death_02,
        Death_03,
        Death_04,

        Death_01_Label,
        Death_02_Label,
        Death_03_Label,
        Death_04_Label,

        Sprite_LordResul_Back_01,
        Sprite_LordResul_Back_02,
        Sprite_LordResul_Back_03,
        Sprite_LordResul_Back_04,
    }

    /// <summary>
    /// 넘어오는 데이터 셋
    /// </summary>
    internal class GridData : GridItemData
    {
        public long uid;
        /// <summary>
        /// Full unit list; the row shows the entries from minIndex up to, not including, maxIndex,
        /// and that span must not exceed the four slots.
        /// </summary>
        public List<JsonBattle.JsonUnit> units;
        public int minIndex;
        public int maxIndex;
        public bool isRecon;

        // 생성자
        public GridData(long uid, List<JsonBattle.JsonUnit> units, int minIndex, int maxIndex, bool isRecon)
        {
            this.uid = uid;
            this.units = units;
            this.minIndex = minIndex;
            this.maxIndex = maxIndex;
            this.isRecon = isRecon;
        }
    }

    /// <summary>
    /// All controls of one slot, so OnData can fill a slot through a single array index.
    /// </summary>
    public class SlotItem
    {
        public GameObject Soldier_Leaf;
        public UILabel Soldier_Leaf_Tier;
        public UISprite Soldier_Leaf_Port;

        public GameObject Sinking;
        public UILabel Label_Sinking;

        public GameObject Destroyed;

        public GameObject Soldier_Leaf_Annihilation;
        public UILabel Label_Annihilatio;

        public GameObject Medical_History;
        public UILabel Medical_History_Label;
        public UISprite Medical_History_Sprite;

        public GameObject Injury;
        public UILabel Injury_Label;
        public UISprite Injury_Sprite;

        public GameObject Death;
        public UILabel Death_Label;
        public UISprite Death_Sprite;

        public UISprite Sprite_LordResul_Back;

        public SlotItem(GameObject soldier_Leaf,
            UILabel soldier_Leaf_Tier,
            UISprite soldier_Leaf_Port,
            GameObject sinking,
            UILabel label_Sinking,
            GameObject destroyed,
            GameObject soldier_Leaf_Annihilation,
            UILabel label_Annihilatio,
            GameObject medical_History,
            UILabel label_medical_History,
            UISprite sprite_medical_History,
            GameObject injury,
            UILabel label_injury,
            UISprite sprite_injury,
            GameObject death,
            UILabel label_death,
            UISprite sprite_death,
            UISprite LordResul_Back)
        {
            this.Soldier_Leaf = soldier_Leaf;
            this.Soldier_Leaf_Tier = soldier_Leaf_Tier;
            this.Soldier_Leaf_Port = soldier_Leaf_Port;
            this.Sinking = sinking;
            this.Label_Sinking = label_Sinking;
            this.Destroyed = destroyed;
            this.Soldier_Leaf_Annihilation = soldier_Leaf_Annihilation;
            this.Label_Annihilatio = label_Annihilatio;
            this.Medical_History = medical_History;
            this.Medical_History_Label = label_medical_History;
            this.Medical_History_Sprite = sprite_medical_History;
            this.Injury = injury;
            this.Injury_Label = label_injury;
            this.Injury_Sprite = sprite_injury;
            this.Death = death;
            this.Death_Label = label_death;
            this.Death_Sprite = sprite_death;
            this.Sprite_LordResul_Back = LordResul_Back;
        }
    }

    // 선언부
    private GridData mData;   // 출력에 필요한 데이터 셋
    /// <summary>
    /// Its length of four sets the binding loop's bound and the most units one row can show.
    /// </summary>
    private SlotItem[] slotItems = new SlotItem[4];

    public override void BindControls()
    {
        base.BindControls();

        // 자동 바인딩
        BindControl<Components>();

        // 보병프로필 클래스에 그룹화 하여 바인딩
        for (int i = 0; i < slotItems.Length; ++i)
        {
            // Argument order must follow the constructor: each GameObject, label and sprite group
            // for medical history, injury and death is read from the same slot offset.
            this.slotItems[i] = new SlotItem(
            GetGameObject(Components.Soldier_Leaf_01 + i),
            GetControl<UILabel>(Components.Soldier_Leaf_01_Tier + i),
            GetControl<UISprite>(Components.Soldier_Leaf_01_Port + i),
            GetGameObject(Components.Sinking_01 + i),
            GetControl<UILabel>(Components.Label_Sinking_01_01 + i),
            GetGameObject(Components.Destroyed_01 + i),
            GetGameObject(Components.Soldier_Leaf_01_Annihilation + i),
            GetControl<UILabel>(Components.Label_Annihilatio_01 + i),
            GetGameObject(Components.Medical_History_01 + i),
            GetControl<UILabel>(Components.Medical_History_01_Label + i),
            GetControl<UISprite>(Components.Medical_History_01 + i),
            GetGameObject(Components.Injury_01 + i),
            GetControl<UILabel>(Components.Injury_01_Label + i),
            GetControl<UISprite>(Components.Injury_01 + i),
            GetGameObject(Components.Death_01 + i),
            GetControl<UILabel>(Components.Death_01_Label + i),
            GetControl<UISprite>(Components.Death_01 + i),
            GetControl<UISprite>(Components.Sprite_LordResul_Back_01 + i));
        }
        // Row height for this item, 230 against 190 for the aircraft row.
        GridHeight = 230f;  // ※ 높이

    }

    public override long UID()
    {
        return mData.uid;
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        // The data must be this class's GridData; another type leaves mData null and the next line
        // throws.
        mData = data as GridData;

        var units = mData.units;

        // Slot i shows unit minIndex + i. With minIndex 0, maxIndex 4 and three units, slots 0 to
        // 2 are filled and slot 3 is hidden.
        for (int i = 0; (mData.minIndex + i < mData.maxIndex); i++)
        {
            var index = mData.minIndex + i;
            SlotItem slotUI = slotItems[i];

            // A slot is null only until BindControls has run; such slots are skipped rather than
            // filled.
            if (slotUI == null)
                continue;

            // 슬롯 숨김
            if (units.Count <= index)
            { slotUI.Soldier_Leaf.SetActive(false); continue; }

            // 슬롯칸에 넣어줌
            slotUI.Soldier_Leaf.SetActive(true);

            var unit = units[index];

            int unitKind = unit.Kind;
            // Kinds above 100 are lowered by 100 before the lookups, so kind 103 gets the same
            // portrait and tier as kind 3.
            if (unitKind > 100)
                unitKind -= 100;

            slotUI.Soldier_Leaf_Port.spriteName = PublicUIMethod.GetUnitSpriteName(unitKind);
            slotUI.Soldier_Leaf_Tier.text = PublicUIMethod.GetTierString(unitKind);

            // The recon layout shows the observed unit count and injured count with its own class
            // icon, and hides the annihilation and death displays.
            if (mData.isRecon)
            {
                // 정찰용 Sprite, Label
                slotUI.Medical_History_Sprite.spriteName = "ARMY_CLASS1";
                // Every count in these rows goes through ThousandSeparateString before it is
                // shown.
                slotUI.Medical_History_Label.text = PublicUIMethod.ThousandSeparateString(unit.Count);
                slotUI.Injury_Label.text = PublicUIMethod.ThousandSeparateString(unit.InjuredCount);

                //정찰로그에 침몰, 전멸 표시 없애달라해서 삭제
                slotUI.Soldier_Leaf_Annihilation.SetActive(false);
                slotUI.Death.SetActive(false);
            }
            else
            {
                // Survived and cave counts together make the returned total, so 7 survived and 3
                // in caves show 10.
                int returnCount = unit.SurvivedCount + unit.CaveCount;

                // 기본 출력 Sprite, Label
                slotUI.Medical_History_Sprite.spriteName = "icon_Return-";
                slotUI.Medical_History_Label.text = PublicUIMethod.ThousandSeparateString(returnCount);
                slotUI.Injury_Label.text = PublicUIMethod.ThousandSeparateString(unit.InjuredCount);
                slotUI.Death_Label.text = PublicUIMethod.ThousandSeparateString(unit.DeadCount);

                // The annihilation marker is shown only when no units returned and is hidden
                // otherwise, so a reused row is reset either way.
                slotUI.Soldier_Leaf_Annihilation.SetActive((returnCount < 1));
            }
        } // for(int i = 0; (mData.minIndex + i < mData.maxIndex); i++)
    }
}
