/*
 * Drives the intro cutscene overlay. Open looks up the animators and labels, and the film
 * background and effect layers are toggled from outside through showFilmBg and showFilmFx.
 * Skipping needs two taps on the full-screen collider. The first tap starts showTouchText, which
 * shows a skip prompt. A second tap while the prompt is up closes the dialog, as long as the
 * IntroStage state can be found.
 */
using UnityEngine;
using System.Collections;
using System;
public class IntroDlg : UIForm
{
	public enum Components
	{
		Transition = 0,
		TalkBox,
		Speech,
		Label_Text,
		Film_Bg,
		Burn_Bg,
		Film_FX,
		Skip,
		Sprite_Skipback,
		Label_Skip,
		
		Button_Skipcollider,
	}
		
	/// <summary>
	/// checkSkip is true while a prompt cycle runs; checkDoubleClick blocks the closing tap during
	/// the first second of that cycle.
	/// </summary>
	private bool checkSkip = false;
    private bool checkDoubleClick=false;

	public Animator TransitionAni;
	public Animator TalkBoxAni;
	public Animator SpeechAni;
	public Animator BurnBg;

    public UILabel SpeechLabel;
    
	public UILabel TouchLabel;
    
    public IntroDlg()
    {
    }
 
    
    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();
    }
    
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Skipcollider, delegate()
		{
			CheckReadUIGuide();
		});
    }
    
    
    public override void Open()
    {
        base.Open();
        
        TransitionAni = GetControl<Animator>(Components.Transition);
		TalkBoxAni = GetControl<Animator>(Components.TalkBox);
		SpeechAni = GetControl<Animator>(Components.Speech);
		BurnBg = GetControl<Animator>(Components.Burn_Bg);
        SpeechLabel = GetControl<UILabel>(Components.Label_Text);
        TouchLabel = GetControl<UILabel>(Components.Label_Skip);

			// The prompt text starts empty and its backing sprite hidden until the first tap.
			TouchLabel.text = string.Empty;
			SetActive(Components.Skip, true);
			SetActive(Components.Sprite_Skipback, false);
    }
 
	public void showFilmBg(bool show)
	{
		SetActive(Components.Film_Bg, show);
	}
	
	public void showFilmFx(bool show)
	{
		SetActive(Components.Film_FX, show);
	}
    

	void CheckReadUIGuide()
	{
		// Example: a tap at 0 s starts the cycle. Taps before 1 s do nothing, a tap between 1 s
		// and 5 s closes, and after 5 s the cycle resets so the next tap starts over.
		if(!checkSkip)
		{
			checkSkip = checkDoubleClick = true;
			StartCoroutine(showTouchText());
		}
		else if(!checkDoubleClick)	
		{
			// The dialog closes only if the stage machine holds a state of type IntroStage;
			// otherwise the tap is ignored.
			Framework.CFSM.CoState istate= GameMain.Instance.Stages.FindeState(Type.GetType("IntroStage"));
			IntroStage introStage = istate as IntroStage;
			if(null == introStage) return;

			Close();
		}
	}

	IEnumerator showTouchText()
	{
		yield return Framework.CFSM.CFSM.WaitForSec(0.5f);
		TouchLabel.text = ValtaNix.NTextManager.Instance.GetText("UI_INTRO_SKIP");
		SetActive(Components.Sprite_Skipback, true);
		
		yield return Framework.CFSM.CFSM.WaitForSec(0.5f);
		checkDoubleClick = false;
		
		yield return Framework.CFSM.CFSM.WaitForSec(4f);
		TouchLabel.text = string.Empty;
		SetActive(Components.Sprite_Skipback, false);
		checkSkip = false;
	}
}
