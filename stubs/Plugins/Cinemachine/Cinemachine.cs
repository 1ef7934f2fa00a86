// Stand-in for the pieces of the Cinemachine package that the game's own Cinemachine files
// (Cinemachine/Timeline, Cinemachine/Utility) call: the virtual camera base and its name, the
// brain that a track binds to, the shot clip that names a virtual camera, and the track's mixer.
using UnityEngine;
using UnityEngine.Playables;

namespace Cinemachine
{
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public string Name { get { return name; } }
    }

    public class CinemachineBrain : MonoBehaviour
    {
    }
}

namespace Cinemachine.Timeline
{
    public sealed class CinemachineShot : PlayableAsset
    {
        public ExposedReference<CinemachineVirtualCameraBase> VirtualCamera;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            return Playable.Create(graph);
        }
    }

    /// <summary>The behaviour of a Cinemachine track's mixer playable: one input a shot.</summary>
    public sealed class CinemachineMixer : PlayableBehaviour
    {
    }
}
