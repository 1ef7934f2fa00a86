/*
 * Shows a scrolling list of label/value rows in a dialog, filled either from an AI info ack or
 * from GameProfiler timing data. BindUIControls has to run before Init, because Init configures
 * the grid that BindUIControls looks up. Init prepares the grid's item template and starts the
 * grid with no rows. Set and SetProfilerData then insert rows at the top. Pressing X removes every
 * row before closing, so the next fill starts from an empty grid.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIInfoDlg : UIForm
{
    public enum Components
    {
        Label_Title,
        Button_X,
        Grid_InfoList,
    }

    UILabel                     _lblTitle;
    InfinityGrid                _infos;

    public AIInfoDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<AIInfoDlg.Components>();
        _infos = this.GetControl<InfinityGrid>(Components.Grid_InfoList);
        _lblTitle = this.GetControl<UILabel>(Components.Label_Title);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        base.BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(this.OnClickButton_X));
    }

    public override void Init()
    {
        base.Init();
        // The template item gets the GridItem_AIInfo component and is deactivated before it is
        // passed to the grid's Init together with an empty row list.
        _infos._serializeInfo.item.name = "GridItem_InfoList";
        _infos._serializeInfo.item.AddComponent<GridItem_AIInfo>();
        _infos._serializeInfo.item.SetActive(false);
        List<object> emptyRows = new List<object>();
        _infos.Init(emptyRows, _infos._serializeInfo.item);
    }

    /// <summary>
    /// Each row pairs a fixed label with one value read by index from the ack and converted with
    /// ToString. The rows go in at index 0, so they sit ahead of any rows already in the grid.
    /// Nothing here clears the grid first; only the X handler does that.
    /// </summary>
    public void Set(GS_AIINFO_ACK i_info)
    {
        _lblTitle.text = ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO");

        // There are 23 rows: 6 from GetValuesGuild (indices 0, 1, 2, 13, 16, 17) and 17 from
        // GetValues (0 to 18, skipping 3 and 15). To show another value, add a row here with its
        // index.
        var lordList = new List<object>
        {
           new AIGridItemInfo("길드 PEACE 점수"              , i_info.GetValuesGuild(0).ToString())
          ,new AIGridItemInfo("길드 ANGER 점수"              , i_info.GetValuesGuild(1).ToString())
          ,new AIGridItemInfo("길드 FEAR 점수"               , i_info.GetValuesGuild(2).ToString())
          ,new AIGridItemInfo("길드 타겟 집결"               , i_info.GetValuesGuild(13).ToString())
          ,new AIGridItemInfo("길드 가까운 유저 각자 공격"  , i_info.GetValuesGuild(16).ToString())
          ,new AIGridItemInfo("길드 각자의 타겟 유저 각자 공격"      , i_info.GetValuesGuild(17).ToString())
          ,new AIGridItemInfo("PEACE 점수"              , i_info.GetValues(0).ToString())
          ,new AIGridItemInfo("ANGER 점수"              , i_info.GetValues(1).ToString())
          ,new AIGridItemInfo("FEAR 점수"               , i_info.GetValues(2).ToString())
          ,new AIGridItemInfo("Bread 수집"              , i_info.GetValues(4).ToString())
          ,new AIGridItemInfo("Wood 수집"               , i_info.GetValues(5).ToString())
          ,new AIGridItemInfo("Iron 수집"               , i_info.GetValues(6).ToString())
          ,new AIGridItemInfo("Silver 수집"             , i_info.GetValues(7).ToString())
          ,new AIGridItemInfo("가까운 자원지 정찰"      , i_info.GetValues(8).ToString())
          ,new AIGridItemInfo("가까운 유저 정찰"        , i_info.GetValues(9).ToString())
          ,new AIGridItemInfo("가까운 몬스터 공격"      , i_info.GetValues(10).ToString())
          ,new AIGridItemInfo("가까운 유저 공격"        , i_info.GetValues(11).ToString())
          ,new AIGridItemInfo("타겟 유저 공격"          , i_info.GetValues(12).ToString())
          ,new AIGridItemInfo("타겟 집결"               , i_info.GetValues(13).ToString())
          ,new AIGridItemInfo("집결 참여"               , i_info.GetValues(14).ToString())
          ,new AIGridItemInfo("가까운 유저 각자 공격"   , i_info.GetValues(16).ToString())
          ,new AIGridItemInfo("각자의 타겟 유저 각자 공격"   , i_info.GetValues(17).ToString())
          ,new AIGridItemInfo("모두 회군"               , i_info.GetValues(18).ToString())
        };

        _infos.InsertRange(0, lordList);
    }

    public void SetProfilerData()
    {
        // The list is built only while the grid is empty, so calling this twice before closing
        // does not add the rows twice.
        if (_infos._dataManager._TotalDataCount == 0)
        {
            List<object> profileRows = new List<object>();

            //모든 프로파일 데이터
            var prof = GameProfiler.Instance.profileCategory;            
            // The Category.max entry holds the overall totals. They are listed first, and they are
            // searched again below to give each category a header row.
            List<GameProfiler.ProfData> getTotalProfData = prof[GameProfiler.Category.max];

            profileRows.Add(new AIGridItemInfo("TOTAL ------------", String.Empty));
            for (int i = 0; i < getTotalProfData.Count; ++i)
            {
                GameProfiler.ProfData data = getTotalProfData[i];
                // Each value reads as frame, duration, and start~complete. For example, frame 7,
                // start 1.5 and complete 3.25 format as "[0007] 1.75sec = 1.50~3.25sec" followed
                // by a newline.
                profileRows.Add(new AIGridItemInfo(String.Format("- Tot. {0}", data.name),
                                             String.Format("[{0:D4}] {1:F2}sec = {2:F2}~{3:F2}sec \n", data.frame, data.complete - data.start, data.start, data.complete)));
            }

            foreach(var item in prof)
            {
                // The totals category is skipped here because it was already emitted above.
                if (item.Key == GameProfiler.Category.max)
                    continue;
                //--- total 프로파일
                for (int i = 0; i < getTotalProfData.Count; ++i)
                {
                    // A total becomes a category's header row only when its name equals the
                    // category enum's ToString. The break means only the first match is used. A
                    // category with no matching total gets no header, but its own entries are
                    // still listed.
                    if (getTotalProfData[i].name.Equals(item.Key.ToString()))
                    {
                        GameProfiler.ProfData data = getTotalProfData[i];
                        profileRows.Add(new AIGridItemInfo(String.Format("TOTAL --- {0} ---", data.name),
                                                     String.Format("[{0:D4}] {1:F2}sec = {2:F2}~{3:F2}sec \n", data.frame, data.complete - data.start, data.start, data.complete)));
                        break;
                    }
                }


                List<GameProfiler.ProfData> getSetDataProf = item.Value;

                for (int i = 0; i < getSetDataProf.Count; ++i)
                {
                    GameProfiler.ProfData data = getSetDataProf[i];
                    profileRows.Add(new AIGridItemInfo(String.Format("- {0}", data.name),
                                                 String.Format("[{0:D4}] {1:F2}sec = {2:F2}~{3:F2}sec \n", data.frame, data.complete - data.start, data.start, data.complete)));
                }
            }

            _infos.InsertRange(0, profileRows);
        }
    }

    void OnClickButton_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Removing every row resets _TotalDataCount to zero, so the next SetProfilerData call
        // rebuilds the list.
        _infos.RemoveRange(0, _infos._dataManager._TotalDataCount);
        UIFormManager.Instance.CloseUIForm<AIInfoDlg>("AIInfoDlg");
    }
}
