/*
 * Sets up a submarine vertical-missile launch: a pack spawned at LaunchPoint carries a
 * P2ShipSkillVerticalMissile parented to the pack's shoot point. ReadyforSubVMissilePack must run
 * first, because it creates copyVMissilePack and m_SkillMissile, which StartVMissilePackAction and
 * OnBlockMissileAction use. It gives the missile its target, launch point, arrive callback and hit
 * type, and registers the missile and the pack effect as camera look targets and with the replay
 * info. StartVMissilePackAction activates and detaches the pack, and OnBlockMissileAction starts
 * the miss sequence for anything but a hit.
 */
using System;
using System.Collections;
using UnityEngine;

public class P2SkillCamSubmarineVMissile : MonoBehaviour
{
    public Transform LaunchPoint;
    public GameObject subMarVMissilePack;
    public GameObject vMissileObj;
    public Transform targetObj;
    public Transform shootPoint;
    public GameObject copyMissile;
    public GameObject copyVMissilePack;

    public Action m_ArriveAction;
    public ReplayScenePhase2MissileInfo m_MissileDataInfo;
    public DEFINE.GameDefine.eCOMBAT_HIT_TYPE m_MissileHitType = DEFINE.GameDefine.eCOMBAT_HIT_TYPE.MISS;
    private P2ShipSkillVerticalMissile m_SkillMissile;

    public void ReadyforSubVMissilePack()
    {
        if (subMarVMissilePack != null && vMissileObj != null)
        {
            copyVMissilePack = GameObject.Instantiate(subMarVMissilePack, LaunchPoint.position, LaunchPoint.rotation) as GameObject;
            SkillSubmarineVMissilePack missilepack = copyVMissilePack.GetComponent<SkillSubmarineVMissilePack>();
            shootPoint = missilepack.shootPoint;
            if (shootPoint != null)
            {
                copyMissile = GameObject.Instantiate(vMissileObj, shootPoint.position, shootPoint.rotation) as GameObject;
                // Parenting lets the missile ride with the pack until MissileEndAction detaches
                // it.
                copyMissile.transform.SetParent(shootPoint);
                P2ShipSkillVerticalMissile vMissile = copyMissile.GetComponent<P2ShipSkillVerticalMissile>();
                vMissile.target = targetObj;
                vMissile.launchPoint = shootPoint;
                // The delegate is copied now, so later changes to m_ArriveAction here do not reach
                // the missile.
                vMissile.m_ArriveAction = m_ArriveAction;
                vMissile.m_HitType = m_MissileHitType;
                missilepack.VMssileObj = copyMissile;
                ManualBattleShipSkillActionManger manualBattleActionManager = gameObject.GetComponent<ManualBattleShipSkillActionManger>();
                // Needs a ManualBattleShipSkillActionManger on this object with at least four look
                // targets.
                manualBattleActionManager.lookTargetLists[2] = copyMissile.transform;
                manualBattleActionManager.lookTargetLists[3] = missilepack.preFxObj;

                m_SkillMissile = vMissile;

                if (m_MissileDataInfo != null)
                {
                    m_MissileDataInfo.SetSkillMissileTransform(vMissile.myTransform);
                }
            }
            AudioManager.Instance.PlaySFX(gameObject, "ship_sub_missile_launch", AudioManager.ePlayType.OVERLAP);
        }
    }

    public void StartVMissilePackAction()
    {
        copyVMissilePack.transform.position = LaunchPoint.position;
        copyVMissilePack.SetActive(true);
        // Detaching leaves the pack at its world pose, independent of this object.
        copyVMissilePack.transform.parent = null;
    }

    public IEnumerator OnBlockMissileAction(float fInterval)
    {
        // A HIT is resolved by the missile itself when its flight time ends.
        if (m_MissileHitType != DEFINE.GameDefine.eCOMBAT_HIT_TYPE.HIT)
        {
            StartCoroutine(m_SkillMissile.MissileMiss(fInterval));
        }
        yield return null;
    }

    void SeperateSoundOn()
    {
        AudioManager.Instance.PlaySFX(copyVMissilePack, "ship_missile_seperated", AudioManager.ePlayType.OVERLAP);
    }
    void MissileSoundOn()
    {
    }
}
