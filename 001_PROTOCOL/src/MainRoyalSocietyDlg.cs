/*
 * Shows the Royal Society main screen: six category book buttons that open the research tree for a
 * group, and a panel with the research currently in progress, its name, countdown and progress
 * bar. _Init runs on Open and Refresh: it resets every book to its closed sprite and normal scale,
 * hides the glow, drops the stored work info and releases any effect, then asks the user's skill
 * tree for the running research. When all lookups succeed, the matching book is drawn open,
 * enlarged, glowed and given an effect, and _UpdateWork advances the countdown on every UIUpdate.
 * Close_End releases the effect.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class MainRoyalSocietyDlg : UIForm
{
    #region Mono
    public override void Init()
    {
        base.Init();
    }
    #endregion

    #region Event
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _lblResearch = GetControl<UILabel>(Components.Label_Research);
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
        _sldGauge = GetControl<UISlider>(Components.Slider_Gauge);
        // Both lists are filled in the same order, Troop, Ship, Resource, Tactics, Reign, Craft,
        // so one index picks a button and its book sprite in _Init and _SetGroup.
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Troop));
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Ship));
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Resource));
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Tactics));
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Reign));
        _btnSkills.Add(GetControl<UIButton>(Components.Button_Craft));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Troop));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Ship));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Resource));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Tactics));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Reign));
        _spSkills.Add(GetControl<UISprite>(Components.Sprite_Craft));
        _spGlow = GetControl<UISprite>(Components.Fx_Sprite_Glow);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Click_Exit));

        // Each handler opens the tree for one group with a localized title and plays the book
        // sound.
        BindEvent<UIButton>(Components.Button_Troop, new EventDelegate.Callback(Click_Army));
        BindEvent<UIButton>(Components.Button_Ship, new EventDelegate.Callback(Click_Fleet));
        BindEvent<UIButton>(Components.Button_Resource, new EventDelegate.Callback(Click_City));
        BindEvent<UIButton>(Components.Button_Tactics, new EventDelegate.Callback(Click_Management));
        BindEvent<UIButton>(Components.Button_Reign, new EventDelegate.Callback(Click_Reign));
        BindEvent<UIButton>(Components.Button_Craft, new EventDelegate.Callback(Click_Craft));
    }
    #endregion

    #region Overrides
    public override void Open()
    {
        base.Open();
        _Init();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Returns the pooled effect when the form finishes closing so the instance is not held
        // while hidden.
        ReleaseFX();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        _UpdateWork();
    }

    /// <summary>
    /// Rebuilds the whole screen through _Init, which releases the previous effect before a new one
    /// may be acquired.
    /// </summary>
    public override void Refresh()
    {
        _Init();
    }

    #region Click
    private void Click_Exit()
    {
        Close();
    }

    private void Click_Army()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.TROOP, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }

    private void Click_Fleet()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.SHIP, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }

    private void Click_City()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.RESOURCE, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }

    private void Click_Management()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.MANAGE, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }

    private void Click_Reign()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.CRAFT, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }

    private void Click_Craft()
    {
    }

    private void Click_War()
    {
        _OpenTreeDlg(Datas.RoyalsocietyGroup.WAR, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY"));
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal_society_book", AudioManager.ePlayType.FORCE);
    }
    #endregion

    private void _Init()
    {
        // Undoes the enlarged scale and open sprite that _SetGroup gives the active book, so after
        // a refresh only the current research's book is highlighted.
        for (int index = 0; index < _spSkills.Count; ++index)
        {
            _spSkills[index].transform.localScale = Vector3.one;
        }

        _spSkills[0].spriteName = _BOOK_ARMY;
        _spSkills[1].spriteName = _BOOK_FLEET;
        _spSkills[2].spriteName = _BOOK_CITY;
        _spSkills[3].spriteName = _BOOK_MANAGEMENT;
        _spSkills[4].spriteName = _BOOK_REIGN;
        _spSkills[5].spriteName = _BOOK_CRAFT;

        // Detached and hidden until _SetGroup reparents it under the active button.
        _spGlow.transform.parent = null;
        _spGlow.gameObject.SetActive(false);
        // Cleared so _UpdateWork does nothing if any lookup below fails.
        _workInfo = null;
        ReleaseFX(); 

        RSNode pRoot = null;
        // GetWorkSkill fills pRoot only when it reports research running; every failure path below
        // hides the research label, countdown and gauge.
        if (false == NrTSingleton<User>.Instance._rsSkillTree.GetWorkSkill(ref pRoot))
        {
            _InfoSetActive(false);
            return;
        }

        var pStcok = pRoot.STOCK as Skill.Tree.RSStock;
        if (null == pStcok)
        {
            _InfoSetActive(false);
            return;
        }

        var pData = Datas.RoyalsocietyInfo.Find(pStcok._kind, (short)pStcok._level);
        if (null == pData)
        {
            _InfoSetActive(false);
            return;
        }
        var pUiData = Datas.RoyalsocietyUiInfo.Find(pData.Kind);
        // The panel is turned on before the work record is checked, so a missing record hides it
        // again after the name has been written.
        _InfoSetActive(true);
        _lblResearch.text = NTextManager.Instance.GetText(pUiData.Name);
        var pWorkInfo =  NrTSingleton<Territory>.Instance.GetWorkInfo(pStcok._workIDX);
        if (null == pWorkInfo)
        {
            _InfoSetActive(false);
            return;
        }
        // Only these six groups highlight a book, using the group's numeric value minus one as the
        // list index. Any other group still shows the glow, left detached from every button, and
        // starts the countdown.
        switch (pUiData.Group)
        {
            case RoyalsocietyGroup.TROOP:
            case RoyalsocietyGroup.SHIP:
            case RoyalsocietyGroup.RESOURCE:
            case RoyalsocietyGroup.MANAGE:
            case RoyalsocietyGroup.CRAFT:
            case RoyalsocietyGroup.WAR:
                _SetGroup((int)pUiData.Group-1);
                break;
        }
        _spGlow.gameObject.SetActive(true);
        _workInfo = pWorkInfo;
        _UpdateWork();
    }

    /// <summary>
    /// Sets the group on the tree form before GenerateTree builds it, then closes the form named
    /// RoyalSocietyDlg_2.
    /// </summary>
    private void _OpenTreeDlg(Datas.RoyalsocietyGroup i_kind, string i_title)
    {
        var pDlg = UIFormManager.Instance.OpenUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root", true);
        pDlg.GroupKind = i_kind;
        pDlg.GenerateTree(i_title);
        UIFormManager.Instance.CloseUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2");
    }

    private void _InfoSetActive(bool i_active)
    {
        _lblResearch.gameObject.SetActive(i_active);
        _lblTimeLeft.gameObject.SetActive(i_active);
        _sldGauge.gameObject.SetActive(i_active);
    }

    /// <summary>
    /// Glow and effect are placed at the book sprite's local position under its button, and the
    /// effect gets one depth above the sprite so it draws over it.
    /// </summary>
    private void _SetGroup(int i_index)
    {
        _spSkills[i_index].spriteName = _BOOK_OPEN;
        _spSkills[i_index].transform.localScale = _skillScale;
        _spGlow.transform.parent = _btnSkills[i_index].transform;
        _spGlow.transform.localPosition = _spSkills[i_index].transform.localPosition;
        _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.LIQUID_BUILD_BOOM_B, _btnSkills[i_index].gameObject, null, null, _spSkills[i_index].depth + 1);
        _effect.transform.localPosition = _spSkills[i_index].transform.localPosition;
    }

    private void _UpdateWork()
    {
        if (null == _workInfo)
            return;

        var time = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);

        _lblTimeLeft.text = PublicMethod.TimeToString(time);
        // Gauge example: start 1000, complete 1600 and 150 left give total 600 and a value of 1 -
        // 150/600 = 0.75.
        var total = _workInfo.COMPLETETIME - _workInfo.STARTTIME;
        _sldGauge.value = 1.0f - time / total;
    }

    /// <summary>
    /// Returns early without an effect and nulls the field after release, so calls from both _Init
    /// and Close_End release an instance only once.
    /// </summary>
    private void ReleaseFX()
    {
        if(null == _effect)
            return;

        FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.LIQUID_BUILD_BOOM_B, _effect);
        _effect = null;
    }
    #endregion

    #region UIControl
    public enum Components
    {
        Button_Return,
        Button_Troop,
        Button_Ship,
        Button_Resource,
        Button_Tactics,
        Button_Reign,
        Button_Craft,
        Sprite_Troop,
        Sprite_Ship,
        Sprite_Resource,
        Sprite_Tactics,
        Sprite_Reign,
        Sprite_Craft,

        Fx_Sprite_Glow,
        Label_Research,
        Label_TimeLeft,
        Slider_Gauge,
    }

    /// <summary>
    /// Closed-book sprite names in list order; _BOOK_OPEN marks the book of the running research.
    /// </summary>
    const string _BOOK_ARMY = "royal_book_army";
    const string _BOOK_FLEET = "royal_book_fleet";
    const string _BOOK_CITY = "royal_book_city";
    const string _BOOK_MANAGEMENT = "royal_book_management";
    const string _BOOK_REIGN = "royal_book_reign";
    const string _BOOK_CRAFT = "royal_book_craft";
    const string _BOOK_OPEN = "royal_book_open";

    UILabel _lblResearch = null;
    UILabel _lblTimeLeft;
    UISlider _sldGauge;
    UISprite _spGlow;
    List<UIButton> _btnSkills = new List<UIButton>();
    List<UISprite> _spSkills = new List<UISprite>();
    /// <summary>
    /// Set only after every lookup in _Init succeeds.
    /// </summary>
    PROTOCOL.COMMON.WORK_INFO _workInfo = null;
    GameObject _effect;
    /// <summary>
    /// Scale given to the active book by _SetGroup and reset to one by _Init.
    /// </summary>
    Vector3 _skillScale = new Vector3(1.4f, 1.4f, 1.4f);
    #endregion
}
