/*
 * Two loaders that read a whole text into a string, one from a file on disk and one from a Unity
 * Resources TextAsset. Each returns false on any exception, leaving context empty.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ValtaNix
{
    public static class ContextLoader
    {
        public class AtFile : IContextLoader
        {
            public bool Load(string path, out string context)
            {
                context = string.Empty;

                try
                {
                    // FileShare.ReadWrite lets the read open a file that another process holds
                    // open for writing.
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        // With BOM detection on, a byte order mark overrides Encoding.Default.
                        using (var rs = new StreamReader(fs, Encoding.Default, true))
                        {
                          context = rs.ReadToEnd();
                        }
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public class AtUnityResource : IContextLoader
        {
            public bool Load(string path, out string context)
            {
                context = string.Empty;

                try
                {
                    // Resources.Load takes a path relative to a Resources folder without the file
                    // extension.
                    var textAsset = Resources.Load(path) as TextAsset;
                    // A missing or non-text asset yields null here, so this line throws and the
                    // loader returns false.
                    context = textAsset.text;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
