// Written from its callers: only the members they read.
public enum LangCode
{
    ja_JP = 0,
    ko_KR = 1,
    zh_TW = 2,
}
