namespace EVENT
{
    /// <summary>
    /// Called by a presentation dialog (level up, first kill, package, reward popups) when it has
    /// closed, so the direction that opened it can end.
    /// </summary>
    public delegate void EndCallback();
}
