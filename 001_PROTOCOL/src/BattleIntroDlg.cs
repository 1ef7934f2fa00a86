/*
 * Stages a battle intro from a transition, a talk box, three portraits, a speech label and a
 * background. Open shows only the transition and hides the rest. Callers then call showComponent
 * with a Components value and a DirectionType. It dispatches to a per-component method that either
 * deactivates the object (Disalbe) or maps the direction to an Animator state name played by
 * showComponentAnimator. Names are written to title labels found by child name. The forward button
 * only sets the public talkSkip flag, and hideObject plays exit animations for several parts at
 * once.
 */
using UnityEngine;

public class BattleIntroDlg : UIForm
{
    /// <summary>
    /// Set to true by Click_TalkSkip; nothing in this class sets it back to false, and Open does
    /// not reset it.
    /// </summary>
    public bool talkSkip;

    public enum Components
    {
        #region Animator
        Transition = 0,                   // ==> BattleIntroDlg_Transition
        TalkBox,                          // 대화창 화면 ==> BattleIntroDlg_TalkBox
        #endregion

        #region UIButton
        Button_Forward,                   // 스킵 버튼    
        #endregion

        #region Animator
        Commander,                        // 캐릭터 밖에서  짤리는 이슈로 좀 키움 손발 잘림 방지 ==> BattleIntroDlg_Commander
        Marigold,                         // 캐릭터 ==> BattleIntroDlg_Marigold
        Speech,                           // UILabel Label_Text 대화 텍스트       
        Empire,                           // 캐릭터 ==> BattleIntroDlg_Empire
        Bg,                               // 배경 화면
        #endregion
    }

    /// <summary>
    /// Disalbe (0) deactivates any component; every other value has a case only in the handler of
    /// the component its name starts with, so pairing it with another component does nothing.
    /// </summary>
    public enum DirectionType
    {
        Disalbe = 0,
        
        TransitionOn = 1,
        TransitionOff,
        
        SpeechOn,

        TalkBoxLeft,
        TalkBoxRight,
        TalkBoxLeftOut, 
        TalkBoxRightOut,

        CommanderLeft,
        CommanderLeftOn,             
        CommanderLeftOff,
        CommanderLeftOut,
        CommanderRight,
        CommanderRightOn,
        CommanderRightOff,
       
        MarigoldLeft, 
        MarigoldLeftOn,         
        MarigoldLeftOff,
        MarigoldRight, 
        MarigoldRightOn, 
        MarigoldRightOff,
        MarigoldRightOut,

        EmpireLeft,
        EmpireLeftOn,
        EmpireLeftOff,
        EmpireRight,
        EmpireLeftOut,

        Bg,
    }

    public enum FIGHT_TYPE
    {
        SEA_FIREFIGHT,
        SEA_COMBAT,
        LAND_FIREFIGHT,
        LAND_COMBAT,
    }

