/*
 * Stock types for lord and research skills, each adding a work index that starts at 0.
 */
namespace Skill
{
    namespace Tree
    {
        public class LordSkillStock : IStock
        {
            public long _workIDX = 0;
        }

        public class RSStock : IStock
        {
            public long _workIDX = 0;
        }
    }
}
