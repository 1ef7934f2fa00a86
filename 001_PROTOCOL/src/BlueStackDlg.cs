/*
 * Pins UI columns to the left and right of a centred game view on wide screens. Open places this
 * form's own Left and Right children using a 960 width, and ShowSideDlg opens the chat and status
 * dialogs, scaling and placing them once with the 700 width. Every placement multiplies a width by
 * height/width to get screen pixels. It clamps the middle game area to 720–960 and converts the
 * resulting screen x to world x through this layer's NGUI camera.
 */
using ValtaNix;
using UnityEngine;

public class BlueStackDlg : UIForm
{
    public enum Components
    {
        Left,
        Right,
    }

    /// <summary>
    /// Set by the first ShowSideDlg call; later calls reopen the chat and status dialogs but do not
    /// rescale or move them.
    /// </summary>
    private bool _init = false;

    #region Side UI Logic
    /// <summary>
    /// Current column width; it starts at the base width and is lowered only by
    /// CheckAndResizeSideUIScale, which moves the x that GetSideUIStartX returns.
    /// </summary>
    private float _uiWidth = 700.0f;
    private float _uiBaseWidth = 700.0f;
    private float _bluestackUIWidth = 960.0f;
    public BlueStackDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();    
    }

    public override void Init()
    {
        base.Init();
        IsStatic = true;
    }

    public override void Open()
    {
        // Right goes to +x and Left to -x, so the pair is mirrored about world x 0.
        float x = GetBluestackSideUIStartX();
        base.Open();

        Vector3 pos = GetGameObject(Components.Left).transform.position;
        pos.x = -x;
        GetGameObject(Components.Left).transform.position = pos;

        pos = GetGameObject(Components.Right).transform.position;
        pos.x = x;
        GetGameObject(Components.Right).transform.position = pos;

        UIPanel panel = GetComponent<UIPanel>();
        // These values sit just below SetUIPanelDepth's 100001 and 10001 starting points, so the
        // chat and status panels draw above this form.
        panel.depth = 100000;
        panel.startingRenderQueue = 100000;
        panel.sortingOrder = 10000;
    }

    public void ShowSideDlg()
    {
        ChatSystemDlg chatDlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");

        bool bLeft = chatDlg.Visible;
        UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root", true);
        chatDlg.SetBlueStackDlg();

        StatusDlg statusDlg = UIFormManager.Instance.OpenUIForm<StatusDlg>("StatusDlg", "UI Root", true);
        statusDlg.SetBlueStackDlg();

        if (_init == false)
        {
            _init = true;

            // Chat is placed on the right (+x) and status on the left (-x).
            SetUIPanelDepth(chatDlg, false);
            SetUIPanelDepth(statusDlg, true);
        }
    }
    #endregion Side UI Logic

    void SetUIPanelDepth(UIForm dlg, bool bLeft)
    {
        CheckAndResizeSideUIScale(dlg.gameObject);
        float x = GetSideUIStartX();

        Vector3 pos = dlg.transform.position;
        if (bLeft)
        {
            pos.x = -x;
        }
        else
        {
            pos.x = x;
        }
        dlg.transform.position = pos;

        // Inactive children are included; each panel takes the next depth and sorting order, and
        // startingRenderQueue follows depth.
        UIPanel[] panels = dlg.GetComponentsInChildren<UIPanel>(true);
        int iDepth = 100001;
        int iRenderQueue = 10001;
        foreach (UIPanel panel in panels)
        {
            panel.depth = iDepth;
            panel.startingRenderQueue = iDepth;
            panel.sortingOrder = iRenderQueue;
            // Panels not already soft-clipped are switched to soft clipping with a 700 by 1280
            // clip size.
            if (panel.clipping != UIDrawCall.Clipping.SoftClip)
            {
                panel.clipping = UIDrawCall.Clipping.SoftClip;
                Vector4 vec4 = panel.baseClipRegion;
                vec4.z = 700.0f;
                vec4.w = 1280.0f;
                panel.baseClipRegion = vec4;
            }
            ++iDepth;
            ++iRenderQueue;
        }
    }

    public override void Close()
    {
        base.Close();
    }

    #region UI Expanding Method
    public static float GetRatioFactor()
	{
        // Lerp at t = 1 returns its end value, so this is always 1.
        return Mathf.Lerp(0.0f, 1.0f, 1.0f);
	}

    /// <summary>
    /// Example at 1280x720: gap = 700 × 0.5625 = 393.75, width = (1280 − 787.5) × 1.778 ≈ 875.6,
    /// inside the clamp, giving about 0.684.
    /// </summary>
    public float GetRatio()
    {
        float fW = Screen.width / (float)Screen.height;
        float fH = Screen.height / (float)Screen.width;
        
        float gap = _uiWidth * fH;

        float width = (Screen.width - (gap * 2.0f)) * fW;

        width = Mathf.Clamp(width, 720.0f, 960.0f);
             
        return width / 1280.0f;
    }

    void CheckAndResizeSideUIScale(GameObject sideUI)
    {
        float width = GetGameScreenWidthCalcBaseWidth();
        // From 306.66 up to 720 (306.66 + 413.34) the x scale runs from 0.75 to 1; Lerp clamps t,
        // so narrower widths stay at 0.75.
        if (width < 720.0f)
        {
            float scale = Mathf.Lerp(0.75f, 1.0f, (width - 306.66f) / 413.34f);
            sideUI.transform.localScale = new Vector3(scale, 1.0f, 1.0f);
            _uiWidth = _uiBaseWidth * scale;
        }
    }

    float GetSideUIStartX()
    {
        float fH = Screen.height / (float)Screen.width;
        float width = GetGameScreenWidth();
        // Example at 1280x720 with width 700: 875.6 × 0.5625 = 492.5 px of game view, so screen x
        // = 196.9 + 246.3 + 640 ≈ 1083, the centre of the right column.
        width = Mathf.Clamp(width, 720.0f, 960.0f);

        float gameScreenWidth = width * fH;
        float half = gameScreenWidth * 0.5f;
        float sideUI = GetSideUIWidth(_uiWidth) * 0.5f;

        Vector3 pos = new Vector3(sideUI + half + (Screen.width * 0.5f), 0.0f, 0.0f);

        Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 worldPos = camera.ScreenToWorldPoint(pos);

        return worldPos.x;
    }

    float GetGameScreenWidthCalcBaseWidth()
    {
        float fW = Screen.width / (float)Screen.height;

        float sideUIWidth = GetSideUIWidth(_uiBaseWidth);
        float width = (Screen.width - (sideUIWidth * 2.0f)) * fW;
        return width;
    }

    float GetGameScreenWidth()
    {
        float fW = Screen.width / (float)Screen.height;

        float sideUIWidth = GetSideUIWidth(_uiWidth);
        float width = (Screen.width - (sideUIWidth * 2.0f)) * fW;
        return width;
    }

    float GetSideUIWidth(float uiWidth)
    {
        float fH = Screen.height / (float)Screen.width;
        float width = uiWidth * fH;
        return width;
    }

    float GetBluestackSideUIStartX()
    {
        float fH = Screen.height / (float)Screen.width;
        float width = GetGameScreenWidth();
        width = Mathf.Clamp(width, 720.0f, 960.0f);

        float gameScreenWidth = width * fH;
        float half = gameScreenWidth * 0.5f;
        // Same as GetSideUIStartX but with a 960 column; at 1280x720 its half is 270 px, not
        // 196.9.
        float sideUI = GetSideUIWidth(_bluestackUIWidth) * 0.5f;

        Vector3 pos = new Vector3(sideUI + half + (Screen.width * 0.5f), 0.0f, 0.0f);

        Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 worldPos = camera.ScreenToWorldPoint(pos);

        return worldPos.x;
    }
    #endregion UI Expanding Method
}
