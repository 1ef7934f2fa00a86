using System;
using System.Collections.Generic;
using System.Text;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// A friend of the player on the platform (Facebook): the server's record of the friend's lord,
/// and the presents the friend has sent that wait to be claimed.
/// </summary>
public class PlatformFriendInfo
{
    public long SN;
    public int PlatformType;
    public string PlatformID = string.Empty;
    public string PlatformName = string.Empty;
    public int ServerID;
    public string LordName = string.Empty;
    public short LordLevel;
    public long LastConnectTime;
    public long PresentReceiveTime;
    // A recommended friend comes with few fields; its row asks the server for the rest once.
    public bool recommendFriend;
    public bool NeedRequestInfo;
    public List<PlatformRewardInfo> RewardList = new List<PlatformRewardInfo>();
}

/// <summary>
/// A present from a platform friend: its id and kind (4 heart, 5 stamina, else a bonus), the
/// platform it came through, and the friend who sent it.
/// </summary>
public class PlatformRewardInfo
{
    public long PlatformRewardID;
    public int RewardType;
    public int PlatformType;
    public PlatformFriendInfo OwnerPlatformInfo;
}

/// <summary>
/// A friend as the Facebook SDK lists them: id and display name.
/// </summary>
public class FacebookFriend
{
    public string id;
    public string name;
}

