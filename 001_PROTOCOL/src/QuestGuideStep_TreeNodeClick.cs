/*
 * Points the guide arrow at a node of a royal-tree dialog and waits for the player to press it.
 * CoStep blocks input and polls for the dialog for up to about 3 seconds. It then asks a
 * MainRoyalTreeDlg for the object of _nodeKind and attaches the arrow to that object. After one
 * second it lifts the block. A missing dialog or node lifts the block and ends the guide. Clearing
 * happens only when OnClick forwards a press on the guided object to TutorialManager.OnClear.
 * Here, only the dialog name has to match. _inputBlocked records the block so that Release lifts
 * it at most once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_TreeNodeClick : TutorialStep
{
	/// <summary>
	/// Node kind passed to MainRoyalTreeDlg.GetItem to find the object that gets the arrow.
	/// </summary>
	int _nodeKind;
	string _dlgName = string.Empty;
	/// <summary>
	/// Read only by OnDrag to tell whether the grid is scrolling; it stays null until the dialog is
	/// found.
	/// </summary>
	ScrollGrid.InfinityGrid _infinityGrid;
	Coroutine _step;
	/// <summary>
	/// True while this step holds the input block.
	/// </summary>
	bool _inputBlocked;
	
	public QuestGuideStep_TreeNodeClick(string dlgname, int nodeKind, bool ignoreprecondition = false)
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_dlgName = dlgname;
		_nodeKind = nodeKind;
	}
	public override void OnStep()
	{
		base.OnStep();
		_step = Util.StaticCoroutine.DoCoroutine(CoStep());
	}
	
	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		// Once cleared, the step ignores further reports and returns false.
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
		// Control names are ignored, so any pressed object of that dialog matches.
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
	
	public override void OnClick(GameObject gameObject)
	{
		if (gameObject == null)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			return;
		}
		
		// Includes the pressed object and inactive parents; the nearest UIForm supplies the dialog
		// name.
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
		
		// A press on an object with the guide child reports the press for matching. Any other
		// press ends the guide.
		if (gameObject.transform.Find(Recycler.KIND_OBJ.GUIDE.ToString()) != null)
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, dlgName, clickObjName);
		else
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
	}
	
	public override void OnDrag(GameObject gameObject)
	{
		// Dragging while no grid is known, or while the grid scrolls, ends the guide.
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
		// Time comes from frame deltas, so at 60 fps the dialog is polled about 180 times.
		while (dlg == null && time < 3f)	// 3초까지만 기다린 다음에 찾아보고 못찾으면 가이드창 종료한다.
		{
			time += Time.deltaTime;
			
			dlg = UIFormManager.Instance.GetDlg(_dlgName, true);
			
			// A hidden MainBuildSelectDlg is treated as not found.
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
		
		GameObject nodeObject = null;
		// Also true for subclasses; any other dialog type leaves nodeObject null and ends the guide.
		if(typeof(MainRoyalTreeDlg).IsAssignableFrom(dlg.GetType()))
		{
			nodeObject = ((MainRoyalTreeDlg) dlg).GetItem(_nodeKind);
		}
		if (nodeObject != null)
		{
			// The arrow is attached only when a node object was found; the else branch handles
			// every other case.
			NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(nodeObject);
		}
		else
		{
			_inputBlocked = false;
			PublicUIMethod.BlockInput(false);
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		// Input stays blocked for one second after the arrow appears, then the player may press
		// the node.
		yield return YieldInstructionCache.WaitForSeconds(1f);
		
		_inputBlocked = false;
		PublicUIMethod.BlockInput(false);
	}
}
