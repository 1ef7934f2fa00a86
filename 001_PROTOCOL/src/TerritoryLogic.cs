/// <summary>
/// The rules of the territory's objects.
/// </summary>
public static class TerritoryLogic
{
    /// <summary>
    /// The kinds of the territory's units that carry a headup: the kinds between City and DropBox
    /// (a guild member's lord, 10102, between them) and the drop box itself.
    /// </summary>
    public enum TerritoryObjectKind
    {
        City = 10101,
        DropBox = 10103,
    }
}
