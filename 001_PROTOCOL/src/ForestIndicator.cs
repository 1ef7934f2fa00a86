using UnityEngine;

/// <summary>
/// 임시건축물을 짓기위해 빈 숲으로 이동
/// </summary>
public class ForestIndicator : IQuestHelper
{
	public ForestIndicator() : base(typeof(TerritoryStage))
	{
	}


	public override void Help()
	{
		// With no empty forest nothing happens and no message is shown.
		var controll = TerritoryController.Instance.GetEmptyForest();
		if (controll != null)
		{
			controll.Focus();
		}
	}
}
