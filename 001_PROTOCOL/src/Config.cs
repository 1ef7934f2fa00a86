/// <summary>
/// Item kind ranges: kinds below NRESEARCH_POINT are items; from it on come the points (research
/// and the other point kinds), which the inventory keeps without logging them.
/// </summary>
public static class Config
{
    public const int NRESEARCH_POINT = 1000;
}
