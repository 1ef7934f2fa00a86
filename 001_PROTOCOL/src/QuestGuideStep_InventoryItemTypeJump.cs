/*
 * Scrolls the inventory dialog's infinity grid to the first entry that matches an item type and
 * use type, then clears itself. CoStep blocks input only while it polls for the dialog for up to
 * about 3 seconds. It then requires the dialog to be a MainItemDlg that has a grid, and ends the
 * guide if either check fails. The matching index comes from the dialog. A non-negative index
 * jumps the grid and notifies the dialog, and the clear is reported to TutorialManager in every
 * case that gets that far.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_InventoryItemTypeJump : TutorialStep
{	
	int _itemType = 0;
	int _itemUseType = 0;
	
	string _dlgName = string.Empty;
	Coroutine _step;
	/// <summary>
	/// Set only during the polling loop, so Release unblocks input only if the step is cancelled
	/// mid-poll.
	/// </summary>
	bool _inputBlocked;
	
	public QuestGuideStep_InventoryItemTypeJump(string dlgname, int itemType, int itemUseType, bool ignoreprecondition = false)
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_dlgName = dlgname;
		
		_itemType = itemType;
		_itemUseType = itemUseType;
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
	
	public override bool IsValidComponent(string dlgName, string controlName)
	{
		// Only the dialog name matters, so any control of that dialog matches.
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
			
			// A hidden MainBuildSelectDlg does not count as found.
			if (_dlgName == "MainBuildSelectDlg" && dlg != null)
			{
				if (dlg.Visible == false)
					dlg = null;
			}
			
			yield return null;
		}

		// The block is lifted before validation, so no later exit has to lift it.
		_inputBlocked = false;
		PublicUIMethod.BlockInput(false);
		
		if (!Valid(dlg))
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		// A dialog with the right name but a type other than MainItemDlg ends the guide.
		MainItemDlg handlerDlg = dlg as MainItemDlg;
		
		if (handlerDlg == null)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		ScrollGrid.InfinityGrid grid = handlerDlg.GetInfinityGrid();
		
		if (grid == null)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}

		// A negative Key means no item matched, and then the grid does not move.
		int index = handlerDlg.GetInfinityGridItemIndexByItemType(grid , _itemType, _itemUseType).Key;
		if(index >= 0)
		{
			grid.JumpOnTarget(index, true, true);
			handlerDlg.OnGridJumpTargetFromQuestGuide(index);
		}
		
		// The step reports its own dialog name, so the clear passes IsValidComponent even when
		// nothing matched.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, _dlgName, string.Empty);
	}
}
