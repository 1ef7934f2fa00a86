// Written from its callers: only the members they read.
public enum PlanetMainType
{
    ISLE = 0,
}
