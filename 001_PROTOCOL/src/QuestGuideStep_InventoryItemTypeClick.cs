/*
 * Points the guide arrow at the button for an item of a given type and use type inside a named
 * dialog's grid, then waits for a press. CoStep blocks input and polls for the dialog for up to
 * about 3 seconds. It then finds the button from _itemType, _itemUseType and _controlName,
 * attaches the arrow, and lifts the block after one second. A missing dialog, or a missing or
 * disabled button, lifts the block and ends the guide. Clearing happens only when OnClick forwards
 * a press on the guided object to TutorialManager.OnClear. ClearStep accepts it only when the
 * dialog name matches and the control name contains _controlName.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_InventoryItemTypeClick : TutorialStep
{
	string _dlgName = string.Empty;
	string _controlName = string.Empty;
	
	/// <summary>
	/// Together with _itemUseType, selects which grid entry's button receives the arrow.
	/// </summary>
	int _itemType = 0;
	int _itemUseType = 0;
	
	ScrollGrid.InfinityGrid _infinityGrid;
	Coroutine _step;
	/// <summary>
	/// True while this step holds the input block, so Release lifts it at most once.
	/// </summary>
	bool _inputBlocked;
	
	public QuestGuideStep_InventoryItemTypeClick(string dlgname, string controlname, int itemType, int itemUseType, bool ignoreprecondition = false)
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_dlgName = dlgname;
		_controlName = controlname;
		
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
			// The coroutine is stopped before the flag check, so it cannot lift the block again
			// after Release.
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
		// The dialog name must be equal, and the control name must contain _controlName as a
		// substring. For example, "Slot_12" contains "Slot".
		if (dlgName == _dlgName && controlName.Contains(_controlName))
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
	
	public override void OnClick(GameObject gameObject)
	{
		if (gameObject == null)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			return;
		}

		UIForm[] uiForms = gameObject.GetComponentsInParent<UIForm>(true);

		string dlgName = string.Empty;
		string clickObjName = string.Empty;

		if (uiForms != null && uiForms.Length > 0)
		{
			dlgName = uiForms[0].name;
		}

		if (gameObject != null)
		{
			clickObjName = gameObject.name;
		}

		// MainMapDlg 하고 NewTouchCamera_MapDlg_BattleChance_MapDlg_Back_Collider 무시
		if (dlgName == _dlgName && clickObjName.Contains("Back_Collider"))
		{
			return;
		}

		// Only a press on the object that has the guide child clears the step. Any other press
		// ends the guide.
		if (gameObject.transform.Find(Recycler.KIND_OBJ.GUIDE.ToString()) != null)
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, dlgName, clickObjName);
		else
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
	}

	public override void OnDrag(GameObject gameObject)
	{
		// Dragging ends the guide when no grid is known or when the grid is scrolling.
		if (_infinityGrid == null || _infinityGrid.GetCurrentScrollDir() != ScrollGrid.SCROLL_DIR.NOT)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
		}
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
		// The time adds up from frame deltas, so at 30 fps about 90 polls fit in the 3 seconds.
		while (dlg == null && time < 3f)	// 3초까지만 기다린 다음에 찾아보고 못찾으면 가이드창 종료한다.
		{
			time += Time.deltaTime;
			
			dlg = UIFormManager.Instance.GetDlg(_dlgName, true);
			
			// A hidden MainBuildSelectDlg is treated as absent until it becomes visible.
			if (_dlgName == "MainBuildSelectDlg" && dlg != null)
			{
				if (dlg.Visible == false)
					dlg = null;
			}
			
			yield return null;
		}

		if (!Valid(dlg))
		{
			_inputBlocked = false;
			PublicUIMethod.BlockInput(false);
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		_infinityGrid = dlg.GetInfinityGrid();
		
		// A missing or disabled button means the player has nothing to press, so the guide ends
		// below.
		UIButton button = GetInfinityGridButtonByItemType(dlg, _itemType, _itemUseType, _controlName);
		
		if (button == null || button.isEnabled == false)
		{
			_inputBlocked = false;
			PublicUIMethod.BlockInput(false);
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(button.gameObject);
		
		// The block is held for one second after the arrow is attached, then released for the
		// player's press.
		yield return YieldInstructionCache.WaitForSeconds(1f);

		_inputBlocked = false;
		PublicUIMethod.BlockInput(false);
	}
}
