/*
 * Lord skill node whose UpgradeSkill override is empty, so upgrading it sends nothing to the
 * server.
 */
using FlatBuffers;
using GameLogic.Buff;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Skill.Tree;

public class LSActiveNode : LordSkillNode
{
    public LSActiveNode(IStock i_stock) : base(i_stock)
    { }

    public override void UpgradeSkill(byte skillCategory, short skillPointCnt = 1) { }
} ///:~
