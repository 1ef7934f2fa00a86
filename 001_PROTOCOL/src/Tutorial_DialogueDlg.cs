/*
 * Plays a tutorial dialogue script line by line, with left and right character portraits, a
 * speaker name and an optional background. Outside mini games and manual battles, Open hides the
 * main UI and a camera render layer; it also fades the form in and blocks input for half a second
 * through _openComplete. SetScript starts PlayScript, and each click on the back collider or the
 * next button advances the script with Next and plays the following line. Script lines that parse
 * as numbers or start with "sound." are used as pauses or sound cues rather than shown. When the
 * script ends, the form closes unless the next tutorial step is a Marigold talk step flagged to
 * open a continue dialog, and Close reports the step as cleared and restores the hidden UI.
 */
using System;
using System.IO;
using System.Globalization;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tutorial_DialogueDlg : UIForm
{
    /// <summary>
    /// Values double as indexes into the four-texture side lists built in Init: In picks the On
    /// texture, Out the Off texture, On the Talk_On texture and Off the Talk_Off texture. Max
    /// matches none of them, so it hides them all.
    /// </summary>
    public enum CharacterAction
    {
        In,
        Out,
        On,
        Off,
        Max
    }

    public enum CharacterPostion
    {
        None,
        Left,
        Right,
        Both
    }

    public enum Components
	{
        Label_Dialogue,
        Label_Name,
        Char_L_On,
        Char_L_Off,
        Char_L_Talk_On,
        Char_L_Talk_Off,
        Select_Left,
        Char_R_On,
        Char_R_Off,
        Char_R_Talk_On,
        Char_R_Talk_Off,
        Select_Right,
        Button_next,
        Back_Collider,
        Background_Texture,
        Background_Sprite,
    }

    /// <summary>
    /// When set, Close(bool) only fires the close callback and keeps the form open; Reset clears
    /// this flag.
    /// </summary>
    public bool isLockClose = false;

    /// <summary>
    /// Set once the last script line has been passed; WaitForComplete polls it.
    /// </summary>
    public bool isComplete = false;

    // 대사를 출력한다.
    private StoryScript _script;
    private EventDelegate.Callback _onClose;
    private Action<int> _onStoryScriptChange;

    private UITexture activeCharacter;
    /// <summary>
    /// Stays false until CheckOpenComplete has run for 0.5 seconds after Open; Click_Back ignores
    /// clicks until then.
    /// </summary>
    private bool _openComplete = false;

    /// <summary>
    /// Tutorial kind and step reported to TutorialManager on a normal close, then reset to 0 and
    /// -1.
    /// </summary>
    private int TutoKind;
    private int StepIndex;

    /// <summary>
    /// Controls whether Open and Close hide and restore the C4 camera layer and the drawing of
    /// other forms.
    /// </summary>
    bool _hideLayer = true;
    float _fadeDuration = 0.4f;

    private List <UITexture> leftSprites;
    private List<UITexture> rightSprites;
    /// <summary>
    /// Sprite names and position from the previous SetCharacter call; SetCharacter compares against
    /// them to choose enter, leave, highlight and dim actions.
    /// </summary>
    string lastLeftSpriteName = string.Empty;
    string lastRightSpriteName = string.Empty;
    CharacterPostion lastPosition = CharacterPostion.None;

    const string _textureLordPath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";
    const string _textureMonsterPath = "Assets/Bundles/UI/Texture/Monster/Monster_{0:D2}.png";

    static Color m_CharGrayColor = new Color32(96, 96, 96, 255);

	public Tutorial_DialogueDlg( ) { }

    public StoryScript Script { get { return _script; } }

    public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

        BindEvent<UIButton>(Components.Back_Collider, Click_Back);
        BindEvent<UIButton>(Components.Button_next, Click_Back);
	}

    public override void Init()
    {
        base.Init();

		leftSprites = new List <UITexture>();
		leftSprites.Add(GetControl<UITexture>(Components.Char_L_On));
        leftSprites.Add(GetControl<UITexture>(Components.Char_L_Off));
		leftSprites.Add(GetControl<UITexture>(Components.Char_L_Talk_On));
        leftSprites.Add(GetControl<UITexture>(Components.Char_L_Talk_Off));

        rightSprites = new List<UITexture>();
        rightSprites.Add(GetControl<UITexture>(Components.Char_R_On));
        rightSprites.Add(GetControl<UITexture>(Components.Char_R_Off));
        rightSprites.Add(GetControl<UITexture>(Components.Char_R_Talk_On));
        rightSprites.Add(GetControl<UITexture>(Components.Char_R_Talk_Off));
    }

	public override void Open()
	{
        // Main UI and layer hiding apply only outside mini games and manual battles, and only when
        // a game camera exists.
        if (ManualBattleManager.isMiniGame == false && GameCameraController.Instance != null && ManualBattleManager.IsPlayManualBattle == false)
        {
            PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

            if (_hideLayer)
            {
                GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.HideDrawingByRenderLayer();
            }
        }

        base.Open();

        SetPanelDepth(3100);
        // Input stays blocked until CheckOpenComplete sets _openComplete after 0.5 seconds.
        StartCoroutine(CheckOpenComplete());
        StartTweenAlpha();

		// Max hides every portrait texture on both sides. Clearing the last names makes the next
		// SetCharacter treat any named sprite as entering (In).
		SetCharacterAction(CharacterAction.Max , leftSprites,   string.Empty);
		SetCharacterAction(CharacterAction.Max , rightSprites,  string.Empty);
		lastLeftSpriteName = string.Empty;
		lastRightSpriteName = string.Empty;
		lastPosition = CharacterPostion.None;

        // While the carrier is still locked and the carrier tutorial guide is active, the camera
        // focuses on the player's carrier.
        if (false == NrTSingleton<Territory>.Instance.IsCarrierUnlock() && NrTSingleton<TutorialManager>.Instance.IsCarrierTutorialGuide())
        {
            TerritoryCarrierController carrier = TerritoryController.Instance.GetCarrierController(NrTSingleton<User>.Instance.CARRIERID);
            if (carrier)
                carrier.Focus(0.15f);
        }
    }

	public override void Close()
	{
		// Close() is the normal path, so the step is reported as cleared; Close(true) skips that
		// report.
		Close(false);

        if (ManualBattleManager.isMiniGame == false && GameCameraController.Instance != null)
        {
            if (NrTSingleton<TutorialManager>.Instance.IsSupportMainUI() && ManualBattleManager.IsPlayManualBattle == false)
                PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        }
    }

	public void Close(bool isForce)
	{
		// With the lock on, the callback runs but is kept, so it runs again on every later close
		// attempt.
		if (isLockClose) {
			if (_onClose != null) _onClose();
			return;
		}

		// Otherwise the callback is cleared after one call, so a later close does not fire it
		// again.
		if (_onClose != null)
		{
			_onClose();
			_onClose = null;
		}

		base.Close();
        _openComplete = false;

        if (isForce == false)
        {
		    // This report happens before TutoKind and StepIndex are reset below, because it sends
		    // their current values as strings.
		    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MARIGOLDTALK, TutoKind.ToString(), StepIndex.ToString());
        }
        TutoKind = 0;
        StepIndex = -1;

        if (ManualBattleManager.isMiniGame == false && GameCameraController.Instance != null && ManualBattleManager.IsPlayManualBattle == false)
        {
            if (NrTSingleton<TutorialManager>.Instance.IsSupportMainUI())
            {
                PublicUIMethod.MainUI(true, false, PublicUIMethod.MAIN_UI_STATE.FREE);
            }

            if (_hideLayer)
            {
                GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }
        }
    }

    public void SetHideLayer(bool hideLayer)
    {
        _hideLayer = hideLayer;
    }

    public void SetTutoInfo(int kind, int index)
    {
        TutoKind = kind;
        StepIndex = index;
    }

	public void SetDefaultCharacter()
	{
		SetCharacter(CharacterPostion.Left,"Manager/Texture_Manager_01.png",string.Empty,string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD");
	}

    public void SetCharacterAction(CharacterAction action, List<UITexture> textures, string textureName)
    {
        // For Out, the colour of the currently visible texture is carried over to the Off texture;
        // if several are active, the last active one wins.
        Color previousColor = Color.white;

        if (action == CharacterAction.Out)
        {
            for (int i = 0; i < textures.Count; i++)
            {
                var texture = textures[i];
                if (texture.isActiveAndEnabled)
                    previousColor = texture.color;
            }
        }

        for (int i = 0; i < textures.Count; ++i)
        {
            var texture = textures[i];
            // Only the texture whose index equals the action stays active, and only that texture
            // gets the loaded image.
            texture.gameObject.SetActive((int)action == i);

            if ((int)action == i)
            {
                texture.mainTexture = Assets.Bundles.Load<Texture>(GetPathCharacter(textureName));

                if( action == CharacterAction.Out )
                {
                    texture.color = previousColor;
                }
            }
        }
    }

    /// <summary>
    /// The name USER selects the lord portrait from the player's lord image number formatted to two
    /// digits: image 3 gives Texture_Lord_03.png, and image 0 falls back to 9. Any other name is
    /// treated as a path under Assets/Bundles/UI/Texture.
    /// </summary>
    public string GetPathCharacter(string textureName)
    {
		string path = textureName;
		if (0 == string.Compare( textureName,"USER" ) )
		{
			path = string.Format(_textureLordPath, (NrTSingleton<User>.Instance.LORD.GetImage() == 0 ? 9 : NrTSingleton<User>.Instance.LORD.GetImage()));
		}else
		{
			path = string.Format("Assets/Bundles/UI/Texture/{0}", textureName);
		}
		return path;
    }

	public void SetCharacter(CharacterPostion position, string leftSpriteName, string rightSpriteName, string bgTextureName, string charName)
	{
		// isLeftEmpty and isRightEmpty are true when a sprite name is given for that side.
		bool isLeftEmpty = leftSpriteName != string.Empty;
		bool isRightEmpty = rightSpriteName != string.Empty;

		// A side enters (In) when it had no sprite and now has one, and leaves (Out) when it had
		// one and now has none. Out loads the previous sprite, so the leaving portrait keeps its
		// image.
		bool isLeftIn = lastLeftSpriteName == string.Empty && isLeftEmpty;
		bool isLeftOut = lastLeftSpriteName != string.Empty && !isLeftEmpty;

		bool isRightIn = lastRightSpriteName == string.Empty && isRightEmpty;
		bool isRightOut = lastRightSpriteName != string.Empty && !isRightEmpty;

		CharacterAction actionLeft = CharacterAction.Max;
		CharacterAction actionRight = CharacterAction.Max;

		if( isLeftIn)
		{
			actionLeft = CharacterAction.In;
		}

		if (isRightIn)
		{
			actionRight = CharacterAction.In;
		}

		if( isLeftOut )
		{
			actionLeft = CharacterAction.Out;
		}

		if( isRightOut )
		{
			actionRight = CharacterAction.Out;
		}

		// When a side neither enters nor leaves, it is highlighted (On) if the new position
		// includes it while the last one did not, or if its sprite changed. It is dimmed (Off) in
		// the opposite case; otherwise Max leaves its textures untouched. Example: going from last
		// position Right to Left with the same sprites gives left On and right Off.
		if (actionLeft == CharacterAction.Max)
		{
			bool isSpriteChange = lastLeftSpriteName != leftSpriteName;
			if (position == CharacterPostion.Both || position == CharacterPostion.Left)
			{
				if (lastPosition == CharacterPostion.None || lastPosition == CharacterPostion.Right || isSpriteChange)
				{
					actionLeft = CharacterAction.On;
				}
			}

			if (position == CharacterPostion.None || position == CharacterPostion.Right)
			{
				if (lastPosition == CharacterPostion.Both || lastPosition == CharacterPostion.Left || isSpriteChange)
				{
					actionLeft = CharacterAction.Off;
				}
			}
		}

		if (actionRight == CharacterAction.Max)
		{
			bool isSpriteChange = lastRightSpriteName != rightSpriteName;
			if (position == CharacterPostion.Both || position == CharacterPostion.Right)
			{
				if (lastPosition == CharacterPostion.None || lastPosition == CharacterPostion.Left || isSpriteChange)
				{
					actionRight = CharacterAction.On;
				}
			}

			if (position == CharacterPostion.None || position == CharacterPostion.Left)
			{
				if (lastPosition == CharacterPostion.Both || lastPosition == CharacterPostion.Right || isSpriteChange)
				{
					actionRight = CharacterAction.Off;
				}
			}
		}

		if (actionLeft != CharacterAction.Max)
		{
			SetCharacterAction(actionLeft, leftSprites, actionLeft == CharacterAction.Out ?   lastLeftSpriteName :   leftSpriteName);
		}

		if (actionRight != CharacterAction.Max)
		{
			SetCharacterAction(actionRight, rightSprites, actionRight == CharacterAction.Out ?   lastRightSpriteName :   rightSpriteName);
		}

		// The select markers follow the new position, and Both shows both.
		GetGameObject(Components.Select_Left).SetActive(
			position == CharacterPostion.Both || position == CharacterPostion.Left);

		GetGameObject(Components.Select_Right).SetActive(
			position == CharacterPostion.Both || position == CharacterPostion.Right);

		UITexture background = GetControl<UITexture>(Components.Background_Texture);
		// A background is shown only when a name is given and the texture loads; otherwise it is
		// hidden.
		if (!string.IsNullOrEmpty(bgTextureName) && null != background)
		{
			Texture texture = Assets.Bundles.Load<Texture>(Path.Combine("Assets/Bundles/UI/Texture", bgTextureName));
			if (null != texture)
			{
				background.mainTexture = texture;
				background.gameObject.SetActive(true);
			}
			else
			{
				background.gameObject.SetActive(false);
			}
		}
		else
		{
			background.gameObject.SetActive(false);
		}

		// USER shows the player's lord name; any other value is looked up as a text key.
		if (0 == string.Compare( charName,"USER" ) )
		{
			SetText(Components.Label_Name, NrTSingleton<User>.Instance.LORD.GetName());
		}else
		{
			SetText(Components.Label_Name, ValtaNix.NTextManager.Instance.GetText(charName));
		}

		// These are stored last so the next call compares against this call's state.
		lastLeftSpriteName = leftSpriteName;
		lastRightSpriteName = rightSpriteName;
		lastPosition = position;
	}

    public void SetScript(StoryScript script)
    {
        // Replaces the script, clears isComplete and starts playback from the script's current
        // line.
        _script = script;
        isComplete = false;

        StartCoroutine(PlayScript());
    }

	public void AddScript(StoryScript script)
	{
		// Appends the entries of script to the current script, or adopts it when none is set;
		// unlike SetScript, this does not start playback.
		if( _script == null )
		{
			_script = script;
		}else
		{
			int nLoopMax = script.Count;
			for( int i = 0 ; i< nLoopMax; ++i )
			{
				_script.Add(script.Get(i));
			}
		}
	}

    public void SetCloseCallback(EventDelegate.Callback callback)
    {
        _onClose = callback;
    }

    public void SetStroryScriptChangeCallback(Action<int> callback)
    {
        _onStoryScriptChange = callback;
    }

    public void Reset()
    {
        isLockClose = false;
    }

    public IEnumerator WaitForScript(int index)
    {
        // Yields one frame at a time until the script moves past index or reaches its end; a
        // script must already be set.
        while( _script.CurrentIndex <= index && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    public IEnumerator WaitForComplete()
    {
        while( isComplete == false && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    void Click_Back()
    {
        // Clicks during the first 0.5 seconds after Open, or with no script, are ignored.
        if (_openComplete == false)
            return;

        if (_script == null)
        {
            return;
        }

        // Next returns false when there is no further line. The dialogue is then complete and
        // closes unless the next tutorial step is a Marigold talk step with m_bOpenContinueDlg
        // set.
        if (_script.Next())
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            StartCoroutine(PlayScript());
        }
        else
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            isComplete = true;

            TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            TutorialStep_MarigoldTalk currentStep = null;
            if (currentGuide != null)
                currentStep = currentGuide.GetNextStep() as TutorialStep_MarigoldTalk;

            // TutorialStep_MarigoldTalk 면, m_bOpenContinueDlg 확인
            if (currentStep == null || (currentStep != null && !currentStep.m_bOpenContinueDlg))
                Close();
        }
    }

    private IEnumerator PlayScript()
    {
        // Pause and sound lines are consumed first, so what follows is either the end of the
        // script or a regular text line to show.
        yield return PlayScriptSub();

        if (_script.IsEnd())
        {
            isComplete = true;

            TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            TutorialStep_MarigoldTalk currentStep = null;
            if (currentGuide != null)
                currentStep = currentGuide.GetNextStep() as TutorialStep_MarigoldTalk;

            // TutorialStep_MarigoldTalk 면, m_bOpenContinueDlg 확인
            if (currentStep == null || (currentStep != null && !currentStep.m_bOpenContinueDlg))
                Close();
        }
        else
        {
            // Show undoes any Hide from a pause line before the text is set, and the change
            // callback gets the index of the line shown.
            Show();

            SetText(Components.Label_Dialogue, _script.CurrentScript());

            if (_onStoryScriptChange != null)
            {
                _onStoryScriptChange(_script.CurrentIndex);
            }
        }
    }

    private IEnumerator PlayScriptSub()
    {
        while (true)
        {
            float delayTime = 0f;

            // A line that parses as a number is a pause: the form hides and waits that many
            // seconds, so 1.5 waits one and a half seconds. Invariant culture makes a dot the
            // decimal separator and also accepts commas as thousands separators.
            if (float.TryParse(_script.CurrentScript(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out delayTime))
            {
                Hide();
                yield return YieldInstructionCache.WaitForSeconds(delayTime);
                _script.Next();
            }
            else if(_script.CurrentScript().StartsWith("sound."))
            {
                // Substring(6) strips the six-character "sound." prefix, so sound.click plays the
                // cue named click.
                AudioManager.Instance.PlayUI(gameObject, _script.CurrentScript().Substring(6), AudioManager.ePlayType.FORCE);
                _script.Next();
            }
            else
            {
                // The loop stops at the first line that is neither a pause nor a sound cue.
                break;
            }
        }
    }

    private void StartTweenAlpha()
    {
        // A duration of 0 snaps alpha to 0 first, so the fade to 1 over _fadeDuration always
        // starts from invisible.
        TweenAlpha.Begin(gameObject, 0, 0);
        TweenAlpha.Begin(gameObject, _fadeDuration, 1);
    }

    void OnClose()
    {
    }

    IEnumerator CheckOpenComplete()
    {
        // Adds up frame time until 0.5 seconds have passed, then enables clicks.
        float time = 0;
        while (time < 0.5f)
        {
            time += Time.deltaTime;
            yield return null;
        }
        _openComplete = true;
    }

    #region API
    public void SetBackgroundSprite(bool spriteEnable)
    {
        SetActive(Components.Background_Sprite, spriteEnable);
    }
    #endregion
}
