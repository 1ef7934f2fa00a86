/*
 * Shows a guild flag in a grid cell. GuildFlagGridItemInfo takes the flag's kind, name, sprite
 * name and instruction from a flag record, and GuildFlagGridItem sets its single flag sprite from
 * SprName when SetGridData receives that info in obj[1].
 */
using GameLogic.Buff;

public class GuildFlagGridItemInfo : InfinityGridItemInfo
{
	public int ArmyClass;
	public short FlagID = 1;
	public string Name = string.Empty;
	public string NameKor = string.Empty;
	public string SprName = string.Empty;
	public string Instruction = string.Empty;
	public StatTable _baseTable = new StatTable();

	public GuildFlagGridItemInfo(Datas.GuildFlagData pInfo)
	{
		// Kind is narrowed to short by a cast, so in C#'s default unchecked context a value
		// outside the short range wraps.
		this.FlagID = (short)pInfo.Kind;
		this.Name = pInfo.Name;
		this.SprName = pInfo.SprName;
		this.Instruction = pInfo.Instruction;
	}
}

public class GuildFlagGridItem : InfinityGridItem
{
	private GuildFlagGridItemInfo info;

	public enum Components
	{
		Sprite_Flag,
	}

	public GuildFlagGridItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<GuildFlagGridItem.Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		this.info = (obj[1] as GuildFlagGridItemInfo);
		if (this.info != null)
		{
			this.SetSprite(GuildFlagGridItem.Components.Sprite_Flag, this.info.SprName, false);
		}
	}

	public GuildFlagGridItemInfo GetInfo()
	{
		return this.info;
	}

	public void SetGlow(bool pState)
	{
	}
}