    public BattleIntroDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // The forward button is the only event this dialog binds.
        BindEvent<UIButton>(Components.Button_Forward, Click_TalkSkip);
    }

    public override void Open()
    {
        base.Open();

        // Hidden objects come back later because showComponentAnimator activates a GameObject
        // before playing its animation.
        SetActive(Components.Transition, true);
        SetActive(Components.TalkBox, false);
        SetActive(Components.Commander, false);
        SetActive(Components.Marigold, false);
        SetActive(Components.Speech, false);        
        SetActive(Components.Empire, false);
        SetActive(Components.Bg, false);
    }

	public override void Close()
	{
		base.Close();
	}

    public void Click_TalkSkip()
    {
        // The click sound plays with the FORCE play type before the flag is raised.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        talkSkip = true;
    }

    public void setCommanderName(string name)
    {
        // The label is found by child name rather than through Components, so the object must
        // carry exactly this name.
        GameObject talk = NkUtil.GetChild(this.gameObject, "Label_Commander_Title");
        talk.GetComponent<UILabel>().text = name;
    }

    public void setMarigoldName(string name)
    {
        // Same lookup pattern as setCommanderName, using the Marigold title label.
        GameObject talk = NkUtil.GetChild(this.gameObject, "Label_Marigold_Title");
        talk.GetComponent<UILabel>().text = name;
    }

    public void setEmpireName(string name)
    {
        // Same lookup pattern, using the Empire title label.
        GameObject talk = NkUtil.GetChild(this.gameObject, "Label_Empire_Title");
        talk.GetComponent<UILabel>().text = name;
    }

    public Animator getComponAnimator(Components step)
    {
        // Exposes the bound Animator so outside code can work with a component's animation state
        // directly.
        return GetControl<Animator>(step);
    }

    public void showComponent(Components step, DirectionType dirType, string strDesc = "")
    {
        // For example, (Commander, CommanderLeftOn) reaches showComponentCommander and plays
        // "BattleIntroDlg_Commander_Left_On". strDesc is only passed to the Speech branch, and
        // Button_Forward matches no case, so nothing happens.
        switch (step)
        {
            case Components.Transition: showComponentTransion(step, dirType); break;
            case Components.TalkBox: showComponentTalkBox(step, dirType); break;
            case Components.Commander: showComponentCommander(step, dirType); break;
            case Components.Marigold: showComponentMarigold(step, dirType); break;
            case Components.Speech: showComponentSpeech(step, dirType, strDesc); break;
            case Components.Empire: showComponentEmpire(step, dirType); break;
            case Components.Bg: showComponentBg(step, dirType); break;
        }
    }

    private void showComponentTransion(Components step, DirectionType dirType)
    {
        // Only Disalbe, TransitionOn and TransitionOff have cases; any other direction leaves the
        // transition as it is.
        switch (dirType)
        {
            case DirectionType.Disalbe: SetActive(step, false); break;
            case DirectionType.TransitionOn: showComponentAnimator(step, "BattleIntroDlg_Transition_On"); break;
            case DirectionType.TransitionOff: showComponentAnimator(step, "BattleIntroDlg_Transition_Off"); break;
        }
    }

    private void showComponentTalkBox(Components step, DirectionType dirType)
    {
        // Left and Right bring the talk box in on that side; the Out values play its exit states.
        switch (dirType)
        {
            case DirectionType.Disalbe: SetActive(step, false); break;
            case DirectionType.TalkBoxLeft: showComponentAnimator(step, "BattleIntroDlg_TalkBox_Left"); break;
            case DirectionType.TalkBoxRight: showComponentAnimator(step, "BattleIntroDlg_TalkBox_Right"); break;
            case DirectionType.TalkBoxLeftOut: showComponentAnimator(step, "BattleIntroDlg_TalkBox_Left_Out"); break;
            case DirectionType.TalkBoxRightOut: showComponentAnimator(step, "BattleIntroDlg_TalkBox_Right_Out"); break;
        }
    }

    private void showComponentCommander(Components step, DirectionType dirType)
    {
        // Handles Disalbe and the seven Commander values; any other direction is ignored.
        switch (dirType)
        {
            case DirectionType.Disalbe: SetActive(step, false); break;
            case DirectionType.CommanderLeft: showComponentAnimator(step, "BattleIntroDlg_Commander_Left"); break;
            case DirectionType.CommanderLeftOn: showComponentAnimator(step, "BattleIntroDlg_Commander_Left_On"); break;
            case DirectionType.CommanderLeftOff: showComponentAnimator(step, "BattleIntroDlg_Commander_Left_Off"); break;
            case DirectionType.CommanderLeftOut: showComponentAnimator(step, "BattleIntroDlg_Commander_Left_Out"); break;
            case DirectionType.CommanderRight: showComponentAnimator(step, "BattleIntroDlg_Commander_Right"); break;
            case DirectionType.CommanderRightOn: showComponentAnimator(step, "BattleIntroDlg_Commander_Right_On"); break;
            case DirectionType.CommanderRightOff: showComponentAnimator(step, "BattleIntroDlg_Commander_Right_Off"); break;
        }
    }

    private void showComponentSpeech(Components step, DirectionType dirType, string talk)
    {
         // The text is written after the animation starts. Disalbe only hides the label and leaves
         // the previous text in it.
         switch (dirType)
           {
               case DirectionType.Disalbe: SetActive(step, false); break;
               case DirectionType.SpeechOn: showComponentAnimator(step, "BattleIntroDlg_LabelText"); GameObject talkBox = NkUtil.GetChild(this.gameObject, "Label_Text"); talkBox.GetComponent<UILabel>().text = talk; break;
           }
    }

    private void showComponentMarigold(Components step, DirectionType dirType)
    {
       // Handles Disalbe and the seven Marigold values, including MarigoldRightOut, which
       // hideObject uses.
       switch (dirType)
       {
           case DirectionType.Disalbe: SetActive(step, false); break;
           case DirectionType.MarigoldLeft: showComponentAnimator(step, "BattleIntroDlg_Marigold_Left"); break;
           case DirectionType.MarigoldLeftOn: showComponentAnimator(step, "BattleIntroDlg_Marigold_Left_On"); break;
           case DirectionType.MarigoldLeftOff: showComponentAnimator(step, "BattleIntroDlg_Marigold_Left_Off"); break;
           case DirectionType.MarigoldRight: showComponentAnimator(step, "BattleIntroDlg_Marigold_Right"); break;
           case DirectionType.MarigoldRightOn: showComponentAnimator(step, "BattleIntroDlg_Marigold_Right_On"); break;
           case DirectionType.MarigoldRightOff: showComponentAnimator(step, "BattleIntroDlg_Marigold_Right_Off"); break;
           case DirectionType.MarigoldRightOut: showComponentAnimator(step, "BattleIntroDlg_Marigold_Right_Out"); break;
       }
    }

    private void showComponentEmpire(Components step, DirectionType dirType)
    {
        // State names are passed verbatim to Animator.Play, so each one must match a state on the
        // Empire animator's base layer exactly as written.
        switch (dirType)
        {
           case DirectionType.Disalbe:  SetActive(step, false); break;
           case DirectionType.EmpireLeft: showComponentAnimator(step, "BattleIntroDlg_Empire_Left"); break;
           case DirectionType.EmpireLeftOn: showComponentAnimator(step, "BattleIntroDlg_Empire_LeftOn"); break;
           case DirectionType.EmpireLeftOff: showComponentAnimator(step, "BattleIntroDlg_Empire_Left_Off"); break;
           case DirectionType.EmpireLeftOut: showComponentAnimator(step, "BattleIntroDlg_Empire_Left_Out"); break;
           case DirectionType.EmpireRight: showComponentAnimator(step, "BattleIntroDlg_Empire_Right"); break;
        }
    }

    private void showComponentBg(Components step, DirectionType dirType)
    {
        // The background has no animation: the Bg direction just activates it.
        switch (dirType)
        {
            case DirectionType.Disalbe: SetActive(step, false); break;
            case DirectionType.Bg: SetActive(step, true); break;
        }
    }

    private void showComponentAnimator(Components step, string aniName)
    {
        Animator ani = GetControl<Animator>(step);
        // A missing Animator is skipped without any error.
        if (ani != null)
        {
            // Activation comes first because an Animator on an inactive GameObject does not play.
            ani.gameObject.SetActive(true);
            ani.Rebind(); //다시 초기화를 해서 트리거 재사용을 가능하게
            // Layer 0 is the base layer; after Rebind the named state plays from a fresh animator
            // state.
            ani.Play(aniName, 0);
        }
    }

    public void hideObject()
    {
        // Speech is hidden at once instead of animated. The talk box, Marigold and Empire play
        // their exit states, while the Commander, Transition and Bg are left unchanged.
        SetActive(Components.Speech, false);
        showComponentTalkBox(Components.TalkBox, DirectionType.TalkBoxLeftOut);
        showComponentMarigold(Components.Marigold, DirectionType.MarigoldRightOut);
        showComponentEmpire(Components.Empire, DirectionType.EmpireLeftOut);       
        // The sound is played on IntroMapMono.Instance's GameObject, so that instance must exist
        // whenever this is called.
        AudioManager.Instance.PlayUI(IntroMapMono.Instance.gameObject, "ui_tap_equipment", AudioManager.ePlayType.FORCE);
    }
}
