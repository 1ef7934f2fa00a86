using UnityEngine;

/// <summary>
/// Sits on an object that RecycleManager pools: the pool kind it goes back to, the kind of field
/// fixture it stands for, and the parts of it that its owners bind (the level tile of a building,
/// the info banner of a castle).
/// </summary>
public class RecycleProp : MonoBehaviour
{
    /// <summary>The pool (Recycler.KIND_OBJ) the object is acquired from and released to.</summary>
    public int kind = -1;
    /// <summary>The kind of the field fixture the object stands for on the field map.</summary>
    public int instanceKind;
    /// <summary>The tile showing a building's level, or null.</summary>
    public GameObject LevelObject;
    /// <summary>The info banner of a castle, bound by RecycleManager.SetCastleInfo when the object is made; or null.</summary>
    public GameObject CastleInfoDlg;
}
