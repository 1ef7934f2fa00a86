/*
 * Carries the research type, resource type, kind and lock flag for one guild research detail row,
 * and on Update has its bound GridItem_GuildResearchDetail redraw.
 */
using UnityEngine;
using ValtaNix;

public class GridItem_GuildResearchDetailInfo : InfinityGridItemInfo
{
	public DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE _researchType;
	public DEFINE.GameDefine.eRESOURCE_TYPE _assetType;
	public int _kind;
	public bool _lock;
	public GridItem_GuildResearchDetailInfo
		(
			DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE eResearchType,
			DEFINE.GameDefine.eRESOURCE_TYPE i_type,
			int i_kind,
			bool i_lock
		)
	{
		_researchType = eResearchType;
		_assetType = i_type;
		_kind = i_kind;
		_lock = i_lock;
	}

	public override void Update()
	{
		base.Update();

		// gridItem is cast with as, so UpdateUI is reached only through a
		// GridItem_GuildResearchDetail.
		GridItem_GuildResearchDetail guildResearchDetail = gridItem as GridItem_GuildResearchDetail;
		guildResearchDetail.UpdateUI();
	}
}
