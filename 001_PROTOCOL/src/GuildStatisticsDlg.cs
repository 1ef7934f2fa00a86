/*
 * Runs a guild statistics dialog with three tabs, each with an on sprite, an off sprite and a
 * content object. Init attaches the My Activity and Contribution controls, and Open selects My
 * Activity. Each tab click shows its own objects, ends the other control if it is open, and opens
 * its own. Close and Close_End are passed on to both controls.
 */
using UnityEngine;

class GuildStatisticsDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Tab_Myactivity,
        Tab_Contribution,
        Tab_Comradship,
        Myactivity_On,
        Contribution_On,
        Comradship_On,
        Myactivity_Off,
        Contribution_Off,
        Comradship_Off,
        Myactivity,
        Contribution,
        Comradeship,
    }

    /// <summary>
    /// Holds the last tab chosen through SetActiveTab.
    /// </summary>
    private KindTab _eKindTab;

    public enum KindTab
    {
        MyActivity,
        Contribution,
        Comradeship,
        Max,
    }

    /// <summary>
    /// Indexed by KindTab; Max sizes each array at three.
    /// </summary>
    private GameObject[] _TabOn = new GameObject[(int)KindTab.Max];
    private GameObject[] _TabOff = new GameObject[(int)KindTab.Max];
    private GameObject[] _TabObject = new GameObject[(int)KindTab.Max];

    private GuildStatisticsMyActivityControl MyActivityControl;
    private GuildStatisticsContributionControl ContributionControl;

    public override void Init()
    {
        base.Init();

        MyActivityControl = gameObject.AddComponent<GuildStatisticsMyActivityControl>();
        ContributionControl = gameObject.AddComponent<GuildStatisticsContributionControl>();

        MyActivityControl.Init(gameObject);
        ContributionControl.Init(gameObject);
    }

    public override void Open()
    {
        base.Open();
        Click_Tab_MyActivity();
    }

    public override void Close()
    {
        base.Close();
        MyActivityControl.Close();
        ContributionControl.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        MyActivityControl.Close_End();
        ContributionControl.Close_End();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        for (int i = 0; i < (int)KindTab.Max; i++)
        {
            // Relies on the On, Off and content entries of Components each being listed in KindTab
            // order, so Myactivity_On + 1 is Contribution_On. Reordering Components would bind the
            // wrong objects.
            _TabOn[i] = GetGameObject(Components.Myactivity_On + i);
            _TabOff[i] = GetGameObject(Components.Myactivity_Off + i);
            _TabObject[i] = GetGameObject(Components.Myactivity + i);
        }
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        this.BindEvent<UIButton>(Components.Tab_Myactivity, Click_Tab_MyActivity);
        this.BindEvent<UIButton>(Components.Tab_Contribution, Click_Tab_Contribution);
        this.BindEvent<UIButton>(Components.Tab_Comradship, Click_Tab_Comradeship);
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GuildStatisticsDlg>("GuildStatisticsDlg");
    }

    private void Click_Tab_MyActivity()
    {
        SetActiveTab(KindTab.MyActivity);

        // Only an open Contribution control is ended before My Activity opens, so at most one of
        // the two controls is open.
        if (ContributionControl.IsOpen)
            ContributionControl.Close_End();

        MyActivityControl.Open();
    }
    private void Click_Tab_Contribution()
    {
        SetActiveTab(KindTab.Contribution);

        if (MyActivityControl.IsOpen)
            MyActivityControl.Close_End();

        ContributionControl.Open();
    }
    private void Click_Tab_Comradeship()
    {
    }
    private void SetActiveTab(KindTab eTab)
    {
        // Exactly one tab shows its on sprite and its content; every other tab shows only its off
        // sprite.
        for(int i = 0; i < (int)KindTab.Max; i++ )
        {
            if (i == (int)eTab)
            {
                _TabOn[i].SetActive(true);
                _TabOff[i].SetActive(false);
                _TabObject[i].SetActive(true);
            }
            else
            {
                _TabOn[i].SetActive(false);
                _TabOff[i].SetActive(true);
                _TabObject[i].SetActive(false);
            }
        }

        _eKindTab = eTab;
    }
}
