using UnityEngine;
using ValtaNix;

/// <summary>
/// A trade port of the field map's list (FieldMapDlg, FieldMapCityGridItemInfo): its name and
/// population, the guild holding it with its flag and symbol, and whether it is at peace or at war
/// with the time left of that state.
/// </summary>
public class GridItem_FieldMapCity : InfinityGridItem
{
	public enum Components
	{
		Label_CityName,
		Label_Population,
		Label_GuildName,
		Sprite_GuildFlag,
		Sprite_GuildSymbol,
		Sprite_Peace,
		Sprite_War,
		Label_StateTime,
	}

	private FieldMapCityGridItemInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as FieldMapCityGridItemInfo;
		if (_info == null)
			return;

		Datas.TradecityInfoData cityData = Datas.TradecityInfo.Find(_info.TradeCityKind);
		SetText(Components.Label_CityName, cityData != null ? NTextManager.Instance.GetText(cityData.Name) : string.Empty);
		SetText(Components.Label_Population, PublicUIMethod.ThousandSeparateString(_info.Population));
		SetText(Components.Label_GuildName, _info.GuildName);

		bool held = _info.GuildName.Length > 0;
		SetActive(Components.Sprite_GuildFlag, held);
		SetActive(Components.Sprite_GuildSymbol, held);
		if (held)
		{
			Datas.GuildFlagData flag = Datas.GuildFlag.Find(_info.guildFlag);
			if (flag != null)
				SetSprite(Components.Sprite_GuildFlag, flag.SprName);
			Datas.GuildFlagSymbolData symbol = Datas.GuildFlagSymbol.Find(_info.guildFlagSymbol);
			if (symbol != null)
				SetSprite(Components.Sprite_GuildSymbol, symbol.SprName);
		}

		SetActive(Components.Sprite_Peace, _info.PeaceState);
		SetActive(Components.Sprite_War, !_info.PeaceState);
		SetText(Components.Label_StateTime, _info.StateTime);
	}
}
