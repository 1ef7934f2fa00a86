namespace ScrollGrid
{
    /// <summary>
    /// Direction the panel moved since the last frame. DirChecker reports TOP and BOT for a
    /// vertical grid, and the rolling code sorts by UP and DOWN, so TOP is UP and BOT is DOWN.
    /// </summary>
    public enum SCROLL_DIR
    {
        NOT = 0,
        UP,
        DOWN,
        LEFT,
        RIGHT,
        TOP = UP,
        BOT = DOWN,
    }
}
