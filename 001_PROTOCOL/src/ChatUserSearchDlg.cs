using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using UnityEngine;

/// <summary>
/// User search: a lord name is sent with GS_SEARCHUSER_LIST_REQ and every user the server finds
/// comes back through AckSearchUser as a GridItem_UserSearch row. Picking a row invites that
/// user to the group chat the dialog was given (SetChatmode), or else makes the user the receiver
/// of the letter being written. Opened for a letter, the guild button (SetVisible_Guild) sends it
/// to the whole guild instead.
/// </summary>
public class ChatUserSearchDlg : UIForm
{
    public const string s_strDlgFileName = "ChatUserSearchDlg";

    public enum Components
    {
        Back_Collider,
        Button_Close,
        Input_Search,
        Button_Search,
        Button_Guild,
        Grid_UserSearch,
    }

    private InfinityGrid _grid;
    private UIInput _input;
    private ChatMode_Group _chatMode = null;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _grid = GetControl<InfinityGrid>(Components.Grid_UserSearch);
        _input = GetControl<UIInput>(Components.Input_Search);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Back_Collider, OnClick_Close);
        BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
        BindEvent<UIButton>(Components.Button_Search, OnClick_Search);
        BindEvent<UIButton>(Components.Button_Guild, OnClick_Guild);
    }

    /// <summary>
    /// The row template gets its row component, the list starts empty and the guild button stays
    /// hidden until a letter asks for it.
    /// </summary>
    public override void Init()
    {
        base.Init();

        SetActive(Components.Button_Guild, false);

        if (_grid == null)
            return;

        GameObject prefab = _grid._serializeInfo.item;
        if (prefab.GetComponent<GridItem_UserSearch>() == null)
            prefab.AddComponent<GridItem_UserSearch>();
        prefab.SetActive(false);

        _grid.Init(new List<object>(), prefab);
    }

    public override void Close()
    {
        _chatMode = null;
        ClearList();
        base.Close();
    }

    /// <summary>
    /// Rows picked from now on invite into this group chat.
    /// </summary>
    public void SetChatmode(ChatMode_Group mode)
    {
        _chatMode = mode;
    }

    /// <summary>
    /// Opened from a letter: the guild button is shown.
    /// </summary>
    public void SetVisible_Guild()
    {
        SetActive(Components.Button_Guild, true);
    }

    /// <summary>
    /// One user the server found; it is added below the others.
    /// </summary>
    public void AckSearchUser(long userID, string guildName, string lordName, int power, short lordImg, string profilePath)
    {
        if (_grid == null || _grid._dataManager == null)
            return;

        _grid.InsertRange(_grid._dataManager._TotalDataCount, new List<object> { new GridItem_UserSearchInfo(userID, guildName, lordName, power, lordImg, profilePath) });
    }

    /// <summary>
    /// The row picked: the user is invited to the group chat, or else set as the letter's
    /// receiver. The dialog closes either way.
    /// </summary>
    public void UpdateChat(long userID, string guildName, string lordName, short lordImg)
    {
        if (_chatMode != null)
        {
            _chatMode.AckSearchUser(userID, guildName, lordName, lordImg);
        }
        else
        {
            LetterWriteDlg letterDlg = UIFormManager.Instance.FindUIForm<LetterWriteDlg>("LetterWriteDlg");
            if (letterDlg != null)
                letterDlg.SetReceiver(new LetterReceiverInfo(userID, lordName));
        }

        Close();
    }

    private void ClearList()
    {
        if (_grid == null || _grid._dataManager == null)
            return;

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// An empty name sends nothing. The old results go before the new search.
    /// </summary>
    private void OnClick_Search()
    {
        PublicSoundMethod.PlayClickCommon();

        string lordName = _input != null ? _input.value : string.Empty;
        if (string.IsNullOrEmpty(lordName) || lordName.Trim().Length == 0)
            return;

        ClearList();

        NFlatBufferBuilder.SendBytes<GS_SEARCHUSER_LIST_REQ>(ePACKET_ID.GS_SEARCHUSER_LIST_REQ, ePACKET_ID.GS_SEARCHUSER_LIST_ACK, () =>
        {
            FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
            VectorOffset vo = GS_SEARCHUSER_LIST_REQ.CreateLordNameVector(fbb, TKString.StringBytes(lordName.Trim()));
            return GS_SEARCHUSER_LIST_REQ.CreateGS_SEARCHUSER_LIST_REQ(fbb, vo);
        });
    }

    private void OnClick_Guild()
    {
        PublicSoundMethod.PlayClickCommon();

        LetterWriteDlg letterDlg = UIFormManager.Instance.FindUIForm<LetterWriteDlg>("LetterWriteDlg");
        if (letterDlg != null)
            letterDlg.SetReceiver_Guild();

        Close();
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }
}
