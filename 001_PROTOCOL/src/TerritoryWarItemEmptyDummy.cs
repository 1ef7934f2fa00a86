using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One place of the war supplies yard (children of Soldier_1_Main .. Soldier_4_Main). Each place
/// is for the items of one item type and use type, and shows a weapon cradle model
/// (T_WeaponCradle_01 .. 04, by use type 1000 .. 1003) while the player holds such items: the
/// places of one use type fill in registration order, one place per item held.
/// </summary>
public class TerritoryWarItemEmptyDummy : MonoBehaviour
{
    public int itemType;
    public int itemUseType;

    private int recycleKind = 0;
    private GameObject warItemObject;

    private void Awake()
    {
        warItemList.Add(this);
    }

    void OnDestroy()
    {
        DestroyWarItem();
        warItemList.Remove(this);
    }

    /// <summary>
    /// Does nothing while a model exists.
    /// </summary>
    private void CreateWarItem()
    {
        if (warItemObject != null)
        {
            return;
        }

        int recycleIndex = (int)Recycler.KIND_OBJ.T_WeaponCradle_01 + (itemUseType - 1000);
        int kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Game, recycleIndex);
        warItemObject = RecycleManager.Instance.AcquireInstance(kind);

        if (warItemObject != null)
        {
            // The kind is stored so the release goes back to the same pool.
            recycleKind = kind;
            warItemObject.transform.SetParent(this.transform);
            warItemObject.SetActive(true);
            warItemObject.transform.position = this.transform.position;
        }
    }

    private void DestroyWarItem()
    {
        if (warItemObject != null)
        {
            RecycleManager.Instance.ReleaseInstance(recycleKind, warItemObject);
            warItemObject = null;
        }
    }

    private void SetFilled(bool filled)
    {
        if (filled)
            CreateWarItem();
        else
            DestroyWarItem();
    }

    /*
     * static method
     */
    private static List<TerritoryWarItemEmptyDummy> warItemList = new List<TerritoryWarItemEmptyDummy>();

    /// <summary>
    /// How many items of this type and use type the player holds.
    /// </summary>
    private static int GetHeldCount(int itemType, int itemUseType)
    {
        int count = 0;
        foreach (Item item in NrTSingleton<Inventory>.Instance.GetItem((DEFINE.GameDefine.eITEM_TYPE)itemType, (DEFINE.GameDefine.eITEM_USE_TYPE)itemUseType))
        {
            count += item.num;
        }

        return count;
    }

    /// <summary>
    /// The held counts are read once per type and use type, then the places of each fill in
    /// list order.
    /// </summary>
    private static List<KeyValuePair<TerritoryWarItemEmptyDummy, bool>> ComputeFilled()
    {
        Dictionary<long, int> remain = new Dictionary<long, int>();
        List<KeyValuePair<TerritoryWarItemEmptyDummy, bool>> result = new List<KeyValuePair<TerritoryWarItemEmptyDummy, bool>>();

        foreach (TerritoryWarItemEmptyDummy dummy in warItemList)
        {
            long key = ((long)dummy.itemType << 32) | (uint)dummy.itemUseType;
            int count;
            if (!remain.TryGetValue(key, out count))
            {
                count = GetHeldCount(dummy.itemType, dummy.itemUseType);
            }

            result.Add(new KeyValuePair<TerritoryWarItemEmptyDummy, bool>(dummy, count > 0));
            remain[key] = count - 1;
        }

        return result;
    }

    public static void UpdateWarItem()
    {
        foreach (KeyValuePair<TerritoryWarItemEmptyDummy, bool> pair in ComputeFilled())
        {
            pair.Key.SetFilled(pair.Value);
        }
    }

    /// <summary>
    /// As UpdateWarItem, one place a frame.
    /// </summary>
    public static IEnumerator UpdateWarItem_co()
    {
        foreach (KeyValuePair<TerritoryWarItemEmptyDummy, bool> pair in ComputeFilled())
        {
            if (pair.Key == null)
                continue;

            pair.Key.SetFilled(pair.Value);
            yield return null;
        }
    }
}
