/*
 * Passes when the game's main stage name equals the class name of TerritoryStage or FieldStage,
 * whichever the constructor's enum picks; any other value fails.
 */
using System;

public class TSChecker_Stage : TutorialStepChecker
{
	public enum Stage_Type
	{
		TERRITORY,
		FIELD
	}

	private Stage_Type _type;

	public TSChecker_Stage(Stage_Type type)
	{
		_type = type;
	}

	public override bool Check()
	{
		if (_type == Stage_Type.TERRITORY)
		{
			return GameMain.Instance.mainStage.Equals(typeof(TerritoryStage).Name);
		}
		if (_type == Stage_Type.FIELD)
		{
			return GameMain.Instance.mainStage.Equals(typeof(FieldStage).Name);
		}
		return false;
	}
}
