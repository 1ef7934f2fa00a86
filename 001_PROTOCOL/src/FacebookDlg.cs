/*
 * Builds the invite dialog, which has a friend list and a reward list, each shown through its own
 * InfinityGrid. BindUIControls looks up both grids, so it has to run before Init. Init turns each
 * grid's template item into a hidden prototype and binds the grid to its backing list. It also
 * subscribes to SocialManager's friend-update event, and Delete removes that subscription.
 * RefreshPlatformFriend rebuilds the friend rows. OnRewardRequest and OnPlatformFriendInfoUpdate
 * later change those rows in place and redraw them with UpdateSelf. Two builders rebuild the
 * reward rows; they differ in scroll position, clip height and which reward entries they include.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ScrollGrid;
using DEFINE;

/// <summary>
/// FacebookDlg.cs
/// 페이스북을 통한 초대 화면
/// </summary>
public class FacebookDlg : UIForm 
{
  /// <summary>
  /// Each member is a key passed to GetControl, GetGameObject, SetText, SetActive and BindEvent, so
  /// BindControl&lt;Components&gt; has to run before any of those lookups.
  /// </summary>
  public enum Components
  {
    Label_InviteNotice, // 안내 문구
    Button_Invite,      // 초대하기 버튼

    Button_Return,      // 돌아가기

    Grid_FriendList,

    ScrollView_Position,
    Label_InviteFriendNum,
    ScrollView_FriendList,

    ScrollView_RewardList,

    FacebookUnlink,

    Tap_Button_RewardInfo,
    Tap_Button_Friend,
    Grid_RewardList,
    Label_MiddleTitle,
    Inert_01,
    Label_01,
    Inert_02,
    Label_02,
    Label_Invite,
    Label_Talk,
  }

  /// <summary>
  /// _grid displays listGridItem and _gridRewardList displays listGridItemRewardList; each grid is
  /// bound to its list once, in Init.
  /// </summary>
  InfinityGrid _grid;    
  InfinityGrid _gridRewardList;    

  /// <summary>
  /// The lists are typed as object because that is what the grid's Init takes. Friend rows are
  /// GridItem_FacebookFriendListInfo, and the handlers below cast with "as" and skip any entry of
  /// another type.
  /// </summary>
  List<object> listGridItem = new List<object>();
  List<object> listGridItemRewardList = new List<object>();

  /// <summary>
  /// Remembers which tab is active so that OnCallbackLogin can reapply it. OnClick_FriendTap sets
  /// it to true.
  /// </summary>
  bool friendTap = true;


  public override void BindUIControls()
  {
    base.BindUIControls ();
    BindControl<Components>();

    // Both grids are fetched here because Init dereferences them right away.
    _grid = GetControl<InfinityGrid>(Components.Grid_FriendList);
    _gridRewardList = GetControl<InfinityGrid>(Components.Grid_RewardList);
  }

  public override void BindUIEvents()
  {
    base.BindUIEvents ();
    
    // Tab buttons and dialog buttons are wired to the private handlers at the end of the class.
    BindEvent<UIButton>(Components.Button_Invite, OnClick_Invite);
    BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
    BindEvent<UIButton>(Components.Tap_Button_Friend, OnClick_FriendTap);
    BindEvent<UIButton>(Components.Tap_Button_RewardInfo, OnClick_RewardInfoTap);
  }

  public override void Init()
  {
    base.Init();
    
    // The template gets its row component and is deactivated, so the prototype itself never shows
    // as a row; the grid is assumed to clone it for visible rows.
    _grid._serializeInfo.item.name = "GridItem_FriendList";
    _grid._serializeInfo.item.AddComponent<GridItem_FriendList> ();
    _grid._serializeInfo.item.SetActive (false);

    _grid.Init (listGridItem, _grid._serializeInfo.item);

    _gridRewardList._serializeInfo.item.name = "GridItem_RewardList";
    _gridRewardList._serializeInfo.item.AddComponent<GridItem_RewardList> ();
    _gridRewardList._serializeInfo.item.SetActive (false);

    _gridRewardList.Init (listGridItemRewardList, _gridRewardList._serializeInfo.item);

    // This is a static event, so it keeps a reference to this form until Delete unsubscribes it.
    SocialManager.OnPlatformFriendInfoUpdate += OnPlatformFriendInfoUpdate;
  }

  public override void Delete()
  {
    base.Delete ();

    SocialManager.OnPlatformFriendInfoUpdate -= OnPlatformFriendInfoUpdate;
  }

  /// <summary>
  /// RewardInfo item list를 Account계정으로 연동했을 때
  /// </summary>
  void InitRewardItemList()
  {
    // Puts the scroll view at y -128 with a clip height of 650. The other builder uses -164 and
    // 550, so the two layouts are not interchangeable.
    Vector3 pos = GetGameObject (Components.ScrollView_Position).transform.localPosition;
    pos.y = -128;
    GetGameObject (Components.ScrollView_Position).transform.localPosition = pos;

    UIPanel panel = GetControl<UIPanel> (Components.ScrollView_RewardList);
    if (panel) 
    {
      panel.clipOffset = new Vector2 (0.0f, -9.5f);
      Vector4 clip = panel.baseClipRegion;
      clip.w = 650.0f;
      panel.baseClipRegion = clip;
    }

    // Grid rows are removed before the backing list is cleared and rebuilt, so a rebuild replaces
    // the rows and never appends duplicates.
    _gridRewardList.RemoveRange (0, _gridRewardList._dataManager._TotalDataCount);
    listGridItemRewardList.Clear ();

    // Every table entry except index 7 adds a title row, then one row per item kind, then one row
    // per positive resource. For example, an entry with 2 item kinds, Gold 100 and all other
    // resources 0 produces 4 rows.
    for (int i = 0; i < Datas.PlatformReward.Length; i++) 
    {
      if (i == 7) 
      {
        continue;
      }

      Datas.PlatformRewardData platfromRewardData = Datas.PlatformReward.Get(i);

      GridItem_RewardListInfo info = new GridItem_RewardListInfo ();
      info.isRewardTitle = true;
      info.rewardTitle = ValtaNix.NTextManager.Instance.GetText (platfromRewardData.Title);
      info.helpDesc = ValtaNix.NTextManager.Instance.GetText (platfromRewardData.HelpDesc);
      listGridItemRewardList.Add (info);

      for (int j = 0; j < platfromRewardData.ItemKindLength; j++) 
      {
        GridItem_RewardListInfo rankingInfo = new GridItem_RewardListInfo ();
        rankingInfo.itemKind = platfromRewardData.GetItemKind (j).Key;
        rankingInfo.itemCount = platfromRewardData.GetItemKind (j).Value;
        listGridItemRewardList.Add (rankingInfo);
      }

      // Resources that are zero or negative add no row. The order is always gold, food, oil, iron,
      // silver, stamina.
      if (platfromRewardData.Gold > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.GOLD, platfromRewardData.Gold);
      }
      if (platfromRewardData.Food > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.FOOD, platfromRewardData.Food);
      }
      if (platfromRewardData.Oil > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.OIL, platfromRewardData.Oil);
      }
      if (platfromRewardData.Iron > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.IRON, platfromRewardData.Iron);
      }
      if (platfromRewardData.Silver > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.SILVER, platfromRewardData.Silver);
      }
      if (platfromRewardData.Stamina > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.STAMINA, platfromRewardData.Stamina);
      }
    }

    // The whole rebuilt list is inserted at position 0 in a single call.
    _gridRewardList.InsertRangeImmediate (0, listGridItemRewardList);
  }

  /// <summary>
  /// RewardInfo item list를 Facebook계정으로 연동했을 때
  /// </summary>
  void InitAccountRewardItemList()
  {
    Vector3 pos = GetGameObject (Components.ScrollView_Position).transform.localPosition;
    pos.y = -164;
    GetGameObject (Components.ScrollView_Position).transform.localPosition = pos;

    UIPanel panel = GetControl<UIPanel> (Components.ScrollView_RewardList);
    if (panel) 
    {
      panel.clipOffset = new Vector2 (0.0f, -9.5f);
      Vector4 clip = panel.baseClipRegion;
      clip.w = 550.0f;
      panel.baseClipRegion = clip;
    }

    _gridRewardList.RemoveRange (0, _gridRewardList._dataManager._TotalDataCount);
    listGridItemRewardList.Clear ();

    // Unlike the other builder, this loop keeps index 7 but breaks after index 1, so it lists at
    // most entries 0 and 1.
    for (int i = 0; i < Datas.PlatformReward.Length; i++) 
    {
      Datas.PlatformRewardData platfromRewardData = Datas.PlatformReward.Get(i);

      GridItem_RewardListInfo info = new GridItem_RewardListInfo ();

      info.isRewardTitle = true;
      info.rewardTitle = ValtaNix.NTextManager.Instance.GetText (platfromRewardData.Title);
      info.helpDesc = ValtaNix.NTextManager.Instance.GetText (platfromRewardData.HelpDesc);
      listGridItemRewardList.Add (info);

      for (int j = 0; j < platfromRewardData.ItemKindLength; j++) 
      {
        GridItem_RewardListInfo rankingInfo = new GridItem_RewardListInfo ();
        rankingInfo.itemKind = platfromRewardData.GetItemKind (j).Key;
        rankingInfo.itemCount = platfromRewardData.GetItemKind (j).Value;
        listGridItemRewardList.Add (rankingInfo);
      }

      if (platfromRewardData.Gold > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.GOLD, platfromRewardData.Gold);
      }
      if (platfromRewardData.Food > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.FOOD, platfromRewardData.Food);
      }
      if (platfromRewardData.Oil > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.OIL, platfromRewardData.Oil);
      }
      if (platfromRewardData.Iron > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.IRON, platfromRewardData.Iron);
      }
      if (platfromRewardData.Silver > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.SILVER, platfromRewardData.Silver);
      }
      if (platfromRewardData.Stamina > 0) 
      {
        AddResourceItem (GameDefine.eRESOURCE_TYPE.STAMINA, platfromRewardData.Stamina);
      }

      if (i == 1) 
      {
        break;
      }
    }

    _gridRewardList.InsertRange (0, listGridItemRewardList);
  }

  /// <summary>
  /// Appends a resource-only row. Only resourceType and resourceCount are set, so the title and
  /// item fields keep their defaults.
  /// </summary>
  void AddResourceItem(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, int count)
  {
    GridItem_RewardListInfo info = new GridItem_RewardListInfo ();
    info.resourceType = resourceType;
    info.resourceCount = count;
    listGridItemRewardList.Add (info);
  }

  public override void Open()
  {
    base.Open();
  }

  // 보상획득 요청
  public void OnRewardRequest(long rewardID)
  {
    foreach (object item in listGridItem) 
    {
      GridItem_FacebookFriendListInfo info = item as GridItem_FacebookFriendListInfo;

      if (null == info)
      {
        continue;
      }

      PlatformRewardInfo rewardInfo = info.platformFriendInfo.RewardList.Find (reward => reward.PlatformRewardID == rewardID);
      if (null != rewardInfo)
      {
        if (rewardInfo.PlatformType == (int)Define.PLATFORM_TYPE.FACEBOOK || 
            rewardInfo.PlatformType == (int)Define.PLATFORM_TYPE.FACEBOOK_PLAY) 
        {
          PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ("PopUpAlarmDlg");
          dlg.Set (ValtaNix.NTextManager.Instance.GetText ("UI_FACEBOOK_REWARD_GET_MAIL_MESSAGE"), "icon_Facebook_AlarmMark", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        info.platformFriendInfo.RewardList.Remove (rewardInfo);

        info.UpdateSelf ();
      }
    }
  }

  /// <summary>
  /// Finds the first row with the same SN and swaps in the incoming info. The old RewardList is
  /// carried over onto the new object first, so rewards claimed through OnRewardRequest stay
  /// removed.
  /// </summary>
  public void OnPlatformFriendInfoUpdate(PlatformFriendInfo friendInfo)
  {
    foreach (object item in listGridItem) 
    {
      GridItem_FacebookFriendListInfo info = item as GridItem_FacebookFriendListInfo;

      if (null == info)
      {
        continue;
      }

      if (info.platformFriendInfo.SN == friendInfo.SN) 
      {
        friendInfo.RewardList = info.platformFriendInfo.RewardList;
        info.platformFriendInfo = friendInfo;
        info.UpdateSelf ();
        break;
      }
    }
  }

  /// <summary>
  /// 페이스북 친구 목록 리스트 민들어요
  /// </summary>
  public void RefreshPlatformFriend(List<PlatformFriendInfo> friends, List<FacebookFriend> facebookFriends)
  {
    // The label is first reset to 0/max. If friends is null or empty it stays at 0, and the grid
    // keeps whatever rows it showed before.
    SetText (Components.Label_InviteFriendNum, string.Format ("{0} : {1}/{2}", ValtaNix.NTextManager.Instance.GetText ("UI_FACEBOOK_ACCOUNT_RECOMMEND_COUNT"), 0, (int)DEFINE.GameDefine.eMAX_RECOMMEND.FRIEND_REWARD_COUNT));

    if (null != friends && friends.Count > 0) 
    {
      _grid.RemoveRange (0, _grid._dataManager._TotalDataCount);
      listGridItem.Clear ();

      int recommendCount = 0;

      // Counts friends with recommendFriend set; for example, 3 friends with 2 recommended shows
      // 2/max. A friend's name is replaced by the first facebookFriends entry whose id equals its
      // PlatformID, and friends without a match keep the name Set gave them. facebookFriends must
      // be non-null whenever friends has entries.
      for (int i = 0; i < friends.Count; i++) 
      {
        if (friends [i].recommendFriend) 
        {
          recommendCount++;
        }

        GridItem_FacebookFriendListInfo info = new GridItem_FacebookFriendListInfo ();
        info.Set (friends [i]);

        for (int j = 0; j < facebookFriends.Count; j++) 
        {
          if (facebookFriends [j].id == info.platformFriendInfo.PlatformID) 
          {
            info.platformFriendInfo.PlatformName = facebookFriends [j].name;
            break;
          }
        }

        listGridItem.Add (info);
      }

      SetText (Components.Label_InviteFriendNum, string.Format ("{0} : {1}/{2}", ValtaNix.NTextManager.Instance.GetText ("UI_FACEBOOK_ACCOUNT_RECOMMEND_COUNT"), recommendCount, (int)DEFINE.GameDefine.eMAX_RECOMMEND.FRIEND_REWARD_COUNT));
    }

    // Switches to the friend tab, which also plays the click sound, before the rows are inserted.
    OnClick_FriendTap ();

    if (null != friends && friends.Count > 0) 
    {
      if (listGridItem.Count > 0) 
      {
        _grid.InsertRangeImmediate (0, listGridItem);
      }
    }
  }

  public override void Close()
  {
    base.Close();
  }

  void OnClick_Invite()
  {
    PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.NONE);

    if (NrTSingleton<User>.Instance.FacebookStatus == (int)DEFINE.GameDefine.eUNLINK_STATUS.UNLINK) 
    {
    }
  }

  /// <summary>
  /// Reapplies whichever tab friendTap records.
  /// </summary>
  public void OnCallbackLogin()
  {
    if (friendTap) 
    {
      OnClick_FriendTap ();
    } 
    else 
    {
      OnClick_RewardInfoTap ();
    }
  }

  void OnClick_Close()
  {
    // Unlike the tab handlers, this plays the click with FORCE play type through AudioManager
    // directly.
    AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

    Close ();
  }

  void OnClick_FriendTap()
  {
    PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.NONE);

    friendTap = true;
    // On the friend tab, Inert_01 is hidden and Inert_02 is shown.
    SetActive (Components.Inert_01, false);
    SetActive (Components.Inert_02, true);
  }

  void OnClick_RewardInfoTap()
  {
  }
}
