// The start: does the Unity player's part for the game and no more. It sets the player's folders,
// builds the start scene from Data/StartScene.txt (objects and the game's components on them, by
// type name, as the scene would hold them), applies Data/player.settings (which points the game's
// server settings at 127.0.0.1), then runs frames until the game quits or the frame count given
// with --frames is reached. Between two frames it takes a line of standard input, a command of the
// screen and the touch (see Commands); --device names the device the game signs in with.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        const float FRAME_TIME = 1f / 30f;

        public static int Main(string[] args)
        {
            int maxFrames = -1;
            string device = null;
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == "--frames" && i + 1 < args.Length)
                    maxFrames = int.Parse(args[++i]);
                else if (args[i] == "--device" && i + 1 < args.Length)
                    device = args[++i];
            }

            string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
            // Each device keeps its own persistent folder.
            string persistentPath = Path.Combine(AppContext.BaseDirectory, device == null ? "Persistent" : "Persistent-" + device);
            if (device != null)
                SystemInfo.deviceUniqueIdentifier = device;
            Application.SetFolders(dataPath, persistentPath);
            FrameLoop.DefaultDeltaTime = FRAME_TIME;

            Dictionary<Type, List<Component>> scene = StartScene.Build(Path.Combine(dataPath, "StartScene.txt"));
            StartScene.ApplySettings(Path.Combine(dataPath, "player.settings"), scene);
            // The chat's translator is the plug-in's stand-in on this machine.
            WebAccess.Rewrite = Translator.TranslatorService.Rewrite;

            // The typed commands, read on their own thread and taken one a frame.
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string typed;
                while ((typed = Console.ReadLine()) != null)
                    lines.Add(typed);
                lines.CompleteAdding();
            }) { IsBackground = true, Name = "Player_Input" }.Start();

            var clock = Stopwatch.StartNew();
            int frame = 0;
            int waitUntil = 0;
            while (!Application.QuitRequested && (maxFrames < 0 || frame < maxFrames))
            {
                string line;
                if (frame >= waitUntil && lines.TryTake(out line))
                {
                    int frames;
                    string printed = Commands.Run(line, out frames);
                    if (printed.Length > 0)
                        Console.WriteLine(printed);
                    waitUntil = frame + frames;
                    if (Application.QuitRequested)
                        break;
                }
                FrameLoop.RunFrame();
                ++frame;
                // Frames keep real time, as the game's timers read it.
                int wait = (int)(frame * FRAME_TIME * 1000f - clock.ElapsedMilliseconds);
                if (wait > 0)
                    Thread.Sleep(wait);
            }
            FrameLoop.Quit();
            return Application.ExitCode;
        }
    }

    /// <summary>
    /// The start scene from its plain description, and the settings applied to it.
    /// </summary>
    public static class StartScene
    {
        /// <summary>
        /// Each line: an object's path (parents first, '/' between names), ':', then the components
        /// it carries, by type name. Lines starting with '#' are notes.
        /// </summary>
        public static Dictionary<Type, List<Component>> Build(string file)
        {
            var made = new Dictionary<Type, List<Component>>();
            foreach (string[] parts in Lines(file, ':'))
            {
                GameObject go = FindOrCreate(parts[0].Trim());
                // A camera root's layer cameras C1 to C5 stand on the layer of their name, the one
                // whose objects they show and touch (C0 stays on the default layer).
                if (go.transform.parent != null && go.transform.parent.parent != null && go.transform.parent.parent.name == "@CamRoot"
                    && go.name.Length == 2 && go.name[0] == 'C' && go.name[1] >= '1' && go.name[1] <= '5')
                    go.layer = LayerMask.NameToLayer(go.name);
                foreach (string typeName in parts[1].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Type type = FindType(typeName);
                    if (type == null)
                        throw new InvalidDataException(string.Format("{0}: no component type {1}", file, typeName));
                    Component c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (!made.ContainsKey(type))
                        made[type] = new List<Component>();
                    made[type].Add(c);
                }
            }
            return made;
        }

        /// <summary>
        /// Each line: Type.member = value, or Type.member.field = value for a field of a member that
        /// holds a struct. A static member is set on the type; another on each component of that type
        /// in the start scene.
        /// </summary>
        public static void ApplySettings(string file, Dictionary<Type, List<Component>> scene)
        {
            foreach (string[] parts in Lines(file, '='))
            {
                string name = parts[0].Trim();
                int dot = name.LastIndexOf('.');
                Type type = FindType(name.Substring(0, dot));
                string memberName = name.Substring(dot + 1);
                const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                // Type.member.field: a field of a member that holds a struct.
                string subField = null;
                int dot2 = dot > 0 ? name.LastIndexOf('.', dot - 1) : -1;
                if (type == null && dot2 > 0)
                {
                    type = FindType(name.Substring(0, dot2));
                    subField = memberName;
                    memberName = name.Substring(dot2 + 1, dot - dot2 - 1);
                }
                FieldInfo field = type == null ? null : type.GetField(memberName, flags);
                PropertyInfo prop = type == null || field != null ? null : type.GetProperty(memberName, flags);
                if (field == null && prop == null)
                    throw new InvalidDataException(string.Format("{0}: no setting {1}", file, name));

                Type valueType = field != null ? field.FieldType : prop.PropertyType;
                FieldInfo inner = subField == null ? null : valueType.GetField(subField, flags);
                if (subField != null && inner == null)
                    throw new InvalidDataException(string.Format("{0}: no setting {1}", file, name));
                if (inner != null)
                    valueType = inner.FieldType;
                object value = typeof(Component).IsAssignableFrom(valueType)
                    ? FindComponent(parts[1].Trim(), file)
                    : valueType.IsEnum ? Enum.Parse(valueType, parts[1].Trim())
                    : Convert.ChangeType(parts[1].Trim(), valueType);
                bool isStatic = field != null ? field.IsStatic : prop.GetMethod.IsStatic;
                IEnumerable<object> targets = isStatic ? new object[] { null }
                    : (scene.TryGetValue(type, out List<Component> list) ? list.Cast<object>() : Enumerable.Empty<object>());
                foreach (object target in targets)
                {
                    object set = value;
                    if (inner != null)
                    {
                        set = field != null ? field.GetValue(target) : prop.GetValue(target);
                        inner.SetValue(set, value);
                    }
                    if (field != null)
                        field.SetValue(target, set);
                    else
                        prop.SetValue(target, set);
                }
            }
        }

        // "object path:component type", as the scene holds it.
        static Component FindComponent(string reference, string file)
        {
            int colon = reference.LastIndexOf(':');
            GameObject go = colon > 0 ? GameObject.Find(reference.Substring(0, colon)) : null;
            Type type = colon > 0 ? FindType(reference.Substring(colon + 1)) : null;
            Component c = go != null && type != null ? go.GetComponent(type) : null;
            if (c == null)
                throw new InvalidDataException(string.Format("{0}: no component {1}", file, reference));
            return c;
        }

        static IEnumerable<string[]> Lines(string file, char separator)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                int at = line.IndexOf(separator);
                if (at <= 0)
                    throw new InvalidDataException(string.Format("{0}: no '{1}' in \"{2}\"", file, separator, line));
                yield return new[] { line.Substring(0, at), line.Substring(at + 1) };
            }
        }

        static GameObject FindOrCreate(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go != null)
                return go;
            int slash = path.LastIndexOf('/');
            go = new GameObject(slash < 0 ? path : path.Substring(slash + 1));
            if (slash > 0)
                go.transform.SetParent(FindOrCreate(path.Substring(0, slash)).transform, false);
            return go;
        }

        // The game's types by name, then the engine's (also without "UnityEngine.") and plug-ins' ones.
        static Type FindType(string name)
        {
            foreach (string asmName in new[] { "Game", "UnityEngine", "NGUI", "Plugins" })
            {
                Assembly asm;
                try { asm = Assembly.Load(asmName); }
                catch (FileNotFoundException) { continue; }
                Type type = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
