// Stand-in for the SimpleJSON helper script (namespace SimpleJSON), written from the game's
// callers: JSON.Parse gives a node read by key, as text or as a number or boolean. The parsing is
// the one of the platform SDK's copy (PrivateDradevo.SimpleJSON), which this wraps.
using Inner = PrivateDradevo.SimpleJSON;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly Inner.JSONNode node;

        internal JSONNode(Inner.JSONNode node)
        {
            this.node = node;
        }

        /// <summary>A missing key gives a node whose value is null, 0 or false.</summary>
        public JSONNode this[string aKey]
        {
            get { return new JSONNode(node == null ? null : node[aKey]); }
        }

        public string Value { get { return node == null ? null : (string)node; } }
        public int AsInt { get { return node == null ? 0 : node.AsInt; } }
        public float AsFloat { get { return node == null ? 0f : node.AsFloat; } }
        public bool AsBool { get { return node == null ? false : node.AsBool; } }

        public static implicit operator string(JSONNode d)
        {
            return ReferenceEquals(d, null) ? null : d.Value;
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToString();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            Inner.JSONNode node = Inner.JSON.Parse(aJSON);
            return node == null ? null : new JSONNode(node);
        }
    }
}
