/*
 * Keeps a static handle to the most recently awakened instance and offers cleanup of pooled
 * effects held under its "Recycle" and "Fm" children, plus a test of whether a world point lands
 * on screen within a margin. Awake must run before either removal method, because it looks up both
 * parent transforms.
 */
using UnityEngine;

public class ReplayMapMono : MonoBehaviour
{
    private const float SCREEN_MAX_VIEW_VALUE = 50;

    #region public 변수
    public Transform recycleParent;
    public Transform fmParent;
    #endregion
    #region 프로퍼티
    public static ReplayMapMono Instance { get; private set; }
    #endregion
    void Awake()
    {
        Instance = this;
        recycleParent = NkUtil.GetChild(gameObject, "Recycle").transform;
        fmParent = NkUtil.GetChild(gameObject, "Fm").transform;
    }
    void Start()
    {
        if (GameCameraController.Instance == null)
            return;            
    }
    void OnEnable()
    {
        
    }
    void OnDisable()
    {
    }

    /// <summary>
    /// Walks the children of recycleParent and hands each one that carries a RecycleProp back to
    /// RecycleManager under its kind, then deactivates it.
    /// </summary>
    public void removeAllRecycleEffect()
    {
        int cnt = 0;
        // cnt advances only past children with no RecycleProp. After a release the same index is
        // read again, so the loop moves on only if the release takes that child out from under
        // recycleParent.
        while (recycleParent.childCount > cnt)
        {
            RecycleProp targetObject = recycleParent.GetChild(cnt).gameObject.GetComponent<RecycleProp>();

            if (targetObject == null){
                cnt++;
            }
            else {
                int type = targetObject.kind;
                RecycleManager.Instance.ReleaseInstance(type, targetObject.gameObject);
                targetObject.gameObject.SetActive(false);
            }
        }
    }

    public void removeAllFxEffect()
    {
        // Always reads child 0, so the loop ends only when ReleaseForce detaches each child from
        // fmParent.
        while (fmParent.childCount > 0)
        {
            FXManager.Instance.ReleaseForce(fmParent.GetChild(0).gameObject);
        }
    }  

    public bool isInScreenPos(Vector3 postion) {
        Camera camera = GameCameraController.Instance.GetCurrentCamera();
        Vector3 targetPostion = camera.WorldToScreenPoint(postion);
        // Allows SCREEN_MAX_VIEW_VALUE pixels beyond each edge. On a 1920x1080 screen, x from -50
        // to 1970 and y from -50 to 1130 count as on screen.
        if (-SCREEN_MAX_VIEW_VALUE > targetPostion.x || Screen.width + SCREEN_MAX_VIEW_VALUE < targetPostion.x || -SCREEN_MAX_VIEW_VALUE > targetPostion.y || Screen.height + SCREEN_MAX_VIEW_VALUE < targetPostion.y)
            return false;

        return true;
    }
}
