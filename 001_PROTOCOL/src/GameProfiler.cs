using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Timings of the loading steps, kept by category for the profiler dialog. Each category also has
/// a total under "max", named after the category, spanning from its first start to its last end.
/// </summary>
public class GameProfiler
{
    public enum Category
    {
        MISC,
        SCENE,
        NDT,
        max,
    }

    public class ProfData
    {
        public string name;
        public int frame;
        public float start;
        public float complete;
    }

    static GameProfiler _instance = null;

    public static GameProfiler Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameProfiler();
            return _instance;
        }
    }

    public Dictionary<Category, List<ProfData>> profileCategory = new Dictionary<Category, List<ProfData>>();

    GameProfiler()
    {
        foreach (Category c in Enum.GetValues(typeof(Category)))
            profileCategory[c] = new List<ProfData>();
    }

    /// <summary>
    /// Records a step that began at start and ends now, and widens its category's total.
    /// </summary>
    public void AddProfileData(Category category, string name, float start)
    {
        float now = Time.realtimeSinceStartup;
        profileCategory[category].Add(new ProfData { name = name, frame = Time.frameCount, start = start, complete = now });

        string totalName = category.ToString();
        List<ProfData> totals = profileCategory[Category.max];
        ProfData total = totals.Find(d => d.name == totalName);
        if (total == null)
            totals.Add(new ProfData { name = totalName, frame = Time.frameCount, start = start, complete = now });
        else
        {
            total.start = Mathf.Min(total.start, start);
            total.complete = Mathf.Max(total.complete, now);
            total.frame = Time.frameCount;
        }
    }

    /// <summary>
    /// Appends one line to a log file in the persistent data folder.
    /// </summary>
    public void _LOGFILE_DIRECT(string fileName, string log)
    {
        string path = Path.Combine(Application.persistentDataPath, fileName);
        File.AppendAllText(path, string.Format("[{0}] {1}{2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), log, Environment.NewLine));
    }
}
