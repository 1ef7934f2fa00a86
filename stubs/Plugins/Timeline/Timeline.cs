// Stand-in for the pieces of Unity's Timeline package that the game's Cinemachine track calls:
// a track holds clips (each naming its asset) and builds its mixer playable; the attributes say
// which clips, bindings, media and colour a track has.
using System;
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineClip
    {
        public Object asset;
        public string displayName;
    }

    public abstract class TrackAsset : PlayableAsset
    {
        [SerializeField]
        List<TimelineClip> m_Clips = new List<TimelineClip>();

        public IEnumerable<TimelineClip> GetClips()
        {
            return m_Clips;
        }

        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return Playable.Create(graph, inputCount);
        }
    }

    public class TimelineAsset : PlayableAsset
    {
        public enum MediaType
        {
            Animation,
            Audio,
            Script
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        public readonly Type inspectedType;
        public TrackClipTypeAttribute(Type clipClass) { inspectedType = clipClass; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackMediaTypeAttribute : Attribute
    {
        public readonly TimelineAsset.MediaType m_MediaType;
        public TrackMediaTypeAttribute(TimelineAsset.MediaType mt) { m_MediaType = mt; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackBindingTypeAttribute : Attribute
    {
        public readonly Type type;
        public TrackBindingTypeAttribute(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public Color color { get; private set; }
        public TrackColorAttribute(float r, float g, float b) { color = new Color(r, g, b); }
    }
}
