/*
 * Holds one skill's owner ID, kind and level from the FlatBuffers COMMON_SKILL message. Set never
 * writes SkillCategory, so it stays 0 unless assigned.
 */
namespace PROTOCOL.COMMON
{
    public class SKILL_INFO
    {
        public long UID = 0;
        public int SkillKind;
        public short SkillLevel;
        public int SkillCategory;

        public SKILL_INFO() { }

        public void Set(PROTOCOL.FLATBUFFERS.COMMON_SKILL i_info)
        {
            UID = i_info.UID;
            SkillKind = i_info.SkillKind;
            SkillLevel = i_info.SkillLevel;
        }
    }
}
