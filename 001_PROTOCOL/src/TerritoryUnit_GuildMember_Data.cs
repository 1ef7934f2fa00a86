/*
 * Shows a tooltip drawn from the static tooltipQueue, so every member shares one shuffled cycle of
 * tooltip texts.
 */
using System.Collections.Generic;
using ValtaNix;

using UnityEngine;


public partial class TerritoryUnit_GuildMember : TerritoryUnit
{
	public void OpenRandomTooltip()
	{
		// An empty queue is refilled with the Desc keys of all tooltip records in shuffled order;
		// if there are no records, nothing is shown.
		if ( tooltipQueue.Count == 0 )
		{
			List<Datas.TerritoryNpcTooltipInfoData> tooltipList = new List<Datas.TerritoryNpcTooltipInfoData>();
			for (int i = 0; i < Datas.TerritoryNpcTooltipInfo.Length; ++i)
			{
				tooltipList.Add(Datas.TerritoryNpcTooltipInfo.Get(i));
			}

			tooltipList.Shuffle();

			foreach( Datas.TerritoryNpcTooltipInfoData item in tooltipList)
			{
				tooltipQueue.Enqueue(item.Desc);
			}
		}
		
		if ( tooltipQueue.Count <= 0 ) 
		{
			return;
		}
		
		string tooltipStrKey = tooltipQueue.Dequeue();
		
		string tooltipStr = NTextManager.Instance.GetText(tooltipStrKey);
		CreateTooltip(tooltipStr);
	}
}
