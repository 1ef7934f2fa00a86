/*
 * Shows, as a circular picture, the image tied to the platform user who owns the most recent
 * social reward. Init starts polling CheckPresent 0.5 s after start and every 10 s after that, and
 * also listens for reward deletions. Both paths go through UpdateSelf, which either asks
 * SocialManager to download the image or hides the dialog. The download callback crops the texture
 * to a circle only when the platform id has changed, using CurPlatformID as a one-entry cache.
 */
using UnityEngine;

public class N3DFBPresentDlg : UIForm
{
    public enum Components
    {
        Button_Reward,
        Visible,
        Texture_Image,
        Sprite_Reward,
    }
    #region System_Logic_Func

    private UIPanel _panel;

    /// <summary>
    /// Id of the platform whose cropped image is currently shown. It is used to skip rebuilding the
    /// texture for the same id.
    /// </summary>
    private string CurPlatformID;
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    /// <summary>
    /// 이벤트 컨트롤 바인딩
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // The click is bound on the texture control and only plays the click sound.
        BindEvent<UIButton>(Components.Texture_Image, OnClick_Reward);
        // SetVisible uses _panel, so BindUIEvents must have run before any visibility change.
        _panel = GetComponent<UIPanel>();
    }
    public void SetVisible(bool visible)
    {
        // Visibility is switched both on the panel and on the Visible child object.
        _panel.enabled = visible;
        GetGameObject(Components.Visible).SetActive(visible);
    }

    public override void Init()
    {
        base.Init();
        IsStatic = true;

        SocialManager.OnPlatformRewardDelete += OnPlatformRewardDelete;
        // Polls every 10 s, so a new reward can take up to that long to appear unless a deletion
        // event comes first.
        InvokeRepeating("CheckPresent", 0.5f,10f);
    }
    public override void Delete()
    {
        base.Delete();
        SocialManager.OnPlatformRewardDelete -= OnPlatformRewardDelete;
    }
    public override void SetControl()
    {
        //set control value
        base.SetControl();
    }
    public override void Close()
    {
        base.Close();
    }
    #endregion

    void OnClick_Reward()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
    }

    void OnPlatformRewardDelete(long rewardID)
    {
        UpdateSelf();
    }

    void UpdateSelf()
    {
        var reward = SocialManager.Instance.GetRecentReward();
        // A reward without owner platform info is treated like having no reward, and the dialog is
        // hidden.
        if (reward != null && reward.OwnerPlatformInfo != null)
        {
            UpdateRewardImage(reward.OwnerPlatformInfo.PlatformID);
            return;
        }

        SetVisible(false);
        return;
    }

    void CheckPresent( )
    {
        UpdateSelf();

    }

    void UpdateRewardImage(string platformID)
    {
        SocialManager.Instance.DownloadImage(platformID, OnChangeRewardTexture);
    }

    void OnChangeRewardTexture(Texture tex, string id)
    {
        UITexture pic = GetControl<UITexture>(Components.Sprite_Reward);        

        if (pic)
        {
            // The same id reuses the texture already cropped and only makes it visible again.
            if (CurPlatformID != id)
            {
                // Radius is half the shorter side and the centre is the image centre. For a 100x120 image,
                // r=50 and the centre is (50,60), so x 0..99 and y 10..109 are copied.
                int side = Mathf.Min(tex.width, tex.height);
                pic.mainTexture = CalculateTexture(side, side, side * 0.5f, tex.width * 0.5f, tex.height * 0.5f, (Texture2D)tex);
                CurPlatformID = id;
            }            
            SetVisible(true);
        }
    }

    /// <summary>
    /// Builds a new h×w texture by walking the square of side 2r around (cx, cy). Source pixels
    /// within distance r of the centre are copied and the rest are set to clear, with destination
    /// coordinates shifted by (cx−r, cy−r). For the 100x120 case, source (0,10) is about 70.7 from
    /// (50,60), so destination (0,0) is transparent.
    /// </summary>
    private Texture2D CalculateTexture(int h, int w, float r, float cx, float cy, Texture2D sourceTex)
    {
        Color[] sourceColor = sourceTex.GetPixels(0, 0, sourceTex.width, sourceTex.height);
        Texture2D destTex = new Texture2D(h, w);

        for (int x = (int)(cx - r); x < cx + r; ++x)
        {
            for (int y = (int)(cy - r); y < cy + r; ++y)
            {
                float dx = x - cx;
                float dy = y - cy;
                float dist = Mathf.Sqrt(dx * dx + dy * dy);

                if (dist <= r)
                    destTex.SetPixel(x - (int)(cx - r), y - (int)(cy - r), sourceTex.GetPixel(x, y));
                else
                    destTex.SetPixel(x - (int)(cx - r), y - (int)(cy - r), Color.clear);
            }
        }

        // SetPixel changes reach the texture only after Apply; without it the picture would not
        // show the crop.
        destTex.Apply();

        return destTex;
    }
}
