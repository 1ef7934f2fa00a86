// Stand-in for the Unity engine (not Unity itself): a prefab that ships with the game, written as a plain
// JSON description of what its code binds and reads:
//   { "name": "Dlg", "active": true, "tag": "...", "layer": 5 or "UI",
//     "position": [x,y,z], "rotation": [x,y,z] (euler), "scale": [x,y,z], "rect": true,
//     "components": [ { "type": "UILabel", "enabled": true, "values": { "text": "OK", "color": [1,1,1,1] } } ],
//     "children": [ { ... } ] }
// In "values", a member of an Object type takes "@" (the root), "@A/B" (an object by path below the root)
// or "@A/B:Type" (a component there), or else an asset path that Resources loads; an AnimationClip may also be
// stated in place: { "name": "Clip", "length": 3, "events": [ { "time": 1, "functionName": "OnHit" } ] }.
// The loaded prefab is an asset: outside the scene, its scripts never wake; Instantiate makes live copies.
// As in the engine, Instantiate copies what is serialized: for the game's own scripts that is public fields
// and [SerializeField] fields, so a description sets those (properties suit the stand-ins' components).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Prefabs
    {
        private sealed class Pending
        {
            public Component Component;
            public JsonElement Values;
        }

        internal static GameObject Load(string json, string fallbackName)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var pending = new List<Pending>();
                GameObject root = Build(doc.RootElement, null, fallbackName, pending);
                foreach (Pending p in pending)
                {
                    Component c = p.Component;
                    try { JsonValues.Fill(c, p.Values, (s, t) => Resolve(root, s, t)); }
                    catch (Exception e) { Debug.LogError("prefab " + root.name + ": " + c.GetType().Name + ": " + e.Message); }
                }
                return root;
            }
        }

        private static GameObject Build(JsonElement e, Transform parent, string fallbackName, List<Pending> pending)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : fallbackName;
            bool rect = e.TryGetProperty("rect", out JsonElement r) && r.ValueKind == JsonValueKind.True;
            GameObject go = GameObject.CreateAsset(name, rect);
            if ((object)parent != null) go.transform.LinkParent(parent);
            if (e.TryGetProperty("active", out JsonElement a)) go.SetActiveRaw(a.ValueKind != JsonValueKind.False);
            if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out JsonElement layer))
                go.layer = layer.ValueKind == JsonValueKind.Number ? layer.GetInt32() : LayerMask.NameToLayer(layer.GetString());
            Transform t = go.transform;
            if (e.TryGetProperty("position", out JsonElement p)) t.localPosition = (Vector3)JsonValues.Convert(p, typeof(Vector3), null, null);
            if (e.TryGetProperty("rotation", out JsonElement ro)) t.localRotation = (Quaternion)JsonValues.Convert(ro, typeof(Quaternion), null, null);
            if (e.TryGetProperty("scale", out JsonElement sc)) t.localScale = (Vector3)JsonValues.Convert(sc, typeof(Vector3), null, null);
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonElement ce in comps.EnumerateArray())
                {
                    string typeName = ce.GetProperty("type").GetString();
                    Type type = TypeLookup.Find(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogWarning("prefab " + name + ": no component type '" + typeName + "'");
                        continue;
                    }
                    Component c = type == typeof(Transform) || type == typeof(RectTransform) ? go.AddComponent(type) : Attach(go, type);
                    if (c is Behaviour b && ce.TryGetProperty("enabled", out JsonElement en)) b.SetEnabledRaw(en.ValueKind != JsonValueKind.False);
                    if (ce.TryGetProperty("values", out JsonElement vals)) pending.Add(new Pending { Component = c, Values = vals.Clone() });
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement ch in children.EnumerateArray()) Build(ch, t, "GameObject", pending);
            return go;
        }

        // Adds a component to an asset object without waking it (the asset's scripts never run).
        private static Component Attach(GameObject go, Type type)
        {
            var c = GameObject.NewComponent(type);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            return c;
        }

        private static Object Resolve(GameObject root, string s, Type type)
        {
            if (string.IsNullOrEmpty(s)) return null;
            if (s[0] != '@') return Resources.Load(s, type);
            string path = s.Substring(1);
            string comp = null;
            int colon = path.IndexOf(':');
            if (colon >= 0) { comp = path.Substring(colon + 1); path = path.Substring(0, colon); }
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if ((object)t == null) { Debug.LogWarning("prefab " + root.name + ": no object '" + path + "'"); return null; }
            if (comp != null) return t.gameObject.GetComponent(comp);
            if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
            if (typeof(Component).IsAssignableFrom(type)) return t.gameObject.GetComponent(type);
            return null;
        }
    }
}
