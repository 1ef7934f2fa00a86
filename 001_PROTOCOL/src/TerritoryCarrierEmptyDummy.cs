/*
 * Marks a clickable carrier slot in the territory. Focus records it as the static current click
 * target and points the territory camera at its position, shifted by half a unit on x and z.
 */
using DEFINE;
using UnityEngine;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class TerritoryCarrierEmptyDummy : MonoBehaviour
{
    public static TerritoryCarrierEmptyDummy CurClickObject = null;

    public bool setPosition;

    private Vector3 _posForCache = new Vector3(0.5f, 0f, 0.5f);
    private int _posIndex = -1;

    public long carrierID = -1;

    public int PosIndex
    {
        get
        {
            return _posIndex;
        }
        set
        {
            _posIndex = value;
        }
    }

    public void Focus()
    {
        CurClickObject = this;
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + _posForCache);
    }
}
