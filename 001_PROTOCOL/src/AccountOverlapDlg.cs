/*
 * Lets the player choose between two accounts and then merge them. RequestAccountInfo sends a
 * GS_ACCOUNTLINK_GET_REQ carrying both ids, remembers them, defaults the selection to the first
 * id, and writes each card's name label. SetAccountInfo1 and SetAccountInfo2 fill each card's
 * server, level, name and gold labels. The two account buttons move the selection marker and set
 * selectedID. OK always asks Auth to merge Id1. On success, choosing Id1 goes straight to a logout
 * prompt, while choosing Id2 sends a GS_ACCOUNTLINK_CHANGE_REQ with both ids instead.
 */
using FlatBuffers;
using Dradevo;
using LitJson;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using System;
using UnityEngine;

public class AccountOverlapDlg : UIForm
{
    public enum Components
    {
        // USERINFO
        Label_OK,
        Label_Explanation,
        Label_Title,

        Label_SelectData,

        Button_OK,
        Button_Account_01,
        Button_Account_02,
        Button_x,

        Sprite_Account_01,
        Label_Account_Name_01,
        Label_Account_Server_01,
        Label_Account_Level_01,
        Label_Account_UserName_01,
        Label_Account_Gold_01,

        Sprite_Account_02,
        Label_Account_Name_02,
        Label_Account_Server_02,
        Label_Account_Level_02,
        Label_Account_UserName_02,
        Label_Account_Gold_02,

        Select_Account_01,
        Select_Account_02
    }

    bool toggleSelectAccount = true;
    /// <summary>
    /// Id1 and Id2 are set only by RequestAccountInfo, and selectedID always holds one of them or
    /// is empty. InitData puts all three back to empty.
    /// </summary>
    string Id1 = string.Empty;
    string Id2 = string.Empty;
    string selectedID = string.Empty;

    static readonly string sprLogin_Mobile = "Login_Mobile";
    static readonly string sprLogin_Email = "Login_Email";
    static readonly string sprFacebook_Blue = "Facebook_Blue";
    static readonly string sprGoogle_Red = "Google_Red";

    static readonly string strLogin_Mobile = "UI_ACCOUNT_DRADEVO_ACCOUNT_TYPE_GUEST";
    static readonly string strLogin_Email = "UI_ACCOUNT_DRADEVO_ACCOUNT_TYPE_EMAIL";
    static readonly string strFacebook = "UI_ACCOUNT_DRADEVO_ACCOUNT_TYPE_FACEBOOK";
    static readonly string strGoogle = "UI_ACCOUNT_DRADEVO_ACCOUNT_TYPE_GOOGLE";