/// <summary>
/// The player's platform friends and their presents as the server reports them. The platform SDK
/// lists no friends of its own here, so the lists start empty and fill from the packets.
/// </summary>
public class SocialManager
{
    static SocialManager _instance;
    public static SocialManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new SocialManager();
            return _instance;
        }
    }

    public static event Action<PlatformFriendInfo> OnPlatformFriendInfoUpdate;
    public static event Action<long> OnPlatformRewardDelete;

    readonly List<PlatformFriendInfo> _friends = new List<PlatformFriendInfo>();
    readonly List<PlatformRewardInfo> _rewards = new List<PlatformRewardInfo>();
    readonly List<FacebookFriend> _facebookFriends = new List<FacebookFriend>();

    /// <summary>
    /// Forgets every friend and present (on relogin).
    /// </summary>
    public void Clear()
    {
        _friends.Clear();
        _rewards.Clear();
        _facebookFriends.Clear();
    }

    static string Utf8(int length, Func<int, byte> at)
    {
        byte[] bytes = new byte[length];
        for (int i = 0; i < length; ++i)
            bytes[i] = at(i);
        return Encoding.UTF8.GetString(bytes);
    }

    PlatformFriendInfo FindFriend(long sn)
    {
        return _friends.Find(friend => friend.SN == sn);
    }

    static void Fill(PlatformFriendInfo info, PLATFORM_FRIEND friend)
    {
        info.SN = friend.SN;
        info.PlatformType = friend.PlatformType;
        info.PlatformID = Utf8(friend.PlatformIDLength, friend.GetPlatformID);
        info.ServerID = friend.ServerID;
        info.LordName = Utf8(friend.LordNameLength, friend.GetLordName);
        info.LordLevel = friend.LordLevel;
        info.LastConnectTime = friend.LastConnectTime;
        info.PresentReceiveTime = friend.PresentReceiveTime;
    }

    /// <summary>
    /// The server's friend list replaces the known friends (a recommended friend keeps its mark);
    /// an open friend dialog redraws from it.
    /// </summary>
    public void UpdatePlatformFriendInfo(GS_PLATFORM_FRIEND_LIST_ACK ack)
    {
        List<PlatformFriendInfo> friends = new List<PlatformFriendInfo>();
        for (int i = 0; i < ack.FriendInfoLength; ++i)
        {
            PLATFORM_FRIEND friend = ack.GetFriendInfo(i);
            if (friend == null)
                continue;
            PlatformFriendInfo known = FindFriend(friend.SN);
            PlatformFriendInfo info = new PlatformFriendInfo();
            Fill(info, friend);
            if (known != null)
            {
                info.recommendFriend = known.recommendFriend;
                info.RewardList = known.RewardList;
            }
            friends.Add(info);
        }
        _friends.Clear();
        _friends.AddRange(friends);

        FacebookDlg dlg = UIFormManager.Instance.FindUIForm<FacebookDlg>("FacebookDlg");
        if (dlg != null)
            dlg.RefreshPlatformFriend(_friends, _facebookFriends);
    }

    /// <summary>
    /// The friends the server recommends join the list marked as such; their lord's details are
    /// asked for when their row is first shown.
    /// </summary>
    public void SetFacebookRecommendFriends(GS_PLATFORM_RECOMMEND_FRIEND_NFY nfy)
    {
        for (int i = 0; i < nfy.PlatformFriendsLength; ++i)
        {
            PLATFORM_RECOMMEND_FRIEND recommend = nfy.GetPlatformFriends(i);
            if (recommend == null)
                continue;
            PlatformFriendInfo info = FindFriend(recommend.FriendSN);
            if (info == null)
            {
                info = new PlatformFriendInfo();
                info.SN = recommend.FriendSN;
                info.NeedRequestInfo = true;
                _friends.Add(info);
            }
            info.PlatformID = Utf8(recommend.PlatformIDLength, recommend.GetPlatformID);
            info.PlatformType = recommend.PlatformType;
            info.LordLevel = recommend.LordLevel;
            info.recommendFriend = true;
        }
    }

    /// <summary>
    /// The full record of one (recommended) friend: the known entry takes it, keeping its
    /// presents, and the friend rows are told.
    /// </summary>
    public void UpdatePlatformRecommendFriendInfo(PLATFORM_FRIEND friend)
    {
        if (friend == null)
            return;
        PlatformFriendInfo info = new PlatformFriendInfo();
        Fill(info, friend);
        PlatformFriendInfo known = FindFriend(friend.SN);
        if (known != null)
        {
            info.recommendFriend = known.recommendFriend;
            info.RewardList = known.RewardList;
            _friends[_friends.IndexOf(known)] = info;
        }
        else
        {
            _friends.Add(info);
        }
        if (OnPlatformFriendInfoUpdate != null)
            OnPlatformFriendInfoUpdate(info);
    }

    /// <summary>
    /// A present being claimed leaves the waiting list; the present button is told.
    /// </summary>
    public void DeleteReward(long rewardID)
    {
        _rewards.RemoveAll(reward => reward.PlatformRewardID == rewardID);
        if (OnPlatformRewardDelete != null)
            OnPlatformRewardDelete(rewardID);
    }

    /// <summary>
    /// The present that arrived last, or null when none waits.
    /// </summary>
    public PlatformRewardInfo GetRecentReward()
    {
        return _rewards.Count > 0 ? _rewards[_rewards.Count - 1] : null;
    }

    /// <summary>
    /// Signed in to the platform account.
    /// </summary>
    public bool IsSignIn()
    {
        return Dradevo.Auth.IsLoggedIn();
    }

    /// <summary>
    /// Opens the platform's customer service page for the player's lord.
    /// </summary>
    public void ShowCustomerService()
    {
        Dradevo.Auth.ShowCustomerServiceByUI(NrTSingleton<User>.Instance.LordName, string.Empty, string.Empty, result =>
        {
            if (!result.Success)
                NDream.WDebug.FLogWarning("ShowCustomerService failed: " + result.ErrorMessage);
        });
    }

    /// <summary>
    /// A copy of the texture scaled to width x height (bilinear samples), for posting a capture.
    /// </summary>
    public UnityEngine.Texture2D ResizeTexture(UnityEngine.Texture2D source, int width, int height)
    {
        UnityEngine.Texture2D result = new UnityEngine.Texture2D(width, height, source.format, false);
        for (int y = 0; y < height; ++y)
        {
            for (int x = 0; x < width; ++x)
                result.SetPixel(x, y, source.GetPixelBilinear((x + 0.5f) / width, (y + 0.5f) / height));
        }
        result.Apply();
        return result;
    }

    // The platform games service's achievements completed on this device.
    readonly HashSet<string> _achievements = new HashSet<string>();

    /// <summary>
    /// The game's community page (the version check names it).
    /// </summary>
    public string GetCommunityLinkUrl()
    {
        return VersionChecker.CommunityUrl;
    }

    /// <summary>
    /// An achievement of the platform games service is completed.
    /// </summary>
    public void CompleteAchievement(string achievementId)
    {
        if (!string.IsNullOrEmpty(achievementId) && _achievements.Add(achievementId))
            NDream.WDebug.FLog("achievement completed: " + achievementId);
    }

    /// <summary>
    /// The platform's achievement list: this device has no games service screen, so the completed
    /// achievements go to the log.
    /// </summary>
    public void ShowAchievements()
    {
        NDream.WDebug.FLog("achievements: " + string.Join(", ", new List<string>(_achievements).ToArray()));
    }

    /// <summary>
    /// Signs out of the platform account, or signs in through the platform's login screen.
    /// </summary>
    public void AuthenticateUser()
    {
        if (IsSignIn())
            Dradevo.Auth.Logout(result => NDream.WDebug.FLog("platform sign-out: " + result.Success));
        else
            DradevoLogin.GoLoginUI((success, message) => NDream.WDebug.FLog("platform sign-in: " + success));
    }

    /// <summary>
    /// A friend's platform picture: the platform SDK lists no pictures on this device, so the rows
    /// keep their default picture and onDownloaded is not called.
    /// </summary>
    public void DownloadImage(string platformID, Action<UnityEngine.Texture, string> onDownloaded)
    {
    }

    /// <summary>
    /// Asks the server for the player's platform friends (and their presents), under the
    /// account's platform id.
    /// </summary>
    public void FacebookInfoUpdateAndFriendReq()
    {
        string platformID = NrTSingleton<LoginStageWorker>.Instance.GetUserLoginID();
        NFlatBufferBuilder.SendBytes<GS_PLATFORM_FRIEND_LIST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_FRIEND_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_FRIEND_LIST_ACK, () =>
        {
            var id = GS_PLATFORM_FRIEND_LIST_REQ.CreatePlatformIDVector(NFlatBufferBuilder.FBB, TKString.StringBytes(platformID));
            GS_PLATFORM_FRIEND_LIST_REQ.StartGS_PLATFORM_FRIEND_LIST_REQ(NFlatBufferBuilder.FBB);
            GS_PLATFORM_FRIEND_LIST_REQ.AddPlatformID(NFlatBufferBuilder.FBB, id);
            return GS_PLATFORM_FRIEND_LIST_REQ.EndGS_PLATFORM_FRIEND_LIST_REQ(NFlatBufferBuilder.FBB);
        });
    }

    /// <summary>
    /// New presents from platform friends: the friend list, which carries them, is asked for again.
    /// </summary>
    public void AddPlatformRewardList(GS_PLATFORM_PRESENT_NFY nfy)
    {
        if (nfy.PlatformRewardsLength > 0)
            FacebookInfoUpdateAndFriendReq();
    }

    /// <summary>
    /// The lord the server found for the account: the player may switch to that account.
    /// </summary>
    public void ShowAccountSelectDlg(GS_CHECK_USER_INFO_ACK ack)
    {
        if (ack.Result != 0)
        {
            ErrorNetworkHandler.OnError(ack.Result);
            return;
        }
        string lord = string.Format("{0} (Lv.{1}, {2})", Utf8(ack.LordNameLength, ack.GetLordName), ack.LordLevel, ack.ServerID);
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        if (dlg != null)
            dlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_INFO"), lord, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                () => DradevoLogin.GoReloginDradevo(false, (success, message) => NDream.WDebug.FLog("account switch: " + success)));
    }
}
