/// <summary>
/// Voices of the NPC speech bubbles, as numbers. USER_MOVING is the player's own castle or carrier
/// on the move: the field select screen passes it as the moving castle's cell size, the same 2 the
/// castle placement after GS_FIND_GUILD_EMPTY_LOCATION_ACK gives.
/// </summary>
public enum NPCBubbleVoice
{
    USER_MOVING = 2,
}
