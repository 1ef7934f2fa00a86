/*
 * Each dummy is a slot that shows one pooled troops model for a unit class and holds up to
 * ConstInfo.TroopsMaxUnitCount units. Every dummy joins a static list in Awake and leaves it in
 * OnDestroy. UpdateTroops rebuilds the slots from the territory's unit dictionary: it zeroes every
 * count, pours each unit kind's count into dummies of its army class in list order, then refreshes
 * each model. When the territory reports hungry troops, the models come from hungry pool entries,
 * and food changes while enabled bring the model in line with that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Datas;
using DEFINE;

public class TerritoryTroopsEmptyDummy : MonoBehaviour
{
    public int unitClass;
    private int unitCount;
    public int UnitCount
    {
        get
        {
            return unitCount;
        }
        set
        {
            // Clamps to 0..TroopsMaxUnitCount; AppendUnit writes the backing field directly and
            // stays within that range by its own arithmetic.
            unitCount = Mathf.Clamp(value, 0, ConstInfo.TroopsMaxUnitCount);
        }
    }

    private int recycleKind = 0;

    private GameObject troopsObject;
    private bool isHungry;

    private Collider myCollider;

    private void Awake()
    {
        myCollider = GetComponent<Collider>();
        if (myCollider != null) 
        {
            // Starts disabled; CreateTroops turns it on and DestroyTroops turns it off again.
            myCollider.enabled = false;
        }

        troopsList.Add(this);            
    }

    void OnEnable()
    {
        // Set to the opposite of the territory's hungry state so that, if UnitCount is 0 and
        // UpdateTroopsObject leaves it untouched, the next food change still sees a difference and
        // refreshes the model.
        isHungry = !NrTSingleton<Territory>.Instance.IsHungryTroops;

        UpdateTroopsObject();

        if (NrTSingleton<User>.Instance != null)
        {
            NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
        }
    }


    void OnDisable()
    {
        if (NrTSingleton<User>.Instance != null)
        {
            NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
        }
    }

    void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        if (resourceType == GameDefine.eRESOURCE_TYPE.RSS_FOOD)
        {
            // Only food changes matter, and only when the hungry state has moved since this dummy
            // last synced isHungry.
            if (isHungry != NrTSingleton<Territory>.Instance.IsHungryTroops)
            {
                UpdateTroopsObject();
            }
        }
    }

    void OnDestroy()
    {
        troopsList.Remove(this);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    private void CreateTroops(int unitBaseClass)
    {
        // Keeps one model per dummy; UpdateTroopsObject calls DestroyTroops first so a new model
        // can be made.
        if (troopsObject != null)
        {
            return;
        }

        // Unit class 1 uses pool index 501 and class 2 uses 502; hungry troops use 504 and 505 for
        // the same classes.
        int recycleIndex = 501 + (unitBaseClass - 1);

        if (NrTSingleton<Territory>.Instance.IsHungryTroops)
        {
            recycleIndex = 504 + (unitBaseClass - 1);
        }

        int kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Game, recycleIndex);
        troopsObject = RecycleManager.Instance.AcquireInstance(kind);

        if (troopsObject != null)
        {
            recycleKind = kind;
            troopsObject.transform.SetParent(this.transform);
            troopsObject.SetActive(true);
            troopsObject.transform.position = this.transform.position;
        }

        if (myCollider != null)
        {
            myCollider.enabled = true;
        }
    }

    private void DestroyTroops()
    {
        if (troopsObject != null)
        {
            // Released under the kind it was acquired with, which can differ from the kind for the
            // current hungry state.
            RecycleManager.Instance.ReleaseInstance(recycleKind, troopsObject);
            troopsObject = null;

            if (myCollider != null)
            {
                myCollider.enabled = false;
            }
        }
    }

    private void UpdateTroopsObject()
    {
        if (UnitCount > 0)
        {
            if (isHungry != NrTSingleton<Territory>.Instance.IsHungryTroops)
            {
                isHungry = NrTSingleton<Territory>.Instance.IsHungryTroops;
            }

            // The model is rebuilt whenever units exist, so a change in hungry state or class
            // picks the matching pool entry.
            DestroyTroops();
            CreateTroops(unitClass);
        }
        else
        {
            DestroyTroops();
        }
    }


    public GameObject GetTroopObject()
    {
        return troopsObject;
    }

    public bool CanAppendUnit(int addCount)
    {
        if (unitCount + addCount <= ConstInfo.TroopsMaxUnitCount)
        {
            return true;
        }

        return false;
    }

    public int GetReservedCount()
    {
        if (unitCount < ConstInfo.TroopsMaxUnitCount)
        {
            // E.g. with unitCount 3 and a max of 10 this returns 7; a full dummy returns 0.
            int reservedCount = ConstInfo.TroopsMaxUnitCount - unitCount;

            return reservedCount;
        }

        return 0;
    }

    public void OnClick()
    {
        RandomShoutTroops();
    }

    public void RandomShoutTroops()
    {
        if (troopsObject == null)
        {
            return;
        }

        if (NrTSingleton<Territory>.Instance.IsHungryTroops)
        {
            return;
        }

        // Integer Random.Range excludes 3, so each of the three sounds has equal odds.
        int index = Random.Range(0, 3);
        string sound = "battle07";
        switch (index)
        {
            case 0:
                sound = "battle07";
                break;
            case 1:
                sound = "battle08";
                break;
            case 2:
                sound = "battle09";
                break;
            default:
                sound = "battle07";
                break;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, sound, AudioManager.ePlayType.OVERLAP);
    }


    public void ShoutTroops()
    {
        if (troopsObject == null)
        {
            return;
        }

        if (NrTSingleton<Territory>.Instance.IsHungryTroops)
        {
            return;
        }
    }

    /*
     * static method
     */
    private static List<TerritoryTroopsEmptyDummy> troopsList = new List<TerritoryTroopsEmptyDummy>();

    /// <summary>
    /// Sums free room across all dummies of the class, that is, how many more units of it the
    /// dummies can hold.
    /// </summary>
    public static int GetReservedCount(int unitClass)
    {
        int reservedCount = 0;
        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            if (dummy.unitClass == unitClass)
            {
                reservedCount += dummy.GetReservedCount();
            }
        }

        return reservedCount;
    }

    public static void AppendUnit(int unitClass, int count)
    {
        for (int i = 0; i < troopsList.Count; ++i)
        {
            if (count <= 0)
            {
                break;
            }

            if (troopsList[i].unitClass == unitClass)
            {
                if (troopsList[i].GetReservedCount() > 0)
                {
                    // E.g. count 4 with rooms 3 then 5: the first dummy fills and count drops to
                    // 1, then the second takes 1 and count reaches 0; an exact fit also takes the
                    // else branch and zeroes count.
                    if (count < troopsList[i].GetReservedCount())
                    {
                        troopsList[i].unitCount += count;
                        count = 0;
                    }
                    else
                    {
                        count -= troopsList[i].GetReservedCount();
                        troopsList[i].unitCount = ConstInfo.TroopsMaxUnitCount;
                    }

                    // Only dummies that received units are refreshed here; UpdateTroops refreshes
                    // the rest afterwards.
                    troopsList[i].UpdateTroopsObject();
                }
            }
        }
    }

    /// <summary>
    /// Returns a troopsList index for use with GetDummy, or -1 when every dummy of the class is
    /// full or none exists.
    /// </summary>
    public static int GetAppendIndex(int unitClass)
    {
        for (int i = 0; i < troopsList.Count; ++i)
        {
            if (troopsList[i].unitClass == unitClass)
            {
                if (troopsList[i].GetReservedCount() > 0)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    public static TerritoryTroopsEmptyDummy GetDummy(int index)
    {
        if (index < 0)
        {
            return null;
        }

        if (index >= troopsList.Count)
        {
            return null;
        }

        return troopsList[index];
    }

    public static int GetUnitCount(int unitClass)
    {
        int unitCount = 0;
        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            if (dummy.unitClass == unitClass)
            {
                unitCount += dummy.unitCount;
            }
        }

        return unitCount;
    }

    public static TerritoryTroopsEmptyDummy[] GetDummyList(int unitClass)
    {
        int count = 0;
        // The first pass counts matches so the array is sized exactly for the second pass.
        for (int i = 0; i < troopsList.Count; ++i)
        {
            if (troopsList[i].unitClass == unitClass)
            {
                count++;
            }
        }

        TerritoryTroopsEmptyDummy[] returnDummy = new TerritoryTroopsEmptyDummy[count];
        int appendIndex = 0;
        for (int i = 0; i < troopsList.Count; ++i)
        {
            if (troopsList[i].unitClass == unitClass)
            {
                returnDummy[appendIndex++] = troopsList[i];
            }
        }
        
        return returnDummy;
    }

    public static List<TerritoryTroopsEmptyDummy> GetAllDummyList()
    {
        // Returns the shared registry itself, so a caller that edits it changes what every static
        // method sees.
        return troopsList;
    }

    public static void UpdateTroops()
    {
        // Leaves the dummies as they are while the current coroutine state is a FieldStage.
        if (GameMain.Instance.GetCurCoState() != null && GameMain.Instance.GetCurCoState().GetType() == typeof(FieldStage))
        {
            return;
        }

        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            // Zeroed through the clamping setter before the dictionary is poured back in, so
            // counts are not added on top of old ones.
            dummy.UnitCount = 0;
        }

        foreach (PROTOCOL.COMMON.UNIT_INFO unit in NrTSingleton<Territory>.Instance.UnitDic.Values)
        {
            ArmyInfoData barrackInfo = Datas.ArmyInfo.Find(unit.i32UnitKind);
            // Unit kinds with no ArmyInfo entry are skipped and appear in no dummy.
            if (barrackInfo != null)
            {
                AppendUnit(barrackInfo.ArmyClass, unit.i32Cnt);
            }
        }

        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            dummy.UpdateTroopsObject();
        }
    }
    public static IEnumerator UpdateTrrops_co()
    {
        if (GameMain.Instance.GetCurCoState() != null && GameMain.Instance.GetCurCoState().GetType() == typeof(FieldStage))
        {
            yield break;
        }
        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            dummy.UnitCount = 0;
        }
        List<PROTOCOL.COMMON.UNIT_INFO> units = new List<PROTOCOL.COMMON.UNIT_INFO>();
        // Copies the dictionary's values so the loop walks a snapshot while it yields a frame per
        // unit kind.
        units.AddRange(NrTSingleton<Territory>.Instance.UnitDic.Values);
        foreach (PROTOCOL.COMMON.UNIT_INFO unit in units)
        {
            ArmyInfoData barrackInfo = Datas.ArmyInfo.Find(unit.i32UnitKind);
            if (barrackInfo != null)
            {
                AppendUnit(barrackInfo.ArmyClass, unit.i32Cnt);
                yield return null;
            }
        }
        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {            
            dummy.UpdateTroopsObject();
            // Spreads the refreshes out, one dummy per frame.
            yield return null;
        }
    }
    public static void ShoutAllTroops()
    {
        foreach (TerritoryTroopsEmptyDummy dummy in troopsList)
        {
            dummy.ShoutTroops();
        }
    }
}
