/*
 * Lists clear types as integers; values jump to 10, 15 and 99.
 */
namespace STORY
{
// 클리어 타입
public enum CLEAR_TYPE
{
	AUTO = 1,
	VICTORY,
	DEFEAT,
	ASSEMBLE = 10,
	ASSEMBLE_SUPPORT,
	ATTACK = 15,		//공격대
	DELAYTIME = 99,
}
}
