// Stand-in for the pieces of Unity's Playables API that the game's Cinemachine timeline track
// calls (its only caller): a graph whose resolver finds exposed references (none are bound here), playables with a
// count of inputs, script playables that carry a behaviour, and playable assets. Nothing plays:
// no graph is evaluated on this machine.
namespace UnityEngine.Playables
{
    /// <summary>Resolves an exposed reference by its name.</summary>
    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(string name, out bool idValid);
    }

    public struct ExposedReference<T> where T : Object
    {
        public string exposedName;
        public T defaultValue;

        /// <summary>The object the resolver holds under exposedName, else the default value.</summary>
        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null && !string.IsNullOrEmpty(exposedName))
            {
                bool valid;
                Object value = resolver.GetReferenceValue(exposedName, out valid);
                if (valid)
                    return value as T;
            }
            return defaultValue;
        }
    }

    /// <summary>A graph; no director binds objects to it here, so its resolver holds none.</summary>
    public class PlayableGraph
    {
        sealed class EmptyTable : IExposedPropertyTable
        {
            public Object GetReferenceValue(string name, out bool idValid)
            {
                idValid = false;
                return null;
            }
        }

        static readonly IExposedPropertyTable resolver = new EmptyTable();

        public IExposedPropertyTable GetResolver()
        {
            return resolver;
        }
    }

    public interface IPlayableBehaviour
    {
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour
    {
    }

    public class Playable
    {
        public PlayableGraph Graph { get; private set; }
        public int InputCount { get; private set; }

        protected Playable(PlayableGraph graph, int inputCount)
        {
            Graph = graph;
            InputCount = inputCount;
        }

        public static Playable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new Playable(graph, inputCount);
        }

        public void SetInputCount(int value)
        {
            InputCount = value;
        }
    }

    public class ScriptPlayable<T> : Playable where T : class, IPlayableBehaviour, new()
    {
        readonly T behaviour = new T();

        public T Behaviour { get { return behaviour; } }

        ScriptPlayable(PlayableGraph graph, int inputCount) : base(graph, inputCount)
        {
        }

        public static new ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0)
        {
            return new ScriptPlayable<T>(graph, inputCount);
        }
    }

    public abstract class PlayableAsset : ScriptableObject
    {
    }
}
