using System;
using UnityEngine;

/// <summary>
/// Where the listed units stand: in the city or aboard the carrier.
/// </summary>
public enum ForceType
{
    eForceTypeCity,
    eForceTypeCarrier,
}

/// <summary>
/// One unit in the extension window of a GridItem_Base (ship, squadron or army section): what
/// the dialog listed it for (its state and force type), whether it is selected
/// (waitFieldCommand) or under repair, and the dialog's callbacks: checkAfterFunc(uid, showAlarm)
/// allows a selection, selectCallback(refresh, uid) acts on a click, updateCallback runs after.
/// </summary>
public class ExtWindowItem_BaseInfo : ExtensionWindowItemInfo
{
    public GridItem_Base.GridType m_eGridType;
    public ExtWindowItem_Base.StateType stateType;
    public ForceType forceType;

    public bool waitFieldCommand = false;
    public bool IsRepairing = false;

    public Func<long, bool, bool> checkAfterFunc;
    public Action<Action, long> selectCallback;
    public Action updateCallback;

    public ExtWindowItem_BaseInfo(GridItem_Base.GridType gridType, ExtWindowItem_Base.StateType stateType, ForceType forceType, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback)
    {
        this.m_eGridType = gridType;
        this.stateType = stateType;
        this.forceType = forceType;
        this.checkAfterFunc = checkAfterFunc;
        this.selectCallback = selectCallback;
        this.updateCallback = updateCallback;
    }

    /// <summary>
    /// The unit's id that the callbacks take; 0 for the army.
    /// </summary>
    public virtual long UID
    {
        get { return 0; }
    }

    public virtual string GetName()
    {
        return string.Empty;
    }
}

public class ExtWindowItem_BaseInfo_Ship : ExtWindowItem_BaseInfo
{
    public Datas.ShipInfoData shipInfoData;
    public long shipUID;
    public int shipIndex;
    public string strName = string.Empty;

    public ExtWindowItem_BaseInfo_Ship(ExtWindowItem_Base.StateType stateType, ForceType forceType, Datas.ShipInfoData shipInfoData, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback)
        : base(GridItem_Base.GridType.eGridTypeShip, stateType, forceType, checkAfterFunc, selectCallback, updateCallback)
    {
        this.shipInfoData = shipInfoData;
    }

    public override long UID
    {
        get { return shipUID; }
    }

    public override string GetName()
    {
        return strName;
    }
}

public class ExtWindowItem_BaseInfo_Squadron : ExtWindowItem_BaseInfo
{
    public Squadron m_Squadron;

    public ExtWindowItem_BaseInfo_Squadron(ExtWindowItem_Base.StateType stateType, ForceType forceType, Squadron squadron, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback)
        : base(GridItem_Base.GridType.eGridTypeSquadron, stateType, forceType, checkAfterFunc, selectCallback, updateCallback)
    {
        this.m_Squadron = squadron;
    }

    public override long UID
    {
        get { return m_Squadron != null ? m_Squadron.m_lSquadronID : 0; }
    }

    /// <summary>
    /// The aircraft's name for the squadron's kind and level; empty when there is no such data.
    /// </summary>
    public override string GetName()
    {
        if (m_Squadron == null)
            return string.Empty;

        Datas.AircraftInfoData data = Datas.AircraftInfo.Find(m_Squadron.m_iAircraftKind, m_Squadron.m_sSquadronLevel);
        return data != null ? ValtaNix.NTextManager.Instance.GetText(data.Name) : string.Empty;
    }
}

public class ExtWindowItem_BaseInfo_Army : ExtWindowItem_BaseInfo
{
    public ExtWindowItem_BaseInfo_Army(ExtWindowItem_Base.StateType stateType, ForceType forceType, Func<long, bool, bool> checkAfterFunc, Action<Action, long> selectCallback, Action updateCallback)
        : base(GridItem_Base.GridType.eGridTypeArmy, stateType, forceType, checkAfterFunc, selectCallback, updateCallback)
    {
    }
}

/// <summary>
/// One unit row in a GridItem_Base's extension window: the unit's name, a mark while selected
/// and one while under repair. A click asks the dialog's check first; in a repair list it
/// toggles the selection, then the dialog's select and update callbacks run.
/// </summary>
public class ExtWindowItem_Base : ExtensionWindowItem
{
    public enum StateType
    {
        Info,
        Repair,
    }

    public enum Components
    {
        Label_Name,
        Sprite_Select,
        Sprite_Repairing,
        Button_Select,
    }

    private ExtWindowItem_BaseInfo info;

    public ExtWindowItem_BaseInfo Info
    {
        get { return info; }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_Select, OnClick_Select);
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);

        info = pInfo as ExtWindowItem_BaseInfo;
        UpdateItem();
    }

    /// <summary>
    /// Shows the info as it is now.
    /// </summary>
    public void UpdateItem()
    {
        if (info == null)
            return;

        SetText(Components.Label_Name, info.GetName());
        SetActive(Components.Sprite_Select, info.waitFieldCommand);
        SetActive(Components.Sprite_Repairing, info.IsRepairing);
    }

    private void OnClick_Select()
    {
        if (info == null)
            return;

        bool select = !info.waitFieldCommand;
        if (select && info.checkAfterFunc != null && !info.checkAfterFunc(info.UID, true))
            return;

        if (info.stateType == StateType.Repair)
            info.waitFieldCommand = select;

        if (info.selectCallback != null)
            info.selectCallback(UpdateItem, info.UID);

        UpdateItem();

        if (info.updateCallback != null)
            info.updateCallback();
    }
}
