/*
 * Shows one guide entry: SetGridData reads a kind from obj[1], looks up its GuideElem data, and
 * sets the image, the localized description and the visibility of the move button from the data's
 * Action flag.
 */
using System;
using DEFINE;
using Datas;
using UnityEngine;
using ValtaNix;

public class GridItem_GuideListInfo : InfinityGridItemInfo
{
    /// <summary>
    /// Key into Datas.GuideElem; 0 means there is nothing to show.
    /// </summary>
    public int _Elemkind;

    public GridItem_GuideListInfo(int kind)
    {
        _Elemkind = kind;
    }
}

public class GridItem_GuideList : InfinityGridItem
{
    public enum Components
    {
        Label_GuideText,
        Sprite_GuideImage,
        Button_Move,
    }

    private GridItem_GuideListInfo _info;

    public GridItem_GuideList()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_Move, OnClick_Action);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_GuideListInfo;

        if (_info == null)
            return;

        // Kind 0, like a null info or a kind with no data, leaves the row's controls unchanged.
        if (_info._Elemkind == 0)
            return;

        GuideElemData data = Datas.GuideElem.Find(_info._Elemkind);
        if (data != null)
        {
            SetSprite(Components.Sprite_GuideImage, data.IconAtlas, data.Icon);
            SetText(Components.Label_GuideText, NTextManager.Instance.GetText(data.Desc));
            SetActive(Components.Button_Move, data.Action);
        }
    }

    private void OnClick_Action()
    {
    }
}
