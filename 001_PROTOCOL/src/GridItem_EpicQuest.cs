/*
 * Fills one row of the epic-quest list from an EpicQuest and the matching entry in
 * Datas.QuestEpicInfo, and handles the row's help and reward buttons. SetGridItem must run before
 * either button is clicked, because both click handlers read the quest and the dialog that it
 * stores. The guide arrow form that SetGridItem fetches is kept in a field. While the row is
 * enabled, the drag handler uses that field to hide the arrow, and the help handler fetches the
 * form again and closes it. The reward button sends a claim request for a completed quest; in any
 * other state it opens a popup that previews the rewards.
 */
using UnityEngine;
using static QuestList;

public class GridItem_EpicQuest : InfinityGridItem
{
	/// <summary>
	/// Open box sprite, shown only when the quest is REWARDED; every other state shows the closed
	/// box.
	/// </summary>
	private const string k_sprite_open		= "item_guild_reward_box_open";
	private const string k_sprite_close		= "item_guild_reward_box_1";

	private EpicQuest epicQuest;
	private EpicQuestDlg epicQuestDlg;

	/// <summary>
	/// Each member name is passed to BindControl, GetControl and BindEvent to find the child widget
	/// with the same name.
	/// </summary>
	private enum Components
	{
		Label_Quest_Name,
		Label_Quest_Number,
		Bg_Incomplete,
		Bg_Complete,
		Button_QuestReward,
		Button_Quest_List,
		FX_UI_Epic_Point_1,
	}

	private UILabel Label_Quest_Name;
	private UILabel Label_Quest_Number;
	/// <summary>
	/// Both this sprite and the button below are read from the same Button_QuestReward child.
	/// </summary>
	private UISprite Sprite_QuestReward;
	private UIButton Button_QuestReward;

	private GameObject Bg_Incomplete;
	private GameObject Bg_Complete;

	private GameObject FX_UI_Epic_Point_1;

	//potal tutorial
	private GuideArrowDlg FX_Guide_Effect = null;

	private Animator anim;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		// CompleteAnimation enables this Animator, so the row needs an Animator component or that
		// call will fail.
		anim = this.GetComponent<Animator>();

		Label_Quest_Name		= GetControl<UILabel>(Components.Label_Quest_Name);
		Label_Quest_Number		= GetControl<UILabel>(Components.Label_Quest_Number);
		Sprite_QuestReward		= GetControl<UISprite>(Components.Button_QuestReward);
		Button_QuestReward		= GetControl<UIButton>(Components.Button_QuestReward);

		Bg_Complete				= this.GetGameObject(Components.Bg_Complete);
		Bg_Incomplete			= this.GetGameObject(Components.Bg_Incomplete);
		FX_UI_Epic_Point_1		= this.GetGameObject(Components.FX_UI_Epic_Point_1);

