/*
 * Keeps an on-screen alert for incoming fleets. Open passes the user's battle reports to
 * SetAlramData, which drops alliance-war entries, replaces any entry with the same shipGroupIDX
 * and adds only reports whose completeTime is still ahead. It then starts one coroutine on
 * GameMain. Every second that coroutine picks the shown report with the least time left, shows the
 * count and countdown, colours the panel red for the home base or boss field position and yellow
 * otherwise, and sets currentType for OnClick_Protect. Arrived reports are pruned each tick, and
 * the dialog closes once nothing is left to show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

public class AlramInfoDlg : UIForm
{
    
    public enum Components
    {
        Label_InvasionTime,
        Label_Protect,
        Label_InvasionNum,
        Button_Invasion,
        Button_Protect,
        Anchor_Invasion,
        Invasion_iconbg1,
        Invasion_iconbg2,
        Invasion_Label

    }

    /// <summary>
    /// Reports being tracked, one per shipGroupIDX; SetAlramData fills it, and RemoveAlramData,
    /// RemoveAll and the timer's pruning shrink it.
    /// </summary>
    private List<BattleReportInfo> alramBattleReportInfoList = new List<BattleReportInfo>();
    /// <summary>
    /// Handle of the running UpdateAlramTimer coroutine. Null means none is running, which
    /// StartTimer checks so it never starts a second one; Close resets it.
    /// </summary>
    private Coroutine updateAlramCorutine = null;
    private UILabel labelProtected;
    private UILabel labelInvasionNum;
    private UILabel labelcolor;
    private GameObject uiObj;
    /// <summary>
    /// One cached one-second wait, reused on every tick instead of allocating a new instance per
    /// yield.
    /// </summary>
    private WaitForSeconds updateTime = new WaitForSeconds(1f);
    private UIButton buttonProtected;
    /// <summary>
    /// 0 for the shield case and 1 for RETURN_ENEMY fleets. The timer sets it for the selected
    /// report, and OnClick_Protect reads it to pick city buff kind 100 or 400.
    /// </summary>
    private int currentType = 0;
    private Color32 redColor = new Color32 (255, 0, 0, 255);
    private Color32 yellowColor = new Color32 (255, 210, 76, 255);
    
    /// <summary>
    /// True when the selected report targets the home base or the boss field position; it picks red
    /// over yellow colouring.
    /// </summary>
    private bool myIsleCheck = true;

    public override void Init()
    {
        base.Init();

        IsStatic = true;
        ignoreDeviceEsc = true;
        ignoreOpenCheck = true;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        labelProtected = GetControl<UILabel>(Components.Label_Protect);
        labelInvasionNum = GetControl<UILabel>(Components.Label_InvasionNum);
        buttonProtected = GetControl<UIButton>(Components.Button_Protect);
        uiObj = GetGameObject(Components.Anchor_Invasion);
        labelcolor = GetControl<UILabel>(Components.Invasion_Label);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Invasion, OnClick_Invasion);
        BindEvent<UIButton>(Components.Button_Protect, OnClick_Protect);
    }

    private void OnClick_Invasion()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // 실행중인 코루틴(타이머) 정지
        GameMain.Instance.StopCoroutine(updateAlramCorutine);
       
        // Close runs after the report dialog opens and also clears the coroutine handle, so a
        // later StartTimer can start a fresh timer.
        InvasionReportDlg invasionReportDlg = UIFormManager.Instance.GetUIForm<InvasionReportDlg>("InvasionReportDlg", "UI Root");
        if (invasionReportDlg != null)
        {
            invasionReportDlg.Open();
        }
        Close();
    }

    private void OnClick_Protect()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        BufflistGridItemInfo info = null;
        long completetime = 0;
        long starttime = 0;
        int essentialItemKind = 0;
        int citybuffKind = 0;

        List<WORK_INFO> workInfo = null;
        // Case 0 gathers peace and arrival-declare-peace work into one list; case 1 gathers
        // directed-departure work.
        switch (currentType)
        {
            case 0:
                citybuffKind = 100;
                workInfo = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.COMMAND_PEACE);
                List<WORK_INFO> workInfo2 = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.COMMAND_ARRIVAL_DECLARE_PEACE);
                if (workInfo2.Count > 0)
                {
                    workInfo.AddRange(workInfo2);
                }
                break;
            case 1:
                citybuffKind = 400;
                workInfo = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.COMMAND_DIRECTED_DEPARTURE);
                break;
        }

        // Looks up the city buff by the kind chosen above, 100 for shield or 400 for disruption.
        Datas.CityBuffInfoData cityBuffInfo = Datas.CityBuffInfo.Find(citybuffKind);

        if (workInfo.Count > 0)
        {
            // An entry matches if the buff has a position for its KIND, if its KIND is 0, or if it
            // is a peace command. A later match overwrites an earlier one, so the last matching
            // entry supplies the times and item kind.
            for (int i = 0; i < workInfo.Count; i++) {
                if (Datas.CityBuffInfo.GetHasCityBuffPosition(cityBuffInfo.Kind, workInfo[i].KIND))
                {
                    completetime = workInfo[i].COMPLETETIME;
                    starttime = workInfo[i].STARTTIME;
                    essentialItemKind = workInfo[i].KIND;
                }
                else if (workInfo[i].KIND == 0)
                {
                    completetime = workInfo[i].COMPLETETIME;
                    starttime = workInfo[i].STARTTIME;
                    essentialItemKind = workInfo[i].KIND;
                }
                else if (workInfo[i].COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.COMMAND_PEACE)
                {
                    completetime = workInfo[i].COMPLETETIME;
                    starttime = workInfo[i].STARTTIME;
                    essentialItemKind = workInfo[i].KIND;
                }
            }
        }
  
        // completetime, starttime and essentialItemKind stay 0 when nothing matched, which makes
        // setIsUseItem below receive false.
        info = new BufflistGridItemInfo(cityBuffInfo.Kind, completetime, starttime, cityBuffInfo.PositionLength, cityBuffInfo.GetPosition, essentialItemKind);

        // Opens the buff detail only when no BuffDetailDlg exists yet, so repeated clicks do not
        // stack dialogs.
        if(null == UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg"))
        {
            var BuffDetailDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
            BuffDetailDlg.setCitybuffKind(info.CityBuffKind);
            BuffDetailDlg.setIsUseItem(info.CompleteTime > 0);
            BuffDetailDlg.setUsingItemKind(info.UsingItemKind);
            UIFormManager.Instance.OpenUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root", true);
        }
    }

    public override void Open()
    {
        base.Open();
        // Replays every stored battle report through SetAlramData; if none qualified, the dialog
        // closes at once.
        for (int i = 0; i < NrTSingleton<User>.Instance.battleReportInfoList.Count; i++) {
            SetAlramData(NrTSingleton<User>.Instance.battleReportInfoList[i]);
        }

        if (alramBattleReportInfoList.Count == 0) {
            Close();
        }
    }


    public override void Show()
    {
        base.Show();       
    }

    /// <summary>
    /// Returns false only for alliance-war reports. Example: with completeTime 1000 and
    /// GetUTCDueDay(0) at 990, the difference 10 is above 0, so the report is added. At 1000 or
    /// later it is skipped but true is still returned.
    /// </summary>
    public bool SetAlramData(BattleReportInfo data)
    {
        // 연맹 전쟁 데이터 표시 하지 않음.
        if (data.CheckAlliancesType() == true)
            return false;

        for (int i = 0; i < alramBattleReportInfoList.Count; i++)
        {
            //이미 알림창에서 관리 하고 있는 물등력탐지는 정보를 업데이트
            if (alramBattleReportInfoList[i].shipGroupIDX == data.shipGroupIDX)
            {
                alramBattleReportInfoList[i] = data;
                // StartTimer returns at once if a timer already runs, so an update does not
                // restart the countdown.
                StartTimer();
                return true;
            }
        }

        if (data.completeTime - PublicMethod.GetUTCDueDay(0) > 0)
        {
            alramBattleReportInfoList.Add(data);
            StartTimer();
        }
        return true;
    }

    public void RemoveAll()
    {
        alramBattleReportInfoList.Clear();
    }

    /// <summary>
    /// Removes only the first entry with this ID; SetAlramData keeps IDs unique by replacing
    /// duplicates.
    /// </summary>
    public void RemoveAlramData(long shipGroupID)
    {
        for (int i = 0; i < alramBattleReportInfoList.Count; i++)
        {
            if (alramBattleReportInfoList[i].shipGroupIDX == shipGroupID)
            {
                alramBattleReportInfoList.RemoveAt(i);
                return;
            }
        }
      
    }



    /// <summary>
    /// The coroutine runs on GameMain, not on this form, so it must be stopped through GameMain, as
    /// Close does.
    /// </summary>
    public void StartTimer()
    {
        if (updateAlramCorutine == null)
        {

            updateAlramCorutine = GameMain.Instance.StartCoroutine(UpdateAlramTimer());
        }
    }

    public bool GetShowAlramCheck()
    {
        return true;
    }

    IEnumerator UpdateAlramTimer()
    {
        if (alramBattleReportInfoList.Count <= 0)
        {
            yield return null;
        }


        long cooltime = 0;
        long bestLongCoolTime = long.MaxValue;
        int selectIndex = -1;


        while (alramBattleReportInfoList.Count > 0)
        {
            //알림창 표시 정보중 가장 먼저 도착 하는 정보 뽑기
            selectIndex = -1;
            // Reset on every tick so a removed or re-timed report cannot keep an old minimum.
            bestLongCoolTime = long.MaxValue;

            int showCount = 0;
            for (var i = 0; i < alramBattleReportInfoList.Count; i++)
            {
                if (alramBattleReportInfoList[i].showInvasion == false)
                    continue;

                showCount++;
                // Remaining time until arrival; the smallest wins and ties keep the earlier index.
                // Example: left times 30 and 12 select the entry with 12.
                cooltime = PublicMethod.leftUTCDueDay(alramBattleReportInfoList[i].completeTime);

                if (bestLongCoolTime > cooltime)
                {
                    bestLongCoolTime = cooltime;
                    selectIndex = i;
                }
            }

            // 표시할 알람정보가 없서서 창을 닫아준다.
            if (showCount == 0)
                break;

            // The count covers every tracked report, including those with showInvasion false.
            labelInvasionNum.text = alramBattleReportInfoList.Count.ToString();

            if (selectIndex == -1)
            {
                Close();
                yield return null;
            }

            if (alramBattleReportInfoList.Count <= selectIndex)
            {
                Close();
                yield return null;
            }
            else
            {
                if (uiObj.activeSelf == false)
                    uiObj.SetActive(true);
                
                if (alramBattleReportInfoList[selectIndex] == null) {
                    break;
                }
                if (alramBattleReportInfoList[selectIndex].endX == NrTSingleton<User>.Instance.GetHomeBaseFieldPosX && alramBattleReportInfoList[selectIndex].endY == NrTSingleton<User>.Instance.GetHomeBaseFieldPosY)
                {
                    myIsleCheck = true;
                    if (buttonProtected.isActiveAndEnabled == false)
                        SetActive(Components.Button_Protect, true);
                    
                }
                else if (alramBattleReportInfoList[selectIndex].endX == NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type, GameDefine.eDEPARTURE_SIDE.BOSS) && alramBattleReportInfoList[selectIndex].endY == NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type, GameDefine.eDEPARTURE_SIDE.BOSS))
                {
                    myIsleCheck = true;
                    if (buttonProtected.isActiveAndEnabled == true)
                        SetActive(Components.Button_Protect, false);                    
                  
                }
                else
                {
                    // A report whose target IsSupportShip recognises is dropped, and the selection
                    // reruns on the same tick without waiting.
                    if (PublicMethod.IsSupportShip(alramBattleReportInfoList[selectIndex].endX, alramBattleReportInfoList[selectIndex].endY) != null) {
                        alramBattleReportInfoList.RemoveAt(selectIndex);
                        continue;
                    }
                    myIsleCheck = false;
                    if (buttonProtected.isActiveAndEnabled == true)
                        SetActive(Components.Button_Protect, false);                   
                }

                // RETURN_ENEMY selects the disruption buff (currentType 1); any other fleet type
                // selects the shield (currentType 0).
                switch (alramBattleReportInfoList[selectIndex].fleetType)
                {
                    case FLEET_TYPE.RETURN_ENEMY:
                        {
                            currentType = 1;
                            labelProtected.text = NTextManager.Instance.GetText("UI_ALERT_DISRUPTION");
                           
                        }
                      break;
                    default:
                        {
                            currentType = 0;
                            labelProtected.text = NTextManager.Instance.GetText("UI_ALERT_SHIELD");
                        }
                        break;
                }

                



                SetText(Components.Label_InvasionTime, PublicMethod.TimeToString(bestLongCoolTime));
                if (myIsleCheck) {
                    // Colours are reapplied only when the label colour differs, so the sprites are
                    // not updated every second.
                    if (labelcolor.color != redColor) {
                        SetSpriteColor(Components.Invasion_iconbg1, redColor, false);
                        SetSpriteColor(Components.Invasion_iconbg2, redColor, false);
                        labelcolor.color = redColor;
                    }
                }
                else {
                    if (labelcolor.color != yellowColor) {
                        SetSpriteColor(Components.Invasion_iconbg1, yellowColor, false);
                        SetSpriteColor(Components.Invasion_iconbg2, yellowColor, false);
                        labelcolor.color = yellowColor;
                    }
                }
            }

            // 도착 한 정보들에 대한 정리를 시작
            for (int i = 0; i < alramBattleReportInfoList.Count; )
            {
                // 도착한 정보는 리스트에서 제외
                if (PublicMethod.leftUTCDueDay(alramBattleReportInfoList[i].completeTime) <= 0)
                {
                    // The index is not advanced after RemoveAt, so the entry that shifts into this
                    // slot is checked too.
                    alramBattleReportInfoList.RemoveAt(i);
                    bestLongCoolTime = 999999;
                }
                else
                {
                    i++;
                }
            }
           
           

          
            // Waits one second before the next recomputation.
            yield return updateTime;
        }

        // Reached when the list empties or nothing is marked to show; Close then stops and clears
        // this coroutine's handle.
        Close();

        yield return null;
    }

    /// <summary>
    /// Stops the GameMain coroutine before closing so it no longer updates this form's labels, and
    /// nulls the handle so StartTimer can run again.
    /// </summary>
    public override void Close()
    {
        if (updateAlramCorutine != null)
        {
            GameMain.Instance.StopCoroutine(updateAlramCorutine);
            updateAlramCorutine = null;
        }
        base.Close();
    }

    public override void Close_End()
    {        
        base.Close_End();
       
    }



    public override void Refresh()
    {
        base.Refresh();

    }
}
