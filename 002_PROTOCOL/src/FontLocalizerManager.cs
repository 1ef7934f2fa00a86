/*
 * Keeps one persistent manager that maps font types to fonts loaded from bundles and tells
 * registered listeners when the current font type changes. The Instance getter creates the host
 * object on demand, and Awake fills the font table for the first instance only. OnLanguageChange
 * asks _getCurFont for the wanted type and passes that type's font to every callback registered by
 * id, but only when the type differs from the stored one.
 */
using System.Collections.Generic;
using UnityEngine;

public class FontLocalizerManager : MonoBehaviour
{
    private readonly string PATH_FONT_DEFAULT = "Assets/Bundles/Font/NotoSansCJK.ttf";
    private readonly string PATH_FONT_OTHER = "Assets/Bundles/Font/NotoSansCJK.ttf";
    private readonly string PATH_FONT_ENGLISH = "Assets/Bundles/Font/GunshipBold.ttf";
    private readonly string PATH_FONT_JAPANESE = "Assets/Bundles/Font/UDTypos512H_Japan.ttf";

    /// <summary>
    /// Only DEFAULT, ENGLISH, JAPANESE and OTHERS get a font in Awake, so any other value, such as
    /// Cn (5), makes GetCurFont return null.
    /// </summary>
    public enum eFONTTYPE
    {
        DEFAULT = 0,
        ENGLISH,
        JAPANESE,
        OTHERS,
        END,
        Cn = 5,
        Jp = 6,
        Normal = 7,
        eMAX = 8,
    }

    eFONTTYPE _eCurFontType = eFONTTYPE.DEFAULT;
    private static FontLocalizerManager _instance;
    Dictionary<int, Font> _dicFont = new Dictionary<int, Font>();

    public FontLocalizerManager.delegateSetCurFont _getCurFont;
    public static FontLocalizerManager Instance
    {
        get
        {
            // Outside play mode no object is created, so the getter can return null.
            if (_instance == null
                && Application.isPlaying)
            {
                GameObject managerObject = new GameObject("@FontLocalizeManager");
                DontDestroyOnLoad(managerObject);
                _instance = managerObject.AddComponent<FontLocalizerManager>();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    public Font GetCurFont()
    {
        return _dicFont.ContainsKey((int)_eCurFontType) ? _dicFont[(int)_eCurFontType] : null;
    }

    public bool IsCurrentFontDefault()
    {
        return _eCurFontType == eFONTTYPE.DEFAULT ? true : false;
    }
    #region Awake & OnDestroy
    void Awake()
    {
        if (_instance == null)
        {
            DontDestroyOnLoad(this);
            _instance = this;
            // DEFAULT and OTHERS use the same path, so both keys hold fonts loaded from one asset.
            _instance._dicFont.Add((int)FontLocalizerManager.eFONTTYPE.DEFAULT, Assets.Bundles.Load<Font>(PATH_FONT_DEFAULT));
            _instance._dicFont.Add((int)FontLocalizerManager.eFONTTYPE.ENGLISH, Assets.Bundles.Load<Font>(PATH_FONT_ENGLISH));
            _instance._dicFont.Add((int)FontLocalizerManager.eFONTTYPE.OTHERS,Assets.Bundles.Load<Font>(PATH_FONT_OTHER));
            _instance._dicFont.Add((int)FontLocalizerManager.eFONTTYPE.JAPANESE, Assets.Bundles.Load<Font>(PATH_FONT_JAPANESE));

        }
        else if (Instance != this)
        {
            // A later manager removes its whole GameObject, so the first instance's fonts and
            // callbacks stay the only set.
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // Only this instance's callbacks are dropped, so a duplicate being destroyed clears its
        // own empty table and not the singleton's.
        m_changeFontDeles.Clear();
    }

    #endregion

    public delegate FontLocalizerManager.eFONTTYPE delegateSetCurFont();

    private bool CheckFontChange()
    {
        eFONTTYPE next = this._eCurFontType;


        // With no delegate set, next stays equal to the current type and the method reports no
        // change.
        if (this._getCurFont != null)
        {
            next = this._getCurFont();
        }

        if (next != this._eCurFontType)
        {
            this._eCurFontType = next;
            return true;
        }
        return false;
    }
    #region Language Change Callbak

    public void OnLanguageChange()
    {
        if (CheckFontChange())
        {
            Font curFont = GetCurFont();
            foreach (var dele in m_changeFontDeles)
            {
                // Listeners receive null when the new type has no loaded font.
                dele.Value(curFont);
            }
        }
    }

    public delegate void delegateOnFontChange(Font curFont);
    Dictionary<int, delegateOnFontChange> m_changeFontDeles = new Dictionary<int, delegateOnFontChange>(1024);
    public void AddLanguageChangeCallback(int id, delegateOnFontChange dele, bool callImmediatly)
    {
        // Id 0 is rejected, and a repeated id keeps the first delegate and drops the new one
        // without any error.
        if (id == 0x00 || dele == null) { return; }
        if (m_changeFontDeles.ContainsKey(id)) { return; }

        m_changeFontDeles.Add(id, dele);
        if (callImmediatly)
        {
            Font curFont = GetCurFont();
            dele(curFont);
        }
    }
    public void RemoveLaguageChangeCallback(int id)
    {
        // Removing an id that was never added does nothing.
        if (id == 0x00) { return; }

        m_changeFontDeles.Remove(id);
    }

    #endregion
}
