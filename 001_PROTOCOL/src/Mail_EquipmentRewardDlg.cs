/*
 * Shows one system mail that carries an equipment reward, and handles its buttons.
 * SetEquipmentRewardMail fills the title, message, sender, validity period, equipment card and a
 * column of reward rows from the mail's title and contents, and keeps both objects. The button
 * handlers then act on the stored title: lock flips the keep flag and sends a keep request,
 * receive asks for the appendings, and the wastebasket deletes the mail, asking first when needed.
 * SetEquipmentRewardMail must run before any button is pressed, because every handler reads
 * _title. Reward rows are clones of the template Item_00, kept in _itemClones and reused by index
 * across calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PROTOCOL;
using Datas;
using NTextManager = ValtaNix.NTextManager;
using NFlatBufferBuilder = FlatBuffers.NFlatBufferBuilder;
using ePACKET_ID = PROTOCOL.GAME.ID.ePACKET_ID;
using UserProfile;
using PROTOCOL.FLATBUFFERS;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Controls are addressed through the Components enum, and several methods find a control by adding
/// an offset to an enum value, so the enum's member order is part of the layout contract.
/// </summary>
public class Mail_EquipmentRewardDlg : UIForm
{
    //override method list
    #region override
    public override void BindUIControls()
    {
        base.BindUIControls();

        // Binds this form's controls by the Components enum, which every later GetControl, SetText
        // and SetActive call in this class indexes into.
        BindControl<Components>();

    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_X, Click_Exit);
        BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
        // Lock and Unlock share one handler because SetLockButton shows exactly one of them, so
        // either press means "flip the keep state".
        BindEvent<UIButton>(Components.Button_Lock, Click_Lock);
        BindEvent<UIButton>(Components.Button_Unlock, Click_Lock);
        // The left button of the two-button menu receives the attached rewards and the right one
        // only closes the dialog.
        BindEvent<UIButton>(Components.Button_Left_02, Click_ReceiveReward);
        BindEvent<UIButton>(Components.Button_Right_02, Click_Confirm);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }
    
    public override void Close_End()
    {
        base.Close_End();
    }
    #endregion

    //public method list
    #region public method
    public void SetEquipmentRewardMail(MailContents_System contents, MailTitle_System title)
    {
        // Both objects are kept because the click handlers later read the mail ID, category, keep
        // flag and appending state from _title.
        _contents = contents;
        _title = title;

        SetLockButton(_title.IsKeep);

        SetText(Components.Label_MainTitle, _title.title);

        //메시지, 보낸이 
        string strTitle = string.Empty;
        if (contents.info != null)
        {
            // IsTextKey picks how the message is built: 0 formats Text directly with Params, and 1
            // treats Text as a text key first. Values above 100 carry a TradecityInfo ID offset by
            // 100 (for example 105 looks up record 5), and that record's Name is itself a text key
            // used as the only format argument. Values 2 to 100 leave the message empty.
            if (contents.info.IsTextKey == 0)
                strTitle = string.Format(contents.info.Text, contents.info.Params.ToArray());
            else if (contents.info.IsTextKey == 1)
                strTitle = string.Format(NTextManager.Instance.GetText(contents.info.Text), contents.info.Params.ToArray());
            else if (contents.info.IsTextKey > 100)
            {
                TradecityInfoData GastricRingdata = TradecityInfo.Find(contents.info.IsTextKey - 100);
                // A missing record ends the method here, so the explanation, sender, equipment and
                // reward sections are not filled in.
                if (GastricRingdata == null)
                    return;

                strTitle = string.Format(NTextManager.Instance.GetText(contents.info.Text), NTextManager.Instance.GetText(GastricRingdata.Name));
            }
        }
        else
            strTitle = contents.Contents;

        // The explanation area is always shown, even when the message came out empty.
        SetActive(Components.Text_Explanation, true);
        SetText(Components.Label_Explanation, strTitle);

        if (contents.info != null)
        {
            // Mails with info always show the fixed NPC sprite and name, with the texture slot
            // hidden. Without info the sender controls keep whatever they showed before.
            SetActive(Components.Texture_Sender_Image, false);
            SetActive(Components.Sprite_Sender_Image, true);
            SetSprite(Components.Sprite_Sender_Image, "MariGold_pic");
            SetText(Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));
        }

        //보상 유효기간
        if (contents.info != null && contents.info.Time != 0)
        {
            //시간 간격
            string month = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUC_MAIL_DATE"), contents.info.Time);

            // The validity period only appears when a nonzero Time is given; the value is
            // formatted into a localized text.
            SetActive(Components.Bonus_Time, true);
            SetText(Components.Label_Bonus_Time, month);
        }
        //장비
        if (contents.equip != null)
        {
            SetActive(Components.Equipmnet, true);
            SetEquipmentInfo(contents.equip);
        }
        //보상
        if (contents.Appendings.Count > 0)
        {
            SetActive(Components.Reward_Position, true);
            // Reward i becomes row i, placed below the template by i row heights.
            for (int i = 0; i < contents.Appendings.Count; i++)
            {
                AddItemInfo(contents.Appendings[i], i);
            }

            // Once the mail no longer has appendings (already received), the receive button starts
            // grayed and disabled.
            SetGaryButton_02(!title.hasAppendings, 0);

            // The two-button menu appears only when the mail lists rewards; otherwise no receive
            // or confirm button is shown.
            SetActive(Components.Menu_Button_02, true);
            SetText(Components.Label_Left_02, NTextManager.Instance.GetText("UI_WORKSHOP_RECEIVE_EQUIPMENT"));
            SetText(Components.Label_Right_02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }
    }
    #endregion

    #region private method
    /// <summary>
    /// Fills the equipment card with the name, icon, grade colour, up to six option rows and the
    /// tier bar.
    /// </summary>
    void SetEquipmentInfo(PROTOCOL.COMMON.EQUIPMENT_INFO equip)
    {
        if (equip == null)
            return;

        // The display info is refreshed once, then read repeatedly below through GetDisplayInfo.
        equip.RefreshDisplayInfo();

        PROTOCOL.COMMON.EQUIPMENT_INFO.DISPLAY_INFO displayInfo = equip.GetDisplayInfo();

        // 노블 장신구 이름은 휘장이 붙는 다른 규칙이 존재
        SetText(Components.Label_EquipmentName, string.Format("[FFD116FF]{0}", PublicUIMethod.AddPrefixToEquipmentByMaterialKind(equip.GetMaterialKind(), equip.GetDisplayInfo().Name)));
        UIAtlas atlas = AtlasManager.Instance.Get(equip.GetDisplayInfo().AtlasName);
        // The icon atlas is replaced only when the manager finds it, so an unknown atlas name
        // keeps the sprite's current atlas.
        if (atlas != null) GetControl<UISprite>(Components.Sprite_EquipmentItem).atlas = AtlasManager.Instance.Get(equip.GetDisplayInfo().AtlasName);

        SetSprite(Components.Sprite_EquipmentItem, equip.GetDisplayInfo().IconName);
        SetSpriteColor(Components.Sprite_EquipmentGrade, PublicUIMethod.GetEquipmentGradeColor(equip._grade));

        // Option i is written to the name and value labels offset by i, so option 0 lands in
        // Label_ContentsName1 and option 2 in Label_ContentsName3. Labels past the option count
        // keep their previous text.
        for (int i = 0; i < equip.GetDisplayInfo().Options.Length; i++)
        {
            SetText((Components)((int)Components.Label_ContentsName1 + i), equip.GetDisplayInfo().Options[i].Name);
            SetText((Components)((int)Components.Label_ContentsNum1 + i), equip.GetDisplayInfo().Options[i].Value);
        }

        // The six tier slots are registered in order, each with its sprite, glow and label, before
        // UpdateTier lights them for the equipment grade.
        TierBarometer tierBar = new TierBarometer(GetGameObject(Components.TierInfo));

        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier01), null, GetControl<UISprite>(Components.Sprite_Tier01_glow), GetControl<UILabel>(Components.Label_Tier01));
        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier02), null, GetControl<UISprite>(Components.Sprite_Tier02_glow), GetControl<UILabel>(Components.Label_Tier02));
        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier03), null, GetControl<UISprite>(Components.Sprite_Tier03_glow), GetControl<UILabel>(Components.Label_Tier03));
        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier04), null, GetControl<UISprite>(Components.Sprite_Tier04_glow), GetControl<UILabel>(Components.Label_Tier04));
        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier05), null, GetControl<UISprite>(Components.Sprite_Tier05_glow), GetControl<UILabel>(Components.Label_Tier05));
        tierBar.Add(GetControl<UISprite>(Components.Sprite_Tier06), null, GetControl<UISprite>(Components.Sprite_Tier06_glow), GetControl<UILabel>(Components.Label_Tier06));
        tierBar.UpdateTier(equip._grade);
    }

    /// <summary>
    /// Builds or reuses the row for one reward. The template Item_00 is turned on only so it can be
    /// copied, and is hidden again at the end, so only clones stay visible.
    /// </summary>
    void AddItemInfo(PROTOCOL.COMMON.ITEM_INFO item, int index)
    {
        GameObject itemObj = GetGameObject(Components.Item_00);
        if (itemObj == null)
            return;

        // An empty item kind hides the template and creates no row.
        if (item.ItemKind == 0)
        {
            itemObj.SetActive(false);
            return;
        }

        itemObj.SetActive(true);

        UnityEngine.Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(itemObj.transform);

        int yInterval = (int)bounds.size.y;
        yInterval = 100;

        // A new clone is made only when no row exists yet for this index; otherwise the row from
        // an earlier call is reused and repositioned.
        if (_itemClones == null || _itemClones.Count <= index)
        {
            clone = GameObject.Instantiate(itemObj) as GameObject;
            _itemClones.Add(clone);
        }
        else
            clone = _itemClones[index];

        clone.transform.parent = itemObj.transform.parent;
        clone.transform.localPosition = itemObj.transform.localPosition;
        clone.transform.localScale = itemObj.transform.localScale;

        // Each row is offset from the template by 100 units per index, so index 2 sits 200 units
        // lower.
        Vector3 pos = clone.transform.localPosition;
        pos.y -= (yInterval * index);
        clone.transform.localPosition = pos;

        ItemInfoData data = ItemInfo.Find(item.ItemKind);
        if (data == null)
        {
            // An item kind with no ItemInfo record removes its row entirely, both from the scene
            // and from the list.
            GameObject.DestroyImmediate(clone);
            _itemClones.Remove(clone);
            return;
        }

        // Child widgets are found by name inside the clone, and each section is skipped if its
        // child or component is missing.
        Transform nameTrans = clone.transform.FindChildRecursive("Label_Item_Name_00");
        if (nameTrans != null)
        {
            UILabel nameLable = nameTrans.GetComponent<UILabel>();
            if (nameLable != null)
            {
                nameLable.text = NTextManager.Instance.GetText(data.Name);
            }
        }

        Transform spriteTrans = clone.transform.FindChildRecursive("Sprite_Item_00");
        if (spriteTrans != null)
        {
            UISprite sprite = spriteTrans.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.atlas = AtlasManager.Instance.Get(data.IconAtlas);
                sprite.spriteName = data.Icon;
            }
        }

        Transform numberTrans = clone.transform.FindChildRecursive("Label_Item_Number_00");
        if (numberTrans != null)
        {
            UILabel numberLabel = numberTrans.GetComponent<UILabel>();
            if (numberLabel != null)
            {
                numberLabel.text = PublicUIMethod.ThousandSeparateString(item.ItemNum);
            }
        }

        Transform reward = clone.transform.FindChildRecursive("Label_LvReward");
        GameObject LvRewardLabel = reward.gameObject;
        if (LvRewardLabel != null)
        {
            // The level badge appears only for item kinds that have a PackageItemLabel entry,
            // showing that entry's LabelLevel in a localized format.
            PackageItemLabelData LvRewardLabelData = PackageItemLabel.Find(item.ItemKind);
            if (LvRewardLabelData != null)
            {
                LvRewardLabel.SetActive(true);

                UILabel LvRewardLabel_label = LvRewardLabel.GetComponent<UILabel>();
                if (LvRewardLabel_label != null)
                {
                    LvRewardLabel_label.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), LvRewardLabelData.LabelLevel);
                }
            }
            else
            {
                LvRewardLabel.SetActive(false);
            }
        }

        itemObj.SetActive(false);
    }

    /// <summary>
    /// Lock is shown for kept mails and Unlock for the rest, never both.
    /// </summary>
    void SetLockButton(bool isKeep)
    {
        SetActive(Components.Button_Lock, isKeep);
        SetActive(Components.Button_Unlock, !isKeep);
    }

    /// <summary>
    /// index offsets from Button_Left_02, so 0 means that button itself. Passing true disables
    /// clicks and grays the sprite, and false does the opposite.
    /// </summary>
    void SetGaryButton_02(bool enable, int index)
    {
        UIButton enableObj = GetControl<UIButton>((Components)((int)Components.Button_Left_02 + index));
        if (enableObj != null)
            enableObj.enabled = !enable;

        UISprite grayObj = GetControl<UISprite>((Components)((int)Components.Button_Left_02 + index));
        if (grayObj != null)
            grayObj.gray = enable;
    }

    /// <summary>
    /// Both sender images are hidden first so that only the branch that succeeds shows one. An
    /// empty path uses the built-in sprite for imageID, and any other path is fetched through
    /// ProfileImageManager with a callback.
    /// </summary>
    void SetProfileImage_00(string path, int imageID)
    {
        SetActive(Components.Sprite_Sender_Image, false);
        SetActive(Components.Texture_Sender_Image, false);
        if (path == string.Empty)
        {
            SetSprite(Components.Sprite_Sender_Image, Common.GetSmallImageName2(imageID));
            SetActive(Components.Sprite_Sender_Image, true);
            return;
        }
        else
        {
            ProfileImageManager profileImageManager = new ProfileImageManager();
            ProfileImage image = new ProfileImage(path, imageID);

            profileImageManager.GetOtherProfileImage(image, (ProfileImage img) =>
            {
                // 임시로 넣어놓음(FB에서 프로필사진은 못가져옴->아바타인덱스 값이 0으로오기때문에)
                if (img.imageID == 0)
                {
                    // A returned imageID of 0 leaves both sender images hidden.
                    return;
                }

                // Without a downloaded texture the callback falls back to the sprite for the
                // returned imageID.
                if (img.profileTexutre == null)
                {
                    SetSprite(Components.Sprite_Sender_Image, Common.GetSmallImageName2(img.imageID));
                    SetActive(Components.Sprite_Sender_Image, true);
                }
                else
                {
                    GetControl<UITexture>(Components.Texture_Sender_Image).mainTexture = img.profileTexutre;
                    SetActive(Components.Texture_Sender_Image, true);
                }
            });
        }
    }

    void OnClick_EmptySpace()
    {
        // Tapping outside closes the dialog without the click sound the other buttons play.
        Close();
    }

    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void Click_Wastebasket()
    {
        // Deleting a mail that still holds rewards asks first. One choice deletes it outright; the
        // other requests the rewards and sets the flag exposed by DeleteMailAfterAppending. Kept
        // mails get a plain delete confirmation, and all other mails are deleted at once.
        if (_title.hasAppendings == true)
        {
            PublicUIMethod.SetMessageBox(
                NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
                () => { Send_Server_DeleteMail(); },
                NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"),
                () =>
                {
                    Send_Server_GetMailAppendings();
                    _bDeleteMailAfterAppending = true;
                }
            );
        }
        else if (_title.IsKeep == true)
            PopupDeleteBox();
        else
            Send_Server_DeleteMail();
    }

    void Click_Lock()
    {
        // The buttons flip from the current IsKeep value, and the request below sends the same
        // negated value. IsKeep itself is not changed here, so both lines see the value from
        // before the click.
        SetLockButton(_title.IsKeep == false);

        // Keep 설정
        var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
        // The group and request IDs are cast to packet IDs, and the payload pairs the mail ID with
        // the new keep value.
        NFlatBufferBuilder.SendBytes<GS_MAIL_KEEP_SET_REQ>(
            (ePACKET_ID)PACKET_GROUP_MAIL_KEEP,
            (ePACKET_ID)PACKET_MAIL_KEEP_SET_REQ,
            () => GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(fbb, _title.mailID, _title.IsKeep == false)
        );
    }

    void Click_Confirm()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void Click_ReceiveReward()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Send_Server_GetMailAppendings();

        // The receive button is grayed and disabled right after the request is sent, so it cannot
        // be pressed again while the dialog stays open.
        SetGaryButton_02(true, 0);
    }

    void Send_Server_DeleteMail()
    {
        List<long> IDList = new List<long>();
        IDList.Add(_title.mailID);

        // The delete request takes a list of IDs and a byte category; here the list holds only
        // this mail, and the dialog closes without waiting for a reply.
        HttpMail.Instance.RequestMailDeleteGet((byte)_title.category, IDList);

        Close();
    }

    void Send_Server_GetMailAppendings()
    {
        // Sends nothing when the mail has no appendings. The request carries a vector of one mail
        // ID, built inside the payload callback.
        if (_title.hasAppendings == true)
        {
            NFlatBufferBuilder.SendBytes<GS_MAIL_APPENDING_GET_REQ>(
                (PROTOCOL.GAME.ID.ePACKET_ID)PACKET_GROUP_MAIL_APPENDING,
                (PROTOCOL.GAME.ID.ePACKET_ID)PACKET_MAIL_APPENDING_GET_REQ,
                () =>
                {
                    var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
                    long[] IDs = new long[] { _title.mailID };
                    var MailIds = GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(fbb, IDs);

                    return GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(fbb, MailIds);
                }
            );
        }

    }

    void PopupDeleteBox()
    {
        // Nothing happens if no MessageBoxDlg is registered. The "No" choice has no callback, so
        // it only dismisses the box.
        var dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");
        if (dlg != null)
        {
            dlg.Set(
                NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteMail,
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO")
            );
            dlg.Open();
        }

    }
    #endregion

    //member varible list
    #region member variable
    public enum Components
    {
        Back_Collider,
        Label_MainTitle,
        Button_X,
        Mail_Button,
        Button_Wastebasket,
        Button_Lock,
        Button_Unlock,
        Send_People,
        Label_Sender_Name,
        Texture_Sender_Image,
        Sprite_Sender_Image,
        Bonus_Time,
        Label_Bonus_Time,

        Equipmnet,
        Label_EquipmentName,
        Sprite_EquipmentItem,       
        Sprite_EquipmentGrade,

        /// <summary>
        /// The six name labels and the six value labels below must stay consecutive, because
        /// SetEquipmentInfo reaches them by adding the option index to the first one.
        /// </summary>
        Label_ContentsName1,
        Label_ContentsName2,
        Label_ContentsName3,
        Label_ContentsName4,
        Label_ContentsName5,
        Label_ContentsName6,

        Label_ContentsNum1,
        Label_ContentsNum2,
        Label_ContentsNum3,
        Label_ContentsNum4,
        Label_ContentsNum5,
        Label_ContentsNum6,

        TierInfo,
        Label_Tier01,
        Label_Tier02,
        Label_Tier03,
        Label_Tier04,
        Label_Tier05,
        Label_Tier06,
        Sprite_Tier01,
        Sprite_Tier02,
        Sprite_Tier03,
        Sprite_Tier04,
        Sprite_Tier05,
        Sprite_Tier06,
        Sprite_Tier01_glow,
        Sprite_Tier02_glow,
        Sprite_Tier03_glow,
        Sprite_Tier04_glow,
        Sprite_Tier05_glow,
        Sprite_Tier06_glow,
        
        Text_Explanation,
        Label_Explanation,

        Reward_Position,

        Item_00,
        Label_Item_Name_00,
        Sprite_Item_00,
        Label_LvReward,
        Label_Item_Number_00,

        Menu_Button_02,
        /// <summary>
        /// Button_Left_02 is the base for SetGaryButton_02's offset, so anything placed after it is
        /// reachable by index.
        /// </summary>
        Button_Left_02,
        Label_Left_02,

        Button_Right_02,
        Label_Right_02,
    }

    /// <summary>
    /// Group and request IDs for the keep-flag and appending requests, cast to packet IDs when
    /// sent.
    /// </summary>
    const int PACKET_GROUP_MAIL_KEEP = 242;
    const int PACKET_MAIL_KEEP_SET_REQ = 515;
    const int PACKET_GROUP_MAIL_APPENDING = 235;
    const int PACKET_MAIL_APPENDING_GET_REQ = 509;

    /// <summary>
    /// Holds the row most recently created or reused by AddItemInfo.
    /// </summary>
    GameObject clone;

    /// <summary>
    /// Entry i is the row for reward i and is reused when the dialog is filled again.
    /// </summary>
    List<GameObject> _itemClones = new List<GameObject>();

    /// <summary>
    /// Set when the user picks the receive option in the delete prompt for a mail that still has
    /// rewards.
    /// </summary>
    bool _bDeleteMailAfterAppending = false;
    #endregion

    #region property
    //contents
    public IMailTitle _title { set; get; }

    public IMailContents _contents { set; get; }


    /// <summary>
    /// Read-only view of the flag above, for code outside this dialog.
    /// </summary>
    public bool DeleteMailAfterAppending { get { return _bDeleteMailAfterAppending; } }
    #endregion

    #region define function
    EventDelegate.Callback _onFunction_Middle_00;
    #endregion
}
