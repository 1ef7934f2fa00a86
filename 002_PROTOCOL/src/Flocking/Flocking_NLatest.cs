/*
 * Declares flocking option enums and a path-follow interface whose GetTargetData writes a position
 * and a direction through ref parameters for a given ratio and offset. In LeaderMode, MAX is 4,
 * but AnyLeader (5) and UseAvg (6) follow it.
 */
namespace Flocking
{
    public enum LeaderMode : int
    {
        FollowBoss = 0,
        ArroundBoss = 1,
        None = 2,
        Autonomouse = 3,
        MAX = 4,
        AnyLeader = 5,
        UseAvg = 6,
    };
    public enum FormationMove : int
    {
        Default = 0,
        Vee = 1,
        FollowTargetOffset = 2,
        MAX = 3,
    };
    public enum Mode : int
    {
        Default = 0,
        FollowLeader = 1,
        AroundLeader = 2,
        FollowPath = 3,
        FollowLeaderPath = 4,
        Anotonomouse = 5,
        VeeFormation = 6,
        MAX = 7,
    };
    public interface IPathFollow
    {
        void GetTargetData(float ratio, UnityEngine.Vector3 offset, ref UnityEngine.Vector3 pos, ref UnityEngine.Vector3 dir);
    }
}
