/*
 * When enabled, places the center server at _center and walks the remaining servers outward in
 * square rings, passing each position to Acquire. It then sizes the world map camera bounds to the
 * outermost ring and jumps the camera to the player's recent server, or to the low-load server.
 * Each frame on the world map stage, Update shows or hides castle objects by viewport position and
 * recycles their info dialogs. Release returns every stored instance to RecycleManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Recycler;
using ValtaNix;

using DateTime = System.DateTime;

public class WorldMapController : MonoBehaviour
{
    [SerializeField]
    private GameObject _center;

    /// <summary>
    /// Keyed by server ID; each Stock keeps the recycle kind needed to return its instance.
    /// </summary>
    private Dictionary<int, Stock> _objects = new Dictionary<int, Stock>();

    public WorldMapController()
    {
    }

    private void Acquire(int i_serverid, Vector3 i_pos)
    {
    }

    private void OnEnable()
    {
        GAMESERVER_INFO[] infos = WorldMap.Instance.Get();
        if (infos == null || 0 >= infos.Length)
            return;

        // infos.Length - remain walks forward from index 0 as remain counts down; the first server
        // goes at the center.
        int remain = infos.Length;
        Vector3 center = _center.transform.localPosition;
        Acquire(infos[infos.Length - remain].m_iServID, center);
        remain--;

        // Each pass fills the square ring at distance stepX = stepZ with 8 × step cells: a left
        // column, a bottom row, a right column and a top row. In the first pass (ring 0, side 2,
        // gap 5) the left column is at x-5 with z offsets 0 and -5, the bottom row at z-5 with x
        // offsets 0 and 5, and so on, covering all 8 neighbours.
        int ring = 0;
        int side = 2;
        float stepX = 0f;
        float stepZ = 0f;
        float gap = 5f;
        while (0 < remain)
        {
            stepX++;
            stepZ++;

            for (int i = ring; i > ring - side && 0 < remain; i--)
            {
                Vector3 pos = center;
                pos.x = center.x - stepX * gap;
                pos.z = center.z + i * gap;
                Acquire(infos[infos.Length - remain].m_iServID, pos);
                remain--;
            }

            for (int i = -ring; i < side - ring && 0 < remain; i++)
            {
                Vector3 pos = center;
                pos.x = center.x + i * gap;
                pos.z = center.z - stepZ * gap;
                Acquire(infos[infos.Length - remain].m_iServID, pos);
                remain--;
            }

            for (int i = -ring; i < side - ring && 0 < remain; i++)
            {
                Vector3 pos = center;
                pos.x = center.x + stepX * gap;
                pos.z = center.z + i * gap;
                Acquire(infos[infos.Length - remain].m_iServID, pos);
                remain--;
            }

            for (int i = ring; i > ring - side && 0 < remain; i--)
            {
                Vector3 pos = center;
                pos.x = center.x + i * gap;
                pos.z = center.z + stepZ * gap;
                Acquire(infos[infos.Length - remain].m_iServID, pos);
                remain--;
            }

            ring++;
            // Cells per edge on the next ring: ring 1 gives 4 per edge, 16 cells at distance 2.
            side = 2 * (ring + 1);
        }

        CamComponent_WorldMap cam = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.WorldMap) as CamComponent_WorldMap;
        if (null != cam)
        {
            // The half-extent is the outermost ring distance plus a 10 margin, placed around the
            // world origin rather than around center. For example, 9 servers give one ring, so the
            // bounds are ±15.
            float boundX = stepX * gap + 10f;
            float boundZ = stepZ * gap + 10f;

            Vector3 boundMin = Vector3.zero;
            boundMin.x -= boundX;
            boundMin.z -= boundZ;

            Vector3 boundMax = Vector3.zero;
            boundMax.x += boundX;
            boundMax.z += boundZ;

            cam.BasePos = center;
            cam.BoundMin = boundMin;
            cam.BoundMax = boundMax;
        }

        // Falls back to the low-load server when there is no recent connection ID.
        int serverId = NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID();
        if (0 >= serverId)
            serverId = NrTSingleton<LoginStageWorker>.Instance.GetLowUserConnectServer().m_iServID;

        // The camera moves only when the chosen server has a stored object.
        if (!_objects.ContainsKey(serverId))
            return;

        GameCameraController.Instance.SetPosition(_objects[serverId]._obj.transform.position, false);
    }

    public void Release()
    {
        using (var iter = _objects.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                Stock stock = iter.Current.Value;
                if (null != stock._obj)
                    RecycleManager.Instance.ReleaseInstance(stock._kind, stock._obj);
            }
        }

        _objects.Clear();
    }

    /// <summary>
    /// Visible range is viewport x from -0.2 to 1.2 and y from -0.6 to 1.2, with a larger margin
    /// below the screen. Hiding returns the CastleInfoDlg to the recycler before deactivating the
    /// castle. If either child is missing, the castle stays active and the check repeats next
    /// frame.
    /// </summary>
    private void Update()
    {
        if (GameMain.Instance.mainStage != "WorldMapStage")
        {
            return;
        }

        using (var itr = this._objects.GetEnumerator())
        {
            while (itr.MoveNext())
            {
                GameObject castleObject = itr.Current.Value._obj;
                if (null == castleObject)
                    continue;

                Vector3 pos = GameCameraController.Instance.GetCurrentCamera().WorldToViewportPoint(castleObject.transform.position);
                if (pos.x < -0.2f || 1.2f < pos.x || pos.y < -0.6f || 1.2f < pos.y)
                {
                    if (castleObject.activeInHierarchy)
                    {
                        Transform child = castleObject.transform.Find("DM_CastleInfo");
                        if (null == child)
                            continue;

                        Transform child2 = child.Find("CastleInfoDlg");
                        if (null == child2)
                            continue;

                        int kind_id = KindId.GetKindValue(RecycleType.UI_3D, (int)DEFINE.SUFFIX.DIALOG_CASTLEINFO);
                        RecycleManager.Instance.ReleaseInstance(kind_id, child2.gameObject);
                        castleObject.SetActive(false);
                    }
                }
                else
                {
                    if (!castleObject.activeInHierarchy)
                    {
                        // The castle is activated before the dialog lookup, so a missing
                        // DM_CastleInfo leaves it visible with no info dialog.
                        castleObject.SetActive(true);

                        Transform child = castleObject.transform.Find("DM_CastleInfo");
                        if (null == child)
                            continue;

                        int kind_id = KindId.GetKindValue(RecycleType.UI_3D, (int)DEFINE.SUFFIX.DIALOG_CASTLEINFO);
                        CastleInfoDlg dlg = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<CastleInfoDlg>(kind_id, child.gameObject, "UI Root");
                        // The dialog is bound to the cached info for this castle's server ID.
                        dlg.SetWorldMap(WorldMap.Instance.Get(itr.Current.Value._serverid));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records the server ID, the recycle kind and the pooled instance, which Release uses to
    /// return the instance.
    /// </summary>
    private struct Stock
    {
        public int _serverid;
        public int _kind;
        public GameObject _obj;

        public Stock(int i_serverid, int i_kind, GameObject i_obj)
        {
            this._serverid = i_serverid;
            this._kind = i_kind;
            this._obj = i_obj;
        }
    }
}
