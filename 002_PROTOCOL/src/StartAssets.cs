/*
 * Holds a serialized list of path-to-object pairs. On Awake it switches Bundles to StartAssetMode
 * and copies the list into a static dictionary that Bundles.Load reads through LoadAsset.
 * OnDisable empties and drops the dictionary, so LoadAsset works only between an Awake and the
 * next OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets;

public class StartAssets : ButtonMonoBehaviour {
    private static Dictionary<string, UnityEngine.Object> assetsDictionary = null;
    private List<string> buttons = new List<string>( new string[] { "Binding" } );

    [Serializable]
    public class Data {
        public string path;
        public UnityEngine.Object obj;
    }
    public int assetsCount;
    public List<Data> assets;

    public bool collectMode;



    public override List<string> Buttons {
        get {
            return buttons;
        }
    }

    private void Awake()
    {
        Bundles.SetMode(Assets.Bundles.Modes.StartAssetMode);
        // Filled only when null, so a second StartAssets does not add its list while the first
        // one's dictionary exists.
        if (assetsDictionary == null)
        {
            assetsDictionary = new Dictionary<string, UnityEngine.Object>();
            foreach (var item in assets)
            {
                // Dictionary.Add throws ArgumentException if two entries share a path.
                assetsDictionary.Add(item.path, item.obj);
            }
        }
    }

    private void OnDisable()
    {
        SaveCollectData();
        if (assetsDictionary != null)
        {
            assetsDictionary.Clear();
            assetsDictionary = null;
        }
    }

    public void SaveCollectData()
    {
    }

    /// <summary>
    /// collect 된 자산을 실제로는 assetbundle을 사용해서 로딩을 한다.
    /// </summary>
    public static void SwitchToAssetBundleMode()
    {
        Bundles.SetMode(Assets.Bundles.Modes.AssetBundleMode);
    }

    public static T LoadAsset<T>(string path) where T : UnityEngine.Object
    {
        if( assetsDictionary.ContainsKey(path) )
        {
            // The as cast returns null when the stored object is not a T.
            return assetsDictionary[path] as T;
        }
        return null;
    }
}
