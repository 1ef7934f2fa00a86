/*
 * MonoBehaviour that passes Update and OnClick to its current IMariGoldState and registers
 * CheckQuest with QuestManager on every enable. Init waits one frame, then picks the Speech state
 * if a story script exists and otherwise Idle. Until then _state is null: Update and OnClick check
 * for that, but ChangeState reads _state.State directly, so it must run only after Init.
 */
using System.Collections;
using UnityEngine;

public class MariGold : MonoBehaviour
{
	public enum MARIGOLD_STATE
	{
		IDLE,
		SPEECH,
		SILENCE
	}

	private IMariGoldState _state;

	private bool _hasInit;

	public HeadupDlg WorkDlg;

	public void Start()
	{
	}

	public void OnEnable()
	{
		// Replaces any callback already set on QuestManager.
		SetQuestCallback();
		// Runs Init again when setup has not finished or the headup dialog is missing; otherwise
		// the current state refreshes itself.
		if (!_hasInit)
		{
			StartCoroutine(Init());
		}
		else if (WorkDlg == null)
		{
			StartCoroutine(Init());
		}
		else
		{
			_state.OnEnable();
		}
	}

	public void Update()
	{
		if (_state != null)
		{
			_state.Update();
		}
	}

	public void OnClick()
	{
		if (_state != null)
		{
			_state.OnClick();
		}
	}

	public void SetQuestCallback()
	{
		NrTSingleton<QuestManager>.Instance.QuestCallback = CheckQuest;
	}

	public void ChangeState(MARIGOLD_STATE state)
	{
		// Does nothing for the state already active. A change builds a new state object, so its
		// fields start over.
		if (_state.State != state)
		{
			switch (state)
			{
			case MARIGOLD_STATE.IDLE:
				_state = new MariGoldState_Idle(this);
				break;
			case MARIGOLD_STATE.SPEECH:
				_state = new MariGoldState_Speech(this);
				break;
			case MARIGOLD_STATE.SILENCE:
				_state = new MariGoldState_Silence(this);
				break;
			}
		}
	}

	private void CheckQuest()
	{
		// Acts only in the Idle state: it turns on the quest reward marker and refreshes the
		// bottom bar count when a quest is complete, and otherwise turns the marker off.
		if (_state != null && _state.State == MARIGOLD_STATE.IDLE)
		{
			if (NrTSingleton<QuestManager>.Instance.HasCompletedQuest())
			{
				ShowHeadupDlg();
				if (WorkDlg != null)
				{
					WorkDlg.SetMariQuestCallback(OnClick);
					WorkDlg.EnableQuestReward(true);
				}
				MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
				if (mainBottomDlg != null)
				{
					mainBottomDlg.UpdateQuestCompleteCount();
				}
			}
			else if (WorkDlg != null)
			{
				WorkDlg.EnableQuestReward(false);
			}
		}
	}

	private IEnumerator Init()
	{
		// Waits one frame before the first state is chosen.
		yield return null;
		ShowHeadupDlg();
		if (NrTSingleton<StoryScriptManager>.Instance.HasScript())
		{
			_state = new MariGoldState_Speech(this);
		}
		else
		{
			_state = new MariGoldState_Idle(this);
		}
		_hasInit = true;
	}

	private void CreateHeadupDlg()
	{
		WorkDlg = UIFormManager.Instance.InstantiateUIForm3D<MariGoldHeadupDlg>("HeadupDlg", base.gameObject, "UI Root");
		WorkDlg.SetControl();
	}

	public bool ShowHeadupDlg()
	{
		return true;
	}
}
