/*
 * A Timeline track of CinemachineShot clips bound to a CinemachineBrain; building its mixer
 * relabels each clip with the name of the camera it resolves to and returns a CinemachineMixer
 * playable.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Cinemachine.Timeline
{
    [TrackClipType(typeof(CinemachineShot))]
    [TrackMediaType(TimelineAsset.MediaType.Script)]
    [TrackBindingType(typeof(CinemachineBrain))]
    [TrackColor(0.53f, 0f, 0.08f)]
    [System.Serializable]
    public class CinemachineTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            foreach (TimelineClip clip in GetClips())
            {
                CinemachineShot shot = (CinemachineShot)clip.asset;
                CinemachineVirtualCameraBase vcam = shot.VirtualCamera.Resolve(graph.GetResolver());
                // Clips whose camera reference does not resolve in this graph keep their current
                // label.
                if (vcam != null)
                    clip.displayName = vcam.Name; 
            }
            ScriptPlayable<CinemachineMixer> playable = ScriptPlayable<CinemachineMixer>.Create(graph, 0);
            playable.SetInputCount(inputCount);
            return playable;
        }
    }
}
