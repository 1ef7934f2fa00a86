// Written from its callers: the guild research kind under the name a research slot compares with.
namespace DEFINE
{
    public static class eGuildResearchType
    {
        public const GuildDefine.eGUILD_RESEARCH_TYPE eGuildResearchType_Research = GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH;
    }
}
