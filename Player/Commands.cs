// The screen and the touch of the Unity player, as typed commands: `show` prints the open forms with
// their labels' texts and their buttons', toggles' and inputs' paths (`#2`, `#3`... after a path that
// another's repeats); `click`, `type` and `drag` send a touch or the keyboard's text to an active
// object; `wait N` runs N frames; `quit` quits the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Commands
    {
        /// <summary>
        /// Runs one command line; returns what it prints (empty for a command that prints nothing).
        /// A `wait N` line sets the frames to run before the next line.
        /// </summary>
        public static string Run(string line, out int waitFrames)
        {
            waitFrames = 0;
            string[] words = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return string.Empty;
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "show":
                    return Show();
                case "click":
                    return Click(rest);
                case "type":
                {
                    string[] args = rest.Split(new[] { ' ' }, 2);
                    return Type(args[0], args.Length > 1 ? args[1] : string.Empty);
                }
                case "drag":
                {
                    string[] args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    float dx, dy;
                    if (args.Length != 3 || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                        || !float.TryParse(args[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
                        return "usage: drag NAME DX DY";
                    return Drag(args[0], new Vector2(dx, dy));
                }
                case "wait":
                    if (!int.TryParse(rest, out waitFrames) || waitFrames < 0)
                        return "usage: wait N";
                    return string.Empty;
                case "quit":
                    Application.Quit();
                    return string.Empty;
                default:
                    return "commands: show, click NAME, type NAME TEXT, drag NAME DX DY, wait N, quit";
            }
        }

        /// <summary>
        /// Each open form (active, under UI Root, then in the world), then in it each active label's
        /// text and each active button's, toggle's and input's path.
        /// </summary>
        public static string Show()
        {
            StringBuilder screen = new StringBuilder();
            // UI Root's forms first, then those that stand in the world (a building's name and level).
            List<GameObject> roots = Roots();
            roots.Sort((a, b) => (b.name == "UI Root").CompareTo(a.name == "UI Root"));
            Dictionary<string, int> shown = new Dictionary<string, int>();
            foreach (GameObject root in roots)
                ShowForms(root.transform, screen, shown);
            return screen.ToString().TrimEnd('\n');
        }

        static void ShowForms(Transform t, StringBuilder screen, Dictionary<string, int> shown)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            if (t.GetComponent<UIForm>() != null)
            {
                screen.Append(t.name).Append('\n');
                ShowContents(t, t, screen, shown);
                return;
            }
            for (int i = 0; i < t.childCount; ++i)
                ShowForms(t.GetChild(i), screen, shown);
        }

        static void ShowContents(Transform form, Transform t, StringBuilder screen, Dictionary<string, int> shown)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            UILabel label = t.GetComponent<UILabel>();
            if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
                screen.Append("  ").Append(label.text.Replace("\n", "\\n")).Append('\n');
            string kind = t.GetComponent<UIInput>() != null ? "input"
                : t.GetComponent<UIToggle>() != null ? "toggle"
                : t.GetComponent<UIButton>() != null || t.GetComponent<UIEventListener>() != null ? "button"
                : null;
            if (kind != null)
            {
                // The 2nd, 3rd... button of a path already shown: `#2`, `#3`... after it.
                string path = PathOf(t, form.parent);
                int n;
                shown[path] = n = shown.TryGetValue(path, out n) ? n + 1 : 1;
                screen.Append("  [").Append(kind).Append("] ").Append(path).Append(n > 1 ? "#" + n : "").Append('\n');
            }
            for (int i = 0; i < t.childCount; ++i)
                ShowContents(form, t.GetChild(i), screen, shown);
        }

        /// <summary>
        /// A click as the game receives a touch on the object: NGUI's press, release and click. An
        /// object of the game's world (in no form) is touched where it stands on the screen of the
        /// camera that shows it: the touch falls through the UI to the game's camera input. Of the
        /// objects by that name, the first on the screen.
        /// </summary>
        public static string Click(string name)
        {
            List<GameObject> found = FindAll(name);
            if (found.Count == 0)
                return NotFound(name);
            GameObject go = found[0];
            if (go.GetComponentInParent<UIForm>() != null || UICamera.fallThrough == null)
            {
                UICamera.Click(go);
                return string.Empty;
            }
            foreach (GameObject each in found)
            {
                Collider collider = each.GetComponent<Collider>();
                Vector3 at = collider != null ? collider.bounds.center : each.transform.position;
                foreach (Camera camera in Camera.allCameras)
                {
                    Vector3 screen = camera.WorldToScreenPoint(at);
                    // The touch's receiver (the fall-through object) casts its rays from its layer cameras, not its own.
                    if (camera.transform.root.name != "UI Root" && camera.gameObject != UICamera.fallThrough && camera.gameObject.activeInHierarchy && screen.z > camera.nearClipPlane
                        && camera.pixelRect.Contains(new Vector2(screen.x, screen.y)))
                    {
                        UICamera.ClickAt(new Vector2(screen.x, screen.y));
                        return string.Empty;
                    }
                }
            }
            return name + ": not on the screen";
        }

        /// <summary>
        /// The keyboard's text into the input, then its submit.
        /// </summary>
        public static string Type(string name, string text)
        {
            GameObject go = Find(name);
            UIInput input = go != null ? go.GetComponent<UIInput>() : null;
            if (input == null)
                return go == null ? NotFound(name) : name + ": not an input";
            UICamera.Notify(go, "OnSelect", true);
            input.value = string.Empty;
            input.Insert(text);
            input.Submit();
            UICamera.Notify(go, "OnSelect", false);
            return string.Empty;
        }

        /// <summary>
        /// A finger pressed on the object, moved by the delta in screen pixels, and lifted.
        /// </summary>
        public static string Drag(string name, Vector2 delta)
        {
            GameObject go = Find(name);
            if (go == null)
                return NotFound(name);
            UICamera.Press(go, true);
            UICamera.Drag(go, delta);
            UICamera.Press(go, false);
            return string.Empty;
        }

        static string NotFound(string name)
        {
            return name + ": nothing active by that name";
        }

        /// <summary>
        /// The active object whose path is the name or ends with it ('/' between names); UI Root's first.
        /// NAME#N: the Nth of them, as `show` numbers a path that repeats.
        /// </summary>
        public static GameObject Find(string name)
        {
            List<GameObject> found = FindAll(name, 1);
            return found.Count > 0 ? found[0] : null;
        }

        // The active objects by that name, UI Root's first, up to the most; NAME#N: the Nth alone.
        static List<GameObject> FindAll(string name, int most = int.MaxValue)
        {
            List<GameObject> found = new List<GameObject>();
            if (string.IsNullOrEmpty(name))
                return found;
            int hash = name.LastIndexOf('#'), nth;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth) && nth > 0)
            {
                found = FindAll(name.Substring(0, hash), nth);
                return found.Count == nth ? found.GetRange(nth - 1, 1) : new List<GameObject>();
            }
            List<GameObject> roots = Roots();
            roots.Sort((a, b) => (b.name == "UI Root").CompareTo(a.name == "UI Root"));
            foreach (GameObject root in roots)
                Find(root.transform, name.Trim('/'), found, most);
            return found;
        }

        static void Find(Transform t, string name, List<GameObject> found, int most)
        {
            if (found.Count == most || !t.gameObject.activeInHierarchy)
                return;
            string path = PathOf(t, null);
            if (path == name || path.EndsWith("/" + name, StringComparison.Ordinal))
                found.Add(t.gameObject);
            for (int i = 0; i < t.childCount; ++i)
                Find(t.GetChild(i), name, found, most);
        }

        static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (t.parent == null)
                    roots.Add(t.gameObject);
            }
            return roots;
        }

        // The names from below the top (null: from the root) down to the object, '/' between them.
        static string PathOf(Transform t, Transform top)
        {
            string path = t.name;
            for (Transform p = t.parent; p != null && p != top; p = p.parent)
                path = p.name + "/" + path;
            return path;
        }
    }
}
