// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eGuildResearchType
    {
        eGuildResearchType_Research = 0,
    }
}
