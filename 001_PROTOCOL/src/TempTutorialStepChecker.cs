/*
 * Wraps a delegate as a checker: Check returns its result, or false when no delegate was given.
 */
using System;

public class TempTutorialStepChecker : TutorialStepChecker
{
	private Func<bool> func;

	public TempTutorialStepChecker(Func<bool> func)
	{
		this.func = func;
	}

	public override bool Check()
	{
		if (func != null)
		{
			return func();
		}
		return false;
	}
}
