/*
 * Lord skill node that upgrades by sending a lord skill upgrade request packet to the game server.
 */
using FlatBuffers;
using GameLogic.Buff;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Skill.Tree;
using System;

public class LSPassiveNode : LordSkillNode
{
    public LSPassiveNode(IStock i_stock) : base(i_stock)
    { }

    public override void UpgradeSkill(byte skillCategory, short skillPointCnt = 1)
    {
        // The request is built inside a delegate passed to SendBytes along with the request and
        // acknowledgement packet IDs. It carries the category, this node's stock kind and the
        // point count, which defaults to one.
        Func<object> createObject = () =>
        {
            var request = GS_LORD_SKILLUPGRADE_REQ.CreateGS_LORD_SKILLUPGRADE_REQ(
                NFlatBufferBuilder.FBB, skillCategory,		// 리디자인 전 스킬 카테고리 0. 군사 1. 개발 2. 내정
                _stock._kind, skillPointCnt);
            return request;
        };


        NFlatBufferBuilder.SendBytes<GS_LORD_SKILLUPGRADE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_SKILLUPGRADE_REQ, ePACKET_ID.GS_LORD_SKILLUPGRADE_ACK, createObject);
    }
} ///:~
