/*
 * Jumps a named dialog's infinity grid to the entry that matches an item kind, then clears itself.
 * CoStep blocks input only while it polls for the dialog for up to about 3 seconds, and lifts the
 * block before any other check. If the dialog or its grid is missing, the guide ends. Otherwise
 * the step reports its clear to TutorialManager with its own dialog name, whether or not a
 * matching entry was found. Release removes the guide arrow, stops the coroutine and lifts the
 * block if it is still held.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_GridQuestItemJump : TutorialStep
{	
	int _itemKind;
	
	string _dlgName = string.Empty;
	Coroutine _step;
	/// <summary>
	/// True only during the polling loop, so Release unblocks input only if the step is cancelled
	/// while polling.
	/// </summary>
	bool _inputBlocked;
	
	public QuestGuideStep_GridQuestItemJump(string dlgname, int itemKind, bool ignoreprecondition = false)
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_dlgName = dlgname;
		_itemKind = itemKind;
	}
	public override void OnStep()
	{
		base.OnStep();
		_step = Util.StaticCoroutine.DoCoroutine(CoStep());
	}
	
	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		if (Clear) return false;

		if (ValidType(steptype) && IsValidComponent(value1, value2))
			OnClear();

		return Clear;
	}
	
	public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype) && IsValidComponent(value1, value2))
		{
			OnCancel();
			return true;
		}
		
		return false;
	}
	
	public override void OnClear()
	{
		Release();
		Clear = true;
	}
	
	public override void Release()
	{
		DetachGuideArrow();
						
		if (_step != null)
		{
			Util.StaticCoroutine.KillCoroutine(_step);
			_step = null;
		}

		if (_inputBlocked)
		{
			_inputBlocked = false;
			PublicUIMethod.BlockInput(false);
		}
	}
	
	/// <summary>
	/// Only the dialog name is compared, so a report for any control of that dialog matches.
	/// </summary>
	public override bool IsValidComponent(string dlgName, string controlName)
	{
		if (dlgName == _dlgName)
		{
			return true;
		}
		
		return false;
	}
	
	bool Valid(UIForm dlg)
	{
		if (dlg == null)
			return false;
		
		if (dlg.name != _dlgName)
			return false;
		
		return true;
	}
	
	void OnCancel()
	{
		OnClear();
	}

	void DetachGuideArrow()
	{
		NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
	}
	
	IEnumerator CoStep()
	{
		PublicUIMethod.BlockInput(true);
		_inputBlocked = true;
		
		UIForm dlg = null;
		float time = 0f;
		while (dlg == null && time < 3f)	// 3초까지만 기다린 다음에 찾아보고 못찾으면 가이드창 종료한다.
		{
			time += Time.deltaTime;

			dlg = UIFormManager.Instance.GetDlg(_dlgName, true);
			
			// A hidden MainBuildSelectDlg counts as not found, so polling continues.
			if (_dlgName == "MainBuildSelectDlg" && dlg != null)
			{
				if (dlg.Visible == false)
					dlg = null;
			}
			
			yield return null;
		}

		// Input is unblocked right after polling, so the failure exits below do not need to
		// unblock it themselves.
		_inputBlocked = false;
		PublicUIMethod.BlockInput(false);
		
		if (!Valid(dlg))
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		ScrollGrid.InfinityGrid grid = dlg.GetInfinityGrid();
		
		if (grid == null)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}

		// The returned pair's Key is the grid index. A negative key means no entry matched, and
		// the grid is left where it is.
		int index = dlg.GetInfinityGridItemIndexByKind(grid , _itemKind).Key;
		if(index >= 0)
		{
			grid.JumpOnTarget(index, true, true);
			// The dialog is notified with the same index that the grid jumped to.
			dlg.OnGridJumpTargetFromQuestGuide(index);
		}
		
		// The clear is reported even when no entry matched.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, _dlgName, string.Empty);
	}
}
