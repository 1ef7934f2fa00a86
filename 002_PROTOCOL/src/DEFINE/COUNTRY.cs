// Written from its callers: only the members they read.
public enum COUNTRY
{
    USA = 0,
    UK = 1,
}
