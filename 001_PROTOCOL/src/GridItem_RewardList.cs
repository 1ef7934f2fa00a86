/*
 * Fills one reward-list row from a GridItem_RewardListInfo taken from the second slot of the grid
 * data. A row is either a category heading or a reward entry. An entry is drawn either as an
 * inventory item looked up by kind or as a resource with an amount. A click on the help backdrop
 * is handed to the question icon, so the help window reacts as if that icon had been clicked.
 */
using UnityEngine;
using ValtaNix;

public class GridItem_RewardList : InfinityGridItem
{
    public enum Components
    {
        RewardTitle,
        RewardList,
        Label_RewardTitle,
        Label_Item_Name,
        Label_Item_Number,
        Sprite_ItemIcon,
        Label_ItemVol_01,
        Sprite_Grade,
        Sprite_Dark01,
        HelpWindow,
        Sprite_Question,
        Sprite_HelpMessage_Back,
        Label_HelpMessage,
    }

    /// <summary>
    /// Null when the second slot holds another type; SetGridData then returns and leaves the row as
    /// it was.
    /// </summary>
    private GridItem_RewardListInfo _info;  //リストの内容

    //数量表記用
    UISprite _gradeSprite;
    UISprite _backSprite;
    UILabel _volumeLabel;


    public override void BindControls()
    {
        base.BindControls();

        this.BindControl<Components>();

        // These three widgets are cached once because SetGridData and
        // PublicUIMethod.UpdateItemGrade restyle them on every data set.
        _gradeSprite = this.GetControl<UISprite>(Components.Sprite_Grade);
        _backSprite = this.GetControl<UISprite>(Components.Sprite_Dark01);
        _volumeLabel = this.GetControl<UILabel>(Components.Label_ItemVol_01);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        UIEventListener.Get(GetGameObject(Components.Sprite_HelpMessage_Back)).onClick = this.OnClickHelpBackWindow;
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_RewardListInfo;
        if (_info == null)
            return;

        SetActive(Components.RewardTitle, _info.isRewardTitle);
        SetActive(Components.RewardList, !_info.isRewardTitle);
        SetText(Components.Label_HelpMessage, _info.helpDesc);
        // Each data set closes the help window and resets the question tween, so the row never
        // keeps help open from earlier data.
        SetActive(Components.HelpWindow, false);
        GetControl<UIPlayTween>(Components.Sprite_Question).Reset();
        PublicSoundMethod.Component_UIPlaySoundVolumeControl(GetControl<UIPlaySound>(Components.Sprite_Question));

        if (_info.isRewardTitle)
        {
            // 報酬の種別が大分類の場合
            SetText(Components.Label_RewardTitle, _info.rewardTitle);
        }
        else
        {
            // A positive itemKind picks the item branch. Zero or negative falls to the resource
            // branch, which uses resourceType and resourceCount.
            if (0 < _info.itemKind)
            {
                // 報酬がアイテムの場合
                Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_info.itemKind);
                SetText(Components.Label_Item_Number, string.Format("{0}", _info.itemCount));
                UIAtlas UIA_IconAtras = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
                // The icon is set only when the atlas named by the item data is found; otherwise
                // the sprite keeps its previous image.
                if (UIA_IconAtras != null)
                    SetSprite(Components.Sprite_ItemIcon, UIA_IconAtras, itemInfoData.Icon, false);
               SetText(Components.Label_Item_Name, NTextManager.Instance.GetText(itemInfoData.Name));
                PublicUIMethod.UpdateItemGrade(itemInfoData.Kind, _gradeSprite, _volumeLabel, _backSprite);
            }
            else
            {
                // 報酬が資源系の場合
                SetSprite(Components.Sprite_ItemIcon, _info.resourceType.GetItemSpriteName(), false);
                SetText(Components.Label_Item_Name, string.Format("{0} {1}", _info.resourceType.GetResourceTypeName2(), _info.resourceCount));
                SetText(Components.Label_Item_Number, "1");
                // HEAT shows a fixed 1 in the volume label. Other resources show resourceCount
                // through GetUnitizedString, while the name label carries the full count.
                if (_info.resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.HEAT)
                {
                    SetText(Components.Label_ItemVol_01, "1");
                }
                else
                {
                    SetText(Components.Label_ItemVol_01, PublicUIMethod.GetUnitizedString(_info.resourceCount));
                }

                // Resource entries use the colour for grade 1.
                _gradeSprite.color = PublicUIMethod.GetEquipmentGradeColor(1);
            }
        }
    }


    /// <summary>
    /// ？のクリックフラグ
    /// </summary>
    /// <param name="go"></param>
    void OnClickHelpBackWindow(GameObject go)
    {
        // Sending OnClick with DontRequireReceiver runs any OnClick handlers on the question icon
        // and raises no error when none exist.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        GetGameObject(Components.Sprite_Question).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
