namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its caller: the ArmyType of a unit's data row. The normal troops are those the
    /// barracks train and list (GameDefine.eUNIT_CLASS_TYPE.INFANTRY_FRIENDLY); its detail pages
    /// through the same ones.
    /// </summary>
    public enum UNIT_CATEGORY
    {
        NORMAL = DEFINE.GameDefine.eUNIT_CLASS_TYPE.INFANTRY_FRIENDLY,
    }
}
