// Written from its callers: only the members they read.
public static class NGDEFINES
{
    public static class GoodsType
    {
        public const byte BUILD = 0;
        public const byte CONSTRUCTION = 1;
        public const byte TRANING = 2;
    }

    public static class BuildingKind
    {
        public const int MISSILE_FACTORY = 24;
    }
}
