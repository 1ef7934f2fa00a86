/*
 * Places turrets on the territory stage and has them fire arcing shots at territory units.
 * CreateTurrets_co either reactivates the turrets already built for a missile level or, when none
 * exist, takes one pooled turret per DM_Turret_ spawn point and records it in the static middle or
 * high list. ActiveTurrets, DisableTurrets and DestroyAllTurrets act on those lists. Fire starts
 * FireAsync on the territory controller. It picks a random point on the target's collider, turns
 * the head toward it and flies a pooled bullet along a curved path. On arrival it shows a hit
 * effect and deals 1 damage.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TerritoryUnit_Turret : TerritoryUnit
{
    #region Public & Protected var(s)
    /// <summary>
    /// NONE means no turrets. MIDDLE and HIGH each keep their own list of built turrets.
    /// </summary>
    public enum StateMissile
    {
        MISSILE_NONE = 0,
        MISSILE_MIDDLE = 1,
        MISSILE_HIGH = 2,
    }
    #endregion  // Public & Protected var(s)

    #region Private var(s)
    /// <summary>
    /// Units per second, since the bullet path tween is speed based.
    /// </summary>
    public float bulletSpeed = 17f;
    /// <summary>
    /// Height added to the middle point of the bullet path, which is what makes the shot arc.
    /// </summary>
    public float bulletTopOffsetY = 5.5f;
    /// <summary>
    /// Fraction of the origin-to-target distance at which that middle point sits.
    /// </summary>
    public float bulletTopDistanceRatio = 0.65f;

    private Transform bulletRootTrans;
    private Transform headTrans;
    #endregion  // Private var(s)

    #region Properties
    #endregion  // Properties

    #region Public & Protected Method(s)
    public TerritoryUnit_Turret()
        : base()
    {
    }

    public bool enableFire;

    #endregion  // Public & Protected Method(s)
    void Awake()
    {
        BindComponents();
    }
    #region Private Method(s)
    public void EnableCollider(bool value)
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = value;
        }
    }

    public void OnClick()
    {
    }

    /// <summary>
    /// Finds the bullet origin and the rotating head by child name, and starts with the first box
    /// collider in children switched off. EnableCollider looks only on this object itself.
    /// </summary>
    protected override void BindComponents()
    {
        bulletRootTrans = transform.FindChildRecursive("DM_Bullet");
        headTrans = transform.FindChildRecursive("R_Head");

        BoxCollider box = GetComponentInChildren<BoxCollider>();
        if(box!= null )
        {
            box.enabled = false;
        }
    }

    static int currentTurretIndex = 0;
    #endregion  // Private Method(s)

    #region Events
    public override void Show()
    {
    }

    public override void Hide()
    {
    }

    /// <summary>
    /// The coroutine runs on the territory controller, so disabling this turret's object does not
    /// stop a shot already started. The call returns true whether or not it fired.
    /// </summary>
    public bool  Fire(TerritoryUnit target, float delay = 0f)
    {
        if (enabled)
        {
            TerritoryController.Instance.StartCoroutine(FireAsync(target, delay));
        }

        return true;
    }



    IEnumerator FireAsync(TerritoryUnit target, float delay = 0f)
    {
        // The delay passes before the target is checked, so a target destroyed in the meantime
        // ends the shot here.
        yield return YieldInstructionCache.WaitForSeconds(delay);

        if (target == null) { yield break; }

        BoxCollider targetCollider =  target.GetComponent<BoxCollider>();
        if (targetCollider == null) { yield break; }

        Vector3 originPosition = bulletRootTrans.position;
        Vector3 targetPosition = Vector3.zero;

        Vector3 backupCenter = targetCollider.center;
        Vector3 backupSize = targetCollider.size;

        // For a moving target the collider is briefly moved forward by half its depth and halved
        // in depth, so the aim point lands ahead of it. A center z of 0 with size z 4 becomes
        // center z 2 with size z 2, spanning local z 1 to 3 instead of -2 to 2.
        if (target.IsMoving)
        {
            Vector3 newCenter = targetCollider.center;
            newCenter.z += targetCollider.size.z * 0.5f;
            targetCollider.center = newCenter;

            Vector3 newSize = targetCollider.size;
            newSize.z = targetCollider.size.z * 0.5f;
            targetCollider.size = newSize;
        }

        targetPosition.x = UnityEngine.Random.Range(targetCollider.bounds.min.x, targetCollider.bounds.max.x);
        targetPosition.y = UnityEngine.Random.Range(targetCollider.bounds.min.y, targetCollider.bounds.max.y);
        targetPosition.z = UnityEngine.Random.Range(targetCollider.bounds.min.z, targetCollider.bounds.max.z);

        // The original center and size are restored before the raycast, so the ray is tested
        // against the target's real collider.
        targetCollider.center = backupCenter;
        targetCollider.size = backupSize;

        Vector3 direction = targetPosition - originPosition;
        direction.Normalize();

        RaycastHit hitResult = new RaycastHit();
        Ray ray = new Ray(originPosition, direction);        
        // If the ray from the bullet origin meets the collider within 1000 units, the aim point
        // moves onto its surface. Otherwise the random point is kept.
        if (targetCollider.Raycast(ray, out hitResult, 1000))
        {
            targetPosition = hitResult.point;
        }

        // Only the yaw of the look direction is applied, so the head turns around the vertical
        // axis and does not tilt.
        if(headTrans != null)
        {
            Vector3 dir = targetPosition - originPosition;
            Quaternion qua = Quaternion.LookRotation(dir, Vector3.up);
            headTrans.rotation = Quaternion.AngleAxis(qua.eulerAngles.y, Vector3.up);
        }

        if (bulletRootTrans == null) { yield break; }

        GameObject fireEffectObject = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.TURRET_TERRITORY_FIRE, bulletRootTrans.gameObject, true);
        fireEffectObject.transform.localPosition = Vector3.zero;
        fireEffectObject.transform.localRotation = Quaternion.identity;
        fireEffectObject.transform.localScale = Vector3.one;

        GameObject bullet = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.TURRET_TERRITORY_BULLET, TerritoryController.Instance.territoryUnitRoot.gameObject);
        bullet.transform.position = bulletRootTrans.position;
        
        // The middle point lies on the straight line toward the target at bulletTopDistanceRatio
        // of the distance and is then raised. With the defaults and a distance of 20, it is 13
        // units along the line and 5.5 units higher.
        Vector3 topPosition = Vector3.zero;
        {
            float distanceTO = Vector3.Distance(targetPosition, originPosition);
            topPosition = originPosition + direction * distanceTO * bulletTopDistanceRatio;
        }
        topPosition.y += bulletTopOffsetY;

        Vector3[] points = new Vector3[3];
        points[0] = bulletRootTrans.position;
        points[1] = topPosition;
        points[2] = targetPosition;
        // The Catmull-Rom path runs through origin, raised point and target at bulletSpeed units
        // per second with linear easing. On completion the bullet goes back to the FX pool, and
        // damage is dealt only if the target component is still enabled.
        Tweener pathTweener = bullet.transform.DOPath(points, bulletSpeed, PathType.CatmullRom, PathMode.Full3D, 0, Color.magenta).SetSpeedBased().SetEase(Ease.Linear).OnComplete(() =>
        {
            GameObject effectObject = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.TURRET_TERRITORY_HIT, TerritoryController.Instance.territoryUnitRoot.gameObject, true);
            effectObject.transform.position = targetPosition;
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.TURRET_TERRITORY_BULLET, bullet);

            if (target.enabled)
            {
                target.TakeDamage(1);
            }
        });

        // Integer Random.Range leaves out its upper bound, so the index is 0, 1 or 2 and one of
        // the three battle sounds plays at the muzzle.
        int soundIndex = UnityEngine.Random.Range(0, 3);
        string soundName = string.Empty;

        switch (soundIndex)
        {
            case 0: soundName = "battle01"; break;
            case 1: soundName = "battle02"; break;
            case 2: soundName = "battle03"; break;
            default: soundName = "battle01"; break;
        }

        AudioManager.Instance.Play3DSound(bulletRootTrans.gameObject, soundName);
    }
    #endregion  // Events

    #region Static Method(s)
    /// <summary>
    /// Turrets use the pool's PROJECTILE recycle type. The instance is parented to the territory
    /// unit root with unit scale, bound, given its recycleKind for later release, and has its own
    /// collider enabled.
    /// </summary>
    private static TerritoryUnit_Turret Begin(Recycler.KIND_OBJ kindObj, int id, float delay = 0f)
    {
        if (TerritoryController.Instance == null)
        {
            return null;
        }

        int objKind = (int)kindObj;
        int recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.PROJECTILE, objKind);

        GameObject projectile = RecycleManager.Instance.AcquireInstance(recycleKind);
        if (null != projectile)
        {
            projectile.SetActive(true);
            projectile.transform.SetParent(TerritoryController.Instance.territoryUnitRoot);
            projectile.transform.localScale = Vector3.one;

            TerritoryUnit_Turret cmp = projectile.SetComponent<TerritoryUnit_Turret>();
            TerritoryUnitMovement nonMoveCmp = projectile.SetComponent<TerritoryUnitMovement>();

            cmp.BindComponents();
            cmp.recycleKind = recycleKind;
            cmp.EnableCollider(true);

            return cmp;
        }
        return null;
    }

    /// <summary>
    /// For MIDDLE and HIGH, isLeft true picks the R kind and false the L kind. MISSILE_NONE creates
    /// nothing and returns null.
    /// </summary>
    private static TerritoryUnit_Turret Begin(int id, Transform parent, float delay = 0f, StateMissile state = StateMissile.MISSILE_NONE, bool isLeft = false)
    {
        TerritoryUnit_Turret nowUnit = null;

        switch (state)
        {
            case StateMissile.MISSILE_NONE: break;

            case StateMissile.MISSILE_MIDDLE:
                if (isLeft)
                {
                    nowUnit = Begin(Recycler.KIND_OBJ.TERRITORY_TURRET_01R, id, delay);
                }
                else
                {
                    nowUnit = Begin(Recycler.KIND_OBJ.TERRITORY_TURRET_01L, id, delay);
                }
                break;

            case StateMissile.MISSILE_HIGH:
                if (isLeft)
                {
                    nowUnit = Begin(Recycler.KIND_OBJ.TERRITORY_TURRET_02R, id, delay);
                }
                else
                {
                    nowUnit = Begin(Recycler.KIND_OBJ.TERRITORY_TURRET_02L, id, delay);
                }
                break;
        }

        // The new turret is moved from the unit root onto the given spawn point.
        if (nowUnit != null)
        {

            nowUnit.gameObject.transform.SetParent(parent, Vector3.zero, Quaternion.identity, Vector3.one);
        }

        return nowUnit;
    }

    /// <summary>
    /// Only hides the turrets of one level. They stay in their list and ActiveTurrets can show them
    /// again.
    /// </summary>
    public static void DisableTurrets(StateMissile state)
    {
        switch (state)
        {
            case StateMissile.MISSILE_HIGH:
                for (int i = 0; i < highList.Count; i++)
                {
                    highList[i].gameObject.SetActive(false);
                }
                break;

            case StateMissile.MISSILE_MIDDLE:
                for (int i = 0; i < middleList.Count; i++)
                {
                    middleList[i].gameObject.SetActive(false);
                }
                break;
        }
    }


    public static void ActiveTurrets(StateMissile state)
    {
        switch (state)
        {
            case StateMissile.MISSILE_HIGH:
                for (int i = 0; i < highList.Count; i++)
                {
                    highList[i].gameObject.SetActive(true);
                }
                break;

            case StateMissile.MISSILE_MIDDLE:
                for (int i = 0; i < middleList.Count; i++)
                {
                    middleList[i].gameObject.SetActive(true);
                }
                break;
        }
    }


    /// <summary>
    /// With turrets already built, MIDDLE hides the high ones and shows the middle ones, HIGH hides
    /// the middle ones and shows the high ones, and NONE hides both. Otherwise one turret is built
    /// per spawn point, one per frame. MIDDLE with an empty list goes straight to building without
    /// hiding the high turrets, while HIGH hides the middle ones first.
    /// </summary>
    public static IEnumerator CreateTurrets_co(StateMissile state= StateMissile.MISSILE_NONE)
    {
        if (state == StateMissile.MISSILE_MIDDLE)
        {
            if(middleList.Count > 0)
            {
                DisableTurrets(StateMissile.MISSILE_HIGH);
                ActiveTurrets(StateMissile.MISSILE_MIDDLE);
                yield break;
            }
        }
        else if (state == StateMissile.MISSILE_HIGH)
        {
            DisableTurrets(StateMissile.MISSILE_MIDDLE);
            if (highList.Count > 0)
            {
                ActiveTurrets(StateMissile.MISSILE_HIGH);
                yield break;
            }
        }
        else if(state == StateMissile.MISSILE_NONE)
        {
            DisableTurrets(StateMissile.MISSILE_MIDDLE);
            DisableTurrets(StateMissile.MISSILE_HIGH);

            yield break;
        }

        List<Transform> tr = TerritoryController.Instance.SpawnPoints.GetSpawnPointList("DM_Turret_");

        for (int i = 0; i < tr.Count; i++)
        {
            if (tr[i] != null)
            {
                // The first spawn point gets the L kind and every later one the R kind, because
                // isLeft is i > 0.
                TerritoryUnit_Turret unit = Begin(0, tr[i], 0,state, (i>0)?true:false);
                if (state == StateMissile.MISSILE_MIDDLE)
                {
                    middleList.Add(unit);
                }
                else if (state == StateMissile.MISSILE_HIGH)
                {
                    highList.Add(unit);
                }
                yield return null;
            }
        }
    }

    /// <summary>
    /// Returns every built turret of both levels to the pool and empties both lists, so a later
    /// CreateTurrets_co builds them anew.
    /// </summary>
    public static void DestroyAllTurrets()
    {
        for (int i = 0; i < middleList.Count; i++)
        {
            RecycleManager.Instance.ReleaseInstance(middleList[i].recycleKind, middleList[i].gameObject);
        }

        for (int i = 0; i < highList.Count; i++)
        {
            RecycleManager.Instance.ReleaseInstance(highList[i].recycleKind, highList[i].gameObject);
        }

        currentTurretIndex = 0;

        middleList.Clear();
        highList.Clear();
    }

    public static TerritoryUnit_Turret GetTurrent(int index)
    {
        return null;
    }

    public static bool FireAll(TerritoryUnit target)
    {
        return false;
    }




    #endregion  // Static Method(s)
    /// <summary>
    /// Static, so the built turrets are shared by all callers and stay listed until
    /// DestroyAllTurrets.
    /// </summary>
    static List<TerritoryUnit_Turret> middleList = new List<TerritoryUnit_Turret>();
    static List<TerritoryUnit_Turret> highList = new List<TerritoryUnit_Turret>();

    static float fireNextTime = 0f;
}
