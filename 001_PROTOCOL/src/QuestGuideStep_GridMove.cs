/*
 * Scrolls a named dialog's infinity grid to a fixed index as one quest-guide step and then clears
 * itself. OnStep starts CoStep on a shared static coroutine runner. CoStep blocks input, polls for
 * the dialog for up to about 3 seconds, waits while the loading mark is shown, springs the grid to
 * _moveIndex, lifts the input block and reports the clear to TutorialManager. A missing dialog or
 * grid instead lifts the block and ends the whole guide. OnClear, reached directly or through
 * CancelStep, runs Release, which removes the guide arrow and stops the coroutine if it is still
 * running.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_GridMove : TutorialStep
{
	/// <summary>
	/// The grid index handed to SpringTarget once the grid has been found.
	/// </summary>
	int _moveIndex;
	
	ScrollGrid.InfinityGrid _infinityGrid;
	string _dlgName = string.Empty;
	/// <summary>
	/// Set while CoStep is running; Release treats a non-null value as meaning this step still
	/// holds the input block.
	/// </summary>
	Coroutine _step;
	
	public QuestGuideStep_GridMove(string dlgname, int moveIndex, bool ignoreprecondition = false )
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_dlgName = dlgname;
		_moveIndex = moveIndex;
	}
	public override void OnStep()
	{
		base.OnStep();
		_step = Util.StaticCoroutine.DoCoroutine(CoStep());
	}
	
	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		// After the first clear, further calls return false, so a second matching report is not
		// counted.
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
			// The block is lifted here only if the coroutine is still alive, because every exit of
			// CoStep sets _step to null and unblocks input itself.
			PublicUIMethod.BlockInput(false);
			Util.StaticCoroutine.KillCoroutine(_step);
			_step = null;
		}
	}
	
	public override bool IsValidComponent(string dlgName, string controlName)
	{
		// Only the dialog name is compared and controlName is ignored, so a report for any control
		// of that dialog matches.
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

		// The search starts at the clicked object and walks up through inactive parents too; the
		// first hit is the nearest UIForm, and its name becomes dlgName.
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

		// A click on an object that carries a child named after the GUIDE recycler kind clears the
		// step with that dialog and control name. Any other click ends the guide.
		if (gameObject.transform.Find(Recycler.KIND_OBJ.GUIDE.ToString()) != null)
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, dlgName, clickObjName);
		else
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
	}

	public override void OnDrag(GameObject gameObject)
	{
		// A drag ends the guide if no grid has been found yet or if the grid is scrolling in any
		// direction.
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
		// Input stays blocked from here until one of the exits below, or Release, lifts it.
		PublicUIMethod.BlockInput(true);
		
		UIForm dlg = null;
		float time = 0f;
		// At 60 fps each pass adds about 0.0167 s, so the dialog is polled for roughly 180 frames
		// before the step gives up.
		while (dlg == null && time < 3f)	// 3초까지만 기다린 다음에 찾아보고 못찾으면 가이드창 종료한다.
		{
			time += Time.deltaTime;
			
			dlg = UIFormManager.Instance.GetDlg(_dlgName, true);
			
			// A hidden MainBuildSelectDlg counts as not found, so polling continues until it
			// becomes visible or time runs out.
			if (_dlgName == "MainBuildSelectDlg" && dlg != null)
			{
				if (dlg.Visible == false)
					dlg = null;
			}
			
			yield return null;
		}

		// This also rejects a dialog whose name differs from _dlgName.
		if (!Valid(dlg))
		{
			_step = null;
			PublicUIMethod.BlockInput(false);
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		_infinityGrid = dlg.GetInfinityGrid();
		
		if (_infinityGrid == null)
		{
			_step = null;
			PublicUIMethod.BlockInput(false);
			NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
			yield break;
		}
		
		// Waits frame by frame until the loading mark dialog is no longer shown, so the grid moves
		// only after loading finishes.
		while (true)
		{
			LoadingMarkDlg loadingMarkDlg = UIFormManager.Instance.GetUIForm<LoadingMarkDlg>();
			if (!UIFormManager.Instance.isShow(loadingMarkDlg))
				break;
			yield return null;
		}
		
		_infinityGrid.SpringTarget(_moveIndex, null);

		_step = null;
		PublicUIMethod.BlockInput(false);

		// The report uses this step's own dialog name, so it passes IsValidComponent when it comes
		// back through ClearStep.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, _dlgName, string.Empty);
	}
}
