/*
 * Holds the map coordinates and attack mode for an attack organization, and a rallyDistance field
 * that the constructors here do not set. The parameterless constructor takes the current field
 * object's position, or the field camera's target when there is none. The other constructor takes
 * explicit coordinates, and both store the values through SetData.
 */
using DEFINE;
using UnityEngine;

public class AttackOrganizationData
{
    protected Datas.eATTACK_MODE attackMode;

    public short x;

    public short y;

    public float rallyDistance;

    public Datas.eATTACK_MODE AttackMode
    {
        get
        {
            return attackMode;
        }
    }


    public AttackOrganizationData(Datas.eATTACK_MODE attackMode = Datas.eATTACK_MODE.NORMAL)
    {
        short x, y;
        if (FieldObject.CurFieldObject != null)
        {
            GameLogic.Field.FieldObjBuilder foBuild = FieldObject.CurFieldObject.foBuild;
            x = foBuild.x;
            y = foBuild.y;
        }
        else
        {
            // The camera's z coordinate becomes y, and both values are truncated to short.
            Vector3 newView = GameCameraController.Instance.GetComponent<CamComponent_Field>().TargetPos;
            x = (short)newView.x;
            y = (short)newView.z;
        }

        SetData(x, y, attackMode);
    }

    public AttackOrganizationData(short _x, short _y, Datas.eATTACK_MODE attackMode = Datas.eATTACK_MODE.NORMAL)
    {
        SetData(_x, _y, attackMode);
    }

    private void SetData(short _x, short _y, Datas.eATTACK_MODE attackMode)
    {
        x = _x;
        y = _y;

        this.attackMode = attackMode;
    }
}
