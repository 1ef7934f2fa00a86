/*
 * Shows details for the monster on the currently selected field object and decides from the
 * player's highest killed monster level whether attacking and auto battle are allowed. Init and
 * BindUIControls prepare the controls. Open looks up the monster data, fills the labels, greys
 * buttons, sets the portrait and drop list and switches the camera. The auto battle checkbox
 * handler and MonsterAttack both recheck _MonsterInfo against User.KillMonsterLevel, and
 * IsAlreadyManualBattle scans the territory field works to refuse a second manual battle. Close
 * undoes the camera switch, and Close_End restores the main UI that Open hid.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ValtaNix;
using DEFINE;
using static DEFINE.GameDefine;


public class MonsterInfoDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_Attack,
		Button_X,

		Label_MonsterLv,
		Label_MonsterName,
		Label_MonsterLine,

		SkeletonAnimation,

		Sprite_Item1,
		Label_ItmeName,
		Sprite_Item2,
		Label_ItmeName2,
		Sprite_Item3,
		Label_ItmeName3,
		Sprite_Item4,
		Label_ItmeName4,
		Sprite_Item5,
		Label_ItmeName5,

		Chkbox_AutoBattleSelect,
		Sprite_AutoBattlebg,

		Sprite_Lord_01,
	}

	/// <summary>
	/// Five reward slots, filled by BindUIControls in the same index order as Label_ItmeName..5 and
	/// Sprite_Item1..5. SetRewardInfo uses these array lengths as the cap on how many drops are
	/// shown.
	/// </summary>
	private UILabel[] _lblItem = new UILabel[5];
	private UISprite[] _sprItem = new UISprite[5];

	/// <summary>
	/// Returned to FXManager in Close_End when it is not null.
	/// </summary>
	GameObject		_attackButtonEffect;
	
	/// <summary>
	/// Set by Open from the monster table, and null when no entry matches. SetRewardInfo and
	/// MonsterAttack test it for null before use.
	/// </summary>
	private Datas.MonsterInfoData	_MonsterInfo;
	
	/// <summary>
	/// Passed as the auto battle flag to SetUI_Monster on the non-event attack path. Init and the
	/// checkbox handler keep it in step with the toggle.
	/// </summary>
	private bool	_bSelectAutoBattle		= false;
	
	public MonsterInfoDlg()
	{

	}

    // 초기화
    public override void Init()
    {
        base.Init();
        // Keeps the renderer reference in curSkMeshRenderer so Open can hide it again when no
        // monster data is found.
        curSkMeshRenderer = GetGameObject(Components.SkeletonAnimation).GetComponent<MeshRenderer>();
        curSkMeshRenderer.enabled = false;

        GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value = false;
        _bSelectAutoBattle = false;
    }
    MeshRenderer curSkMeshRenderer;

    public override void BindUIControls()
	{		
		base.BindUIControls();
		
		BindControl<Components>();
		
		_lblItem[0] = GetControl<UILabel>(Components.Label_ItmeName);
		_sprItem[0] = GetControl<UISprite>(Components.Sprite_Item1);
		_lblItem[1] = GetControl<UILabel>(Components.Label_ItmeName2);
		_sprItem[1] = GetControl<UISprite>(Components.Sprite_Item2);
		_lblItem[2] = GetControl<UILabel>(Components.Label_ItmeName3);
		_sprItem[2] = GetControl<UISprite>(Components.Sprite_Item3);
		_lblItem[3] = GetControl<UILabel>(Components.Label_ItmeName4);
		_sprItem[3] = GetControl<UISprite>(Components.Sprite_Item4);
		_lblItem[4] = GetControl<UILabel>(Components.Label_ItmeName5);
		_sprItem[4] = GetControl<UISprite>(Components.Sprite_Item5);
	}
	
	public override void BindUIEvents()
    {
        base.BindUIEvents();

        // Button_Attack uses a VoidDelegate so MonsterAttack receives the sender GameObject, whose
        // name is reported to the tutorial manager.
        BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(OnClick_Return));
		BindEvent<UIButton>(Components.Button_Attack, new UIEventListener.VoidDelegate(MonsterAttack));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
        BindEvent<UIToggle>(Components.Chkbox_AutoBattleSelect, new EventDelegate.Callback(OnClick_MonsterAutoBattleSelect));        
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }
	
	public override void Open()
	{		
		base.Open();
		
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "select_F_monster01", AudioManager.ePlayType.FORCE );
		PublicUIMethod.MainUI( false, true, PublicUIMethod.MAIN_UI_STATE.FREE );


        // The table key is the build kind of the field object currently selected.
        _MonsterInfo = MonsterInfo.Find(FieldObject.CurFieldObject.foBuild.ndtKind);
        // With no data, the labels are cleared and Open returns before the grey states, portrait,
        // rewards and camera switch are set.
        if(_MonsterInfo == null)
        {
            curSkMeshRenderer.enabled = false;

            SetText(Components.Label_MonsterLv, string.Format(string.Empty));
            SetText(Components.Label_MonsterName, string.Format(""));
            SetText(Components.Label_MonsterLine, string.Format(""));
            return;
        }

        SetText(Components.Label_MonsterLv, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _MonsterInfo.Level));
		SetText(Components.Label_MonsterName, string.Format("{0}", NTextManager.Instance.GetText(_MonsterInfo.Name)));
		SetText(Components.Label_MonsterLine, string.Format("{0}", NTextManager.Instance.GetText(_MonsterInfo.Instruction)));

		// There are three bands relative to K = KillMonsterLevel. At Level <= K the monster is
		// already cleared, so auto battle is pre-checked and attack is enabled. At Level == K+1
		// the monster is the next unbeaten one, so attack is enabled only when no manual battle is
		// running. At higher levels attack is greyed. For example, with K=7, level 5 takes the
		// first band, level 8 the second and level 10 the third.
		if(_MonsterInfo.Level <= NrTSingleton<User>.Instance.KillMonsterLevel)
		{
			GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value = true;
			GetControl<UISprite>( Components.Button_Attack ).gray = false;
			GetControl<UISprite>( Components.Sprite_AutoBattlebg ).gray = true;
		}
		else if(_MonsterInfo.Level == NrTSingleton<User>.Instance.KillMonsterLevel + 1)
		{
			if( IsAlreadyManualBattle() == false ) {
				GetControl<UISprite>( Components.Button_Attack ).gray = false;			
			}
			else {
				GetControl<UISprite>( Components.Button_Attack ).gray = true;
			}
			GetControl<UISprite>( Components.Sprite_AutoBattlebg ).gray = true;
		}		
		else
		{
			GetControl<UISprite>( Components.Button_Attack ).gray = true;
			GetControl<UISprite>( Components.Sprite_AutoBattlebg ).gray = false;
		}

		// 몬스터 초상화
		int spritenum = (((_MonsterInfo.Level) - 1)/3) * 3 + 1;
		// The line above maps levels in groups of three to the first level of the group. Levels
		// 1-3 give 1, and level 8 gives (7/3)*3+1 = 7, which d2 pads to "Monster_07".
		SetSprite( Components.Sprite_Lord_01, "Monster_" +spritenum.ToString("d2"));
        
		SetRewardInfo();

        // Paired with UndoSwitchToMonsterDetail in Close.
        GameCameraController.Instance.SwitchToMonsterDetail();
    }

    public override void Close()
    {
        base.Close();

        GameCameraController.Instance.UndoSwitchToMonsterDetail();
    }
	
	public override void Close_End()
	{	
		base.Close_End();

        if (_attackButtonEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_2317, _attackButtonEffect);
        }
		// Restores the main UI that Open hid with MainUI(false, ...).
		PublicUIMethod.MainUI( true, true, PublicUIMethod.MAIN_UI_STATE.FREE );
	}
	
	// X 버튼 이벤트
    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }
	
	/// <summary>
	/// Tapping the backdrop closes the dialog without the click sound that the X button plays.
	/// </summary>
	private void OnClick_EmptySpace()
	{
		Close();
	}



    private void OnClick_MonsterAutoBattleSelect()
	{		
		// At level 1 or lower, auto battle can never be selected, so the box is forced off.
		if( _MonsterInfo.Level <= 1 )
		{
			GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value = false;
			_bSelectAutoBattle = false;		
		}
		
		else
		{
			// If the player unticks auto battle on a cleared level while a monster attack battle
			// is already running, the box is ticked again and a message naming level K+1 explains
			// that a second manual battle is refused.
			if( _MonsterInfo.Level <= NrTSingleton<User>.Instance.KillMonsterLevel
			   && GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value == false && IsAlreadyManualBattle() )
			{
				GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value = true;
				
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_MULTIPLE_MANUALBATTLE"), NrTSingleton<User>.Instance.KillMonsterLevel + 1), "Round_Alarm");


                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
				return;
			}
			if( GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value)
			{
            		// Auto battle is only allowed for levels already cleared. For example, with
            		// K=7 and level 8, the box is unticked and the first-kill message shows 8.
            		if( _MonsterInfo.Level >= NrTSingleton<User>.Instance.KillMonsterLevel + 1 )
			     {
				    GetControl<UIToggle>(Components.Chkbox_AutoBattleSelect).value = false;
				    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				    popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_MONSTER_FIRSTKILL_FORMAT"), _MonsterInfo.Level), "Round_Alarm");
                    NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
				    return;
			    }
			    _bSelectAutoBattle = true;
             }
			else
			{
				_bSelectAutoBattle = false;
			}
		}
	}
	
	private void MonsterAttack(GameObject sender)
	{
		// Repeats Open's check at click time: the next unbeaten level cannot be attacked while a
		// manual battle is in progress.
		if( _MonsterInfo != null && _MonsterInfo.Level == NrTSingleton<User>.Instance.KillMonsterLevel + 1 )
		{
			if( IsAlreadyManualBattle() )
			{
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_MULTIPLE_MANUALBATTLE"), NrTSingleton<User>.Instance.KillMonsterLevel + 1), "Round_Alarm");
				return;
			}
		}
		
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

        // 체력
        if (!MessageBoxDlg.Check_Stamina_MonsterAttack())
        {
            // A failed stamina check closes this dialog and resets the tutorial guide.
            UIFormManager.Instance.CloseUIForm<MonsterInfoDlg>("MonsterInfoDlg");
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }
        
        // 편대
		if( !MessageBoxDlg.Check_CreateFleet() )
		{
            // A failed fleet check is handled the same way as a failed stamina check.
            UIFormManager.Instance.CloseUIForm<MonsterInfoDlg>("MonsterInfoDlg");
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }
		
		if(_MonsterInfo==null)
		{
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		// Monsters more than one level above K are locked, and the message shows Level-1 as the
		// level to beat first. With K=7 and level 10, it shows 9.
		if(_MonsterInfo.Level>NrTSingleton<User>.Instance.KillMonsterLevel+1)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_MONSTER_CONDITION_FORMAT"), _MonsterInfo.Level - 1), "Round_Alarm");
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		// 이벤트 몬스터
		if( _MonsterInfo.EventItemKind > 0 && _MonsterInfo.EventItemCount > 0 )
		{
			// Event monsters cost EventItemCount items of EventItemKind per attack.
			ItemInfoData		eventItemInfoData = ItemInfo.Find( _MonsterInfo.EventItemKind );
			if( eventItemInfoData == null )
			{
				NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
				return;
			}

			// 몬스터 티켓 남음
			if( eventItemInfoData != null && NrTSingleton<Inventory>.Instance.GetItemKindNum( _MonsterInfo.EventItemKind ) < _MonsterInfo.EventItemCount )
			{
				// This is the shortfall shown to the player. If 3 tickets are needed and 1 is
				// held, it shows 2.
				int MonsterTicket = _MonsterInfo.EventItemCount - NrTSingleton<Inventory>.Instance.GetItemKindNum( _MonsterInfo.EventItemKind );
				
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(
					string.Format(NTextManager.Instance.GetText("UI_EVENT_MONSTER_MESSAGE_ENOUGHTICKET"), NTextManager.Instance.GetText(eventItemInfoData.Name), MonsterTicket)
					, "Round_Alarm");
				return;
			}
			
			// 몬스터 티켓 소모한다
			string str	= string.Format( "{0}{1} {2}", PublicUIMethod.GetLevelString(), _MonsterInfo.Level, NTextManager.Instance.GetText( _MonsterInfo.Name ) );
			
			// Only the confirm callback proceeds. Cancel does nothing and leaves this dialog open.
			MessageBoxDlg mboxdlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			mboxdlg.Set(	
				NTextManager.Instance.GetText("UI_COMMON_NOTICE")
				, string.Format( NTextManager.Instance.GetText( "UI_EVENT_MONSTER_MESSAGE_CONSUMETICEKT" ), 
				               str, NTextManager.Instance.GetText(eventItemInfoData.Name), _MonsterInfo.EventItemCount, NrTSingleton<Inventory>.Instance.GetItemKindNum(_MonsterInfo.EventItemKind) )
				, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				, () =>
				{
                    // The tutorial step is cleared only after the player confirms spending
                    // tickets.
                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

                    // OpenUI hands back a side and data to the callback, which opens the monster
                    // organization dialog with them.
                    AttackOrganizationDlg.OpenUI( ( side, data ) =>
                    {
                        AttackOrganizationDlg_Monster	attackOrgDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg", "UI Root", true);
                        if ( attackOrgDlg != null )
                        {
                            // The event path passes the monster's Kind and forces auto battle to
                            // true, unlike the normal path.
                            attackOrgDlg.SetUI_Monster( side, _MonsterInfo.Kind, _MonsterInfo.Level, true, data );
                        }
                    }, new AttackOrganizationData(Datas.eATTACK_MODE.ATTACK_MONSTER) );
				    UIFormManager.Instance.CloseUIForm<MonsterInfoDlg>("MonsterInfoDlg");
				}
				, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () => {}
				, MessageBoxDlg.DlgTypeFlag.None
				);
            return;
		}
		else
		{
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

            AttackOrganizationDlg.OpenUI( ( side, data ) =>
            {
                AttackOrganizationDlg_Monster	attackOrgDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg", "UI Root", true);
                if ( attackOrgDlg != null )
                {
                    // The normal path passes kind 0 and the player's current auto battle choice.
                    attackOrgDlg.SetUI_Monster( side, 0, _MonsterInfo.Level, _bSelectAutoBattle, data );
                }
            }, new AttackOrganizationData(Datas.eATTACK_MODE.ATTACK_MONSTER) );
			UIFormManager.Instance.CloseUIForm<MonsterInfoDlg>("MonsterInfoDlg");
		}
	}
	
	/// <summary>
	/// Uses two passes over the drop list, one for labels and one for icons. Each pass skips
	/// entries whose icon and name are both empty and packs the rest into slots from 0. Then slots
	/// from nCount upward are cleared, bounded by DropItemKindLength. For example, drops [A, empty,
	/// B] fill slots 0 and 1, and slot 2 is cleared.
	/// </summary>
	private void SetRewardInfo()
	{
		if(_MonsterInfo==null)
			return;
		
		int nCount =0;
		for(int i=0; i<_MonsterInfo.DropItemKindLength; i++)
		{
			// Stops once all five slots are used, so any further drops are not shown.
			if(nCount>=_lblItem.Length)
				break;
			
			if( string.IsNullOrEmpty( _MonsterInfo.GetDropItemIcon(i) ) == true
			   &&  string.IsNullOrEmpty( _MonsterInfo.GetDropItemName(i) ) == true )
			{
                continue;
			}
			
			if( _lblItem[nCount] != null )
				_lblItem[nCount].text = NTextManager.Instance.GetText( _MonsterInfo.GetDropItemName(i)); 
			nCount++;
		}
		
		nCount =0;
		for(int i=0; i<_MonsterInfo.DropItemKindLength; i++)
		{
			if(nCount>=_sprItem.Length)
				break;

			if( string.IsNullOrEmpty( _MonsterInfo.GetDropItemIcon(i) ) == true
			   &&  string.IsNullOrEmpty( _MonsterInfo.GetDropItemName(i) ) == true )
			{
                continue;
			}

			if( _sprItem[nCount] != null )
				_sprItem[nCount].spriteName = _MonsterInfo.GetDropItemIcon(i);
			nCount++;
		}
		
		// Because the loop also stops at DropItemKindLength, slots at or beyond the number of drop
		// entries are left unchanged.
		for(int i=nCount; i<_MonsterInfo.DropItemKindLength && i<_lblItem.Length && i<_sprItem.Length; i++)
		{
            if (_lblItem[i] != null)
				_lblItem[i].text = "";
			if(_sprItem[i] != null)
				_sprItem[i].spriteName = "";
		}
	}
	
	/// <summary>
	/// Returns true when any field work entry belongs to the current user's UID, is a monster
	/// attack command, and is moving to a battle or a manual battle. Null entries are skipped.
	/// </summary>
	bool IsAlreadyManualBattle()
	{
		Dictionary<long, FieldWorkInfo>.Enumerator	workinfoEnumerator = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator();
		while( workinfoEnumerator.MoveNext() == true )
		{
			FieldWorkInfo	fieldWorkInfo = workinfoEnumerator.Current.Value;
			if( fieldWorkInfo == null )
				continue;
			
			if( (fieldWorkInfo.userID == NrTSingleton<User>.Instance.UID)
			  &&  (fieldWorkInfo.commandType == (int)eWORK_TYPE.WORK_MONSTER_ATTACK) )
			{
				if( (fieldWorkInfo.moveType == (int)GameDefine.eFIELD_MOVE_GOTO.GOTO_BATTLE)
				  	|| (fieldWorkInfo.moveType == (int)GameDefine.eFIELD_MOVE_GOTO.GOTO_MANUAL_BATTLE) )
				{
					return true;
				}
			}
		}
		
		return false;
	}
}
