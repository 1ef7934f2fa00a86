namespace ScrollGrid
{
    /// <summary>
    /// Scroll axis of an InfinityGrid. The names match UIGrid.Arrangement, which Reposition parses
    /// them into.
    /// </summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }
}
