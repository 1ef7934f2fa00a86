/*
 * Plays a first-kill hall-of-fame scene for a quest, then hands out its rewards. DelayShow waits
 * two seconds, opens the dialog and passes it the quest. SetData then sets the name label,
 * background material, character texture and animator controller according to ConditionKind (120
 * for a monster, 390 for a faction). It also merges the reward items and starts UpdateRewardItem.
 * That coroutine fills the reward grid, reveals the items one by one and finally shows the stamp;
 * OnClick_Skip jumps straight to that end state. Close stops the pending timers, runs the caller's
 * callback, restores the main UI and, for one faction level, opens the assemble popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=====================================================================================
//Desc   : 최초 처치 명예의 전당 연출
//=====================================================================================
public class FirstKillDlg : UIForm
{
    /// <summary>
    /// Close compares this with ConditionValue on kind-390 quests to decide whether Popup_assemble
    /// opens.
    /// </summary>
    private const int EMPIRE_GANGUP_LEVEL = 6;  //팩션 난입 레벨.

    /// <summary>
    /// The values match the type byte given to SetBackGround: 1 selects the field materials and 2
    /// selects the territory material.
    /// </summary>
    private enum BG_TYPE
    {
        Field=1,
        Territory
    };

    public enum Components
    {
        Back_Collider=0,
        BackDark,
        Label_Name,
        LevelNumber1,
        Sprite_LordLevelNum,
        ScrollView_RewardItem,
        Grid_RewardItem,
        Stamp,
        Sprite_Stamp_Monster,
        Sprite_Stamp_Company,
        Button_GetReward,
        Button_Skip,
        Button_Exit,

        BackCharTexture,

        FX_UI_BackCharTexture,
    }

    private Datas.QuestInfoData _questDataInfo = null;

    private MeshRenderer _backCharMeshRenderer = null;

    private Animator _animator = null;
    GameObject _firstKillEffect = null;

    private ScrollGrid.InfinityGrid _grid;
    private List<object> _listGridItem = new List<object>();
    /// <summary>
    /// Merged reward entries built by SetData; the grid list is filled from here when the reveal
    /// runs or is skipped.
    /// </summary>
    private List<object> _listTemp = new List<object>();

    private EVENT.EndCallback _closeCallback = null;
    /// <summary>
    /// Set once the reveal coroutine has filled the grid; OnClick_Skip does nothing while it is
    /// false.
    /// </summary>
    private bool _startAni;

    private Texture _backTexture;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        // Tapping the backdrop and pressing the reward button both close the dialog.
        BindEvent(Components.Back_Collider, new EventDelegate.Callback(this.OnClick_Exit));
        BindEvent(Components.Button_Skip, new EventDelegate.Callback(this.OnClick_Skip));
        BindEvent(Components.Button_GetReward, new EventDelegate.Callback(this.OnClick_Exit));
    }

    public override void Init()
    {
        base.Init();

        _animator = GetComponent<Animator>();
        _backCharMeshRenderer = GetControl<MeshRenderer>(Components.FX_UI_BackCharTexture);
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RewardItem);

        _listGridItem.Clear();

        // The grid template is given GridItem_FirstKill before Init, so the reveal loops can find
        // that component on every rolling object.
        _grid._serializeInfo.item.name = "GridItem_FirstKill";
        _grid._serializeInfo.item.AddComponent<GridItem_FirstKill>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(_listGridItem,
          _grid._serializeInfo.item
          );
    }

    public override void Open()
    {
        base.Open();
        // Hides the main UI while the scene plays; Close shows it again with the same state.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        _startAni = false;
        // The effect instance is kept so that Close can force-release it.
        _firstKillEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_FirstKill_Effect_01, gameObject, true, 2f, gameObject.layer);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_FirstKill", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
    }

    public override void Close()
    {
        base.Close();
        FXManager.Instance.ReleaseForce(_firstKillEffect);
        // Both stops use string names, so they reach the coroutine started by name in SetData and
        // the ShowStamp scheduled by OnClick_Skip.
        StopCoroutine("UpdateRewardItem");
        CancelInvoke("ShowStamp");

        // The callback comes from SetCallback and runs on every close, whether the user skipped or
        // not.
        if (_closeCallback != null)
        {
            _closeCallback();
        }

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // Close reads _questDataInfo here, so SetData must have run before Close; the field is
        // cleared at the end of Close.
        if (_questDataInfo.ConditionKind == 390 && _questDataInfo.ConditionValue == EMPIRE_GANGUP_LEVEL)
        {
            Popup_assemble assemble_dlg = UIFormManager.Instance.GetUIForm<Popup_assemble>("Popup_assemble", "UI Root");
            if ((bool)assemble_dlg) assemble_dlg.Open();
        }

        _firstKillEffect = null;
        _questDataInfo   = null;
    }

    /// <summary>
    /// Starts from a path template. For kind 120 it fills in the monster house texture name, or
    /// sets the path to null when there is no house row, which leaves the current texture
    /// unchanged. For kind 390 it uses a fixed faction texture.
    /// </summary>
    public void SetData( Datas.QuestInfoData ndtInfo )
    {
        _questDataInfo = ndtInfo;

        string tBackCharTextureResPath = "Assets/Bundles/UI/Texture/Monster/{0}.png";

        if ( _questDataInfo.ConditionKind == 120 )
        {
            Datas.MonsterInfoData monsterInfo = Datas.MonsterInfo.Find( _questDataInfo.ConditionValue );

            if ( monsterInfo != null )
            {
                SetText( Components.Label_Name , ValtaNix.NTextManager.Instance.GetText( monsterInfo.Name ) );

                Datas.MonsterHouseInfoData monsterHouseInfo = Datas.MonsterHouseInfo.Find( monsterInfo.Kind );

                if ( monsterHouseInfo != null )
                {
                    tBackCharTextureResPath = String.Format( tBackCharTextureResPath , monsterHouseInfo.TextuserName );
                }
                else
                {
                    tBackCharTextureResPath = null;
                }

                // Field background, bucketed by the monster's level inside SetBackGround.
                SetBackGround( 1 , monsterInfo.Level );
            }
        }
        else if (_questDataInfo.ConditionKind == 390) // 팩션 몬스터 인 경우.
        {
            SetOldServerLabelName();
            // Territory background; the level argument is ignored for this type.
            SetBackGround( 2 , 0 );
            tBackCharTextureResPath = "Assets/Bundles/UI/Texture/Monster/Monster_00.PNG";
        }

        UITexture tBackCharTexture = GetControl<UITexture>(Components.BackCharTexture);
        if (tBackCharTexture != null && tBackCharTextureResPath != null)
        {
            tBackCharTexture.mainTexture = Assets.Bundles.Load<Texture>(tBackCharTextureResPath);
        }

        // The lord level number shows ConditionValue for every kind.
        SetText( Components.Sprite_LordLevelNum , _questDataInfo.ConditionValue , false );

        PlayAnimator();
        
        // Rewards are rebuilt from scratch on each call, and entries with the same item name are
        // summed by the private SetData overload.
        _listTemp.Clear();
        for ( int a = 0 ; a < _questDataInfo.RewardItem1Length ; a++ )
        {
            SetData( _questDataInfo.GetRewardItem1( a ).Key , _questDataInfo.GetRewardItem1( a ).Value );
        }
        

        MeshRenderer bgDarkMeshRenderer = GetGameObject(Components.BackDark).GetComponent<MeshRenderer>();
        if (bgDarkMeshRenderer != null)
        {
            // The dark backdrop texture follows the current stage: the territory image on
            // TerritoryStage and the field image anywhere else.
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                _backTexture = Assets.Bundles.Load<Texture>("Assets/Bundles/Effects/Textures/UI/Background_Territory.tga");
            }
            else
            {
                _backTexture = Assets.Bundles.Load<Texture>("Assets/Bundles/Effects/Textures/UI/Background_Field.tga");
            }
            bgDarkMeshRenderer.materials[0].SetTexture("_MainTex", _backTexture);
        }        

        _listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        // Started by name so that StopCoroutine("UpdateRewardItem") in Close and OnClick_Skip can
        // stop it.
        StartCoroutine("UpdateRewardItem");
    }

    //----------------------------------------------------------
    // 서버 별 Name에 삽입될 TEXT 처리.
    //----------------------------------------------------------
    void SetOldServerLabelName()
    {
        // The rank is the ceiling of ConditionValue / 3, capped at 10; for example, 7 gives 2.33,
        // which rounds up to rank 3. The label itself reads "Lv.7" followed by the
        // NPC_FLEETS_FIRSTNAME text.
        float missionLevel = _questDataInfo.ConditionValue;
        missionLevel = missionLevel / 3;
        int monsterRank = Mathf.CeilToInt(missionLevel);
        if (monsterRank >= 10) monsterRank = 10;
        string monSterRankText = ValtaNix.NTextManager.Instance.GetText("NPC_FLEETS_RANK"+ monsterRank);
        SetText(Components.Label_Name, string.Format("Lv.{0} {1}", _questDataInfo.ConditionValue, ValtaNix.NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME")));
    }

    void SetNewServerLabelName()
    {
        // Values of 20 and below go through SetOldServerLabelName; higher values get the same
        // "Lv.N name" format directly.
        if (_questDataInfo.ConditionValue <= 20) { SetOldServerLabelName(); return; } // 20레벨 까지는 위에형식으로

        SetText(Components.Label_Name, string.Format("Lv.{0} {1}", _questDataInfo.ConditionValue, ValtaNix.NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME")));
    }

    void SetLegenNPCLabelName()
    {
        // The label is blanked when no legend name row exists for ConditionValue; otherwise the
        // row's Name text key is shown.
        if (null == Datas.AiLegendName.Find(_questDataInfo.ConditionValue))
        {
            SetText(Components.Label_Name, string.Empty);
            return;
        }
        SetText(Components.Label_Name, string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(Datas.AiLegendName.Find(_questDataInfo.ConditionValue).Name)));
    }

    void SetBackGround(byte type , int level)
    {
        Material material = null;
        string matPath = string.Empty;
        int lv = level;

        // Maps the level onto the first level of its five-level band. For example, level 7 falls
        // in 6 to 10 and gives 4, and {0:D2} turns that into FX_UI_FirstKill_01_Char_04.mat.
        // Levels below 1 keep their value, so 0 would give _00.
        if ( type == (byte)BG_TYPE.Field )
        {
            //1 ~ 5 렙 = 1 , 6 ~ 10 레벨 = 4 , 11 ~ 15 레벨 = 7 , 16 ~ 20 단계=10 , 21 ~ 25 레벨 = 13 , 26 ~ 30 레벨 = 16
            if ( level >= 26 )
            {
                lv = 16;
            }
            else if ( level >= 21 )
            {
                lv = 13;
            }
            else if ( level >= 16 )
            {
                lv = 10;
            }
            else if ( level >= 11 )
            {
                lv = 7;
            }
            else if ( level >= 6 )
            {
                lv = 4;
            }
            else if ( level >= 1 )
            {
                lv = 1;
            }

            matPath = "Assets/Bundles/Effects/Materials/UI/FX_UI_FirstKill_01_Char_{0:D2}.mat";
        }
        else if ( type == (byte)BG_TYPE.Territory )
        {
            // The territory background always uses material index 00.
            lv = 0;
            matPath = "Assets/Bundles/Effects/Materials/UI/FX_UI_FirstKill_02_Char_{0:D2}.mat";
        }

        material = Assets.Bundles.Load<Material>(string.Format(matPath, lv));

        if ( _backCharMeshRenderer != null )
        {
            // Assigned as sharedMaterial, so the loaded material asset is used directly and no
            // per-renderer copy is made.
            _backCharMeshRenderer.sharedMaterial = material;
        }
    }

    /// <summary>
    /// Fetches the Animator if Init has not yet supplied one, and does nothing when the object has
    /// none. Rebind resets the animator before a copy of the controller for this kind is installed.
    /// Kinds other than 120, 390 and 394 keep whatever controller was already set.
    /// </summary>
    void PlayAnimator()
    {
        if ( _animator == null )
        {
            _animator = GetComponent<Animator>();
        }

        if ( _animator == null ) return;

        _animator.Rebind();

        if ( _questDataInfo.ConditionKind == 120 )
        {
            _animator.runtimeAnimatorController = Instantiate(Assets.Bundles.Load<RuntimeAnimatorController>("Assets/Bundles/UI/Ani/FirstKill_01.controller"));
        }
        else if ( _questDataInfo.ConditionKind == 390 || _questDataInfo.ConditionKind == 394 ) // 진영PVP 포함
        {
            _animator.runtimeAnimatorController = Instantiate(Assets.Bundles.Load<RuntimeAnimatorController>("Assets/Bundles/UI/Ani/FirstKill_02.controller"));
        }
    }

    private IEnumerator UpdateRewardItem()
    {
        // The 3.22 s wait leaves time for the opening animation; after it, _startAni lets Skip
        // work.
        yield return YieldInstructionCache.WaitForSeconds(3.22f);

        _startAni = true;

        _listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        for (int i = 0; i < _listTemp.Count; i++)
            _listGridItem.Add(_listTemp[i]);

        _grid.InsertRange(0, _listGridItem);
        _grid.transform.localPosition = new Vector3(0f, 0f, 0f);
        _grid.JumpOnTarget(0, true);

        // Forces the panel to update and the scroll view to reset, so the rolling objects are
        // placed before their contents are hidden.
        UIPanel scrollPanel = GetGameObject( Components.ScrollView_RewardItem ).gameObject.GetComponent<UIPanel>();
        scrollPanel.Update();
        UIScrollViewEx scrollView = _grid.GetUIScrollViewEx();
        scrollView.ResetPosition();
        // The first pass hides every bound item's Contents. The second pass shows them one at a
        // time, 0.3 s apart, and reverse-resets the scroll position each time when the list
        // scrolls vertically.
        for ( int i = 0 ; i < _grid._rollingObjManager.RollingObjList.Count ; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null ||
                    null == _grid._rollingObjManager.RollingObjList[i]._obj)
                continue;
            
            GridItem_FirstKill gridItems = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_FirstKill>();
            if ( gridItems == null || gridItems._info == null ) continue;

            gridItems.transform.GetChild( "Contents" ).gameObject.SetActive( false );
        }

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null ||
                    null == _grid._rollingObjManager.RollingObjList[i]._obj)
                continue;

            GridItem_FirstKill gridItem =
                _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_FirstKill>();
            if (gridItem == null || gridItem._info == null) continue;

            gridItem.transform.GetChild("Contents").gameObject.SetActive(true);

            if (scrollView.shouldMoveVertically)
            {
                scrollView.ResetPositionReverse();
            }


            yield return YieldInstructionCache.WaitForSeconds(0.3f);
        }

        // Once every item is shown, the backdrop becomes a close button and Skip is disabled, and
        // the stamp appears 0.5 s later.
        GetGameObject(Components.Back_Collider).GetComponent<BoxCollider>().enabled = true;
        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = false;
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        ShowStamp();
    }

    /// <summary>
    /// Items whose kind has no ItemInfo row are skipped. Entries merge by display Name, so count 2
    /// and then count 3 for the same name become one entry of 5. New entries go only to _listTemp,
    /// and the grid lists are filled later.
    /// </summary>
    private void SetData(int i_kind, int count)
    {
        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(i_kind);

        if (itemInfoData == null)           return;

        for (int i = 0; i < _listTemp.Count; ++i)
        {
            FirstKillItemInfo info = _listTemp[i] as FirstKillItemInfo;

            if (info._name == itemInfoData.Name)
            {
                info._count +=count;
                return;
            }
        }

        FirstKillItemInfo infoNew = new FirstKillItemInfo();
        infoNew._name = itemInfoData.Name;
        infoNew._image = itemInfoData.Icon;
        infoNew._atlas = itemInfoData.IconAtlas;
        infoNew._count = count;
        infoNew._kind = itemInfoData.Kind;

        _listTemp.Add(infoNew);
    }

    private void OnClick_Exit()
    {   
        // Plays the reward sound in OVERLAP mode before closing.
        AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject , "ui_button_questreward" , AudioManager.ePlayType.OVERLAP , 0f , 0f , 1f );
        Close();
    }

    /// <summary>
    /// Does nothing until the reveal coroutine has filled the grid. It then stops that coroutine,
    /// shows every item's Contents at once and clears _startAni so that a second press does
    /// nothing. The stamp is scheduled by Invoke so that Close's CancelInvoke can cancel it.
    /// </summary>
    private void OnClick_Skip()
    {
        if (!_startAni)
            return;

        GetGameObject(Components.Back_Collider).GetComponent<BoxCollider>().enabled = true;
        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = false;
        StopCoroutine("UpdateRewardItem");

        _listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        for (int i = 0; i < _listTemp.Count; i++)
            _listGridItem.Add(_listTemp[i]);

        _grid.InsertRange(0, _listGridItem);
        _grid.transform.localPosition = new Vector3(0f, 0f, 0f);
        _grid.JumpOnTarget(0, true);

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null ||
                    null == _grid._rollingObjManager.RollingObjList[i]._obj)
                continue;

            GridItem_FirstKill gridItems = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_FirstKill>();
            if (gridItems == null || gridItems._info == null) continue;

            gridItems.transform.GetChild("Contents").gameObject.SetActive(true);
        }

        _startAni = false;
        Invoke("ShowStamp", 0.5f);
    }

    private void ShowStamp()
    {
        SetActive(Components.Stamp, true);

        // Kind 120 shows the monster stamp, and kinds 390 and 394 show the company stamp; any
        // other kind shows the Stamp object with neither sprite set here.
        if (_questDataInfo.ConditionKind == 120)
        {
            SetActive(Components.Sprite_Stamp_Monster, true);
            SetActive(Components.Sprite_Stamp_Company, false);
        }
        else if (_questDataInfo.ConditionKind == 390 || _questDataInfo.ConditionKind == 394)
        {
            SetActive(Components.Sprite_Stamp_Monster, false);
            SetActive(Components.Sprite_Stamp_Company, true);
        }
    }

    public void SetCallback(EVENT.EndCallback callback)
    {
        _closeCallback = callback;
    }

    //----------------------------------------------------------
    // 최초 처치 Dlg 연출 코루틴.
    //----------------------------------------------------------
    public static IEnumerator DelayShow( int _questKind, EVENT.EndCallback _callback )
    {
        yield return YieldInstructionCache.WaitForSeconds( 2.0f );

        Datas.QuestInfoData questinfo = Datas.QuestInfo.Find( _questKind );

        // The input change is made only for quests whose ConditionValue is 1.
        if ( questinfo != null && questinfo.ConditionValue == 1 ) // 첫 몬스터 인 경우.
        {
            PublicUIMethod.BlockInput(false);
        }

        UIFormManager.Instance.CloseShowingDlg();
        FirstKillDlg _dlg = UIFormManager.Instance.OpenUIForm<FirstKillDlg>( "FirstKillDlg_02", "UI Root", true );

        if ( null == _dlg )
        {
            yield break;
        }

        _dlg.SetData( Datas.QuestInfo.Find( _questKind ) );
        _dlg.SetCallback( _callback );
    }
}
