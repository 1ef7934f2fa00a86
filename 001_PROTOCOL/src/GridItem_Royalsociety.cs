/*
 * Draws one category button of the research screen and opens that category's skill tree on click.
 * RoyalsocietyItemInfo carries the name, image, group and lock flag. The orders map turns the
 * group into a page index, which is compared with and written to the static
 * RoyalSocietyDlg._lastpage. On an unlocked, glowing button, a click on a page not yet selected
 * only plays an effect and marks the item open after 0.1 s; a click on the selected page plays the
 * effect and then opens the tree dialog. The owner must call SetGlow to enable clicks, and OnClear
 * detaches the effects the coroutines acquired.
 */
using UnityEngine;
using System.Collections;
using ValtaNix;
using System.Collections.Generic;

/// <summary>
/// Data for one category button; _lock blocks opening and SetGlow uses it to give the icon its
/// inactive colour.
/// </summary>
public class RoyalsocietyItemInfo : InfinityGridItemInfo
{
    public string _name = string.Empty;
    public string _desc = string.Empty;
    public string _image = string.Empty;
    public Datas.RoyalsocietyGroup _group;
    public int _index;
    public bool _lock;
}

public class GridItem_Royalsociety : InfinityGridItem
{
    public enum Components
    {
        Sprite_Skillicon,
        Label_Kindname,
        Fx_Sprite_Glow,
        Button_Round,
        Sprite_back,
        Icon_Lock,
    }

    private RoyalsocietyItemInfo _info;             //タブのリストの内容
    /// <summary>
    /// Set only by SetGlow and only when the glow object exists. While it is false, OnClick does
    /// nothing for unlocked items.
    /// </summary>
    private bool _isGlow = false;

    /// <summary>
    /// True once this item's page is the selected page; it decides between playing only the effect
    /// and opening the tree.
    /// </summary>
    private bool _isOpen = false;

    /// <summary>
    /// Effect instances added by the coroutines and detached in OnClear.
    /// </summary>
    private List<GameObject> _effects = null;
    private Dictionary<Datas.RoyalsocietyGroup, int> orders;

    public GridItem_Royalsociety()
    {
        _effects = new List<GameObject>();

        // Maps each group to its page index. A group outside these six makes the indexer throw
        // KeyNotFoundException in SetGridData and OnClick.
        orders = new Dictionary<Datas.RoyalsocietyGroup, int>() {
            { Datas.RoyalsocietyGroup.REIGN , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_REIGN_INDEX },
            { Datas.RoyalsocietyGroup.SHIP , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_SHIP_INDEX },
            { Datas.RoyalsocietyGroup.BATTLE , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_BATTLE_INDEX },
            { Datas.RoyalsocietyGroup.ECONOMY , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_ECONOMY_INDEX },
            { Datas.RoyalsocietyGroup.ARMAMENTS , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_MUNITIONS_INDEX },
            { Datas.RoyalsocietyGroup.WAR , (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_MILITARY_INDEX }
        };
    }

    public RoyalsocietyItemInfo INFO
    {
        get
        {
            return _info;
        }
    }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        UIEventListener.Get(GetGameObject(Components.Button_Round)).onClick = this.OnClick;
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as RoyalsocietyItemInfo;
        // 情報が無い場合は終了
        if (_info == null)
            return;

        // 電球アイコンの画像を設定
        SetSprite(Components.Sprite_Skillicon, _info._image, false);
        SetText(Components.Label_Kindname, _info._name);
        _isOpen = false;
        // An item whose page was selected last starts open, so a single click opens its tree
        // directly.
        int cPage = orders[_info._group];
        if (RoyalSocietyDlg._lastpage == cPage)
            _isOpen = true;
    }

    public override void OnClear()
    {
        base.OnClear();

        for (int i = 0; i < _effects.Count; i++)
        {
            if (_effects[i] != null)
            {
                // Effects are only unparented here before the list is cleared; the instances
                // themselves are not destroyed in this method.
                _effects[i].transform.parent = null;
            }
        }
        _effects.Clear();
    }

    /// <summary>
    /// Runs the same path as a click on the round button.
    /// </summary>
    public void ClickPage()
    {
        OnClick(this.GetGameObject(Components.Button_Round));
    }

    void OnClick(GameObject sender)
    {
        int cPage = orders[_info._group];

        // A locked item resets the current tutorial guide and still records its page as the last
        // page, but plays no effect and opens no dialog.
        if (_info._lock)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            RoyalSocietyDlg._lastpage = cPage;

            return;
        }

