/*
 * Base grid row for mail entries that turns a clicked coordinate link into a camera move.
 * Click_Coordinate reads the link under the last UI hit point, ParsePosition splits it into x and
 * y, and GoToPosition may switch from the territory stage to the field stage before it starts a
 * coroutine. That coroutine closes stacked UI and sets the camera target. Subclasses set title and
 * category through the protected setters.
 */
using DEFINE;
using Datas;
using PROTOCOL;
using ScrollGrid;
using System;
using System.Collections;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class IGridItem_Mail : InfinityGridItem
{
    public IMailTitle title
    {
        get;
        protected set;
    }

    public GameDefine.eMAIL_CATEGORY category
    {
        get;
        protected set;
    }

    public IGridItem_Mail()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
    }

    protected void Click_Coordinate(GameObject go)
    {
        string urlAtPosition = go.GetComponent<UILabel>().GetUrlAtPosition(UICamera.lastHit.point);
        this.GoToPosition(this.ParsePosition(urlAtPosition));
    }

    /// <summary>
    /// Expects "x:y". Any other number of parts gives (0,0), and float.Parse throws on a
    /// non-numeric part such as "12:abc".
    /// </summary>
    private Vector2 ParsePosition(string position)
    {
        Vector2 parsedPosition = Vector2.zero;
        string[] strArrays = position.Split(new char[] { ':' });
        if (strArrays.Length == 2)
        {
            parsedPosition.x = float.Parse(strArrays[0]);
            parsedPosition.y = float.Parse(strArrays[1]);
        }
        return parsedPosition;
    }

    private void GoToPosition(Vector2 position)
    {
        if (GameMain.Instance.mainStage.Equals("TerritoryStage") && NrTSingleton<User>.Instance.CheckCanMoveToField(false))
        {
            GameMain.Instance.ChangeStage(typeof(FieldStage));
        }
        base.StartCoroutine(this.StartMove(position));
    }

    private IEnumerator StartMove(Vector2 position)
    {
        // Waits one frame, so the UI and camera calls run after the stage change requested just
        // before the coroutine started.
        yield return null;
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        UIFormManager.Instance.Pop_UI_All();
        // The link's y becomes world z at height 0, so "120:45" targets (120, 0, 45).
        GameCameraController.Instance.SetTargetPos(new Vector3(position.x, 0f, position.y), true, true);
    }

    protected void ReqDeleteMail()
    {
    }
}
