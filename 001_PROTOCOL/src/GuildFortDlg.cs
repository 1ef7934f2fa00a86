/*
 * Shows a popup for one guild fort on a map cell, filled from values that Set stores and Open
 * later reads. Open first hides the three owner panels and the withdraw button. It then looks up
 * building kind 1401 at the stored level to fill the title and the durability bar. Finally it
 * reveals the panel that matches the owner type: own guild, hostile guild or empire. Refresh
 * simply runs Open again. Withdrawing asks for confirmation and, on confirm, sends a drag-back
 * build update for the stored cell; this dialog closes as soon as the confirmation box opens.
 */
using System.Collections.Generic;
using ScrollGrid;
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using Datas;
using PROTOCOL.GAME.ID;
using DEFINE;
using FlatBuffers;
using NDream;
using System;

public class GuildFortDlg : UIForm
{
  /// <summary>
  /// Each member is passed to BindControl, GetControl, SetActive, SetText or SetSprite to address
  /// one child control of this form.
  /// </summary>
  public enum Components
  {
    Back_Collider,
    Button_x,
    Label_Title,
    Slider_Endure,
    EmpireGuild,
    Label_EmpireGuildName,
    Label_EmpireGuildMaster,
    Sprite_GuildPowerIcon0,
    Label_Sprite_GuildPowerNum0,
    Sprite_Empire,
    EnemyGuild,
    Label_GuildName,
    Label_GuildMaster,
    Sprite_GuildMemberIcon,
    Sprite_GuildPowerIcon1,
    Sprite_icon_Language,
    Sprite_Enemy_Flag,
    Label_Sprite_GuildMemberNum,
    Label_Sprite_GuildPowerNum,
    Label_Language,
    Sprite_Enemy_Symbol,
    MyGuild,
    Label_Effect,
    Label_Endure,
    Label_Explanation,
    Grid_Fort,
    Button_Remove,
    Label_Remove,
  }

  /// <summary>
  /// Bound in BindUIControls from Grid_Fort. InitGrid, ClearGridItem and AddItem all dereference
  /// it, so it must be bound before any of them run.
  /// </summary>
  private ScrollGrid.InfinityGrid _grid;
  /// <summary>
  /// The data list handed to _grid.Init; AddItem clears it and inserts it again.
  /// </summary>
  private List<object> listGridItem = new List<object>();

  /// <summary>
  /// These fields are written only by Set and read by Open and Click_Remove. For empire forts, Open
  /// replaces _durability with the maximum.
  /// </summary>
  private short _cellx;
  private short _celly;
  private GameDefine.eGUILDTYPE _ownertype;
  private int _level;
  private short _flagindex;
  private string _guildname;
  private string _mastername;
  private long _battlepower;
  private short _membercount;
  private short _langugeid;
  private int _durability;
  private short _flagsymbolindex;

  public GuildFortDlg() { }

