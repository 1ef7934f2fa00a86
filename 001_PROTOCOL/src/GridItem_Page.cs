/*
 * Shows one page of a runtime permission explanation. Index 0 describes the storage-write
 * permission and every other index the phone-read permission. Each page has an image, a title, two
 * description paragraphs and a shared footer text. GridItem_PageInfo carries only the page index,
 * and GetInfo returns the last bound info.
 */
using UnityEngine;

public class GridItem_PageInfo : InfinityGridItemInfo
{
    public int index;
}

public class GridItem_Page : InfinityGridItem {

    private GridItem_PageInfo _info;

    # region Components

    public enum Components
    {
        Sprite_Img,
        Label_Message1,
        Label_Message2,
        Label_Message3,
    }

    # endregion

    #region InitAndUpdate

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
    }

    /// <summary>
    /// 마지막 바인딩 처리 모음
    /// </summary>
    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(params object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_PageInfo;
        // A missing or wrongly typed info leaves the page's image and texts unchanged.
        if (_info == null)
        {
            return;
        }

        UITexture img = GetControl<UITexture>(Components.Sprite_Img);

        // The image is only set when the texture control is found.
        if (img)
        {
            if ( _info.index == 0)
            {
                img.mainTexture = RuntimePermissionResource.GetWriteStorageImg();
            }
            else
            {
                img.mainTexture = RuntimePermissionResource.GetReadPhoneImg();
            }
        }

        if (_info.index == 0)
        {
            SetText(Components.Label_Message1, RuntimePermissionResource.GetText("permission_writestore_title"));
            // The two descriptions are joined by two newlines, leaving a blank line between the
            // paragraphs.
            SetText(Components.Label_Message2, RuntimePermissionResource.GetText("permission_writestore_desc1") + "\n\n" + RuntimePermissionResource.GetText("permission_writestore_desc2"));
        }
        else
        {
            SetText(Components.Label_Message1, RuntimePermissionResource.GetText("permission_readphone_title"));
            SetText(Components.Label_Message2, RuntimePermissionResource.GetText("permission_readphone_desc1") + "\n\n" + RuntimePermissionResource.GetText("permission_readphone_desc2"));
        }

        // The footer text is the same for every page.
        SetText(Components.Label_Message3, RuntimePermissionResource.GetText("permission_default_desc"));
    }

    #endregion

    public GridItem_PageInfo GetInfo()
    {
        return _info;
    }
}
