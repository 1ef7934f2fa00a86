// Written from its callers: only the members they read.
public enum eREWARD_KIND
{
    Bread = 0,
    Wood = 1,
    Steel = 2,
    Gold = 3,
    Money = 4,
}
