/*
 * Marks a squadron slot on the territory view and holds its slot index and carrier ID; Focus
 * stores it as the last clicked slot and sets the territory camera target to its position plus
 * half a unit on x and z.
 */
using UnityEngine;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class TerritorySquadronEmptyDummy : MonoBehaviour
{
    public static TerritorySquadronEmptyDummy CurClickObject = null;

    public bool setPosition;
    
    Vector3 _posForCache = new Vector3(0.5f, 0, 0.5f);

    int _posIndex = -1;
    public int PosIndex
    {
        get { return _posIndex; }
        set { _posIndex = value; }
    }

    public long carrierID = -1;

    public void Focus()
    {
        CurClickObject = this;
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + _posForCache, true, true);
    }
}
