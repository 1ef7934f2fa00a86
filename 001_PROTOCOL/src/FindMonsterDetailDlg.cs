/*
 * Shows monster-finding lists in two tabs. The general tab lists monster table rows, and the
 * emperor tab lists AI table rows, each in its own infinity grid. Tab clicks and SetCurState go
 * through SetState, which hides both scroll views, empties both grids and records the tab.
 * OpenState then shows and fills only the selected tab. Both fill methods copy the wanted rows
 * into a reused buffer and pack them three per grid row, padding each grid to at least ten rows.
 * Init must run before any tab is filled, because it installs the grid item component and binds
 * each grid to its data list.
 */
using System.Collections.Generic;
using UnityEngine;
using NDream;

//=====================================================================================
// Desc   : FindMonsterDetailDlg(몬스터 찾기 뷰) 
//        : 몬스터 찾기 시스템 (일반 / 황제 정복전)
//=====================================================================================
public class FindMonsterDetailDlg : UIForm
{
    //======================================================================================
    public enum Components
    {
        Button_Return = 0,
        Tap_Button_General,
        Tap_Button_Emperor,
        RegenTime,
        Label_RegenTime,
        Inert_01,
        Inert_02,
        ScrollView_General,
        ScrollView_Emperor,

        Grid_General,
        Grid_Emperor,
    };
    //--------------------------------------------------------------------------------------

    public enum STATE { NONE = 0, GENERAL, EMPEROR };
    //--------------------------------------------------------------------------------------

    ScrollGrid.InfinityGrid _generalGrid;
    ScrollGrid.InfinityGrid _emperorGrid;

    private List<Datas.MonsterInfoData> _tempMonsterDatas = new List<Datas.MonsterInfoData>();
    private List<Datas.AiInfoData> _tempAiDatas = new List<Datas.AiInfoData>();
    /// <summary>
    /// Starts on the general tab so that SetCurState has a tab to reopen; NONE makes SetCurState do
    /// nothing.
    /// </summary>
    private STATE _state = STATE.GENERAL;

