using UnityEngine;

/// <summary>
/// Declares no members of its own, so all behaviour comes from GridItem_MailBattleDetailBase.
/// </summary>
public class GridItem_MailBattleDetailGroup : GridItem_MailBattleDetailBase
{
}
