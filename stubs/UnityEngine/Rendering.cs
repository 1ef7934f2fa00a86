// Stand-in for the Unity engine (not Unity itself): renderers and meshes, keeping what is set on them
// and drawing nothing.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Mesh() { name = ""; }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MeshRenderer : Renderer { }
}
