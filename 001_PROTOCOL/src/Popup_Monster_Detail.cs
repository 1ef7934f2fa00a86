/*
 * Fills a monster-detail popup for one monster kind with up to four drop-item slots and up to six
 * ship rows (ship name, count, tier, icon). SetMonster reaches each control by adding a slot
 * number to the start of its block in Components, so it needs the controls bound by BindUIControls
 * first. Ship rows come from counting repeated kinds in the fleet table into the fleets
 * dictionary, which each call clears and refills. The close button plays a click sound before
 * closing, and the back collider closes without one.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using Datas;
using DEFINE;
using Vector2 = UnityEngine.Vector2;

public class Popup_Monster_Detail : UIForm
{
    /// <summary>
    /// Six reward slots exist, but this cap keeps slots 4 and 5 hidden on every SetMonster call
    /// where the monster is found.
    /// </summary>
    private const int K_MAX_REWARD = 4;

    /// <summary>
    /// SetMonster finds controls by adding offsets to block starts: rewards 0, ship rows 6, item
    /// sprites 12, item names 18, ship names 24, quantities 30, tiers 36, unit icons 42. Any
    /// reorder or insertion shifts these and makes it address the wrong controls.
    /// </summary>
    public enum Components
    {
        Item_Rewards01,
        Item_Rewards02,
        Item_Rewards03,
        Item_Rewards04,
        Item_Rewards05,
        Item_Rewards06,
        Detail_Ship_Info01,
        Detail_Ship_Info02,
        Detail_Ship_Info03,
        Detail_Ship_Info04,
        Detail_Ship_Info05,
        Detail_Ship_Info06,
        Sprite_Item01,
        Sprite_Item02,
        Sprite_Item03,
        Sprite_Item04,
        Sprite_Item05,
        Sprite_Item06,
        Label_Item_Name1,
        Label_Item_Name2,
        Label_Item_Name3,
        Label_Item_Name4,
        Label_Item_Name5,
        Label_Item_Name6,
        Label_Name01,
        Label_Name02,
        Label_Name03,
        Label_Name04,
        Label_Name05,
        Label_Name06,
        Label_Quantity01,
        Label_Quantity02,
        Label_Quantity03,
        Label_Quantity04,
        Label_Quantity05,
        Label_Quantity06,
        Selected_Itembox_Label_Tier01,
        Selected_Itembox_Label_Tier02,
        Selected_Itembox_Label_Tier03,
        Selected_Itembox_Label_Tier04,
        Selected_Itembox_Label_Tier05,
        Selected_Itembox_Label_Tier06,
        Selected_Itembox_Unit01,
        Selected_Itembox_Unit02,
        Selected_Itembox_Unit03,
        Selected_Itembox_Unit04,
        Selected_Itembox_Unit05,
        Selected_Itembox_Unit06,
        Label,
        Rewards_Label,
        Battle_Label,
        Button_x,
        Back_Collider,
    }

    /// <summary>
    /// Maps ship kind to how many times that kind appears in the fleet.
    /// </summary>
    private Dictionary<int, int> fleets = new Dictionary<int, int>();

    public Popup_Monster_Detail()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Popup_Monster_Detail.Components>();
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_x, OnClick_ButtonClose);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    //! <summary>
    //! UI가 열릴 때 처리
    //! </summary>
    public override void Open()
    {
        base.Open();
    }

    //! <summary>
    //! UI가 닫히기 전 처리
    //! </summary>
    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// 수배령 보상, 함선 정보 셋팅
    /// </summary>
    public void SetMonster(int kind)
    {
        SetText(Components.Label, NTextManager.Instance.GetText("UI_MONSTER_HOUSE_REWARD"));
        SetText(Components.Rewards_Label, NTextManager.Instance.GetText("UI_MONSTER_HOUSE_REWARD_TITLE"));
        SetText(Components.Battle_Label, NTextManager.Instance.GetText("UI_MONSTER_HOUSE_DETAIL_TITLE"));

        // If no monster is found, the reward slots are left as the previous call set them.
        MonsterInfoData monster = MonsterInfo.Find(kind);

        if (monster != null)
        {
            for (int i = 0; i < 6; i++)
            {
                if (i < K_MAX_REWARD)
                {
                    // For example i = 2 uses slot 2 (Item_Rewards03), sprite 12 + 2 = 14
                    // (Sprite_Item03) and name 18 + 2 = 20 (Label_Item_Name3).
                    int itemKind = monster.GetDropItemKind(i);
                    ItemInfoData item = ItemInfo.Find(itemKind);
                    if (item == null)
                    {
                        SetActive((Components)i, false);
                    }
                    else
                    {
                        SetActive((Components)i, true);
                        SetItemTooltip((Components)(12 + i), item.Icon, item.Kind, new Vector2(), AtlasManager.Instance.Get(item.IconAtlas));
                        SetText((Components)(18 + i), NTextManager.Instance.GetText(monster.GetDropItemName(i)));
                    }
                }
                else
                {
                    SetActive((Components)i, false);
                }
            }
        }

        MonsterFleetInfoData monsterfleet = MonsterFleetInfo.Find(kind);
        // Cleared before counting so ships from the previously shown monster are not added in.
        fleets.Clear();

        if(monsterfleet != null)
        {
            // Counts duplicate kinds: ship kinds [5, 5, 9] give {5: 2, 9: 1}, which become two
            // rows showing "X2" and "X1".
            for (int i = 0; i < monsterfleet.ShipKindLength; i++)
            {
                if(fleets.ContainsKey(monsterfleet.GetShipKind(i)))
                {
                    fleets[monsterfleet.GetShipKind(i)]++;
                }
                else
                {
                    fleets.Add(monsterfleet.GetShipKind(i), 1);
                }
            }
        }

        int index = 0;

        // Rows follow the dictionary's enumeration order, not the order of ships in the fleet
        // table.
        foreach(var key in fleets)
        {
            // Kinds past the sixth are skipped, since only six rows exist.
            if (index >= 6)
                continue;

            ShipInfoData shipdata = ShipInfo.Find(key.Key);

            // An unknown ship kind does not use up a row, so the next kind takes that row.
            if (shipdata == null)
                continue;

            // With index 1 this writes Label_Name02 (25), Label_Quantity02 (31),
            // Selected_Itembox_Label_Tier02 (37) and Selected_Itembox_Unit02 (43), then shows row
            // 7 (Detail_Ship_Info02).
            SetText((Components)(24 + index), NTextManager.Instance.GetText(shipdata.Name)); // 함선 이름
            SetText((Components)(30 + index), string.Format("X{0}",key.Value)); // 함선 갯수 X#
            SetText((Components)(36 + index), PublicUIMethod.ConvertRomanNum(shipdata.ModelIndex)); // 함선 티어
            SetSprite((Components)(42 + index), shipdata.Icon); // 함선 아이콘
            SetActive((Components)(6 + index), true);

            ++index;
        }

        // Hides the rows left unfilled; if two rows were filled, rows 8 to 11 are hidden.
        for (int i = index; i < 6; i++)
        {
            SetActive((Components)(6 + i), false);
        }
    }

    /// <summary>
    /// 버튼 닫기 클릭
    /// </summary>
    private void OnClick_ButtonClose()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// 빈 곳 클릭
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }
}
