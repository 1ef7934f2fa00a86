/*
 * Plays a named full-screen movie through Unity's Handheld API as a tutorial step, with a black
 * background, hidden controls and aspect-fill scaling.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_Cutscene : TutorialStep
{
	string _filename;

	Coroutine _routine = null;
    
	public TutorialStep_Cutscene(string filename)
		: base(TutorialStep_Type.CUTSCENE, false)
	{
		_filename = filename;
	}

	public override void OnStep()
	{
		base.OnStep();

		_routine = Util.StaticCoroutine.DoCoroutine(this.CoStep());
	}

	public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype))
		{
			this.OnClear();
		}

		return this.Clear;
	}

	public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
	{
		return false;
	}

	public override void OnClear()
	{
		this.Clear = true;
	}

	public override void Release()
	{
		if (null != _routine)
		{
			Util.StaticCoroutine.KillCoroutine(_routine);
		}
	}

	/// <summary>
	/// The clear is reported before the movie starts, so the step's completion does not depend on
	/// playback.
	/// </summary>
	IEnumerator CoStep()
	{
		TutorialManager.Instance.OnClear(TutorialStep_Type.CUTSCENE);

		Handheld.PlayFullScreenMovie(_filename, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);

		yield return null;
	}
}