    public AccountOverlapDlg()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// After this, selectedID and Id1 are both empty and therefore equal, so a successful merge
    /// would take the Id1 branch in OnBtnOK.
    /// </summary>
    public void InitData()
    {
        Id1 = string.Empty;
        Id2 = string.Empty;
        selectedID = string.Empty;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<AccountOverlapDlg.Components>();

        UILabel title = GetControl<UILabel>(Components.Label_Title);
        // Unity's implicit bool on the control is false for a missing or destroyed object. Every
        // lookup in this class uses the same test, so a card without some label is simply left
        // unfilled.
        if(title)
        {
            title.text = NTextManager.GetLText("ERROR_ACCOUNT_DRADEVO_OVERLAP");
        }
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_x, new EventDelegate.Callback(this.OnBtnX));
        this.BindEvent<UIButton>(Components.Button_OK, new EventDelegate.Callback(this.OnBtnOK));
        this.BindEvent<UIButton>(Components.Button_Account_01, new EventDelegate.Callback(this.OnAccount1));
        this.BindEvent<UIButton>(Components.Button_Account_02, new EventDelegate.Callback(this.OnAccount2));
    }

    /// <summary>
    /// The request body is built inside a lambda handed to SendBytes along with the request and
    /// acknowledgement packet ids. The ids are stored only after the send call returns.
    /// </summary>
    public void RequestAccountInfo(string id1, string id2)
    {
        // FlatBuffer 데이터 생성 및 서버로 전송
        Func<object> func = () =>
        {
            // 서버 계정으로 이전 = 예전 계정 ID
            FlatBuffers.VectorOffset offsetID1 = GS_ACCOUNTLINK_GET_REQ.CreateID1Vector(NFlatBufferBuilder.FBB, TKString.StringBytes(id1));
            // 서버 계정 = 신규 계정 ID
            FlatBuffers.VectorOffset offsetID2 = GS_ACCOUNTLINK_GET_REQ.CreateID1Vector(NFlatBufferBuilder.FBB, TKString.StringBytes(id2));
            return GS_ACCOUNTLINK_GET_REQ.CreateGS_ACCOUNTLINK_GET_REQ(NFlatBufferBuilder.FBB, offsetID1, offsetID2);
        };
        NFlatBufferBuilder.SendBytes<GS_ACCOUNTLINK_GET_REQ>(ePACKET_ID.GS_ACCOUNTLINK_GET_REQ, ePACKET_ID.GS_ACCOUNTLINK_GET_ACK, func);

        Id1 = id1;
        Id2 = id2;
        // The first account is the default choice, so OK works even if neither card button is
        // pressed.
        this.selectedID = id1;

        UILabel label_account_name_01 = GetControl<UILabel>(Components.Label_Account_Name_01);
        if(label_account_name_01)
        {
            // Each name label uses its own text-table format string with a single placeholder
            // filled by the account id.
            label_account_name_01.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_SELECT_ADMIRAL1"), id1);
        }

        UILabel label_account_name_02 = GetControl<UILabel>(Components.Label_Account_Name_02);
        if(label_account_name_02)
        {
            label_account_name_02.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_SELECT_ADMIRAL2"), id2);
        }
    }

    /// <summary>
    /// Besides filling card 1, this hides the sprites of both cards. SetAccountInfo2 touches no
    /// sprites, so calling only that method leaves them as they were.
    /// </summary>
    public void SetAccountInfo1(int serverid, short castlelevel, string lordname, long gold)
    {
        UISprite sprite = GetControl<UISprite>(Components.Sprite_Account_01);
        if (sprite)
        {
            sprite.SetActive(false);
        }

        UISprite sprite2 = GetControl<UISprite>(Components.Sprite_Account_02);
        if (sprite2)
        {
            sprite2.SetActive(false);
        }

        UILabel label_account_server_01 = GetControl<UILabel>(Components.Label_Account_Server_01);
        if (label_account_server_01)
        {
            // Each label's text is a text-table format string; the argument replaces its
            // placeholder, e.g. serverid 5 fills the server placeholder with 5.
            label_account_server_01.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_SERVER"), serverid);
        }

        UILabel label_account_level_01 = GetControl<UILabel>(Components.Label_Account_Level_01);
        if (label_account_level_01)
        {
            label_account_level_01.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_LEVEL"), castlelevel);
        }

        UILabel label_account_nickname_01 = GetControl<UILabel>(Components.Label_Account_UserName_01);
        if (label_account_nickname_01)
        {
            label_account_nickname_01.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_NAME"), lordname);
        }

        UILabel label_account_gold_01 = GetControl<UILabel>(Components.Label_Account_Gold_01);
        if (label_account_gold_01)
        {
            label_account_gold_01.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_GOLD_AMOUNT"), gold);
        }
    }

    /// <summary>
    /// Mirrors SetAccountInfo1 for card 2, using the same format keys but the _02 labels.
    /// </summary>
    public void SetAccountInfo2(int serverid, short castlelevel, string lordname, long gold)
    {
        UILabel label_account_server_02 = GetControl<UILabel>(Components.Label_Account_Server_02);
        if (label_account_server_02)
        {
            label_account_server_02.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_SERVER"), serverid);
        }

        UILabel label_account_level_02 = GetControl<UILabel>(Components.Label_Account_Level_02);
        if (label_account_level_02)
        {
            label_account_level_02.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_LEVEL"), castlelevel);
        }

        UILabel label_account_nickname_02 = GetControl<UILabel>(Components.Label_Account_UserName_02);
        if (label_account_nickname_02)
        {
            label_account_nickname_02.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_NAME"), lordname);
        }

        UILabel label_account_gold_02 = GetControl<UILabel>(Components.Label_Account_Gold_02);
        if (label_account_gold_02)
        {
            label_account_gold_02.text = String.Format(NTextManager.GetLText("UI_ACCOUNT_DRADEVO_USERINFO_GOLD_AMOUNT"), gold);
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Builds a message box with a single confirm button whose callback logs out of the game and
    /// ignores its argument. The box opens under "UI Root" and receives the built data afterwards.
    /// </summary>
    private void LogoutPresentPopup()
    {
        var messageData = new ImportantMessageBoxDlg
                            .Builder()
                            .SetTitle(NTextManager.GetLText("UI_OPTION_ACCOUNT_LOGOUT"))
                            .SetContent(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_LOGOUT_WARNING"))
                            .SetPositiveButtonText(NTextManager.GetLText("UI_COMMON_CONFIRM_CHECK"))
                            .SetOnlyOneButton()
                            .SetButtonCB((e) => 
                            {
                                PublicMethod.LogoutGame();
                            })
                            .Build();
        var form = UIFormManager.Instance.OpenUIForm<ImportantMessageBoxDlg>("ImportantMessageBoxDlg", "UI Root", true);
        form.SetData(messageData);
    }

    /// <summary>
    /// Public entry point for the logout prompt, also reached from OnBtnOK when the first account
    /// is selected.
    /// </summary>
    public void OnAccountLinkComplete()
    {
        LogoutPresentPopup();
    }

    void OnBtnOK()
    {
        Debug.Log("selectedID : " + selectedID);
        // The merge is always requested for Id1, whatever the selection. selectedID only decides
        // what happens after a successful merge.
        Auth.RequestMergeAccount(Id1, (mergeresult) =>
        {
            if(mergeresult.Success)
            {
                // When the first account is chosen, no change packet is sent and the logout prompt
                // appears immediately.
                if (selectedID.Equals(Id1))
                {
                    OnAccountLinkComplete();
                }
                else
                {
                    // FlatBuffer 데이터 생성 및 서버로 전송
                    Func<object> func = () =>
                    {
                        // id1은 바인딩 할 계정
                        FlatBuffers.VectorOffset offsetID1 = GS_ACCOUNTLINK_CHANGE_REQ.CreateID1Vector(NFlatBufferBuilder.FBB,
                        TKString.StringBytes(Id1));
                        // id2은 오리지널 계정
                        FlatBuffers.VectorOffset offsetID2 = GS_ACCOUNTLINK_CHANGE_REQ.CreateID1Vector(NFlatBufferBuilder.FBB,
                        TKString.StringBytes(Id2));
                        return GS_ACCOUNTLINK_CHANGE_REQ.CreateGS_ACCOUNTLINK_CHANGE_REQ(NFlatBufferBuilder.FBB,
                                            offsetID1, offsetID2);
                    };
                    // 서버로 계정 변경 요청 보냄.
                    NFlatBufferBuilder.SendBytes<GS_ACCOUNTLINK_CHANGE_REQ>(ePACKET_ID.GS_ACCOUNTLINK_CHANGE_REQ, ePACKET_ID.GS_ACCOUNTLINK_CHANGE_ACK, func);
                }
            }
            else
            {
                // A failed merge is only logged, so the dialog stays open and OK can be pressed
                // again.
                Debug.Log("Merge Fail " + mergeresult.ErrorMessage);
            }
        });
    }

    void OnBtnX()
    {
        this.Close();
    }

    /// <summary>
    /// Shows the marker on card 1, hides it on card 2 and selects Id1. OnAccount2 does the reverse
    /// for Id2.
    /// </summary>
    void OnAccount1()
    {
        UISprite select1 = GetControl<UISprite>(Components.Select_Account_01);
        if(select1)
        {
            select1.SetActive(true);
        }

        UISprite select2 = GetControl<UISprite>(Components.Select_Account_02);
        if(select2)
        {
            select2.SetActive(false);
        }

        selectedID = Id1;
    }

    void OnAccount2()
    {
        UISprite select1 = GetControl<UISprite>(Components.Select_Account_01);
        if (select1)
        {
            select1.SetActive(false);
        }

        UISprite select2 = GetControl<UISprite>(Components.Select_Account_02);
        if (select2)
        {
            select2.SetActive(true);
        }

        selectedID = Id2;
    }
}