  public override void BindUIControls()
  {
    base.BindUIControls();
    BindControl<Components>();

    _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Fort);
  }

  public override void BindUIEvents()
  {
    base.BindUIEvents();
    BindEvent<UIButton>(Components.Button_x, () => Click_x());
    BindEvent<UIButton>(Components.Button_Remove, () => Click_Remove());
    BindEvent<UIButton>(Components.Back_Collider, () => Click_Back());
  }

  public override void Init()
  {
    base.Init();
    InitGrid();
  }

  public override void Open()
  {
    base.Open();

    SetActive(Components.MyGuild, false);
    SetActive(Components.EnemyGuild, false);
    SetActive(Components.EmpireGuild, false);
    GetControl<UISprite>(Components.Button_Remove).gray = false;
    SetActive(Components.Button_Remove, false);

    // Kind 1401 is the same building id sent in the withdraw request. If no row is found, the
    // title, the slider and the four labels keep whatever they showed before.
    GuildBuildingInfoData b = GuildBuildingInfo.Find(1401, _level);
    if (b != null)
    {
      SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(b.Name)));

      // The full and zero cases set the bar's exact ends; otherwise the bar shows the ratio. For
      // example, 250 of 1000 gives 0.25. When both values are 0, the first branch matches and the
      // bar shows 1.0.
      if (_durability == b.Durability)
      {
        GetControl<UISlider>(Components.Slider_Endure).value = 1.0f;
      }
      else
      if (_durability == 0)
      {
        GetControl<UISlider>(Components.Slider_Endure).value = 0.0f;
      }
      else
      {
        GetControl<UISlider>(Components.Slider_Endure).value = _durability / (float)b.Durability;
      }

      // Empire forts always show a full bar. _durability is also overwritten, so the label below
      // reads max/max, and the stored value stays changed for a later Refresh.
      if (_ownertype == GameDefine.eGUILDTYPE.GUILD_EMPIRE)
      {
        GetControl<UISlider>(Components.Slider_Endure).value = 1.0f;
        GetControl<UISlider>(Components.Slider_Endure).value = b.Durability / (float)b.Durability;
        _durability = b.Durability;
      }

      // The localized format receives the current and maximum durability, each already turned into
      // a unitized string.
      SetText(Components.Label_Endure, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"), PublicUIMethod.GetUnitizedString(_durability), PublicUIMethod.GetUnitizedString(b.Durability)));
      SetText(Components.Label_Effect, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_EFFECT_LIST")));
      SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_DESC")));
      SetText(Components.Label_Remove, string.Format(NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));
    }

    // Only the own-guild branch shows the withdraw button and rebuilds the grid. The hostile and
    // empire branches leave the button hidden and grayed.
    if (_ownertype == GameDefine.eGUILDTYPE.GUILD_MY)
    {
      SetActive(Components.MyGuild, true);
      SetActive(Components.Button_Remove, true);

      AddItem();
    }
    else
    if (_ownertype == GameDefine.eGUILDTYPE.GUILD_HOSTILE)
    {
      SetActive(Components.EnemyGuild, true);

      GetControl<UISprite>(Components.Button_Remove).gray = true;
      SetActive(Components.Button_Remove, false);

      // Flag and symbol sprites are looked up by index; a missing entry leaves the sprite
      // unchanged.
      GuildFlagData c = GuildFlag.Find(_flagindex);
      if (c != null)
      {
        SetSprite(Components.Sprite_Enemy_Flag, c.SprName);
      }

      SetActive(Components.Sprite_Enemy_Symbol, true);

      GuildFlagSymbolData d = GuildFlagSymbol.Find(_flagsymbolindex);
      if (d != null)
      {
        SetSprite(Components.Sprite_Enemy_Symbol, d.SprName);
      }

      SetText(Components.Label_GuildName, _guildname);
      SetText(Components.Label_GuildMaster, _mastername);
      SetText(Components.Label_Sprite_GuildPowerNum, string.Format("{0}", PublicUIMethod.ThousandSeparateString(_battlepower)));
      SetText(Components.Label_Sprite_GuildMemberNum, string.Format("{0}", _membercount));

      // The stored language id is cast directly to the enum, and its GetName result is what gets
      // displayed.
      GameDefine.eLanguage_TYPE type = (GameDefine.eLanguage_TYPE)_langugeid;
      SetText(Components.Label_Language, type.GetName());
    }
    else
    if (_ownertype == GameDefine.eGUILDTYPE.GUILD_EMPIRE)
    {
      SetActive(Components.EmpireGuild, true);

      GetControl<UISprite>(Components.Button_Remove).gray = true;
      SetActive(Components.Button_Remove, false);

      // The empire panel uses a fixed sprite, and its master name is passed through
      // AiNameInfo.Parse before display.
      SetSprite(Components.Sprite_Empire, "Monster_pic_00");
      SetActive(Components.Sprite_Enemy_Symbol, false);
      SetText(Components.Label_EmpireGuildName, _guildname);

      string aiName = AiNameInfo.Parse(_mastername);

      SetText(Components.Label_EmpireGuildMaster, aiName);
      SetText(Components.Label_Sprite_GuildPowerNum0, string.Format("{0}", PublicUIMethod.ThousandSeparateString(_battlepower)));
    }
  }

  public override void Close()
  {
    base.Close();

    // Rows are removed after base.Close, so a reopen starts from an empty grid until AddItem runs.
    ClearGridItem();
  }

  public override void Refresh()
  {
    Open();
  }
  
  /// <summary>
  /// Only stores values; nothing is drawn until Open or Refresh. Note that durability comes before
  /// membercount in the parameter list.
  /// </summary>
  public void Set(short cellx, short celly, GameDefine.eGUILDTYPE ownertype, int level, short flagindex, string guildname, string mastername, long battlepower, int durability, short membercount, short langugeid, short flagsymbolindex)
  {
    _cellx = cellx;
    _celly = celly;
    _ownertype = ownertype;
    _level = level;
    _flagindex = flagindex;
    _guildname = guildname;
    _mastername = mastername;
    _battlepower = battlepower;
    _membercount = membercount;
    _langugeid = langugeid;
    _durability = durability;
    _flagsymbolindex = flagsymbolindex;
  }

  public void UpdateGridItem()
  {
    // AddItem also removes every row, so this first clear repeats that step.
    ClearGridItem();

    AddItem();
  }

  public void ExtendGridItem()
  {
  }

  // 버튼 이벤트

  void Click_x()
  {
    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    Close();
  }

  void Click_Back()
  {
    Close();
  }

  void Click_Remove()
  {
    // The click sound plays before the owner check, so a click on a fort you do not own still
    // makes a sound.
    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    if (_ownertype != GameDefine.eGUILDTYPE.GUILD_MY)
    {
      return;
    }

    var guildbuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cellx, _celly);
    // A missing building logs an error and returns without closing the dialog.
    if (guildbuild == null)
    {
      WDebug.FLogError("Fort Click_Remove null == guildbuild");
      return;
    }

    // Runs only when the confirm button is pressed. The lambdas read _cellx and _celly at that
    // moment, not when they are created.
    System.Action cb = delegate () 
    {
      System.Func<object> f = () =>
      {
        // Sends the guild id, the building's field object id, kind 1401, the cell, and the
        // DRAGBACK update type; every other field is 0.
        var body = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(
                    FlatBuffers.NFlatBufferBuilder.FBB,
                    NrTSingleton<User>.Instance.GUILDID,
                    guildbuild.FieldObjectID,
                    1401,
                    _cellx,
                    _celly,
                    0,
                    0,
                    (sbyte)PROTOCOL.COMMON.GUILD_BUILD_UPDATE_TYPE.DRAGBACK,
                    0,
                    0,
                    0,
                    0,
                    0);

        return body;
      };

      // The builder function f is passed in, rather than a body that has already been built.
      NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ>(ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, f, false);
    };

    MessageBoxDlg msg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
    // The cancel callback is empty, so cancelling sends nothing.
    msg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_POPUP_UNION_DRAGBACK_GUILD_FORTRESS"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
      () =>
      {
        cb();
      },
      NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
      {
      }, MessageBoxDlg.DlgTypeFlag.None, null);

    // This runs right after the message box opens. The confirm callback therefore runs after this
    // dialog has already closed.
    Close();
  }

  void InitGrid()
  {
    // Sets up the row template: renames it, attaches GridItem_FortBuff, and deactivates it so the
    // template itself stays hidden.
    _grid._serializeInfo.item.name = "GridItem_Fort";
    _grid._serializeInfo.item.AddComponent<GridItem_FortBuff>();
    _grid._serializeInfo.item.SetActive(false);

    _grid.Init(listGridItem, _grid._serializeInfo.item);
  }

  void ClearGridItem()
  {
    // Removes from row 0 through the grid's current total count, which clears every row.
    _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
  }

  void AddItem()
  {
    // Clears the shared list, empties the grid, and then inserts that list at row 0.
    listGridItem.Clear();

    _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    _grid.InsertRange(0, listGridItem);
  }
}
