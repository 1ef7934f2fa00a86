// The part of the Cinemachine package that the project's Cinemachine track creates and that is not
// in the project: the behaviour of the track's mixer playable, one input a shot. No graph is
// evaluated on this player, so it blends nothing.
using UnityEngine.Playables;

namespace Cinemachine.Timeline
{
    public sealed class CinemachineMixer : PlayableBehaviour
    {
    }
}
