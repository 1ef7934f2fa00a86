// Written from its callers: only the members they read.
public enum SkirmishDefenderType
{
    eSKIRMISH_DEFENDER_TYPE_BUILDING = 0,
    eSKIRMISH_DEFENDER_TYPE_CARRIER_BUILDING = 1,
    eSKIRMISH_DEFENDER_TYPE_CARRIER_CARRIER = 2,
}
