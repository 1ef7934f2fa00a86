/// <summary>
/// The move orders a fleet on the field map carries, as the move packets name them in MoveType:
/// marching, attacking, exploring, gathering, organising and the matching returns.
/// </summary>
public class MoveCommand
{
    public enum eMOVE
    {
        STRUCT,
        ATTACK_TARGET_NPC,
        ATTACK_TARGET_CONFIRM,
        RETURN_CONFIRM,
        COLLECT_CONFIRM,
        MAP_RESOURCE,
        MAP_MINGING,
        RETURN_EVMAP_NPC,
        RETURN_NPC,
        RETURN_MINING,
        EXPLORE_MOVE_NPC,
        ORGANIZATION_CONFIRM,
        CREWORNIZATIONT_START,
        ORGANIZATION_ING,
        ORGANIZATION_MOVE,
        EXPLORE_NPC_CONFIRM,
        EXPLORE_NPC_RETURN,
        MINING_CONFIRM,
        RETURN_COLLECT_CONFIRM,
        ORGANIZATION_RETURN_CONFIRM,
    }
}
