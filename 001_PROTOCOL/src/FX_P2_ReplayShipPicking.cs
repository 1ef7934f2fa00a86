using UnityEngine;

/// <summary>
/// The selection plate under a phase 2 ship: its attacker or defender look (children "Picking_Attacker"
/// and "Picking_Defender"), shown while the ship is picked.
/// </summary>
public class FX_P2_ReplayShipPicking : MonoBehaviour
{
    private bool _isAttacker;
    private bool _isOn;

    public void InitPicking(bool isAttacker)
    {
        _isAttacker = isAttacker;
        Transform attacker = transform.Find("Picking_Attacker");
        Transform defender = transform.Find("Picking_Defender");
        if (attacker != null)
            attacker.gameObject.SetActive(isAttacker);
        if (defender != null)
            defender.gameObject.SetActive(!isAttacker);
        SetOn(false, true);
    }

    /// <summary>Shows or hides the plate; without bForce a plate already in that state is left as it is.</summary>
    public void SetOn(bool isOn, bool bForce)
    {
        if (!bForce && _isOn == isOn && gameObject.activeSelf == isOn)
            return;
        _isOn = isOn;
        gameObject.SetActive(isOn);
    }
}
