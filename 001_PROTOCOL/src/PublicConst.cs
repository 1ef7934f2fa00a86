using DEFINE;

/// <summary>
/// Constants the game shares, under the names its callers use.
/// </summary>
public static class PublicConst
{
    /// <summary>
    /// Territory building kinds, as GameDefine numbers them (KIND_BUILD_*).
    /// </summary>
    public static class TERRITORY_BUILDING_KIND
    {
        /// <summary>The workshop, where the workshop tutorial waits.</summary>
        public const int CAR_FACTORY = GameDefine.KIND_BUILD_WORKSHOP;
        /// <summary>The iron mine (a guess: the forest tutorial waits for it).</summary>
        public const int MINE = GameDefine.KIND_BUILD_IRON;
        /// <summary>The silver mine (a guess: the forest tutorial waits for it too).</summary>
        public const int DANS = GameDefine.KIND_BUILD_SILVERMINE;
    }
}
