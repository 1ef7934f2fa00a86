/*
 * Shows an under-attack effect with an alarm sound while the user has enemy watch entries, and
 * releases it when they are gone. Update drives the polling. Each poll refreshes the watch info
 * before reading its count. The single effect handle is kept between polls, so a running alarm is
 * never acquired a second time.
 */
using UnityEngine;
using DEFINE;

public class AttackAlerm : MonoBehaviour
{
    static AttackAlerm _instance;
    public static AttackAlerm Instance
    {
        get
        {
            // Finds a scene instance on first access and caches it. It returns null when none
            // exists, so callers must check the result.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(AttackAlerm)) as AttackAlerm;
                if (_instance == null)
                {
                    return null;
                }
            }
            return _instance;
        }
        set
        {

            _instance = value;
        }
    }

    AttackAlerm() { }

    float updateWatchTime = 0f;
    GameObject attackAlramFx = null;

    public void Update()
    {
        UpdateWatchAlram();
    }

    void UpdateWatchAlram()
    {
        updateWatchTime += Time.fixedDeltaTime;
        // Adds the fixed time step once per Update call. With a step of 0.03, the seventh call
        // reaches 0.21, triggers a refresh and restarts the counter from zero.
        if (updateWatchTime > 0.2f)
        {
            RefreshEnemyButton();
            updateWatchTime = 0f;
        }
    }

    public GameObject AttackAlramFx()
    {
        return attackAlramFx;
    }

    public void RefreshEnemyButton()
    {
        bool bEnemy = false;

        // The watch info is refreshed first so the count below reflects the current state.
        NrTSingleton<User>.Instance.CheckWatchInfo();
        int cnt = NrTSingleton<User>.Instance.GetEnemyWatchInfoCount();
        if (cnt > 0)
        {
            bEnemy = true;
        }
        else
        {
            bEnemy = false;
        }

        if (bEnemy)
        {
            // Acquiring only when no handle is held keeps repeated refreshes during an attack from
            // stacking effects or restarting the sound.
            if (attackAlramFx == null)
            {
                attackAlramFx = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)(Recycler.NextGenKindObj.UNDERATTACK));
                AudioManager.Instance.PlaySFX(attackAlramFx, "alarm_underattack", AudioManager.ePlayType.OVERLAP);
            }
        }
        else
        {
            if (null != attackAlramFx)
            {
                // The effect is released under the same kind it was acquired with, and the field
                // is nulled so the next attack acquires a fresh one.
                FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)(Recycler.NextGenKindObj.UNDERATTACK), attackAlramFx);
                attackAlramFx = null;
            }
        }
    }
}