        // The dialog is fetched before the glow check, and its name is used below to clear the
        // DLGCLICK tutorial step.
        RoyalSocietyDlg dlg = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");

        if (false == _isGlow)
        {
            return;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ROYALSOCIETY);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, dlg.name, sender.name);

        // _isOpen is read from the old _lastpage before it is overwritten. For example, with
        // BATTLE as the last page, a click on ECONOMY leaves _isOpen false and only plays the
        // effect.
        if (RoyalSocietyDlg._lastpage == cPage)
            _isOpen = true;
        RoyalSocietyDlg._lastpage = cPage;

        if (!_isOpen)
            base.StartCoroutine(coEffectEvent());
        else
            base.StartCoroutine(coOpenEvent());
    }

    private void _OpenTreeDlg(Datas.RoyalsocietyGroup i_kind, string i_title)
    {
        // Opens only when the tree dialog is hidden. GroupKind is assigned before GenerateTree,
        // which receives only the title.
        MainRoyalTreeDlg dlg = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
        if (!dlg.Visible)
        {
            dlg.Open();
            dlg.GroupKind = i_kind;
            dlg.GenerateTree(i_title);
        }
    }

    public void SetGlow(bool glowState, Color32 skillIconColor, Color32 skillIconColor_Inactive, Color32 kindNameColor, bool backState)
    {
        // Unity object checks skip any missing widget. _info must already be set, because the icon
        // branch reads _info._lock.
        if (GetGameObject(Components.Fx_Sprite_Glow))
        {
            SetActive(Components.Fx_Sprite_Glow, glowState);
            _isGlow = glowState;
        }

        if (this.GetControl<UISprite>(Components.Sprite_Skillicon))
        {
            // 잠김 표시 On / Off
            SetActive(Components.Icon_Lock, _info._lock);

            if (_info._lock)
                this.GetControl<UISprite>(Components.Sprite_Skillicon).color = skillIconColor_Inactive;
            else
                this.GetControl<UISprite>(Components.Sprite_Skillicon).color = skillIconColor;
        }

        if (this.GetControl<UILabel>(Components.Label_Kindname))
        {
            this.GetControl<UILabel>(Components.Label_Kindname).color = kindNameColor;
        }

        if (this.GetControl<UISprite>(Components.Sprite_back))
            SetActive(Components.Sprite_back, glowState);
    }

    IEnumerator coEffectEvent()
    {
        _effects.Add(FXManager.Instance.AcquireInstance(
                    Recycler.KIND_OBJ.FX_2D, gameObject, Vector3.zero, null
        ));

        // After 0.1 s the item counts as open, so the next click goes to coOpenEvent.
        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        _isOpen = true;
    }

    IEnumerator coOpenEvent()
    {
        _effects.Add(FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_2D, gameObject, Vector3.zero, null));
        yield return YieldInstructionCache.WaitForSeconds(0.1f);
        // Each group opens its tree with its localized title and records its page. ARMAMENTS uses
        // the MUNITIONS text and index, and WAR uses the WAR text with the MILITARY index.
        switch (_info._group)
        {
            case Datas.RoyalsocietyGroup.REIGN:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.REIGN, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_REIGN_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
            case Datas.RoyalsocietyGroup.SHIP:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.SHIP, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_SHIP_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
            case Datas.RoyalsocietyGroup.BATTLE:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.BATTLE, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_BATTLE_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
            case Datas.RoyalsocietyGroup.ECONOMY:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.ECONOMY, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_ECONOMY_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
            case Datas.RoyalsocietyGroup.ARMAMENTS:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.ARMAMENTS, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_MUNITIONS_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
            case Datas.RoyalsocietyGroup.WAR:
                _OpenTreeDlg(Datas.RoyalsocietyGroup.WAR, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR"));
                RoyalSocietyDlg._lastpage = (int)RoyalSocietyDlg.CategoryIndex.CATEGORY_MILITARY_INDEX;
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE); break;
        }
        yield return YieldInstructionCache.WaitForSeconds(0.1f);
    }

    public GameObject GetButton()
    {
        return GetGameObject(Components.Button_Round);
    }

    /// <summary>
    /// Replaces the open state that SetGridData and the coroutines otherwise manage.
    /// </summary>
    public void setIsOpen(bool isOpen)
    {
        _isOpen = isOpen;
    }
}
