using UnityEngine;

/// <summary>
/// The open pattern a form's object may carry: UIFormManager plays it instead of the form's open
/// animation. The form's tweens (UITweener under it) play from their start.
/// </summary>
public class UIEnablePatternBase : MonoBehaviour
{
	public virtual void PlayEnablePattern()
	{
		NGUITools.SetActive(gameObject, true);
		foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
		{
			tween.Play(true);
			tween.ResetToBeginning();
		}
	}
}

/// <summary>
/// The ordinary open pattern, played when the form has no enable pattern: the same forward run of
/// its tweens.
/// </summary>
public class UIOrdinaryPatternBase : UIEnablePatternBase
{
	public virtual void PlayOrdinaryPattern()
	{
		PlayEnablePattern();
	}
}

/// <summary>
/// The close pattern a form's object may carry: its tweens play back to their start and the object
/// goes inactive once the last has ended (at once when it has none), as the close animation leaves
/// it.
/// </summary>
public class UIDisablePatternBase : MonoBehaviour
{
	private int _running;

	public virtual void PlayDisablePattern()
	{
		UITweener[] tweens = GetComponentsInChildren<UITweener>(true);
		_running = tweens.Length;
		if (_running == 0)
		{
			NGUITools.SetActive(gameObject, false);
			return;
		}

		foreach (UITweener tween in tweens)
		{
			tween.SetOnFinished(OnTweenFinished);
			tween.Play(false);
		}
	}

	private void OnTweenFinished()
	{
		if (--_running <= 0)
			NGUITools.SetActive(gameObject, false);
	}
}
