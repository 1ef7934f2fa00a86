/*
 * Shows an item reward above an object and destroys the form when its box animation ends.
 * Begin(int) uses a lighthouse box: it hides the box's Center child, removes the box and sets no
 * item data itself. Begin(GameObject, …) fills the data through SetData(int, int). The SetData
 * overloads look up the item's info and do nothing when the item kind is not found.
 */
using DEFINE;
using UnityEngine;

public class N3DRewardItemDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Button_X,
        Label_Contents,
        Sprite_Item,
        Button_Confirm,
        Sprite_Box,
        Sprite_Grade,
        Label_ItemVol_01,
        Sprite_Dark01,
        Label_ItemNum_2,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();

        IsStatic = true;
    }

    public void SetData(PROTOCOL.FLATBUFFERS.GS_LIGHTHOUSE_REWARD_ACK ack)
    {
        // An unknown item kind returns early, which leaves every label and sprite as it was.
        Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(ack.Itemkind);
        if (itemInfo == null)
            return;

        UISprite sprGrade = GetControl<UISprite>(Components.Sprite_Grade);
        UISprite sprDark01 = GetControl<UISprite>(Components.Sprite_Dark01);
        UILabel lblItemVol = GetControl<UILabel>(Components.Label_ItemVol_01);

        // Only this overload sets the item name. The (itemKind, count) overload fills in the
        // count, icon and grade only.
        SetText(Components.Label_Contents, ValtaNix.NTextManager.Instance.GetText(itemInfo.Name));
        // The count is shown with thousands separators, e.g. 12000 becomes "12,000".
        SetText(Components.Label_ItemNum_2, PublicUIMethod.ThousandSeparateString(ack.AddItemCount));
        SetSprite(Components.Sprite_Item, itemInfo.IconAtlas, itemInfo.Icon);
        PublicUIMethod.UpdateItemGrade(ack.Itemkind, sprGrade, lblItemVol, sprDark01);

        SetActive(Components.Label_ItemNum_2, true);
    }

    public void SetData(int itemKind, int addedItemCount)
    {
        Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(itemKind);
        if (itemInfo == null)
            return;

        UISprite sprGrade = GetControl<UISprite>(Components.Sprite_Grade);
        UISprite sprDark01 = GetControl<UISprite>(Components.Sprite_Dark01);
        UILabel lblItemVol = GetControl<UILabel>(Components.Label_ItemVol_01);

        SetText(Components.Label_ItemNum_2, PublicUIMethod.ThousandSeparateString(addedItemCount));
        SetSprite(Components.Sprite_Item, itemInfo.IconAtlas, itemInfo.Icon);
        PublicUIMethod.UpdateItemGrade(itemKind, sprGrade, lblItemVol, sprDark01);

        SetActive(Components.Label_ItemNum_2, true);
    }
        
    public static N3DRewardItemDlg Begin(int boxID)
    {
        // Any of the three lookups can fail and return null. In that case nothing is hidden and
        // the box is not destroyed.
        TerritoryUnit_LightHouseBox targetBox = TerritoryUnit_LightHouseBox.GetBoxByID(boxID);
        if (targetBox == null)
            return null;

        Transform dmHeadUp = targetBox.transform.Find("DM_Headup");
        if (dmHeadUp == null)
            return null;

        Transform center = targetBox.transform.Find("Center");
        if (center == null)
            return null;

        // Hides the box's Center child before the reward form appears at DM_Headup.
        center.gameObject.SetActive(false);

        // The form is created under DM_Headup and then moved under TerritoryController at the same
        // world position. This keeps it alive after the box is destroyed below.
        N3DRewardItemDlg newDLG = UIFormManager.Instance.InstantiateUIForm3D<N3DRewardItemDlg>("N3DRewardItemDlg", dmHeadUp.gameObject, "UI Root");
        if (null != newDLG)
        {
            newDLG.transform.SetParent(TerritoryController.Instance.transform);
            newDLG.transform.position = dmHeadUp.transform.position;

            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).ResetToBeginning();
            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).Play(true);
            // Destroys the whole form when the box tween finishes.
            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).AddOnFinished(() =>
            {
                GameObject.Destroy(newDLG.gameObject);                
            });
        }

        // The box is destroyed and the sound plays even when the form could not be created.
        TerritoryUnit_LightHouseBox.DestroyBox(boxID, true);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        return newDLG as N3DRewardItemDlg;
    }

    public static N3DRewardItemDlg Begin(GameObject obj, int rewardItemKind, int rewardItemCount)
    {
        // A null object or a missing DM_Headup child returns null without playing the sound.
        if (null == obj)
            return null;

        Transform dmHeadUp = obj.transform.Find("DM_Headup");
        if (dmHeadUp == null)
            return null;

        N3DRewardItemDlg newDLG = UIFormManager.Instance.InstantiateUIForm3D<N3DRewardItemDlg>("N3DRewardItemDlg", dmHeadUp.gameObject, "UI Root");
        if (null != newDLG)
        {            
            newDLG.transform.SetParent(TerritoryController.Instance.transform);
            newDLG.transform.position = dmHeadUp.transform.position;

            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).ResetToBeginning();
            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).Play(true);
            newDLG.GetControl<TweenPosition>(Components.Sprite_Box).AddOnFinished(() =>
            {                
                GameObject.Destroy(newDLG.gameObject);
            });

            // Item data is filled after the tween has started. An unknown item kind leaves the
            // form's default contents in place.
            newDLG.SetData(rewardItemKind, rewardItemCount);
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        return newDLG as N3DRewardItemDlg;
    }
}
