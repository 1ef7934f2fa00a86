/*
 * Shows a scout report mail in a dialog and runs the actions offered on it. SetReconMail is the
 * entry point: it stores the mail title and contents, works out a clamped level gap between two
 * scout levels, and resets the value labels and detail buttons to a placeholder, disabled and
 * grayed state. It then fills every section at once for user targets, or only as many tiers as the
 * gap allows for other targets. The button handlers read the stored _title, _contents and _Pos3,
 * so SetReconMail has to run before any of them. Deletes go through HttpMail; lock, attachment and
 * guild share requests go out as FlatBuffers packets.
 */
using DEFINE;
using FlatBuffers;
using JSONMAIL;
using Datas;
using ValtaNix;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UserProfile;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Mail_FieldScoutDlg : UIForm
{
    /// <summary>
    /// Members serve as the keys passed to BindEvent, SetText, SetActive, SetSprite and GetControl
    /// throughout the class, so renaming one means renaming it at every use as well as on the bound
    /// control.
    /// </summary>
    public enum Components
	{
        Back_Collider,
        Button_X,
        FierceBattle_Recon,
        Label_Fierbattle_Title_Recon,
        Button_Wastebasket,
        Button_Share,
        Button_Lock,
        Button_Unlock,
        Sprite_Lord_Image,
        Sprite_Lord_Image_Bg,
        Texture_Lord_Image,
        Button_Coordinate_Recon,
        Label_Coordinate_Recon,
        Gather_03,
        Label_text,
        Label_FightingPower,
        Label_Ship,
        Label_Soldier,
        Label_Rampart,
        Label_Level_Notice,
        Label_Send_People_Title_02,
        Label_Resources_Title,
        Label_Food_Number,
        Label_Iron_Number,
        Label_Oil_Number,
        Label_Silver_Number,
        Recon_Buff,
        Label_Report_Coordinate_02,
        Sprite_Information_Background_03,
        Recon_ShipDetail,
        Label_Information_Coordinate_03,
        Sprite_Report_Background_02
    }

    /// <summary>
    /// Assigned by SetReconMail; the recon handlers cast this back to MailTitle_Recon, and the
    /// delete, share and lock handlers read mailID, category, IsKeep and hasAppendings from it.
    /// </summary>
    public IMailTitle _title { get; set; }
    /// <summary>
    /// Assigned by SetReconMail; the detail handlers cast it back to MailContents_Recon before
    /// handing it to other dialogs.
    /// </summary>
    public IMailContents _contents { get; set; }

    /// <summary>
    /// Set only from the attachment button of the delete prompt in Click_Wastebasket, after the
    /// attachment request is sent; other code reads it through DeleteMailAfterAppending.
    /// </summary>
    private bool _bDeleteMailAfterAppending;
    private Vector2 _Pos0 = Vector2.zero;
    private Vector2 _Pos1 = Vector2.zero;
    private Vector2 _Pos2 = Vector2.zero;
    private Vector2 _Pos3 = Vector2.zero;

    /// <summary>
    /// Read-only view of _bDeleteMailAfterAppending, so code outside the dialog can tell that the
    /// delete prompt chose to collect attachments.
    /// </summary>
    public bool DeleteMailAfterAppending { get { return _bDeleteMailAfterAppending; } }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // Both Button_Lock and Button_Unlock are bound to Click_Lock below; only one of them is
        // active at a time, through SetLockButton.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_X, Click_Exit);
        BindEvent<UIButton>(Components.Recon_ShipDetail, Click_ReconShipDetail);
        BindEvent<UIButton>(Components.Recon_Buff, Click_ReconBuffDetail);
        BindEvent<UIButton>(Components.Button_Coordinate_Recon, Click_CoordinateRecon);
        BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
        BindEvent<UIButton>(Components.Button_Share, Click_Share);
        BindEvent<UIButton>(Components.Button_Lock, Click_Lock);
        BindEvent<UIButton>(Components.Button_Unlock, Click_Lock);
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

    /// <summary>
    /// Fills the whole dialog for one scout mail, and must be called before the dialog's buttons
    /// are used.
    /// </summary>
    public void SetReconMail(MailContents_Recon contents, MailTitle_Recon title)
    {
        _contents = contents;
        _title = title;

        SetActive(Components.Button_Share, true);
        // Shows whichever of the lock or unlock button matches the stored keep flag.
        SetLockButton(_title.IsKeep);
        SetTitle(_title as MailTitle_Recon);

        // True when the scouted target is a field resource tile; the resource fillers then show
        // "-" in place of resource amounts.
        bool isResource = (title.titleInfo.BattleType == (int)GameDefine.eBATTLE_TYPE.FIELD_RESOURCE) ? true : false;
        // Worked example: a leader with WatchTowerLevel 10 and ReConBuffLevel 2 scores 12; an
        // attacker with 8 and 1 scores 9; the gap is 3. A negative gap clamps to 0 and a gap above
        // 5 clamps to 5, so nDiffLevel is always in 0..5. The result is also stored on the
        // contents through SetDiffLevel.
        int AttackerLevel = contents.GetLeader().WatchTowerLevel + contents.GetLeader().ReConBuffLevel;
        int defender_tmp = contents.GetAttacker().WatchTowerLevel + contents.GetAttacker().ReConBuffLevel;
        int nDiffLevel = AttackerLevel-defender_tmp;
        nDiffLevel = Mathf.Clamp(nDiffLevel, 0, 5);
        contents.SetDiffLevel(nDiffLevel);

        // Cleared first so a notice from an earlier mail does not remain when the gap is 0.
        SetText(Components.Label_Level_Notice, string.Empty);
        if (nDiffLevel > 0)
        {
            SetText(Components.Label_Level_Notice, NTextManager.Instance.GetText("UI_SCOUT_NOT_ENOUGH_LEVEL") );
        }
        // Both detail buttons start disabled and their backgrounds grayed; only SetDetailInfo,
        // SetInfoLevel4 and SetInfoLevel5 turn them back on.
        GetControl<UIButton>(Components.Recon_Buff).enabled = false;
        GetControl<UIButton>(Components.Recon_ShipDetail).enabled = false;
        GetControl<UISprite>(Components.Sprite_Report_Background_02).gray = true;
        GetControl<UISprite>(Components.Sprite_Information_Background_03).gray = true;

        // Placeholders for the resource amounts, for any branch below that does not overwrite
        // them.
        SetText(Components.Label_Food_Number, "?");
        SetText(Components.Label_Iron_Number, "?");
        SetText(Components.Label_Oil_Number, "?");
        SetText(Components.Label_Silver_Number, "?");
        SetText(Components.Label_Resources_Title, NTextManager.Instance.GetText("UI_MAIL_SCOUT_TARGET_POSSESS_RESOURCE"));

        // User targets get every section regardless of the gap; other targets get tiers that
        // depend on nDiffLevel.
        if (title.titleInfo.EnemyType == (int)GameDefine.eFIELD_ENEMY_TYPE.USER)
        {
            SetReconBaseInfo(contents, isResource);
            SetReconResourceInfo(contents, isResource);
            SetDetailInfo(contents, isResource);
        }
        else
        {
            // Tier 1 (portrait, coordinate, name and battle power) is always filled. For gap 3
            // from the example, tiers 2 and 3 run as well, while tiers 4 and 5 do not. Gap 0 fills
            // all five tiers, and gap 5 fills only tiers 1 and 2.
            SetInfoLevel1(contents, isResource);

            // After the clamp above nDiffLevel never exceeds 5, so this tier runs on every pass
            // through the branch.
            if (nDiffLevel <= 5)
            {
                SetInfoLevel2(contents, isResource);
            }

            if (nDiffLevel <= 4)
            {
                SetInfoLevel3(contents, isResource);
            }

            if (nDiffLevel <= 2)
            {
                SetInfoLevel4(contents, isResource);
            }

            if (nDiffLevel == 0)
            {
                SetInfoLevel5(contents, isResource);
            }
        }
    }

    /// <summary>
    /// Starts from the mail's own title text and switches to a localized scout title for four
    /// battle types; any other battle type keeps the stored title.
    /// </summary>
    private void SetTitle(MailTitle_Recon title)
    {
        string subject = title.title;
        switch ((GameDefine.eBATTLE_TYPE)title.titleInfo.BattleType)
        {
            case GameDefine.eBATTLE_TYPE.GUILD_ASSEMBLY:
                subject = NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_BASE");
                break;
            case GameDefine.eBATTLE_TYPE.MOVE:
                subject = NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_CARRIER");
                break;
            case GameDefine.eBATTLE_TYPE.FIELD_RESOURCE:
                subject = NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_RESOURCE");
                break;
            case GameDefine.eBATTLE_TYPE.GUILD_BUILD:
                subject = NTextManager.Instance.GetText("UI_SCOUT_REPORT_TITLE_GUILD_BUILDING");
                break;
        }
        SetText(Components.Label_Fierbattle_Title_Recon, subject);

    }

    /// <summary>
    /// Tier 1 for targets other than users: it sets the jump coordinate, the portrait, the gather
    /// marker, the coordinate, battle power and name labels, and puts " ?" into every resource and
    /// troop label so later tiers can overwrite them.
    /// </summary>
    private void SetInfoLevel1(MailContents_Recon contents, bool isResource)
    {
        MailTitle_Recon title = _title as MailTitle_Recon;
        JsonBattle.RECON_USER friendUser = contents.GetLeader();
        // _Pos3 is the coordinate Click_CoordinateRecon moves to, taken from the leader's cell.
        _Pos3.x = friendUser.CellX;
        _Pos3.y = friendUser.CellY;

        // Only a title UserID of 0 or below selects the default flag image. Both other branches
        // pass false, and SetProfileImage_02 checks the '@' prefix again on the title's LordName.
        if (title.titleInfo.UserID <= 0)
        {
            SetProfileImage_02(title.titleInfo, true);
        }
        else if(friendUser.LordName.IndexOf('@') == 0)
        {
            SetProfileImage_02(title.titleInfo, false);
        }
        else
        {
            SetProfileImage_02(title.titleInfo, false);
        }

        // The gather marker appears only when the report lists more than one enemy base; with zero
        // or one it is hidden.
        if (contents.reconInfo.EnemyBase.Count > 1)
        {
            SetActive(Components.Gather_03, true);
        }
        else
        {
            SetActive(Components.Gather_03, false);
        }

        // Formatted as "X:Y", for example cell 120, 45 gives "120:45".
        SetText(Components.Label_Coordinate_Recon, string.Format("{0}:{1}", friendUser.CellX, friendUser.CellY));
        SetText(Components.Label_text, PublicUIMethod.ThousandSeparateString(friendUser.BattlePower));

        {
            // For battle type 14 the name line shows the guild name merged with the localized
            // guild building name looked up by GuildBuildKind. When no building data is found the
            // building name stays empty.
            if(title.titleInfo.BattleType == 14)
            {
                int guildBuildKind = title.titleInfo.GuildBuildKind;
                GuildBuildingInfoData buildData = GuildBuildingInfo.Find(guildBuildKind);
                string buildingName = string.Empty;
                if(buildData != null)
                {
                    buildingName = NTextManager.Instance.GetText(buildData.Name);
                }
                SetText(Components.Label_Send_People_Title_02, string.Format("[ffd116]{0} [E8E8E8FF]{1}", string.Empty, PublicUIMethod.MergeGuildAndLordName(friendUser.GuildName, buildingName)));
            }
            else if (string.IsNullOrEmpty(friendUser.LordName))
            {
                SetText(Components.Label_Send_People_Title_02, string.Format("[ffd116]{0}[-] {1}", PublicUIMethod.GetLevelString(title.titleInfo.CastleLevel), NTextManager.Instance.GetText("UI_FIELD_RESOURCE_GATHER_OCCUPIED_EIC_LABEL")));
            }
            else
            {
                // Otherwise the line shows the leader's level and the guild name merged with the
                // name produced by AiNameInfo.Parse from the lord name.
                SetText(Components.Label_Send_People_Title_02, string.Format("[ffd116]{0} [E8E8E8FF]{1}", PublicUIMethod.GetLevelString(friendUser.LordLevel), PublicUIMethod.MergeGuildAndLordName(friendUser.GuildName, Datas.AiNameInfo.Parse(friendUser.LordName))));
            }
        }

        // These " ?" values (with a leading space) replace the "?" set in SetReconMail and stay
        // visible for any tier that is not reached.
        SetText(Components.Label_Food_Number, " ?");
        SetText(Components.Label_Iron_Number, " ?");
        SetText(Components.Label_Oil_Number, " ?");
        SetText(Components.Label_Silver_Number, " ?");

        SetText(Components.Label_FightingPower, " ?");
        SetText(Components.Label_Ship, " ?");
        SetText(Components.Label_Soldier, " ?");
        SetText(Components.Label_Rampart, " ?");
    }

    /// <summary>
    /// Tier 2: resource amounts and the ship count.
    /// </summary>
    private void SetInfoLevel2(MailContents_Recon contents, bool isResource)
    {
        JsonBattle.RECON_USER friendUser = contents.GetLeader();

        // Resource tiles show "-". Otherwise amounts come from the leader's Asset, and when Asset
        // is null every amount is formatted from 0.
        if (isResource == true)
        {
            SetText(Components.Label_Food_Number, "-");
            SetText(Components.Label_Iron_Number, "-");
            SetText(Components.Label_Oil_Number, "-");
            SetText(Components.Label_Silver_Number, "-");
        }
        else if (friendUser.Asset != null)
        {
            SetText(Components.Label_Food_Number, ResouceValue2String(friendUser.Asset.Food));
            SetText(Components.Label_Iron_Number, ResouceValue2String(friendUser.Asset.Iron));
            SetText(Components.Label_Oil_Number, ResouceValue2String(friendUser.Asset.Oil));
            SetText(Components.Label_Silver_Number, ResouceValue2String(friendUser.Asset.Silver));
        }
        else
        {
            SetText(Components.Label_Food_Number, ResouceValue2String(0));
            SetText(Components.Label_Iron_Number, ResouceValue2String(0));
            SetText(Components.Label_Oil_Number, ResouceValue2String(0));
            SetText(Components.Label_Silver_Number, ResouceValue2String(0));
        }

        // With no support ships the label shows only the leader's own ship count. Otherwise the
        // support total follows as a "(+N)" suffix colored FFD116, and "[-]" closes the color in
        // NGUI markup. Label_FightingPower carries this ship count.
        long nSupportShipCount = contents.GetSupportShipCount();
        string cShipCount = string.Empty;
        if (nSupportShipCount == 0)
        {
            cShipCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(friendUser.ID)));
        }
        else
        {
            cShipCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportShipCount));
        }
        SetText(Components.Label_FightingPower, cShipCount);
    }

    /// <summary>
    /// Tier 3: squadron count into Label_Ship, army count into Label_Soldier and missile count into
    /// Label_Rampart. Squadron and army counts use the same "(+support)" suffix rule as the ship
    /// count in tier 2.
    /// </summary>
    private void SetInfoLevel3(MailContents_Recon contents, bool isResource)
    {
        JsonBattle.RECON_USER friendUser = contents.GetLeader();

        long nSupportSquadronCount = contents.GetSupportSquadronCount();
        long nSupportArmyCount = contents.GetSupportArmyCount();

        string cSquadronCount = string.Empty;
        string cArmyCount = string.Empty;
        string cMissileCount = string.Empty;

        if (nSupportSquadronCount == 0)
        {
            cSquadronCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(friendUser.ID)));
        }
        else
        {
            cSquadronCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportSquadronCount));
        }
        SetText(Components.Label_Ship, cSquadronCount);

        if (nSupportArmyCount == 0)
        {
            cArmyCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetArmyCount(friendUser.ID)));
        }
        else
        {
            cArmyCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetArmyCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportArmyCount));
        }
        SetText(Components.Label_Soldier, cArmyCount);

        SetText(Components.Label_Rampart, "-");

        // The missile count has no support suffix and becomes the final text of Label_Rampart.
        cMissileCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetMissileCount(friendUser.ID)));
        SetText(Components.Label_Rampart, cMissileCount);
    }

    /// <summary>
    /// Tier 4 re-enables the ship detail button and un-grays its background, undoing the reset in
    /// SetReconMail.
    /// </summary>
    private void SetInfoLevel4(MailContents_Recon contents, bool isResource)
    {
        GetControl<UIButton>(Components.Recon_ShipDetail).enabled = true;
        GetControl<UISprite>(Components.Sprite_Report_Background_02).gray = false;
    }

    /// <summary>
    /// Tier 5 does the same for the buff detail button; it is reached only when the gap is 0.
    /// </summary>
    private void SetInfoLevel5(MailContents_Recon contents, bool isResource)
    {
        GetControl<UIButton>(Components.Recon_Buff).enabled = true;
        GetControl<UISprite>(Components.Sprite_Information_Background_03).gray = false;
    }

    /// <summary>
    /// Picks one of four portrait styles. All three image controls are hidden first, so a portrait
    /// left over from another mail does not stay visible alongside the new one.
    /// </summary>
    private void SetProfileImage_02(JSONMAIL.JsonReconTitle info, bool defaultUser)
    {
        SetActive(Components.Sprite_Lord_Image, false);
        SetActive(Components.Texture_Lord_Image, false);
        SetActive(Components.Sprite_Lord_Image_Bg, false);

        // The default style shows the empire flag sprite without the background frame.
        if (defaultUser)
        {
            SetSprite(Components.Sprite_Lord_Image, PublicUIMethod.GetEmpireFlagImage());
            SetActive(Components.Sprite_Lord_Image, true);
            SetActive(Components.Sprite_Lord_Image_Bg, false);
        }
        else
        {
            SetActive(Components.Sprite_Lord_Image_Bg, true);

            // A positive GuildBuildKind is appended to the sprite name, for example kind 3 gives
            // "Building_Guild_3".
            if (info.GuildBuildKind > 0)
            {
                SetSprite(Components.Sprite_Lord_Image, "Building_Guild_" + info.GuildBuildKind);
                SetActive(Components.Sprite_Lord_Image, true);
            }
            else if (info.LordName.IndexOf('@') == 0)
            {
                SetSprite(Components.Sprite_Lord_Image, "Monster_pic_00");
                SetActive(Components.Sprite_Lord_Image, true);
            }
            else
            {
                // Any other name loads a profile image through ProfileImageManager. The callback
                // shows a sprite by imageID when no texture is present and the texture otherwise;
                // an imageID of 0 leaves only the background visible.
                ProfileImageManager profileImageManager = new ProfileImageManager();
                ProfileImage profileImage = new ProfileImage(info.ProfilePath, info.LordImage, null);

                profileImageManager.GetOtherProfileImage(profileImage, (ProfileImage img) =>
                {
                    if (img.imageID != 0)
                    {
                        if (img.profileTexutre == null)
                        {
                            SetSprite(Components.Sprite_Lord_Image, Common.GetSmallImageName2(img.imageID));
                            SetActive(Components.Sprite_Lord_Image, true);
                        }
                        else
                        {
                            GetControl<UITexture>(Components.Texture_Lord_Image).mainTexture = img.profileTexutre;
                            SetActive(Components.Texture_Lord_Image, true);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Resource section for user targets, following the same three rules as tier 2: "-" for
    /// resource tiles, the Asset values when Asset is present, and 0 otherwise.
    /// </summary>
    private void SetReconResourceInfo(MailContents_Recon contents, bool isResource)
    {
        JsonBattle.RECON_USER friendUser = contents.GetLeader();

        if (isResource == true)
        {
            SetText(Components.Label_Food_Number, "-");
            SetText(Components.Label_Iron_Number, "-");
            SetText(Components.Label_Oil_Number, "-");
            SetText(Components.Label_Silver_Number, "-");
        }
        else if (friendUser.Asset != null)
        {
            SetText(Components.Label_Food_Number, ResouceValue2String(friendUser.Asset.Food));
            SetText(Components.Label_Iron_Number, ResouceValue2String(friendUser.Asset.Iron));
            SetText(Components.Label_Oil_Number, ResouceValue2String(friendUser.Asset.Oil));
            SetText(Components.Label_Silver_Number, ResouceValue2String(friendUser.Asset.Silver));
        }
        else
        {
            SetText(Components.Label_Food_Number, ResouceValue2String(0));
            SetText(Components.Label_Iron_Number, ResouceValue2String(0));
            SetText(Components.Label_Oil_Number, ResouceValue2String(0));
            SetText(Components.Label_Silver_Number, ResouceValue2String(0));
        }
    }

    /// <summary>
    /// -9999 is shown as "?"; any other value, including 0 and other negatives, goes through
    /// PublicUIMethod.GetUnitizedString.
    /// </summary>
    private string ResouceValue2String(long value)
    {
        string valueString = string.Empty;

        if (value == -9999)
        {
            valueString = "?";
        }
        else
        {
            valueString = string.Format("{0}", PublicUIMethod.GetUnitizedString(value));
        }

        return valueString;
    }

    /// <summary>
    /// Fills user targets in full by running the user section and then the support section.
    /// </summary>
    private void SetReconBaseInfo(MailContents_Recon contents, bool isResource)
    {
        SetReconUserInfo(contents, isResource);
        SetReconSupportInfo(contents);
    }

    private void SetReconSupportInfo(MailContents_Recon contents)
    {

    }

    /// <summary>
    /// The user-target counterpart of tiers 1 to 3 combined. It shares their portrait, coordinate,
    /// name, ship, squadron, army and missile logic, but has no battle type 14 guild building
    /// branch and puts no placeholders into the troop labels.
    /// </summary>
    private void SetReconUserInfo(MailContents_Recon contents, bool isResource)
    {
        MailTitle_Recon title = _title as MailTitle_Recon;
        JsonBattle.RECON_USER friendUser = contents.GetLeader();
        // Sets the same jump coordinate as SetInfoLevel1, so _Pos3 is filled on both branches of
        // SetReconMail.
        _Pos3.x = friendUser.CellX;
        _Pos3.y = friendUser.CellY;

        if (title.titleInfo.UserID <= 0)
        {
            SetProfileImage_02(title.titleInfo, true);
        }
        else if (friendUser.LordName.IndexOf('@') == 0)
        {
            SetProfileImage_02(title.titleInfo, false);
        }
        else
        {
            SetProfileImage_02(title.titleInfo, false);
        }

        if (contents.reconInfo.EnemyBase.Count > 1)
        {
            SetActive(Components.Gather_03, true);
        }
        else
        {
            SetActive(Components.Gather_03, false);
        }

        SetText(Components.Label_Coordinate_Recon, string.Format("{0}:{1}", friendUser.CellX, friendUser.CellY));

        if (string.IsNullOrEmpty(friendUser.LordName))
        {
            SetText(Components.Label_Send_People_Title_02, string.Format("[ffd116]{0}[-] {1}", PublicUIMethod.GetLevelString(title.titleInfo.CastleLevel), NTextManager.Instance.GetText("UI_FIELD_RESOURCE_GATHER_OCCUPIED_EIC_LABEL")));
        }
        else
        {
            SetText(Components.Label_Send_People_Title_02, string.Format("[ffd116]{0} [E8E8E8FF]{1}", PublicUIMethod.GetLevelString(friendUser.LordLevel), PublicUIMethod.MergeGuildAndLordName(friendUser.GuildName, Datas.AiNameInfo.Parse(friendUser.LordName))));
        }

        long nSupportShipCount = contents.GetSupportShipCount();
        long nSupportSquadronCount = contents.GetSupportSquadronCount();
        long nSupportArmyCount = contents.GetSupportArmyCount();

        string cShipCount = string.Empty;
        string cSquadronCount = string.Empty;
        string cArmyCount = string.Empty;
        string cMissileCount = string.Empty;

        if (nSupportShipCount == 0)
        {
            cShipCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(friendUser.ID)));
        }
        else
        {
            cShipCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetShipCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportShipCount));
        }
        SetText(Components.Label_FightingPower, cShipCount);

        if (nSupportSquadronCount == 0)
        {
            cSquadronCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(friendUser.ID)));
        }
        else
        {
            cSquadronCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetSquadronCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportSquadronCount));
        }
        SetText(Components.Label_Ship, cSquadronCount);

        if (nSupportArmyCount == 0)
        {
            cArmyCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetArmyCount(friendUser.ID)));
        }
        else
        {
            cArmyCount = string.Format("{0} [FFD116](+{1})[-]", PublicUIMethod.ThousandSeparateString(contents.GetArmyCount(friendUser.ID)), PublicUIMethod.ThousandSeparateString(nSupportArmyCount));
        }
        SetText(Components.Label_Soldier, cArmyCount);

        SetText(Components.Label_Rampart, "-");

        cMissileCount = string.Format("{0}", PublicUIMethod.ThousandSeparateString(contents.GetMissileCount(friendUser.ID)));
        SetText(Components.Label_Rampart, cMissileCount);

        // Battle power is written last here, while SetInfoLevel1 writes it before the name line;
        // the resulting label is the same either way.
        SetText(Components.Label_text, PublicUIMethod.ThousandSeparateString(friendUser.BattlePower));
    }

    /// <summary>
    /// Turns both detail buttons and both backgrounds back on; used only on the user-target path,
    /// where the level gap does not limit what is shown.
    /// </summary>
    private void SetDetailInfo(MailContents_Recon contents, bool isResource)
    {
        GetControl<UIButton>(Components.Recon_Buff).enabled = true;        
        GetControl<UIButton>(Components.Recon_ShipDetail).enabled = true;
        GetControl<UISprite>(Components.Sprite_Report_Background_02).gray = false;
        GetControl<UISprite>(Components.Sprite_Information_Background_03).gray = false;

    }

    private void Click_Buff()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
        MailContents_Battle contents = _contents as MailContents_Battle;
        MailTitle_Battle title = _title as MailTitle_Battle;;

        if (title.mailType == GameDefine.eMAIL_TYPE.FIELD_RESOURCE_BATTLE_RESULT_LOSE_ATTACKER || title.mailType == GameDefine.eMAIL_TYPE.FEIRD_RESOURCE_GATHER_COMBAT_RESULT_OVERLORD_LOSE)
        {
            UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root").Open(contents, title.IsAttacker(), true);
        }
        else
        {
            UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root").Open(contents, title.IsAttacker(), false);
        }
    }

    private void Click_Detail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
        MailContents_Battle contents = _contents as MailContents_Battle;
        MailTitle_Battle title = _title as MailTitle_Battle;;
        Mail_BattleDetailDlg dlg = UIFormManager.Instance.OpenUIForm<Mail_BattleDetailDlg>("Mail_BattleDetailDlg", "UI Root", true);
        if (dlg != null)
        {
            if (title.mailType == GameDefine.eMAIL_TYPE.FIELD_RESOURCE_BATTLE_RESULT_LOSE_ATTACKER || title.mailType == GameDefine.eMAIL_TYPE.FEIRD_RESOURCE_GATHER_COMBAT_RESULT_OVERLORD_LOSE)
            {
                dlg.SetBattleDetail(contents, title.IsAttacker(), true);
            }
            else
            {
                dlg.SetBattleDetail(contents, title.IsAttacker(), false);
            }
        }
    }

    /// <summary>
    /// Opens the battle detail dialog in recon mode with the stored contents; nothing happens if
    /// the form manager returns no dialog.
    /// </summary>
    private void Click_ReconShipDetail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
        MailContents_Recon contents = _contents as MailContents_Recon;
        MailTitle_Recon title = _title as MailTitle_Recon;;
        Mail_BattleDetailDlg dlg = UIFormManager.Instance.OpenUIForm<Mail_BattleDetailDlg>("Mail_BattleDetailDlg", "UI Root", true) as Mail_BattleDetailDlg;
        if (dlg)
        {
            dlg.SetReconDetail(contents, true);
        }
    }

    /// <summary>
    /// Opens the buff detail dialog with the report's reconInfo. The contents cast assumes
    /// SetReconMail has stored recon contents.
    /// </summary>
    private void Click_ReconBuffDetail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
        MailContents_Recon contents = _contents as MailContents_Recon;

        UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root").Open(contents.reconInfo, true);
    }

    /// <summary>
    /// Moves the field view to the scouted cell and closes this dialog. If SetReconMail has not
    /// run, _Pos3 is still zero.
    /// </summary>
    private void Click_CoordinateRecon()
    {
        MoveToTarget(_Pos3);
        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Mails with attachments get a two-button prompt. "Yes" deletes at once, while the other
    /// button requests the attachments and sets _bDeleteMailAfterAppending. Kept mails without
    /// attachments need a confirmation, and all other mails are deleted without a prompt.
    /// </summary>
    private void Click_Wastebasket()
    {
        if (_title.hasAppendings)
        {
            PublicUIMethod.SetMessageBox
            (
                NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
                Send_Server_DeleteMail,
                NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"),
                () => 
                {
                    Send_Server_GetMailAppendings();
                    _bDeleteMailAfterAppending = true;
                }
                , MessageBoxDlg.DlgTypeFlag.TwoButton
                , null
            );
        }
        else if (_title.IsKeep)
        {
            PopupDeleteBox();
        }
        else
        {
            Send_Server_DeleteMail();
        }
    }

    /// <summary>
    /// Sharing works only for COMMON category mails; other categories return after the click sound.
    /// </summary>
    private void Click_Share()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_title.category != GameDefine.eMAIL_CATEGORY.COMMON)
            return;

        // A player without a guild gets a one-button box that opens the guild list. Otherwise a
        // confirm box runs SendChat_ShareMail, which checks GUILDID again before sending.
        if (NrTSingleton<User>.Instance.HasGuild() == false)
        {
            PublicUIMethod.SetMessageBox
            (
                NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_TITLE")
                , NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_NOT_JOIN_GUILD")
                , NTextManager.Instance.GetText("UI_GUILD_CHAT_JOIN_GUILD")
                , Click_FindGuildList
                , null
                , null
                , MessageBoxDlg.DlgTypeFlag.OneButton
                , null
            );
        }
        else
        {
            PublicUIMethod.SetMessageBox
            (
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
                , NTextManager.Instance.GetText("UI_MAIL_SHARE_CONFIRM_MESSAGE")
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
                , SendChat_ShareMail
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL")
                , null
                , MessageBoxDlg.DlgTypeFlag.TwoButton
                , null
            );
        }
    }

    /// <summary>
    /// Toggles the keep flag. The buttons are switched to the inverted state right away, and the
    /// request carries the same inverted value, both computed from _title.IsKeep, which this method
    /// does not change.
    /// </summary>
    private void Click_Lock()
    {
        SetLockButton(!_title.IsKeep);

        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_REQ, () =>
        {
            return PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(fbb, _title.mailID, !_title.IsKeep);
        });
    }

    private void Click_FindGuildList()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild");
        PublicMethod.Find_GuildList();
    }

    /// <summary>
    /// Sends a one-element ID list with the mail's category and closes the dialog right after the
    /// request is made.
    /// </summary>
    private void Send_Server_DeleteMail()
    {
        List<long> mailIds = new List<long>();
        mailIds.Add(_title.mailID);
        HttpMail.Instance.RequestMailDeleteGet((byte)_title.category, mailIds);

        Close();
    }

    /// <summary>
    /// hasAppendings is checked again here, because the request builder puts this single mail ID
    /// into the mail ID vector.
    /// </summary>
    private void Send_Server_GetMailAppendings()
    {
        if (_title.hasAppendings)
        {
            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, () =>
            {
                long[] mailIDs = { _title.mailID };
                var mailIDsOffset = PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, mailIDs);
                return PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, mailIDsOffset);
            });
        }
    }

    /// <summary>
    /// Builds an '&amp;'-separated parameter string for a guild chat mail share, in this order:
    /// mailID, category, mailType, battleID, the message parts, a 0/1 resource flag and, when
    /// positive, a level.
    /// </summary>
    private void SendChat_ShareMail()
    {
        if (NrTSingleton<User>.Instance.GUILDID == 0)
        {
            return;
        }

        StringBuilder shareMailBuilder = new StringBuilder();
        long battleID = 0;

        // Only battle titles supply a battle ID; recon titles leave it at 0.
        MailTitle_Battle battleTitle = _title as MailTitle_Battle;
        if (battleTitle != null)
        {
            battleID = battleTitle.titleInfo.BattleID;
        }

        MailTitle_Recon reconTitle = _title as MailTitle_Recon;

        bool bIsResource = false;
        int nResourceLevel = 0;

        shareMailBuilder.AppendFormat("{0}&", _title.mailID);   // mailID
        shareMailBuilder.AppendFormat("{0}&", (int)_title.category);   // mailCategory
        shareMailBuilder.AppendFormat("{0}&", (int)_title.mailType);   // mailType
        shareMailBuilder.AppendFormat("{0}&", battleID);   // battleID

        StringBuilder cMessage = new StringBuilder();    // cMessage

        // Mail types outside these cases leave cMessage empty, giving for example
        // "id&cat&type&0&&0".
        switch (_title.mailType)
        {
            case GameDefine.eMAIL_TYPE.FIELD_RECON_SUCCESS_SUCESSER:
            case GameDefine.eMAIL_TYPE.FIELD_GUILD_ASSEMBLY_RECON_SUCCESS_SUCCESSER:
            case GameDefine.eMAIL_TYPE.FIELD_CARRIER_RECON_SUCCESS_SUCESSER:
                if (reconTitle != null)
                {
                    cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                    // For '@' names the lord level is sent as the trailing level and the raw name
                    // is sent as the message part; other names are merged with their guild name
                    // and carry no level.
                    if (reconTitle.titleInfo.LordName.IndexOf('@') == 0)
                    {
                        nResourceLevel = System.Convert.ToInt32(reconTitle.titleInfo.LordLevel);
                        cMessage.Append(reconTitle.titleInfo.LordName);
                    }
                    else
                    {
                        cMessage.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(reconTitle.titleInfo.GuildName, reconTitle.titleInfo.LordName));
                    }
                }
                break;

            // Worked example: a level 3 farm scouted with mail ID 77 gives
            // "77&cat&type&0&UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT&FIELD_RESOURCE_FARM&1&3". An
            // unlisted resource type adds no message text but still sets the flag and the level.
            case GameDefine.eMAIL_TYPE.FIELD_RECON_SUCCESS_FIELD_RESOURCE:
                if (reconTitle != null)
                {
                    bIsResource = true;
                    nResourceLevel = System.Convert.ToInt32(reconTitle.titleInfo.ResourceLevel);
                    switch ((GameDefine.eRESOURCE_TYPE)reconTitle.titleInfo.ResourceType)
                    {
                        case GameDefine.eRESOURCE_TYPE.FARM:
                            cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                            cMessage.AppendFormat("{0}", "FIELD_RESOURCE_FARM");
                            break;
                        case GameDefine.eRESOURCE_TYPE.LUMBERMILL:
                            cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                            cMessage.AppendFormat("{0}", "FIELD_RESOURCE_SAWMILL");
                            break;
                        case GameDefine.eRESOURCE_TYPE.IRONMINE:
                            cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                            cMessage.AppendFormat("{0}", "FIELD_RESOURCE_IRONMINE");
                            break;
                        case GameDefine.eRESOURCE_TYPE.SILVERMINE:
                            cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                            cMessage.AppendFormat("{0}", "FIELD_RESOURCE_SILVERMINE");
                            break;
                        case GameDefine.eRESOURCE_TYPE.GOLDMINE:
                            cMessage.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                            cMessage.AppendFormat("{0}", "FIELD_RESOURCE_GOLDMINE");
                            break;
                    }
                }
                break;
        }

        int IsResource = bIsResource == true ? 1 : 0;
        shareMailBuilder.Append(cMessage.ToString());
        shareMailBuilder.AppendFormat("&{0}", IsResource);

        // A level of 0 or below is left out entirely, so receivers see one field fewer.
        if (nResourceLevel > 0)
        {
            shareMailBuilder.AppendFormat("&{0}", nResourceLevel);
        }

        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, () =>
        {
            // The visible message vector is empty, and the whole share payload travels in the
            // param vector under the guild mail share chat type.
            var messageOffset = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(string.Empty));
            var paramsOffset = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(shareMailBuilder.ToString()));
            return PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb,
            (byte)PROTOCOL.FLATBUFFERS.eGS_CHAT_TYPE.GS_CHAT_TYPE_GUILD_MAIL_SHARE,
            messageOffset,
            paramsOffset
            );
        });
    }

    /// <summary>
    /// Confirmation prompt for deleting a kept mail. Set is called before Open, "Yes" runs
    /// Send_Server_DeleteMail and "No" has no action.
    /// </summary>
    private void PopupDeleteBox()
    {
        MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        if (messageBox != null)
        {
            messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING")
                                       , NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE")
                                       , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES")
                                       , Send_Server_DeleteMail
                                       , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO")
                                       , null
                                       , MessageBoxDlg.DlgTypeFlag.None
                                       , null);
            messageBox.Open();
        }
    }
    
    /// <summary>
    /// Maps the 2D cell to a 3D field position with y as the ground axis, for example 120:45
    /// becomes (120, 0, 45). The mail list is closed as well, so the field is visible after the
    /// move.
    /// </summary>
    private void MoveToTarget(Vector2 position)
    {
        User userBase = NrTSingleton<User>.Instance;
        Vector3 pos = new Vector3(position.x, 0, position.y);
        userBase.ForceMoveFieldStage(pos);

        UIFormManager.Instance.CloseUIForm<MailListDlg>("MailListDlg");
    }

    /// <summary>
    /// Exactly one of the two buttons is active: Button_Lock while the mail is kept and
    /// Button_Unlock otherwise.
    /// </summary>
    private void SetLockButton(bool isKeep)
    {
        SetActive(Components.Button_Lock, isKeep);
        SetActive(Components.Button_Unlock, !isKeep);
    }
}
