/*
 * Runs the scout dialog for the field object in FieldObject.CurFieldObject, from choosing a
 * departure point to sending the recon command. Open closes at once if nothing is selected;
 * otherwise it may ask the server for the owner's name and portrait, then SetScoutPos picks the
 * departure cell and InitUI fills the labels and looks up a recent recon mail. When a mail is
 * found, InitUI starts a repeating UpdateTimer that refreshes the elapsed-time label each second,
 * and Close cancels it. The Scout button sends a recon packet from _ScoutPosX, _ScoutPosY and
 * _StartScoutKind, so SetScoutPos must run before a scout can be sent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using DEFINE;
using ValtaNix;

/// <summary>
/// A dialog driven entirely by the current field object; every handler reads
/// FieldObject.CurFieldObject again rather than keeping its own copy.
/// </summary>
public class FieldScoutDlg : UIForm
{
    public enum Components
    {
        Back_Collider = 0,

        Button_Scout, // 조사
        Button_RecentlyScout, //조사 결과 확인
        Button_Exit, // 뒤로가기 버튼
        
        Sprite_Lord, // 유저 얼굴 이미지(bg)
        Texture_Lord, // 유저 얼굴 이미지(fg)
        

        Label_Coordinate, //좌표
        Label_Time, // 조사한지 얼만 체간이 지났는지
        Label_Distance, // 조사 해야하는 해당 지역과 도시간 거리


        Label_Name, // 유저 이름


    }
    /// <summary>
    /// The recent recon mail for the target, or null when there is none; null disables the
    /// recently-scouted button and stops the timer.
    /// </summary>
    private IMailTitle _reconMail;

    /// <summary>
    /// Departure cell for the scout, set by SetScoutPos and possibly replaced in OnClick_Scout just
    /// before sending.
    /// </summary>
    private short _ScoutPosX = 0;
    private short _ScoutPosY = 0;
    /// <summary>
    /// Departure side sent as the last packet field; only SetScoutPos changes it, and only while
    /// forward deploying, so otherwise it keeps its current value.
    /// </summary>
    private GameDefine.eDEPARTURE_SIDE _StartScoutKind = GameDefine.eDEPARTURE_SIDE.HOME_BASE;

    /// <summary>
    /// One departure candidate in SetScoutPos: its distance to the camera target and the side it
    /// stands for.
    /// </summary>
    public struct ScoutInfo
    {
        public float fDis;
        public GameDefine.eDEPARTURE_SIDE Kind;
    }
	
	// ====================================================
	// UIForm 상속
	// ====================================================
	
	public FieldScoutDlg()
	{
	}

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        BindEvent<UIButton>(Components.Button_Exit, new EventDelegate.Callback(OnClick_Close));

        BindEvent<UIButton>(Components.Button_Scout, new EventDelegate.Callback(OnClick_Scout));
        BindEvent<UIButton>(Components.Button_RecentlyScout, new EventDelegate.Callback(OnClick_RecentlyScout));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
     
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }
	
	public override void Init()
	{
		base.Init();
	}

    /// <summary>
    /// Scout info is requested only for objects occupied by self or carrying a carrier, and not
    /// when their status is OCCUPIED. InitUI then writes the name and portrait unconditionally, so
    /// a SetScoutInfo applied before it would be overwritten.
    /// </summary>
    public override void Open()
    {
        base.Open();
        if (FieldObject.CurFieldObject == null)
        {
            Close();
            return;
        }

        if (FieldObject.CurFieldObject.occupancy == GameLogic.Field.Field.Occupancy.SELF || FieldObject.CurFieldObject.foBuild.carrierID > 0)
        {
            if (FieldObject.CurFieldObject.foBuild.fieldObjStatus != GameDefine.eFIELD_OBJECT_STATUS.OCCUPIED)
            {
                RequestScoutInfo();
            }
        }

        SetScoutPos();
        InitUI();

    }
    /// <summary>
    /// Cancelling here stops the once-per-second UpdateTimer started by InitUI from running after
    /// the dialog is hidden.
    /// </summary>
    public override void Close()
    {
        CancelInvoke("UpdateTimer");
        base.Close();
    }

    void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    /// <summary>
    /// Shows how long ago the recon mail was sent, in minutes or, under one minute, in seconds; the
    /// label is only rewritten while the whole hours part is 0.
    /// </summary>
    void UpdateTimer()
    {
        if (null != _reconMail)
        {
            // Seconds between GetDueDay(0) and the mail's send time; for example 125 gives 2
            // minutes 5 seconds, shown as the minute text "2", while 40 gives 0 minutes and is
            // shown as 40 seconds.
            long diff = PublicMethod.GetDueDay(0) - _reconMail.sendTime;
            TimeSpan t = TimeSpan.FromSeconds(diff);

            if (t.Hours == 0)
            {
                if (t.Minutes > 0)
                    SetText(Components.Label_Time, string.Format(NTextManager.Instance.GetText("MEASURE_TIME_AGO_FORMAT"), string.Format("{0}{1}", t.Minutes, NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT"))));
                else
                    SetText(Components.Label_Time, string.Format(NTextManager.Instance.GetText("MEASURE_TIME_AGO_FORMAT"), string.Format("{0}{1}", t.Seconds, NTextManager.Instance.GetText("MEASURE_SECOND_COUNT"))));
            }

            // A difference of zero or less clears the mail, greys out the button, shows the
            // no-data text and stops the repeat.
            if (t.TotalSeconds <= 0)
            {
                _reconMail = null;
                GetControl<UIButton>(Components.Button_RecentlyScout).enabled = false;
                GetControl<UISprite>(Components.Button_RecentlyScout).gray = true;
                SetText(Components.Label_Time, NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE"));
                CancelInvoke("UpdateTimer");
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Sends a recon command toward the current target, after the fleet-creation check and the
    /// fleet-count limit both pass.
    /// </summary>
    void OnClick_Scout()
    {

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (!MessageBoxDlg.Check_CreateFleet() )             
        {
            return;
        }


        // When departing from the field-work side and GetMyCarrierFieldWork is true, the departure
        // cell is replaced by the user's default field position for this field type.
        if (_StartScoutKind == GameDefine.eDEPARTURE_SIDE.FIWORK_CENTER && 
            NrTSingleton<Territory>.Instance.GetMyCarrierFieldWork())
        {
            GameLogic.Field.FieldType fieldType = FieldObject.CurFieldObject.foBuild.fieldType;
            _ScoutPosX = NrTSingleton<User>.Instance.Field_Pos_X(fieldType);
            _ScoutPosY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType);
        }

        // On failure, the alarm below is shown with a limit of 5 and nothing is sent.
        if( CheckShipCount() == true )
        {
            // Ship and squadron index arrays are sent as 5 and 7 zeros, and the army freight list
            // is sent empty.
            long[] ShipIDXArray = new long[5];
            long[] SquadronIDXArray = new long[7];

            List<FlatBuffers.Offset<ARMY>> tempArmyVector = new List<Offset<ARMY>>();
            tempArmyVector.Clear();

            // The builder runs when SendBytes invokes it, so it reads the departure cell and the
            // current object at that moment.
            Func<object> funcBuilder = () =>
            {
                // FlatBuffers needs child vectors finished before the parent table is built, so
                // every vector is created first.
                var ShipIDXVector = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, ShipIDXArray);
                var squadronIDXVector = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, SquadronIDXArray);
                var ArmyFreightVector = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, tempArmyVector.ToArray());

                GameLogic.Field.FieldType fieldType = FieldObject.CurFieldObject.foBuild.fieldType;
                var pahts = FieldMapManager.Get(fieldType).GetPaths4Protocol(
                    _ScoutPosX, 
                    _ScoutPosY, 
                    FieldObject.CurFieldObject.foBuild.x, 
                    FieldObject.CurFieldObject.foBuild.y, 
                    FieldObject.CurFieldObject.foBuild.cell.occupancy);

                var pathsVector = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, pahts.ToArray());
                // The departure cell comes before the target cell, followed by four zero longs,
                // the path vector, false, and the departure side as a short.
                var buf = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateGS_FIELD_COMMAND_REONNAISSANCE_REQ(
                    NFlatBufferBuilder.FBB,
                    (byte)GameDefine.eCOMMAND_TYPE.RECON,
                    (byte)GameDefine.eMOVE_TYPE.WAY_FIELD_PATH,
                    ShipIDXVector,
                    squadronIDXVector,
                    ArmyFreightVector,
                    _ScoutPosX,
                    _ScoutPosY,
                    FieldObject.CurFieldObject.foBuild.x,
                    FieldObject.CurFieldObject.foBuild.y,
                    0L,
                    0L,
                    0L,
                    0L,
                    pathsVector,
                    false,
                    (short)_StartScoutKind
                    );
                return buf;
            };

            // The dialog closes right after the request is handed to SendBytes, without waiting
            // for the reply.
            NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_REONNAISSANCE_REQ>(ePACKET_ID.GS_FIELD_COMMAND_REONNAISSANCE_REQ, ePACKET_ID.GS_FIELD_COMMAND_REONNAISSANCE_ACK, funcBuilder, false);
            Close();
        }
        else
        {
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (popUpAlarmDlg != null)
                popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SAILING_SHIP_SELECTION_LIMIT"), 5), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
        }
    }

    /// <summary>
    /// Scouting is allowed while the field-work count is at most the maximum fleet count minus one;
    /// with a maximum of 3, a count of 2 passes and a count of 3 fails.
    /// </summary>
    bool CheckShipCount()
    {
        //보유 함대수 보다 이미 조사중이 함대수가 많다면.. (조사중인 함대가 0개일 조사를 시작할 수 있다)
        if ((NrTSingleton<User>.Instance.GetFleetsMaxCount() - 1) < NrTSingleton<Territory>.Instance.GetFieldWorkUICount())
            return false;

        return true;
    }

    /// <summary>
    /// Opens the mail list at the recon mail when both the list dialog and a mail exist; this
    /// dialog closes in every case.
    /// </summary>
    void OnClick_RecentlyScout()
    {
        MailListDlg mailListDlg = UIFormManager.Instance.GetUIForm<MailListDlg>("MailListDlg", "UI Root");

        if (mailListDlg)
        {
            if (null != _reconMail)
            {
                mailListDlg.Open(GameDefine.eMAIL_CATEGORY.MEGA_CORP, _reconMail.mailID);
            }
            else
            {
            }
        }
        else
        {
        }
        Close();
    }


    /// <summary>
    /// Fills the name, portrait, distance, coordinates and recon-mail state for the current object.
    /// </summary>
    void InitUI()
    {
        SetText(Components.Label_Name, "??"); //이름을 알수 없는 땅 값을 넣어둠

        // Every branch of this chain sets the name, so the placeholder above is always replaced;
        // SetUI can still change it again.
        if (FieldObject.CurFieldObject.occupancy == GameLogic.Field.Field.Occupancy.SELF)
        {
            if (FieldObject.CurFieldObject.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.OCCUPIED)
            {
                SetText(Components.Label_Name, NTextManager.Instance.GetText("UI_FIELD_RESOURCE_GATHER_OCCUPIED_EIC_LABEL"));
            }
            else
            {
                SetText(Components.Label_Name, FieldObject.CurFieldObject.foBuild.title); //캐리어, 전초기지(기지타워) 이름이 자신의 길드와 동일한 경우만 해당
            }            
        }
        else if (FieldObject.CurFieldObject.foBuild.ndtKind > 0)
        {
            SetText(Components.Label_Name, FieldObject.CurFieldObject.foBuild.title);
        }
        else
        {
            SetText(Components.Label_Name, PublicUIMethod.MergeGuildAndLordName(FieldObject.CurFieldObject.foBuild.guidNickName, Datas.AiNameInfo.Parse(FieldObject.CurFieldObject.foBuild.title)));
        }
        SetUI(FieldObject.CurFieldObject.foBuild.lordImgIdx, FieldObject.CurFieldObject.foBuild.profilePath);

        Vector3 playerPos = new Vector3(_ScoutPosX, 0, _ScoutPosY);
        Vector3 targetPos = new Vector3(FieldObject.CurFieldObject.foBuild.x, 0, FieldObject.CurFieldObject.foBuild.y);

        // The distance between departure and target cells is multiplied by 6 and cut to an int;
        // for example (10,20) to (13,24) gives 5, shown as 30 km.
        float curDistance = (Vector3.Distance(playerPos, targetPos)) * 6f;   //6KM = 1Hex

        SetText(Components.Label_Distance, string.Format("{0} {1}{2}", NTextManager.Instance.GetText("UI_WAREHOUSE_CITY_INFO_DISTANCE"), (int)curDistance, PublicUIMethod.GetKilometerString()));


        // Carriers and guild headquarters look up their mail by uid, while every other kind looks
        // it up by cell coordinates; the mail types differ per branch.
        if (FieldObject.CurFieldObject.occupancy == GameLogic.Field.Field.Occupancy.CARRIER)
        {
            _reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800, GameDefine.eMAIL_TYPE.CARRIER_BATTLE);
        }
        else if (GameLogic.Field.Field.Occupancy.GUILD_HEADQUARTERS == FieldObject.CurFieldObject.occupancy) //길드본부만이 이런경우
        {
            _reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800, GameDefine.eMAIL_TYPE.RECON_OTHER_GUILD_HEADQUARTERS);
        }
        else if (GameLogic.Field.Field.Occupancy.SET_TOWER == FieldObject.CurFieldObject.occupancy||
            GameLogic.Field.Field.Occupancy.NDT_TOWER == FieldObject.CurFieldObject.occupancy)
        {
            _reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 1800, GameDefine.eMAIL_TYPE.FIELD_RECON_OTHER);
        }
        else
        {
            _reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 1800, GameDefine.eMAIL_TYPE.CARRIER_BATTLE);
        }

        // With no mail the button is disabled and greyed; otherwise it is enabled and the timer
        // starts after 0.01 s, repeating every second.
        if (null == _reconMail)
        {
            GetControl<UIButton>(Components.Button_RecentlyScout).enabled = false;
            GetControl<UISprite>(Components.Button_RecentlyScout).gray = true;
            SetText(Components.Label_Time, NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE"));
        }
        else
        {
            GetControl<UIButton>(Components.Button_RecentlyScout).enabled = true;
            GetControl<UISprite>(Components.Button_RecentlyScout).gray = false;
            InvokeRepeating("UpdateTimer", 0.01f, 1f);
        }

        SetText(Components.Label_Coordinate, string.Format("{0}:{1}", FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y));

    }

    /// <summary>
    /// Shows the sprite and hides the texture first, so each later branch only has to pick the
    /// sprite name or switch to the texture.
    /// </summary>
    void SetUI(int imageIdx, string profilePath)
    {
        SetActive(Components.Sprite_Lord, true);
        SetActive(Components.Texture_Lord, false);

        // With no profile path, the first matching case decides: a title starting with "@", then
        // the two listed ndtKind values (for example "Building_Guild_1401"), then self-occupied
        // objects, then a positive image index; if none matches, the sprite is not changed.
        if (profilePath == string.Empty || profilePath == null)
        {
            if (FieldObject.CurFieldObject.foBuild.title.StartsWith("@"))
                SetSprite(Components.Sprite_Lord, PublicUIMethod.GetEmpireFlagImage());
            else if (FieldObject.CurFieldObject.foBuild.ndtKind == 1401 || FieldObject.CurFieldObject.foBuild.ndtKind == 1431)
            {
                SetSprite(Components.Sprite_Lord, string.Format("Building_Guild_{0}",FieldObject.CurFieldObject.foBuild.ndtKind)); 
            }
            else if (FieldObject.CurFieldObject.occupancy == GameLogic.Field.Field.Occupancy.SELF)
            {
                if (FieldObject.CurFieldObject.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.OCCUPIED)
                {
                    SetSprite(Components.Sprite_Lord, PublicUIMethod.GetEmpireFlagImage());
                }
                else if (imageIdx <= 0)
                {
                    // For self-owned, not-occupied objects with no image index, this also
                    // overwrites the name label set by InitUI.
                    SetSprite(Components.Sprite_Lord, FieldObject.CurFieldObject.foBuild.resourceType.GetFieldSpriteName());
                    SetText(Components.Label_Name, FieldObject.CurFieldObject.foBuild.title);
                }
                else if (imageIdx > 0)
                {
                    SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(imageIdx));
                }
            }
            else if (imageIdx > 0)
                SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(imageIdx));


        }
        else
        {
            // 외부 이미지 세팅
            UserProfile.ProfileImageManager pim = new UserProfile.ProfileImageManager();
            UserProfile.ProfileImage pi = new UserProfile.ProfileImage();
            pi.imageID = imageIdx;
            pi.profilePath = profilePath;

            // The image is fetched asynchronously; when no texture arrives, the callback falls
            // back to the small sprite for the returned image ID.
            pim.GetOtherProfileImage(pi, (UserProfile.ProfileImage profile) =>
            {
                if (profile.profileTexutre == null)
                {
                    SetActive(Components.Texture_Lord, false);
                    SetActive(Components.Sprite_Lord, true);

                    SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
                }
                else
                {
                    SetActive(Components.Texture_Lord, true);
                    SetActive(Components.Sprite_Lord, false);

                    GetControl<UITexture>(Components.Texture_Lord).mainTexture = profile.profileTexutre;
                }

            });


        }
    }

    /// <summary>
    /// Applies a scout-info reply only when its cell matches the current object, so a reply for
    /// another cell cannot overwrite this dialog.
    /// </summary>
    public void SetScoutInfo(GS_FIELD_SCOUT_INFO_ACK ack)
    {
        if (ack.CellX == FieldObject.CurFieldObject.foBuild.x &&
            ack.CellY == FieldObject.CurFieldObject.foBuild.y)
        {
            string guildName = string.Empty;
            string userName = string.Empty;
            // Names of length zero are left as empty strings instead of being decoded.
            if (ack.GuildNickNameLength > 0)
            {
                guildName = TKString.BytesStringDiscard0(ack.GetGuildNickNameBytes());
            }
            if (ack.LordNameLength > 0)
            {
                userName = TKString.BytesStringDiscard0(ack.GetLordNameBytes());
            }

            SetText(Components.Label_Name, PublicUIMethod.MergeGuildAndLordName(guildName, Datas.AiNameInfo.Parse(userName)));
            SetUI(ack.LordImageIdx, TKString.BytesString(ack.GetProfilePathBytes()));
        }
    }

    /// <summary>
    /// The reply is not handled here; this method only builds and sends the request for the current
    /// object's cell.
    /// </summary>
    public void RequestScoutInfo()
    {
        Func<object> funcBuilder = () =>
        {
            var buf = GS_FIELD_SCOUT_INFO_REQ.CreateGS_FIELD_SCOUT_INFO_REQ(
                NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
            return buf;
        };
        NFlatBufferBuilder.SendBytes<GS_FIELD_SCOUT_INFO_REQ>(ePACKET_ID.GS_FIELD_SCOUT_INFO_REQ, ePACKET_ID.GS_FIELD_SCOUT_INFO_ACK, funcBuilder, true);
    }
    /// <summary>
    /// Outside forward deployment the departure cell is the user's field position, and
    /// _StartScoutKind is left as it is.
    /// </summary>
    public void SetScoutPos()
    {
        GameLogic.Field.FieldType fieldType = FieldObject.CurFieldObject.foBuild.fieldType;

        if( false == NrTSingleton<Territory>.Instance.IsForwardDeploying())
        {
            _ScoutPosX = NrTSingleton<User>.Instance.Field_Pos_X(fieldType);
            _ScoutPosY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType);
            return;
        }

        // 캐리어가 이동중일 때의 예외처리
        
        List<ScoutInfo> temp = new List<ScoutInfo>();
        // The same struct is reused for both candidates; this is safe because Add copies a struct
        // value.
        ScoutInfo info = new ScoutInfo();
        temp.Clear();
        // 캐리어의 거리는 항상 측정한다.
        info.fDis = GetTargetDistanceFromHomeBase();
        info.Kind = GameDefine.eDEPARTURE_SIDE.HOME_BASE;
        temp.Add(info);

        // 캐리어의 상태가 휴식상태인 경우
        FieldMapMono map = FieldMapManager.Get(GameLogic.Field.FieldType.MAP_1);
        // The carrier is a candidate only when the map exists and the carrier group is not moving.
        if( null != map && 
            false == map.fManager.IsCarrierGroupMove() )
        {
            info.fDis = GetTargetDistanceFromCarrier();
            info.Kind = GameDefine.eDEPARTURE_SIDE.FIWORK_CENTER;
            temp.Add(info);
        }

        // 거리가 짧은순으로 정렬한다.
        temp.Sort((ScoutInfo a, ScoutInfo b) => { return a.fDis.CompareTo(b.fDis); });

        // After the ascending sort, index 0 is the nearest candidate; a distance of 0 from a
        // missing camera always sorts first.
        _ScoutPosX = NrTSingleton<User>.Instance.Field_Pos_X(fieldType, temp[0].Kind);
        _ScoutPosY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType, temp[0].Kind);
        _StartScoutKind = temp[0].Kind;
    }

    /// <summary>
    /// Returns the distance from the home base to the camera's target point, or 0 when the camera
    /// root, controller or C1 camera is missing.
    /// </summary>
    public float GetTargetDistanceFromHomeBase()
    {
        // The found object is only checked for null and is not used after that.
        GameObject camRoot = GameObject.Find("@CamRoot");
        if (camRoot == null)
            return 0.0f;

        if (GameCameraController.Instance == null)
            return 0.0f;

        Camera worldCam1 = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
        if (worldCam1 == null)
            return 0.0f;
        
        // The home base's field X and Y are mapped onto the x and z axes, with y left at 0.
        Vector3 HomeBasePos = Vector3.zero;
        HomeBasePos.x = NrTSingleton<User>.Instance.GetHomeBaseFieldPosX;
        HomeBasePos.z = NrTSingleton<User>.Instance.GetHomeBaseFieldPosY;
        
        return Vector3.Distance(HomeBasePos, GameCameraController.Instance.GetTargetPos());

    }

    /// <summary>
    /// Works like GetTargetDistanceFromHomeBase, but measures from the forward-deploy position.
    /// </summary>
    public float GetTargetDistanceFromCarrier()
    {
        GameObject camRoot = GameObject.Find("@CamRoot");
        if (camRoot == null)
            return 0.0f;

        if (GameCameraController.Instance == null)
            return 0.0f;

        Camera worldCam1 = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
        if (worldCam1 == null)
            return 0.0f;
        

        Vector3 CarrierPos = Vector3.zero;
        CarrierPos.x = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosX();
        CarrierPos.z = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosY();
       
        return Vector3.Distance(CarrierPos, GameCameraController.Instance.GetTargetPos());

    }
}
