/*
 * Shows a popup for alliance resource support in two modes. SetPopupTypeSend prepares a shipment
 * of resources to map coordinates, and SetPopupTypeRequest prepares a request to the guild. Init
 * builds four AssetButton rows for kinds 1 to 4. A Set method fills those rows with amounts and
 * locks. Click_Item stores the single chosen kind in mCurSelectButton and enables the main button,
 * and Click_SendRequest then sends a request packet or calls Click_Send, which checks stock and
 * fleet capacity before sending. The commission is kept in units of 1/10000, so divisions by 10000
 * turn it into a fraction. Init must run before a Set method, and Close empties and drops the row
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using DEFINE;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using System;
using PROTOCOL.FLATBUFFERS;

public class PopupGuildResourceSupport : UIForm
{
    public enum Components
    {
        Back_Collider,

        Label_Food,
        Label_Iron,
        Label_Oil,
        Label_Silver,
        Label_Cash,
        Label_Contents01,
        Label_Contents02,
        Label_Btn01,
        Label_Time,
        Label_Title,

        Btn01,
        Btn_Close,

        Btn_Item01,
        Btn_Item02,
        Btn_Item03,
        Btn_Item04,

        // lock 버턴
        Sprite_Icon_Lock01,
        Sprite_Icon_Lock02,
        Sprite_Icon_Lock03,
        Sprite_Icon_Lock04,

        // 보낼 or 요청할 양 
        Label_Item01_Number,
        Label_Item02_Number,
        Label_Item03_Number,
        Label_Item04_Number,
    }

    // 팝업 타입
    public enum EResSptPopupType
    {
        UnLoad = 0,
        Request = 1,
        Send = 2
    }

    /// <summary>
    /// Set by the last Set method called; until then it is UnLoad, and neither Click_Item nor
    /// Click_SendRequest acts on that value.
    /// </summary>
    private EResSptPopupType curType;

    /// <summary>
    /// 0 means nothing is chosen; 1 to 4 match the AssetButton kinds and Btn_Item01 to Btn_Item04,
    /// and the list index is this value minus one.
    /// </summary>
    private short mCurSelectButton = 0;        //선택된 버튼

    private short mSendTargetX;
    private short mSendTargetY;
    /// <summary>
    /// 0 lets any resource be sent; 1 to 4 restrict sending to that one kind.
    /// </summary>
    private int mOnlyAsset;
    private bool mSendIsRequest;

    /// <summary>
    /// When true, the main button only shows an alarm and sends nothing, in both modes.
    /// </summary>
    private bool mIsOverToday;          //요청이 일일지원한도를 초과했는지 여부
    private int mEmbassyLevel;          //대사관 레벨 검사용

    private float mTotalSupplyResource; // 자원량       
    /// <summary>
    /// Stored out of 10000: a value of 500 means 5 percent.
    /// </summary>
    private float mGuildSupplyCommission;  // 자원수수료

    List<AssetButton> assetButton = new List<AssetButton>();

    UILabel mLabelDescWrite;
    UILabel mLabelDescRed;
    UILabel mLabelMainBtn;

    GameObject mTimeContents;
    UILabel mLabelTime;

    UILabel mLabelTitle;

    UIButton mButtonSend;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        mLabelDescWrite = GetControl<UILabel>(Components.Label_Contents01);
        // All three labels start hidden; each Set method enables the ones its mode uses.
        mLabelDescWrite.enabled = false;

        mLabelDescRed = GetControl<UILabel>(Components.Label_Contents02);
        mLabelDescRed.enabled = false;

        mLabelMainBtn = GetControl<UILabel>(Components.Label_Btn01);
        mLabelMainBtn.enabled = false;

        mButtonSend = GetControl<UIButton>(Components.Btn01);

        // Found by child name rather than through Components; it stays hidden until SetTime shows
        // it.
        mTimeContents = transform.FindChildRecursive("TimeContents").gameObject;
        mTimeContents.SetActive(false);

        mLabelTime = GetControl<UILabel>(Components.Label_Time);

        mLabelTitle = GetControl<UILabel>(Components.Label_Title);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Btn01, Click_SendRequest);
        BindEvent<UIButton>(Components.Btn_Close, Click_Return);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);

        BindEvent<UIToggle>(Components.Btn_Item01, Click_Item);
        BindEvent<UIToggle>(Components.Btn_Item02, Click_Item);
        BindEvent<UIToggle>(Components.Btn_Item03, Click_Item);
        BindEvent<UIToggle>(Components.Btn_Item04, Click_Item);
    }

    public override void Init()
    {
        // After the base setup, four rows are added in the order food, iron, oil, silver with
        // kinds 1 to 4 and their lock sprite and amount label; Click_Send and Click_Item index
        // this list with the selection minus one.
        base.Init();
        //식량 :  Lock01 Number01
        assetButton.Add(new AssetButton(1, 0, 0, GetControl<UISprite>(Components.Sprite_Icon_Lock01), GetControl<UILabel>(Components.Label_Item01_Number)));
        //철강 :  Lock02 Number02
        assetButton.Add(new AssetButton(2, 0, 0, GetControl<UISprite>(Components.Sprite_Icon_Lock02), GetControl<UILabel>(Components.Label_Item02_Number)));
        //석유 :  Lock03 Number03
        assetButton.Add(new AssetButton(3, 0, 0, GetControl<UISprite>(Components.Sprite_Icon_Lock03), GetControl<UILabel>(Components.Label_Item03_Number)));
        //은 :  Lock04 Number04
        assetButton.Add(new AssetButton(4, 0, 0, GetControl<UISprite>(Components.Sprite_Icon_Lock04), GetControl<UILabel>(Components.Label_Item04_Number)));
    }

    public void SetTime(long time)
    {
        // Only SetPopupTypeSend calls this, when it is given a positive sailing time.
        string strRemainTime = PublicMethod.TimeToString(time);
        if (mTimeContents)
            mTimeContents.SetActive(true);
        if (mLabelTime)
            mLabelTime.text = strRemainTime;
    }

    //보내기 타입으로 셋
    public void SetPopupTypeSend(short targetX, short targetY, short onlyAsset, bool isRequest = false, long sailingTime = 0, int embassyLevel = 0, bool isOverToday = false)
    {
        // The coordinates must be positive and onlyAsset must not be negative; otherwise the popup
        // closes before any field or label is set.
        if ((targetX <= 0) || (targetY <= 0) || (onlyAsset < 0))
        {
            Close();
            return;
        }

        mOnlyAsset = onlyAsset;
        curType = EResSptPopupType.Send;
        mSendTargetX = targetX;
        mSendTargetY = targetY;
        mSendIsRequest = isRequest;
        mIsOverToday = isOverToday;

        // Building kind 10's data comes from the player's own building at its current level when
        // embassyLevel is 0, or from the given level otherwise; its Value5 is the base capacity
        // before the guild buff.
        Datas.BuildingInfoData buildingInfoData = null;

        //행성 대사관 레벨이 0 (내 영지, 아군 영지) OR  1 이상일 때 (연맹 영지)
        if (embassyLevel == 0)
        {
            TerritoryBuildingController controlBuilding = TerritoryController.Instance.GetBuildingController_ByKind(10);
            buildingInfoData = Datas.BuildingInfo.Find(10, controlBuilding.BuildingData.Level);
        }
        else
            buildingInfoData = Datas.BuildingInfo.Find(10, embassyLevel);

        // 테크트리 버프효과 - 연맹 강화 버프 : 자원지원 기본 용량 증가
        mTotalSupplyResource = (float)NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7321, buildingInfoData.Value5);

        // 자원량 기본수수료
        mGuildSupplyCommission = Datas.ConstInfo.GuildSupplyCommission;

        // 테크트리 버프효과 - 연맹 강화 버프 : 자원지원 수수료 감소
        mGuildSupplyCommission = (int)(System.Math.Floor(NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7320, mGuildSupplyCommission)));

        // 설명 메시지 (검정색)
        mLabelDescWrite.enabled = true;
        mLabelDescWrite.text = NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_COMMISSION_DESC");

        // 설명 메시지 (빨간색)(xx% 수수료가 부과됩니다.(상대가 받는 자원량의 xx%))
        mLabelDescRed.enabled = true;
        // calcCom turns the commission into a percent, and calcManPar applies the same rate to the
        // full capacity: a commission of 500 and a capacity of 100000 give 5 and 5000.
        float calcCom = 100.0f * mGuildSupplyCommission / 10000f;
        float calcManPar = mTotalSupplyResource * (mGuildSupplyCommission / 10000f);
        mLabelDescRed.text = string.Format(NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_COMMISSION"), calcCom, PublicUIMethod.GetUnitizedString(((long)calcManPar)));

        // 버튼 텍스트 : 보내기 버튼
        mLabelMainBtn.enabled = true;
        // UI_GUILD_SUPPLY_BUTTON_SEND : 보내기
        mLabelMainBtn.text = NTextManager.Instance.GetText("UI_GUILD_SUPPLY_BUTTON_SEND");

        // 팝업 타이틀
        // UI_POPUP_GUILD_SUPPLY_SEND : 내 영지에 보내기
        mLabelTitle.text = NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_SEND");

        // 자원 량 표시
        for (int i = 0; i < assetButton.Count; i++)
        {
            // Each row gets its kind's converted amount from the buffed capacity, cast to int,
            // along with the commission fraction.
            long value = GuildCooperationDlg.ResourceConvert(assetButton[i].AssetKind, (int)mTotalSupplyResource);
            assetButton[i].SetAssetValue(value, mGuildSupplyCommission / 10000.0f);
            // With onlyAsset 3, only index 2 (oil) is unlocked; with 0, all four rows are
            // unlocked.
            if (mOnlyAsset != 0)
            {
                if (mOnlyAsset - 1 != i)
                {
                    assetButton[i].SetLock();
                }
                else
                {
                    assetButton[i].SetUnlock();
                }
            }
            else
            {
                assetButton[i].SetUnlock();
            }
        }

        // Shows the player's current stock of each resource as a unitized string.
        GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Food);
        GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Iron);
        GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Oil);
        GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Silver);
        GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Gold);

        // With no sailing time, the popup asks the server for information about the target by
        // sending the player's field position and the target coordinates; with a positive time, it
        // shows the remaining time instead.
        if (sailingTime <= 0)
        {
            FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
            //x, y 를 받은 영지의 유저와 x,y가 다를경우 다를 아군/연맹 유저와 유저 Term 을 서버에게 요청
            Func<object> lambda = delegate
            {
                return GS_MILSPT_POPUP_INFO_REQ.CreateGS_MILSPT_POPUP_INFO_REQ(fbb
                                                                        , NrTSingleton<User>.Instance._field_Pos_X
                                                                        , NrTSingleton<User>.Instance._field_Pos_Y
                                                                        , targetX
                                                                        , targetY);
            };
            // SendBytes gets the request and expected ACK ids plus the delegate that builds the
            // packet on the shared builder.
            NFlatBufferBuilder.SendBytes<GS_MILSPT_POPUP_INFO_REQ>(ePACKET_ID.GS_MILSPT_POPUP_INFO_REQ
                                                                    , ePACKET_ID.GS_MILSPT_POPUP_INFO_ACK
                                                                    , lambda, true);
        }
        else
        {
            SetTime(sailingTime);
        }
    }

    //Set
    public void SetPopupTypeRequest(int assetKind, long curValue, bool isOverToday)
    {
        // Negative input returns without changing anything, so the popup keeps its previous
        // contents.
        if ((assetKind < 0) || (curValue < 0))
        {
            return;
        }

        curType = EResSptPopupType.Request;

        mIsOverToday = isOverToday;
        // 요청 타입 (자원 요청)
        TerritoryBuildingController controlBuilding = TerritoryController.Instance.GetBuildingController_ByKind(10);
        // Looks up the found building's own kind and level; Value4 goes into the description and
        // Value5 sets the row amounts.
        Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(controlBuilding.BuildingData.kind, controlBuilding.BuildingData.Level);

        // 설명 메시지 (검정색)
        mLabelDescWrite.enabled = true;
        // UI_POPUP_GUILD_SUPPLY_SEND_DESC : 하루 1회 최대 {0}만큼 요청할 수 있습니다. (요청량:{1}X분당 생산량)
        mLabelDescWrite.text = string.Format(NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_SEND_DESC"), curValue.ToString(), buildingInfoData.Value4.ToString());

        // 설명 메시지 (빨간색)
        mLabelDescRed.enabled = false;

        // Hides any remaining-time row left from an earlier send setup.
        mTimeContents.SetActive(false);

        // 버튼 텍스트 : 요청 버튼
        mLabelMainBtn.enabled = true;
        // UI_GUILD_SUPPLY_BUTTON_REQUEST : 요청
        mLabelMainBtn.text = NTextManager.Instance.GetText("UI_GUILD_SUPPLY_BUTTON_REQUEST");

        // 팝업 타이틀
        // UI_POPUP_GUILD_SUPPLY_REQUEST : 요청
        mLabelTitle.text = NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_REQUEST");

        // 자원 량 표시
        for (int i = 0; i < assetButton.Count; i++)
        {
            // Request amounts come from Value5 without the guild buff; mGuildSupplyCommission is
            // set only by SetPopupTypeSend, so here it still holds that earlier value or 0.
            long value = GuildCooperationDlg.ResourceConvert(assetButton[i].AssetKind, (int)buildingInfoData.Value5);
            float commissionRate = mGuildSupplyCommission / 10000.0f;
            assetButton[i].SetAssetValue(value, commissionRate);
        }

        GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Food);
        GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Iron);
        GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Oil);
        GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Silver);
        GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Gold);
    }

    public override void Close()
    {
        base.Close();
        // After this the list is null, so any later Set or click handler that touches assetButton
        // needs Init to rebuild it first.
        assetButton.Clear();
        assetButton = null;
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    // 타입에 따른 버튼 클릭 이벤트
    void Click_SendRequest()
    {
        // The daily-limit check comes before the mode switch, so it blocks both request and send.
        if (mIsOverToday)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_NOT_SUPPLY_OVER")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
        }
        else
        {
            switch (curType)
            {
                case EResSptPopupType.Request:
                    {
                        // Without a guild (id 0 or less), nothing is sent and the popup stays
                        // open.
                        if (NrTSingleton<GuildManager>.Instance.GetGuildID() <= 0)
                            return;

                        if (mCurSelectButton == 0)
                        {
                            // 아무 것도 선택하지 않았다.
                            return;
                        }

                        //GS_MILSPT_REQUEST_TO_GUILD_REQ에 Send

                        long guildID = NrTSingleton<GuildManager>.Instance.GetGuildID();
                        long AssetValue = 1;     // 개수 1인 이유는 클릭 1회당 요청 1건 발생 하므로

                        Func<object> lambda = delegate
                        {
                            // The packet carries the guild id, the chosen kind from 1 to 4, and a
                            // count of 1.
                            return GS_MILSPT_REQUEST_TO_GUILD_REQ.CreateGS_MILSPT_REQUEST_TO_GUILD_REQ
                            (
                                NFlatBufferBuilder.FBB,
                                    guildID,
                                    mCurSelectButton,
                                    AssetValue
                            );
                        };

                        NFlatBufferBuilder.SendBytes<GS_MILSPT_REQUEST_TO_GUILD_REQ>(ePACKET_ID.GS_MILSPT_REQUEST_TO_GUILD_REQ,
                                                                                        ePACKET_ID.GS_MILSPT_REQUEST_TO_GUILD_ACK,
                                                                                        lambda, true);

                        // Closes right after the send call, without waiting for the ACK.
                        Close();
                    }
                    break;

                case EResSptPopupType.Send:
                    Click_Send();
                    break;
            }
        }
    }

    void Click_Send()
    {
        short targetX = mSendTargetX;
        short targetY = mSendTargetY;

        List<Offset<ARMY>> armys = new List<Offset<ARMY>>();
        armys.Clear();

        // With no selection, a message box with a fixed text appears and the popup stays open.
        if (mCurSelectButton == 0)
        {
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                        "보낼 자원을 선택하세요.",
                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                        null,
                        null,
                        null,
                        MessageBoxDlg.DlgTypeFlag.None);

            return;
        }

        //식량
        long food = 0;
        //철강
        long iron = 0;
        //석유
        long oil = 0;
        //은
        long silver = 0;

        // Only the chosen resource takes its row amount; the other three go into the packet as 0.
        switch (mCurSelectButton)
        {
            //식량
            case 1:
                food = assetButton[0].Value;
                break;
            //철강
            case 2:
                iron = assetButton[1].Value;
                break;
            //석유
            case 3:
                oil = assetButton[2].Value;
                break;
            //은
            case 4:
                silver = assetButton[3].Value;
                break;
        }

        int assetIndex = mCurSelectButton - 1;
        // Checks that the player has the selected row's full amount; on a shortage, the matching
        // toggle (Btn_Item01 plus the index) is turned off, which relies on Btn_Item01 to
        // Btn_Item04 being consecutive in Components.
        if (!assetButton[assetIndex].IsEnoughResource((GameDefine.eRESOURCE_TYPE)mCurSelectButton, assetButton[assetIndex].Value))
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_GUILD_SUPPLY_SHORTAGE")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            GetControl<UIToggle>(Components.Btn_Item01 + assetIndex).Set(false, true);
            return;
        }

        // 이동 중인 항대의 수가 최대이면 리턴한다.
        if (!NrTSingleton<User>.Instance.CanCreateFleet())
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return;
        }

        // The request flag goes into the packet as 1 or 0.
        sbyte sendIsRequest = 0; ;
        if (mSendIsRequest)
            sendIsRequest = 1;

        //GS_MILSPT_SET_INFO_REQ에 Send
        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        Func<object> lambda = delegate
        {
            return GS_MILSPT_SET_INFO_REQ.CreateGS_MILSPT_SET_INFO_REQ
                (fbb
                    , NrTSingleton<User>.Instance.GUILDID
                    , targetX
                    , targetY
                    , food
                    , iron
                    , oil
                    , silver
                    , 0
                    , sendIsRequest
                   );
        };

        // The popup closes as soon as the packet is handed to SendBytes.
        NFlatBufferBuilder.SendBytes<GS_MILSPT_SET_INFO_REQ>(ePACKET_ID.GS_MILSPT_SET_INFO_REQ
            , ePACKET_ID.GS_MILSPT_SET_INFO_ACK
            , lambda, true);

        Close();
    }

    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Each toggle event recomputes the selection from scratch: the first toggle that is on,
    /// checked from 1 to 4, wins.
    /// </summary>
    void Click_Item()
    {
        // 아무것도 선택하지 않은 상태로 초기화
        mCurSelectButton = 0;
        // The send button stays disabled unless the final check below finds a valid, unlocked
        // selection.
        mButtonSend.isEnabled = false;

        // Request mode records the selection without the onlyAsset check; only the lock check at
        // the end applies.
        if (curType == EResSptPopupType.Request)
        {
            if (GetControl<UIToggle>(Components.Btn_Item01).value)
            {
                mCurSelectButton = 1;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item02).value)
            {
                mCurSelectButton = 2;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item03).value)
            {
                mCurSelectButton = 3;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item04).value)
            {
                mCurSelectButton = 4;
            }
        }
        else if (curType == EResSptPopupType.Send)
        {
            short selectValue = 0;
            if (GetControl<UIToggle>(Components.Btn_Item01).value)
            {
                selectValue = 1;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item02).value)
            {
                selectValue = 2;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item03).value)
            {
                selectValue = 3;
            }
            else if (GetControl<UIToggle>(Components.Btn_Item04).value)
            {
                selectValue = 4;
            }

            // With no toggle on, this returns with the send button disabled and skips Refresh.
            if (selectValue == 0)
                return;

            int assetIndex = selectValue - 1;
            // For example, with onlyAsset 2 and toggle 3 chosen, a message box opens, toggle 3 is
            // turned off and the selection stays 0.
            if (mOnlyAsset != 0 && mOnlyAsset != selectValue)
            {
                MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                dlg.Set(NTextManager.Instance.GetText("UI_COMMON_INFO"),
                            NTextManager.Instance.GetText("ERROR_NOT_GUILD_SUPPLY_SELECT_FAIL"),
                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                            null,
                            null,
                            null,
                            MessageBoxDlg.DlgTypeFlag.None);

                GetControl<UIToggle>(Components.Btn_Item01 + assetIndex).Set(false, true);
                return;
            }

            mCurSelectButton = selectValue;
            mLabelDescRed.enabled = true;
            // The red text is recomputed for the chosen row: a commission of 500 and an amount of
            // 20000 give 5 percent and 1000.
            float calcCom = 100.0f * mGuildSupplyCommission / 10000f;
            float calcManPar = assetButton[mCurSelectButton - 1].Value * (mGuildSupplyCommission / 10000f);
            mLabelDescRed.text = string.Format(NTextManager.Instance.GetText("UI_POPUP_GUILD_SUPPLY_COMMISSION"), calcCom, PublicUIMethod.GetUnitizedString(((long)calcManPar)));
        }

        // The send button turns on only when something is chosen and that row is not locked.
        if (mCurSelectButton != 0 && !assetButton[mCurSelectButton - 1].Lock)
        {
            mButtonSend.isEnabled = true;
        }

        Refresh();
    }
}
