namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its callers: the number of sub option slots an equipment holds, one for each
    /// entry of its option arrays.
    /// </summary>
    public enum eEQUIP_OPTION_CONST
    {
        eEQUIP_OPTION_CONST_SUB = EQUIPMENT_INFO.EID_OPTION_MAX_CNT,
    }
}
