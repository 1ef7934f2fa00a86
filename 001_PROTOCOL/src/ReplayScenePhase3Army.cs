/*
 * Drives a phase 3 army unit's Animator and makes its turret copy another model's turret. Awake
 * finds the BN_Top and BN_Cannon bones, and CollectObjects links them to the parent's Top and
 * Cannon transforms. Update copies their local rotations whenever they change. ExecuteInEditMode
 * makes this mirroring run in the editor as well.
 */
using UnityEngine;
using DEFINE;
using DG.Tweening;

[ExecuteInEditMode]
public class ReplayScenePhase3Army : ObjectCollector
{
    //  애니메이션
    Animator animator;

    Transform cannon = null;

    Transform top = null;

    //  캐논 이펙트
    Transform cannonEffect = null;

    Transform followCannon = null;
    Transform followTop = null;

    public DEFINE.GameDefine.eUNIT_CLASS_TYPE type;

    private void Awake()
    {
        animator = gameObject.GetComponentInChildren<Animator>();

        // Awake looks up the cannon under top, so the model needs BN_Top with BN_Cannon as a
        // direct child.
        top = transform.FindChildRecursive("BN_Top");

        cannon = top.Find("BN_Cannon");

        cannonEffect = cannon.Find("DM_Effect_Cannon ");
    }

    /// <summary>
    /// Sets the Animator's "Run" integer to 1; OnRunning sets 3 and OnStopRun sets 2.
    /// </summary>
    public void OnStartRun()
    {
        if (animator != null)
        {
            animator.SetInteger("Run", 1);
        }
    }

    public void OnRunning()
    {
        if (animator != null)
        {
            animator.SetInteger("Run", 3);
        }
    }

    public void OnStopRun()
    {
        if (animator != null)
        {
            animator.SetInteger("Run", 2);
        }
    }

    public void OnShot()
    {
        if (animator != null)
        {
            animator.SetInteger("Shot", 1);
        }
    }

    internal void SetFollowParent(Transform parent)
    {
        followCannon = parent.FindChildRecursive("Cannon");

        followTop = parent.FindChildRecursive("Top");
    }

    private void Update()
    {
        if (followTop != null && top != null)
        {
            // Copies only when the source transform has changed, then clears its hasChanged flag,
            // which is also the flag any other reader of that transform would see.
            if (followTop.hasChanged)
            {
                top.localRotation = followTop.localRotation;
                followTop.hasChanged = false;
            }
        }

        if (followCannon != null && cannon != null)
        {
            if (followCannon.hasChanged)
            {
                cannon.localRotation = followCannon.localRotation;
                followCannon.hasChanged = false;
            }
        }
    }

    public override void CollectObjects()
    {
        base.CollectObjects();

        if (transform.parent != null)
        {
            // The follow targets are resolved from the immediate parent, so units without a parent
            // never mirror.
            SetFollowParent(transform.parent);
        }
    }
}
