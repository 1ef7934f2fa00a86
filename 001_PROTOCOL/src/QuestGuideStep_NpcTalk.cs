/*
 * Shows a scripted conversation in the Tutorial_Dialogue dialog and clears the step once that
 * dialog is gone or marked complete. Script keys are added through AddScript before the step runs.
 * CoStep turns each key into a display line, opens the dialog, and sets the script, character
 * sprites, background and speaker name. It then starts DlgOpenChecker and waits on it. The checker
 * polls every frame and reports to TutorialManager.OnClear. Because IsValidComponent accepts any
 * names, that report always matches this step. Release stops both coroutines and closes the dialog
 * while the checker is running.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class QuestGuideStep_NpcTalk : TutorialStep
{
	/// <summary>
	/// Which side's character is shown as speaking.
	/// </summary>
	Tutorial_DialogueDlg.CharacterPostion _activeCharacter;

	/// <summary>
	/// Dialogue entries in order; each one becomes one line of the script array.
	/// </summary>
	List<string> _marigoldScriptKeys = new List<string>();
	string _charNameString = string.Empty;
	string _characterSpriteLeft = string.Empty;
	string _characterSpriteRight = string.Empty;
	string _bgTextureName = string.Empty;

	/// <summary>
	/// Handle to the checker coroutine, kept separate so that Release can stop it and close the
	/// dialog.
	/// </summary>
	Coroutine _dlgCheckRoutine;

	/// <summary>
	/// When true, every entry is shown exactly as added instead of being looked up as a text key.
	/// </summary>
	bool _direct = false;
	
	Coroutine _step;
	
	public QuestGuideStep_NpcTalk(
		Tutorial_DialogueDlg.CharacterPostion activeCharacter,
		string characterSpriteLeft, string characterSpriteRight, string bgTextureName, string charaterName,
		bool ignoreprecondition = false, bool direct = false
		)
		: base(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, ignoreprecondition)
	{
		_activeCharacter = activeCharacter;
		_characterSpriteLeft = characterSpriteLeft;
		_characterSpriteRight = characterSpriteRight;
		_bgTextureName = bgTextureName;
		_charNameString = charaterName;

		_direct = direct;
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

		if (_step != null)
		{
			Util.StaticCoroutine.KillCoroutine(_step);
			_step = null;
		}
		
		if (_dlgCheckRoutine != null)
		{
			// The dialog is closed only while the checker exists, which is after CoStep has set it
			// up.
			Tutorial_DialogueDlg dlg = UIFormManager.Instance.FindUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue");
			if (dlg != null && dlg.Visible == true)
				dlg.Close(true);

			Util.StaticCoroutine.KillCoroutine(_dlgCheckRoutine);
			_dlgCheckRoutine = null;
		}
	}

	public override bool IsValidComponent(string dlgName, string controlName)
	{
		// Accepts any dialog and control name, so every report of the matching step type clears or
		// cancels this step.
		return true;
	}
	
	public void AddScript(string script)
	{
		_marigoldScriptKeys.Add(script);
	}
	
	void OnCancel()
	{
		OnClear();
	}
	
	/// <summary>
	/// Clicks are ignored; the step ends only through the dialogue dialog.
	/// </summary>
	public override void OnClick(GameObject gameObject)
	{

	}
	
	IEnumerator CoStep()
	{
		Tutorial_DialogueDlg dlg = UIFormManager.Instance.GetUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue", "UI Root");
		
		if (dlg != null)
		{
			string[] script = new string[_marigoldScriptKeys.Count];
			for (int i = 0; i < _marigoldScriptKeys.Count; i++)
			{
                float test = 0f;
                bool IsNumber = false;
                // An entry that parses as a float, such as "120" or "3.5", is shown literally
                // rather than looked up.
                if (float.TryParse(_marigoldScriptKeys[i], out test) == true)
                {
                    IsNumber = true;
                }

				if (_direct == true || IsNumber == true)
					script[i] = _marigoldScriptKeys[i];
				else
					script[i] = ValtaNix.NTextManager.Instance.GetText(_marigoldScriptKeys[i]);
			}

			// The array has one line per added entry; with no entries it is empty.
			StoryScript talk = new StoryScript(0, _charNameString, script);

			dlg.SetHideLayer(false);
			
			if (!dlg.Visible)
				dlg.Open();
			
			dlg.SetScript(talk);
			dlg.SetCharacter(_activeCharacter, _characterSpriteLeft, _characterSpriteRight, _bgTextureName, _charNameString);
			// Passes the owning tutorial's Kind and this step's Index to the dialog.
			dlg.SetTutoInfo(Parent.Kind, Index);
		}

		// Waiting on the returned coroutine keeps CoStep running until the checker ends.
		_dlgCheckRoutine = Util.StaticCoroutine.DoCoroutine(DlgOpenChecker());

		yield return _dlgCheckRoutine;
	}

	// 튜토리얼 대화 스크립트가 닫하는지 체크 할 루틴
	IEnumerator DlgOpenChecker()
	{
		// The first check happens one frame after the checker starts.
		yield return null;

		while (true)
		{
			Tutorial_DialogueDlg dlg = UIFormManager.Instance.FindUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue");

			// The loop never exits by itself. It reports the clear on every frame until Release
			// stops it.
			if (dlg == null || dlg.isComplete == true)
			{
				//닫혔다
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP, string.Empty, string.Empty);
			}

			yield return null;
		}
	}
}
