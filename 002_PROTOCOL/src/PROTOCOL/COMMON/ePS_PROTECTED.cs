namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its caller: the protection state an equipment's _state holds. An item under no
    /// protection is in its normal state (EQUIPMENT_INFO.eSTATUS.NORMAL).
    /// </summary>
    public enum ePS_PROTECTED : byte
    {
        PROTECTED_NONE = EQUIPMENT_INFO.eSTATUS.NORMAL,
    }
}
