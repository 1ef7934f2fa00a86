/*
 * Defines the states behind MariGold. Each holds its parent, and all transitions go through
 * MariGold.ChangeState, which creates a new state object. Idle adds frame time and after 600
 * seconds moves to Speech if a story script exists; its click opens QuestsDlg, and on enable it
 * shows or hides the quest reward marker. Speech shows the story marker, and its click opens
 * Guide_BoxDlg with a random script and a reward index. Closing that box requests the reward and
 * returns to Idle; with no script left, a fallback message is shown and the state returns to Idle
 * at once. Silence does nothing.
 */
using UnityEngine;

public abstract class IMariGoldState
{
	protected MariGold _parent;

	/// <summary>
	/// Set in each subclass constructor. MariGold.ChangeState compares it to skip a change to the
	/// same state.
	/// </summary>
	public MariGold.MARIGOLD_STATE State
	{
		get;
		protected set;
	}

	public IMariGoldState(MariGold parent)
	{
		_parent = parent;
	}

	public abstract void Update();

	public abstract void OnClick();

	public abstract void OnEnable();
}
public class MariGoldState_Idle : IMariGoldState
{
	private float _accumTime;

	/// <summary>
	/// Seconds of frame time before Idle tries Speech.
	/// </summary>
	private float _cooldownTime = 600f;

	public MariGoldState_Idle(MariGold parent)
		: base(parent)
	{
		base.State = MariGold.MARIGOLD_STATE.IDLE;
	}

	public override void Update()
	{
		CheckCooldown();
	}

	public override void OnClick()
	{
		OpenQuestDlg();
	}

	public override void OnEnable()
	{
		CheckQuest();
	}

	private void CheckCooldown()
	{
		// The counter resets at the threshold whether or not a script exists, so the next try
		// comes another 600 seconds later.
		_accumTime += Time.deltaTime;
		if (_accumTime > _cooldownTime)
		{
			_accumTime = 0f;
			if (NrTSingleton<StoryScriptManager>.Instance.HasScript())
			{
				ChangeState(MariGold.MARIGOLD_STATE.SPEECH);
			}
		}
	}

	private void OpenQuestDlg()
	{
		UIFormManager.Instance.OpenUIForm<QuestsDlg>("QuestsDlg", "UI Root");
	}

	private void ChangeState(MariGold.MARIGOLD_STATE state)
	{
		_parent.ChangeState(state);
	}

	private void CheckQuest()
	{
		if (NrTSingleton<QuestManager>.Instance.HasCompletedQuest())
		{
			_parent.ShowHeadupDlg();
			_parent.WorkDlg.SetMariQuestCallback(OnClick);
			_parent.WorkDlg.EnableQuestReward(enable: true);
		}
		else
		{
			_parent.WorkDlg.EnableQuestReward(enable: false);
		}
	}
}
public class MariGoldState_Silence : IMariGoldState
{
	public MariGoldState_Silence(MariGold parent)
		: base(parent)
	{
		base.State = MariGold.MARIGOLD_STATE.SILENCE;
	}

	public override void Update()
	{
	}

	public override void OnClick()
	{
	}

	public override void OnEnable()
	{
	}
}
public class MariGoldState_Speech : IMariGoldState
{
	private int _rewardKind;

	public MariGoldState_Speech(MariGold parent)
		: base(parent)
	{
		if (!NrTSingleton<StoryScriptManager>.Instance.HasScript())
		{
			_parent.ChangeState(MariGold.MARIGOLD_STATE.IDLE);
		}
		base.State = MariGold.MARIGOLD_STATE.SPEECH;
		// When the headup dialog exists, it shows the story marker and routes its click to this
		// state's OnClick.
		if (parent.WorkDlg != null)
		{
			_parent.ShowHeadupDlg();
			_parent.WorkDlg.SetMariStoryCallback(OnClick);
			parent.WorkDlg.EnableMariStory(enable: true);
		}
	}

	public override void Update()
	{
	}

	public override void OnEnable()
	{
		if (!NrTSingleton<StoryScriptManager>.Instance.HasScript())
		{
			_parent.ChangeState(MariGold.MARIGOLD_STATE.IDLE);
		}
		if (_parent.WorkDlg != null)
		{
			_parent.ShowHeadupDlg();
			_parent.WorkDlg.SetMariStoryCallback(OnClick);
			_parent.WorkDlg.EnableMariStory(enable: true);
		}
	}

	public override void OnClick()
	{
		// With a script, a reward index is chosen and the box closes into OnCloseSpeechBubble.
		// Without one, the fallback text has reward index -1 and no close callback.
		StoryScript storyScript = NrTSingleton<StoryScriptManager>.Instance.ReadRandomly();
		if (storyScript != null)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_open_marigoldquest", AudioManager.ePlayType.FORCE);
			_rewardKind = NrTSingleton<QuestManager>.Instance.SelectRewardIndex();
			Guide_BoxDlg guide_BoxDlg = UIFormManager.Instance.OpenUIForm<Guide_BoxDlg>("Guide_BoxDlg", "UI Root");
			guide_BoxDlg.Reset();
			guide_BoxDlg.SetScript(storyScript);
			guide_BoxDlg.SetRewardIndex(_rewardKind);
			guide_BoxDlg.SetCloseCallback(OnCloseSpeechBubble);
		}
		else
		{
			Guide_BoxDlg guide_BoxDlg2 = UIFormManager.Instance.OpenUIForm<Guide_BoxDlg>("Guide_BoxDlg", "UI Root");
			guide_BoxDlg2.Reset();
			string text = ValtaNix.NTextManager.Instance.GetText("MARYGOLD_NOMORE_SPEECH");
			// A single empty option for the fallback script.
			string[] optionlist = new string[1]
			{
				string.Empty
			};
			guide_BoxDlg2.SetScript(new StoryScript(999, text, optionlist));
			guide_BoxDlg2.SetRewardIndex(-1);
			_parent.ChangeState(MariGold.MARIGOLD_STATE.IDLE);
		}
		// The story marker is hidden whether or not a script was found.
		if (_parent.WorkDlg != null)
		{
			_parent.WorkDlg.EnableMariStory(enable: false);
		}
	}

	private void OnCloseSpeechBubble()
	{
		// The reward request runs before ChangeState replaces this state object.
		ReqStoryReward();
		_parent.ChangeState(MariGold.MARIGOLD_STATE.IDLE);
	}

	private void ReqStoryReward()
	{
	}
}