    //======================================================================================
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        this._generalGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_General);
        this._emperorGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Emperor);
    }
    //--------------------------------------------------------------------------------------

    public override void BindUIEvents()
    {
        BindEvent(Components.Button_Return, new UIEventListener.VoidDelegate(this.Click_Exit));
        BindEvent(Components.Tap_Button_General, new EventDelegate.Callback(this.Click_General));
        BindEvent(Components.Tap_Button_Emperor, new EventDelegate.Callback(this.Click_Emperor));
    }
    //--------------------------------------------------------------------------------------
    // Desc   : 값 초기화
    // Input  : NONE
    // Output : NONE
    // Notice : NONE
    //======================================================================================
    public override void Init()
    {
        base.Init();

        // The template item is renamed, given the GridItem_FindMonster component and deactivated
        // before Init, so every row cloned from it carries that component and starts hidden.
        _generalGrid._serializeInfo.item.name = "GridItem_General";
        _generalGrid._serializeInfo.item.AddComponent<GridItem_FindMonster>();
        _generalGrid._serializeInfo.item.SetActive(false);

        _emperorGrid._serializeInfo.item.name = "GridItem_Emperor";
        _emperorGrid._serializeInfo.item.AddComponent<GridItem_FindMonster>();
        _emperorGrid._serializeInfo.item.SetActive(false);

        // Each grid gets its own empty list here; rows are added later through InsertRange when a
        // tab opens.
        List<object> listGridItem = new List<object>();
        _generalGrid.Init(listGridItem,
          _generalGrid._serializeInfo.item
          );

        List<object> listGridItem2 = new List<object>();
        _emperorGrid.Init(listGridItem2,
          _emperorGrid._serializeInfo.item
          );
    }
    //--------------------------------------------------------------------------------------
    // Desc   : 몬스터 찾기 창 닫기.
    // Input  : UnityEngine.GameObject sender
    // Output : NONE
    // Notice : NONE
    //======================================================================================
    void Click_Exit(GameObject sender)
    {
        // Reports the click to the tutorial system, with the dialog and button names, before
        // closing, so that a tutorial step waiting on this click can complete.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    //--------------------------------------------------------------------------------------

    void Click_General()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        SetState(STATE.GENERAL);
    }

    void Click_Emperor()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        SetState(STATE.EMPEROR);
    }
    //--------------------------------------------------------------------------------------

    public override void Open()
    {
        // When another form was already open, the open/close tween is skipped; this is set before
        // base.Open so that the call uses it.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Open();

        GameCameraController.Instance.SetFieldFleetCommand(null);

        // The regen time display starts hidden every time the dialog opens.
        SetActive(Components.RegenTime, false);
    }
    //--------------------------------------------------------------------------------------
    public void SetCurState()
    {
        if (_state != STATE.NONE)
        {
            SetState(_state);
        }
    }
    //--------------------------------------------------------------------------------------
    // Desc   : 몬스터 찾기 일반 / 황제 탭 세팅
    // Input  : iState
    // Output : NONE
    // Notice : NONE
    //======================================================================================
    public void SetState(STATE iState)
    {
        // Both views and both grids are emptied before the new tab is filled, so switching tabs,
        // or reopening the same tab, never leaves old rows behind.
        SetActive(Components.ScrollView_General, false);
        SetActive(Components.ScrollView_Emperor, false);

        _generalGrid.RemoveRange(0, _generalGrid._dataManager._TotalDataCount);
        _emperorGrid.RemoveRange(0, _emperorGrid._dataManager._TotalDataCount);

        _state = iState;
        OpenState();
    }
    //--------------------------------------------------------------------------------------
    // Desc   : 현재 상태의 탭 열기
    // Input  : NONE
    // Output : NONE
    // Notice : NONE
    //======================================================================================
    public void OpenState()
    {
        // Inert_01 and Inert_02 are toggled in opposite ways for the two tabs; NONE matches no
        // case and leaves both lists empty.
        switch (_state)
        {
            case STATE.GENERAL:
                {
                    SetActive(Components.Inert_01, false);
                    SetActive(Components.Inert_02, true);

                    SetActive(Components.ScrollView_General, true);
                    AddGeneral();
                }
                break;


            case STATE.EMPEROR:
                {
                    SetActive(Components.Inert_01, true);
                    SetActive(Components.Inert_02, false);

                    SetActive(Components.ScrollView_Emperor, true);
                    AddEmperor();
                }
                break;
        }

    }
    //--------------------------------------------------------------------------------------

    private void AddGeneral()
    {
        _tempMonsterDatas.Clear();

        for (int i = 0; i < Datas.MonsterInfo.Length; ++i)
        {
            Datas.MonsterInfoData monsterInfo = Datas.MonsterInfo.Get(i);
            if (monsterInfo == null)        continue;
            if (monsterInfo.Kind >= 10000)    continue;
            if (monsterInfo.Level <= 1)     continue;
            
            _tempMonsterDatas.Add(monsterInfo);
        }

        // With no usable rows, it logs an error naming this method and returns, leaving the grid
        // empty after SetState cleared it.
        if (_tempMonsterDatas.Count == 0)
        {
            WDebug.FLogErrorFormat("[{0}] Data Error.", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            return;
        }

        List<object> listGridItem = new List<object>();
        listGridItem.Clear();

        FindMonsterGridItemInfo info = null;
        // This is the ceiling of count divided by 3. For 7 monsters, 7 / 3 = 2 and the remainder 1
        // adds a row, giving 3 rows. Each FindMonsterGridItemInfo gets the whole buffer and its
        // row index.
        int iterCount = (_tempMonsterDatas.Count / 3) + ((_tempMonsterDatas.Count % 3 > 0) ? 1 : 0);

        for (int i = 0; i < iterCount; ++i)
        {
            info = new FindMonsterGridItemInfo(_tempMonsterDatas, i);
            listGridItem.Add(info);
        }

        // Pads the grid to ten rows. With 3 data rows, rows 3 to 9 are added with indices past the
        // data. With 12 or more rows the loop adds nothing.
        for (int i = iterCount; i < Mathf.Max(iterCount, 10); ++i)
        {
            info = new FindMonsterGridItemInfo(_tempMonsterDatas, i);
            listGridItem.Add(info);
        }

        _generalGrid.InsertRange(0, listGridItem);
        // After inserting, the grid scrolls back to its first row.
        _generalGrid.JumpOnTarget(0, true);
    }
    //--------------------------------------------------------------------------------------

    void AddEmperor()
    {        
        _tempAiDatas.Clear();

        for (int i = 0; i < Datas.AiInfo.Length; ++i)
        {
            Datas.AiInfoData AiInfo = Datas.AiInfo.Get(i);
            if (AiInfo == null)
                continue;

            _tempAiDatas.Add(AiInfo);
        }

        if (_tempAiDatas.Count == 0)
        {
           WDebug.FLogErrorFormat("[{0}] Data Error.", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            return;
        }

        // 그리드 아이템 생성 및 데이터 넣기
        List<object> listGridItem = new List<object>();
        listGridItem.Clear();

        

        FindMonsterGridItemInfo info = null;
        int iterCount = (_tempAiDatas.Count / 3) + ((_tempAiDatas.Count % 3 > 0) ? 1 : 0);

        for (int i = 0; i < iterCount; ++i)
        {
            info = new FindMonsterGridItemInfo(_tempAiDatas, i);
            listGridItem.Add(info);
        }

        for (int i = iterCount; i < Mathf.Max(iterCount, 10); ++i)
        {
            info = new FindMonsterGridItemInfo(_tempAiDatas, i);
            listGridItem.Add(info);
        }

        _emperorGrid.InsertRange(0, listGridItem);
        _emperorGrid.JumpOnTarget(0, true);
    }
    //--------------------------------------------------------------------------------------

}
