/*
 * A grid entry tied to a guild active-skill kind. SetGridData copies _buffkind from the
 * GridItem_Fort passed in obj[1] and looks up its GuildActiveskillInfo entry. Set assigns the kind
 * directly.
 */
using UnityEngine;
using PROTOCOL.GAME;
using ValtaNix;

public class GridItem_Fort : InfinityGridItem {
    /// <summary>
    /// The guild active-skill kind, used as the lookup key in the GuildActiveskillInfo table.
    /// </summary>
    private int _buffkind;

    public enum Components {
        Label_FortBuff,
    }

    public GridItem_Fort() : base() {
    }

    public override void BindControls() {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents() {
        base.BindEvents();

    }

    public override void SetGridData(params object[] obj) {
        base.SetGridData(obj);

        GridItem_Fort info = obj[1] as GridItem_Fort;
        Datas.GuildActiveskillInfoData guildActiveskillInfoData;
        _buffkind = info._buffkind;

        guildActiveskillInfoData = Datas.GuildActiveskillInfo.Find(info._buffkind);

        if (guildActiveskillInfoData != null) {
        }

    }

    public void Set(int buffkind) {
        _buffkind = buffkind;
    }
}
