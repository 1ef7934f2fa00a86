/*
 * Keeps one persistent manager object that loads UIAtlas prefabs from a fixed bundle folder on
 * first request and caches them in a list for later calls. The Instance getter creates a
 * DontDestroyOnLoad holder on demand, and Awake destroys the GameObject of any later duplicate.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtlasManager : MonoBehaviour
{
    private static AtlasManager _instance;

    private string path = "Assets/Bundles/UI/Atlas/";
    private List<UIAtlas> _atlases = new List<UIAtlas>();

    public static AtlasManager Instance
    {
        get
        {
            if (null == _instance)
            {
                // AddComponent runs Awake immediately; Awake sees _instance still null and
                // registers this component before the getter assigns it again.
                GameObject holder = new GameObject("@AtlasManager");
                DontDestroyOnLoad(holder);
                _instance = holder.AddComponent<AtlasManager>();
            }

            return _instance;
        }
        set { _instance = value; }
    }

    private void Awake()
    {
        if (null == _instance)
        {
            DontDestroyOnLoad(this);
            _instance = this;
        }
        else if (Instance != this)
        {
            // This destroys the whole GameObject, not only the extra component.
            Destroy(gameObject);
        }
    }

    public UIAtlas Get(string atlasName)
    {
        UIAtlas atlas = _atlases.Find(first =>
        {
            // Null entries are skipped, which includes atlases whose Unity objects have since been
            // destroyed.
            if (null == first) return false;
            return first.name == atlasName;
        });

        if (null == atlas)
        {
            // For example, atlasName "Main" loads "Assets/Bundles/UI/Atlas/Main.prefab".
            string name = string.Format("{0}{1}.prefab", path, atlasName);
            GameObject atlasPrefab = Assets.Bundles.Load<GameObject>(name);
            if (null != atlasPrefab) atlas = atlasPrefab.GetComponent<UIAtlas>();

            // A failed load is not cached, so every later call for that name tries the bundle
            // again.
            if (null != atlas)
            {
                _atlases.Add(atlas);
            }
        }

        return atlas;
    }
}