		UIButton btn			= GetControl<UIButton>(Components.Button_Quest_List);
	}
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Quest_List, OnClick_Help);
		BindEvent<UIButton>(Components.Button_QuestReward, OnClick_Reward);
	}

	private void OnEnable()
	{
		// The handler is added on enable and removed on disable, so a hidden row no longer reacts
		// to global drags.
		UICamera.onDrag += OnClick_DragStart;
	}
	private void OnDisable()
	{
		UICamera.onDrag -= OnClick_DragStart;
	}

	public void SetGridItem( EpicQuestDlg epicQuestDlg, EpicQuest epicQuest )
	{
		this.epicQuest = epicQuest;
		this.epicQuestDlg = epicQuestDlg;

		// If the quest kind is missing from the data table, the row destroys itself and returns
		// before any label is filled.
		var quest_info		= Datas.QuestEpicInfo.FindQuest( epicQuest.Kind );
		if ( quest_info == null )
		{
			Debug.LogError( "epicQuest is null " + epicQuest.Kind );
			Destroy( this.gameObject );
			return;
		}

		// The shown count is capped at the target, for example current 12 with target 10 displays
		// "10/10".
		long current_value		= epicQuest.CurrentValue > quest_info.TargetValue ? quest_info.TargetValue : epicQuest.CurrentValue;

		Label_Quest_Name.text		= ValtaNix.NTextManager.Instance.GetText( quest_info.QuestDesc );
		Label_Quest_Number.text		= string.Format("{0}/{1}", current_value, quest_info.TargetValue );
		Sprite_QuestReward.spriteName	= epicQuest.CompleteType == QuestCompleteType.REWARDED ? k_sprite_open : k_sprite_close;
		// normalSprite is set too, because the NGUI button restores its normal sprite after hover
		// or press and would otherwise bring back the old box.
		Button_QuestReward.normalSprite	= epicQuest.CompleteType == QuestCompleteType.REWARDED ? k_sprite_open : k_sprite_close;

		// Any state other than PROCESSING, that is completed or already rewarded, shows the
		// complete background.
		if( epicQuest.CompleteType != QuestCompleteType.PROCESSING )
		{
			Bg_Complete.SetActive( true );
			Bg_Incomplete.SetActive( false );
		}
		else
		{
			Bg_Complete.SetActive( false );
			Bg_Incomplete.SetActive( true );
		}

		// The point effect marks only a reward that is ready to claim, not one already taken.
		if( epicQuest.CompleteType == QuestCompleteType.COMPLETED )
		{
			FX_UI_Epic_Point_1.SetActive( true );
		}
		else
		{
			FX_UI_Epic_Point_1.SetActive( false );
		}

		//Guide
		if( epicQuest.DataInfo.GuideEffect && epicQuest.CompleteType == QuestCompleteType.PROCESSING )
		{
			// The arrow shows only for quests still in progress whose data sets GuideEffect, and
			// its depth of LastDepth + 1 draws it above the current forms.
			FX_Guide_Effect = UIFormManager.Instance.GetUIForm<GuideArrowDlg>( "GuideArrowDlg", "UI Root" );
			if( FX_Guide_Effect != null )
			{
				FX_Guide_Effect.Guide( this.gameObject, new Vector3( 0f, 0f, 0f ), 0f, GuideArrowDlg.CloseCondition.CLICK_CONVERT, GuideArrowDlg.MODE.ARROW );
				FX_Guide_Effect.SetPanelDepth( UIFormManager.Instance.LastDepth + 1 );
			}
		}
	}

	private void OnClick_DragStart( GameObject go, Vector2 delta )
	{
		// Any drag hides the arrow only if this row fetched one and its quest uses the guide
		// effect.
		if( FX_Guide_Effect == null )
		{
			return;
		}

		if( epicQuest == null || !epicQuest.DataInfo.GuideEffect )
		{
			return;
		}

		if( FX_Guide_Effect.gameObject.activeSelf )
		{
			FX_Guide_Effect.gameObject.SetActive( false );
		}
	}

	private void OnClick_Help() 
	{
		// Only in-progress quests react: the quest is marked as the one in progress, the arrow is
		// closed, the quest's Help runs and the list dialog closes.
		if( epicQuest.CompleteType == QuestCompleteType.PROCESSING )
		{
			// 진행중이던 퀘스트가 There was a quest in progress.
			NrTSingleton< QuestManager >.Instance.SetProgressQuest( epicQuest );

			FX_Guide_Effect = UIFormManager.Instance.GetUIForm<GuideArrowDlg>( "GuideArrowDlg", "UI Root" );
			if( FX_Guide_Effect != null )
			{
				FX_Guide_Effect.transform.SetParent( null );
				FX_Guide_Effect.Close();
			}

			epicQuest.Help();
			epicQuestDlg.Close();
		}
	}

	private void OnClick_Reward()
	{
		var quest_info = Datas.QuestEpicInfo.FindQuest( epicQuest.Kind );
		if ( quest_info == null )
		{
			Debug.LogErrorFormat( "Unknown EpicQuest {0} ", epicQuest.Kind );
			return;
		}

		if ( epicQuest.CompleteType == QuestCompleteType.COMPLETED )
		{
			// The delegate builds the request with the quest kind and its raw, uncapped current
			// value, and is handed to SendBytes instead of a built buffer.
			System.Func<object> applicationDelegateFBS = delegate() {
				return PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_REQ.CreateGS_QUEST_EPIC_REWARD_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB,
					epicQuest.Kind,
					epicQuest.CurrentValue
				);
			};
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_EPIC_REWARD_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_EPIC_REWARD_ACK,
				applicationDelegateFBS,
				false
			);
		}
		else
		{
			// Only the first reward entry is listed. Fewer than five values use the short popup,
			// which is reused if one already exists; five or more use the package popup.
			if(quest_info.GetRewardItem(0).ValuesLength < 5)
			{
				GetItemShortPopupDlg dlg = UIFormManager.Instance.FindUIForm<GetItemShortPopupDlg>( "GetItemShortPopupDlg" );
				if( dlg == null )
				{
					dlg = UIFormManager.Instance.GetUIForm<GetItemShortPopupDlg>( "GetItemShortPopupDlg", "UI Root" );
				}

				// 보상!
				if( null != dlg )
				{
					for( int i = 0; i < quest_info.GetRewardItem(0).ValuesLength; ++i )
					{
						dlg.AddItem( quest_info.GetRewardItem(0).GetValues(i).Key, quest_info.GetRewardItem(0).GetValues(i).Value );
					}

					dlg.Open();
					dlg.SetTitle( ValtaNix.NTextManager.Instance.GetText("UI_DAILYEVENT_ACHIEVEMENT_REWARD") );
				}
			}
			else
			{
				GetItemPackageDlg dlg = UIFormManager.Instance.OpenUIForm<GetItemPackageDlg>( "GetItemPopupDlg", "UI Root", true );
				if( dlg )
				{
					dlg.gameObject.SetActive(true);

					for( int i = 0; i < quest_info.GetRewardItem(0).ValuesLength; ++i )
					{
						dlg.AddItem( quest_info.GetRewardItem(0).GetValues(i).Key, quest_info.GetRewardItem(0).GetValues(i).Value, true );
					}
					dlg.Open();
					// The package popup is placed ten depth levels above the list dialog so it
					// draws over it.
					dlg.SetPanelDepth(this.epicQuestDlg.GetPanelDepth() + 10);
					dlg.SetTitle( ValtaNix.NTextManager.Instance.GetText("UI_DAILYEVENT_ACHIEVEMENT_REWARD") );
				}
			}
		}
	}

	/// <summary>
	/// The context menu entry lets this be started from the Unity inspector; turning the button off
	/// blocks further reward clicks while the animation plays.
	/// </summary>
	[ContextMenu( "Complete Animation Start" )]
	public void CompleteAnimation()
	{
		anim.enabled = true;
		Button_QuestReward.enabled = false;
	}
}
