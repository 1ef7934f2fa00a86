using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out effect objects from RecycleManager's pools and takes them back. An effect is placed
/// under the object it belongs to, may get its layer, scale, sorting order and render queue, and
/// may go back by itself after a lifetime (the "managed" ones) or call back when it has played.
/// Effects named by a bundle path instead of a kind are loaded and copied, and destroyed on
/// release.
/// </summary>
public class FXManager : MonoBehaviour
{
    static FXManager _instance = null;

    public static FXManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("FXManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<FXManager>();
            }
            return _instance;
        }
    }

    // The kind each handed-out effect came from; -1 for those copied from a path.
    readonly Dictionary<GameObject, int> _kinds = new Dictionary<GameObject, int>();
    // The time a managed effect goes back.
    readonly Dictionary<GameObject, float> _releaseTimes = new Dictionary<GameObject, float>();

    const int PATH_KIND = -1;

    void OnDestroy()
    {
        if (_instance == this)
            _instance = null;
    }

    #region acquire

    GameObject take(int kind)
    {
        if (RecycleManager.Instance == null)
            return null;
        GameObject go = RecycleManager.Instance.AcquireInstance(kind);
        if (go != null)
            _kinds[go] = kind;
        return go;
    }

    GameObject take(string path)
    {
        GameObject prefab = Assets.Bundles.Load<GameObject>(path);
        if (prefab == null)
            return null;
        GameObject go = Instantiate(prefab);
        go.name = prefab.name;
        _kinds[go] = PATH_KIND;
        return go;
    }

    /// <summary>
    /// Puts an effect under target (under this manager when there is none), at the target's origin.
    /// </summary>
    void place(GameObject go, GameObject target, bool resetTransform)
    {
        Transform parent = target != null ? target.transform : transform;
        go.transform.SetParent(parent, false);
        if (resetTransform)
        {
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
        }
    }

    static void set_layer(GameObject go, int layer)
    {
        if (layer >= 0)
            go.transform.SetLayersRecursively(layer);
    }

    /// <summary>
    /// Draws the effect's renderers at sorting order (when not 0) and at least at render queue
    /// minQueue (when not negative), so it shows over the UI it sits on.
    /// </summary>
    static void set_order(GameObject go, int order, int minQueue)
    {
        foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
        {
            if (order != 0)
                renderer.sortingOrder = order;
            if (minQueue >= 0)
            {
                foreach (Material material in renderer.materials)
                {
                    if (material != null && material.renderQueue < minQueue)
                        material.renderQueue = minQueue;
                }
            }
        }
    }

    /// <summary>
    /// How long the effect plays: its longest particle system, start delay and particle life
    /// included.
    /// </summary>
    static float play_length(GameObject go)
    {
        float length = 0f;
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
            length = Mathf.Max(length, ps.main.duration + ps.startLifetime);
        return length;
    }

    public GameObject AcquireInstance(Recycler.KIND_OBJ kind)
    {
        return AcquireInstance(kind, gameObject, true, -1);
    }

    /// <summary>
    /// An effect under target, on layer (when not negative); active unless told otherwise.
    /// </summary>
    public GameObject AcquireInstance(Recycler.KIND_OBJ kind, GameObject target, bool active = true, int layer = -1)
    {
        GameObject go = take((int)kind);
        if (go == null)
            return null;
        place(go, target, true);
        set_layer(go, layer);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// As above, going back by itself after lifeTime seconds (0 keeps it).
    /// </summary>
    public GameObject AcquireInstance(Recycler.KIND_OBJ kind, GameObject target, bool active, float lifeTime, int layer = -1)
    {
        GameObject go = AcquireInstance(kind, target, active, layer);
        if (go != null && lifeTime > 0f)
            _releaseTimes[go] = Time.time + lifeTime;
        return go;
    }

    /// <summary>
    /// An effect under target drawn at sorting order over the UI, on layer; parent, when given,
    /// is where it sits instead of target.
    /// </summary>
    public GameObject AcquireInstance(Recycler.KIND_OBJ kind, GameObject target, GameObject parent, int order, int layer)
    {
        return setup(take((int)kind), target, Vector3.zero, null, parent, order, true, 0f, layer, true, -1);
    }

    /// <summary>
    /// An effect that calls onFinish once it has played; minQueue is the least render queue it
    /// draws at.
    /// </summary>
    public GameObject AcquireInstance(Recycler.KIND_OBJ kind, GameObject target, EventDelegate.Callback onFinish,
        GameObject parent = null, int order = 0, int minQueue = -1)
    {
        return setup(take((int)kind), target, Vector3.zero, onFinish, parent, order, true, 0f, -1, true, minQueue);
    }

    /// <summary>
    /// The full form: scale (zero keeps the prefab's), a finish call, a parent instead of target,
    /// sorting order, whether it is put at the origin, lifetime, layer and whether it is active.
    /// </summary>
    public GameObject AcquireInstance(Recycler.KIND_OBJ kind, GameObject target, Vector3 scale, EventDelegate.Callback onFinish,
        GameObject parent = null, int order = 0, bool resetTransform = true, float lifeTime = 0f, int layer = -1, bool active = true)
    {
        return setup(take((int)kind), target, scale, onFinish, parent, order, resetTransform, lifeTime, layer, active, -1);
    }

    public GameObject AcquireInstance(string prefabPath, GameObject target, Vector3 scale = default(Vector3), EventDelegate.Callback onFinish = null,
        GameObject parent = null, int order = 0, bool resetTransform = true, float lifeTime = 0f, int layer = -1, bool active = true)
    {
        return setup(take(prefabPath), target, scale, onFinish, parent, order, resetTransform, lifeTime, layer, active, -1);
    }

    GameObject setup(GameObject go, GameObject target, Vector3 scale, EventDelegate.Callback onFinish, GameObject parent,
        int order, bool resetTransform, float lifeTime, int layer, bool active, int minQueue)
    {
        if (go == null)
            return null;
        place(go, parent != null ? parent : target, resetTransform);
        if (scale != Vector3.zero)
            go.transform.localScale = scale;
        set_layer(go, layer);
        set_order(go, order, minQueue);
        go.SetActive(active);
        if (lifeTime > 0f)
            _releaseTimes[go] = Time.time + lifeTime;
        if (onFinish != null)
            StartCoroutine(call_on_finish(go, onFinish));
        return go;
    }

    IEnumerator call_on_finish(GameObject go, EventDelegate.Callback onFinish)
    {
        yield return new WaitForSeconds(play_length(go));
        // A caller that took the effect back early has no finish to hear.
        if (go != null && _kinds.ContainsKey(go))
            onFinish();
    }

    /// <summary>
    /// An effect that goes back by itself after lifeTime seconds.
    /// </summary>
    public GameObject AcquireInstanceManaged(Recycler.KIND_OBJ kind, GameObject target, float lifeTime, int layer = -1)
    {
        return AcquireInstance(kind, target, true, lifeTime, layer);
    }

    /// <summary>
    /// A managed effect stays lifeTime seconds more from now.
    /// </summary>
    public void FxTimeExtension(GameObject go, float lifeTime)
    {
        if (go != null && _kinds.ContainsKey(go))
            _releaseTimes[go] = Time.time + lifeTime;
    }

    #endregion

    #region release

    /// <summary>
    /// Gives an effect back to the pool of its kind, which turns it off and keeps it. With no pool
    /// manager to take it, stopNow turns it off where it is.
    /// </summary>
    public void ReleaseInstance(Recycler.KIND_OBJ kind, GameObject go, bool stopNow = true)
    {
        if (go == null)
            return;
        int held;
        if (_kinds.TryGetValue(go, out held) && held == PATH_KIND)
        {
            ReleaseForce(go);
            return;
        }
        _kinds.Remove(go);
        _releaseTimes.Remove(go);
        if (RecycleManager.Instance != null)
            RecycleManager.Instance.ReleaseInstance((int)kind, go);
        else if (stopNow)
            go.SetActive(false);
    }

    /// <summary>
    /// Gives back any effect by the kind it came from; one the manager never handed out is taken
    /// off its parent and destroyed.
    /// </summary>
    public void ReleaseForce(GameObject go)
    {
        if (go == null)
            return;
        int kind;
        if (_kinds.TryGetValue(go, out kind) && kind != PATH_KIND)
        {
            ReleaseInstance((Recycler.KIND_OBJ)kind, go);
            return;
        }
        _kinds.Remove(go);
        _releaseTimes.Remove(go);
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        Destroy(go);
    }

    void Update()
    {
        if (_releaseTimes.Count == 0)
            return;
        List<GameObject> due = null;
        foreach (KeyValuePair<GameObject, float> pair in _releaseTimes)
        {
            if (pair.Key == null || pair.Value <= Time.time)
                (due ??= new List<GameObject>()).Add(pair.Key);
        }
        if (due == null)
            return;
        foreach (GameObject go in due)
        {
            _releaseTimes.Remove(go);
            if (go == null)
                _kinds.Remove(go);
            else
                ReleaseForce(go);
        }
    }

    #endregion
}
