/*
 * Runs the system options dialog. Buttons and sliders change sound, ocean animation, fixed UI and
 * privacy settings stored on the OptionManager singleton. UpdateData then copies the singleton's
 * state back into the toggle sliders and applies sound and shadow settings. Each sound channel
 * (Bgm, Sfx, Amb) pairs an on/off toggle with a volume slider, and their handlers call each other
 * so that a volume of zero means off and any positive volume means on. Closing saves the settings
 * to PlayerPrefs, sends them to the server and hides the top menu.
 */
using UnityEngine;

public class OptionSystemDlg : UIForm
{
    public enum Components
    {
        Button_Return = 0,
        Slider_Bgm,
        Button_Bgm,            //배경음 옵션버튼
        Slider_Bgm_Num,        //배경음 옵션수치
        Slider_Sfx,
        Button_Sfx,            //이펙트 옵션버튼
        Slider_Sfx_Num,        //이펙트 옵션수치
        Slider_Amb,
        Button_Amb,            //환경음 옵션버튼
        Slider_Amb_Num,        //환경음 옵션수치
        Slider_Ocean,
        Button_Ocean,           //해상 애니메이션 옵션버튼
        Label_Title_UI,         //화면표시
        Slider_FixedUI,
        Button_FixedUI,            //UI 고정 옵션버튼
        Label_Lord,             //개인정보보호정책
        Slider_Lord,            //개인정보보호정책 슬라이더
        Button_Lord,            //개인정보보호정책 버튼
        Label_Lord_Explanation, //개인정보보호정책 설명

        Label_Title_System,
        END,
    }

    /// <summary>
    /// Volume restored when a channel is switched on while its stored volume is zero or less, so
    /// the channel does not turn on silent.
    /// </summary>
    private const float MINIMUMSOUNDVOLUME = 0.1f; //사운드 돌아왔을때 최소볼륨 0.1
    private UISlider _sliderBgm;
    private UISlider _sliderBgmNum;
    private UISlider _sliderSfx;
    private UISlider _sliderSfxNum;
    private UISlider _sliderAmb;
    private UISlider _sliderAmbNum;
    private UISlider _sliderOcean;
    private UISlider _sliderLord;
    private UISlider _sliderFixedUI;

    /// <summary>
    /// While a flag is true, the next SliderMoving call for that channel writes the stored volume
    /// into the volume slider and clears the flag, instead of reading the slider as user input. The
    /// flags start true, and Click_Return sets them true again.
    /// </summary>
    private bool _sliderBgmValueSave = true;
    private bool _sliderSfxValueSave = true;
    private bool _sliderAmbValueSave = true;

    public OptionSystemDlg()
    {
    }

    /// <summary>
    /// The Bgm, Sfx, Amb, Ocean, FixedUI and Lord sliders show on/off state through
    /// ToggleSliderButton. The three _Num sliders carry the volume values.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        _sliderBgm = GetControl<UISlider>(Components.Slider_Bgm);
        _sliderBgmNum = GetControl<UISlider>(Components.Slider_Bgm_Num);
        _sliderSfx = GetControl<UISlider>(Components.Slider_Sfx);
        _sliderSfxNum = GetControl<UISlider>(Components.Slider_Sfx_Num);
        _sliderAmb = GetControl<UISlider>(Components.Slider_Amb);
        _sliderAmbNum = GetControl<UISlider>(Components.Slider_Amb_Num);
        _sliderOcean = GetControl<UISlider>(Components.Slider_Ocean);
      _sliderFixedUI = GetControl<UISlider>(Components.Slider_FixedUI);
        _sliderLord = GetControl<UISlider>(Components.Slider_Lord);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // Handlers are bound for Return, the three sound buttons and their volume sliders, and the
        // ocean, fixed UI and privacy buttons.
        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Click_Return));
        BindEvent<UIButton>(Components.Button_Bgm, new EventDelegate.Callback(Click_Bgm));
        BindEvent<UISlider>(Components.Slider_Bgm_Num, new EventDelegate.Callback(SliderMoving_Bgm));
        BindEvent<UIButton>(Components.Button_Sfx, new EventDelegate.Callback(Click_Sfx));
        BindEvent<UISlider>(Components.Slider_Sfx_Num, new EventDelegate.Callback(SliderMoving_Sfx));
        BindEvent<UIButton>(Components.Button_Amb, new EventDelegate.Callback(Click_Amb));
        BindEvent<UISlider>(Components.Slider_Amb_Num, new EventDelegate.Callback(SliderMoving_Amb));
        BindEvent<UIButton>(Components.Button_Ocean, new EventDelegate.Callback(Click_Ocean));
        BindEvent<UIButton>(Components.Button_FixedUI, new EventDelegate.Callback(Click_UI));
        BindEvent<UIButton>(Components.Button_Lord, new EventDelegate.Callback(Click_Lord));

        // The sound and ocean buttons are switched to the Select option after their events are
        // bound.
        ChangeButtonOption(Components.Button_Bgm, UIButton.ButtonOptions.Select);
        ChangeButtonOption(Components.Button_Sfx, UIButton.ButtonOptions.Select);
        ChangeButtonOption(Components.Button_Amb, UIButton.ButtonOptions.Select);
        ChangeButtonOption(Components.Button_Ocean, UIButton.ButtonOptions.Select);
	}

    public override void Init()
    {
        base.Init();

        // Passing false snaps the toggle sliders to the stored state without animation.
        UpdateData(false);
    }

	public override void Open()
	{
        base.Open();

        // Refreshes on every open, so settings changed elsewhere show without animation.
        UpdateData(false);
    }
	
	public override void Close()
	{
		// Settings are saved and the top menu is hidden before base.Close runs.
		SaveSystemOption();
        MainTopDlg _mainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>();
        if (_mainTop)
        {
            _mainTop.HideMenu();
        }
        base.Close();
      }

	public void SaveSystemOption()
	{
        // Writes to PlayerPrefs first and then sends to the server. Nothing is saved when the
        // singleton is missing.
        if (OptionManager.Instance != null)
        {
            OptionManager.Instance.SaveSystemSettingToPlayerPrefs();
            OptionManager.Instance.SendDataToServer();
        }
    }

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	/// <summary>
	/// Flips the Bgm toggle. When it turns On with a stored volume of zero or less, the volume
	/// becomes 0.1. The save flag is raised so that the SliderMoving_Bgm call copies 0.1 into the
	/// slider instead of reading the old zero back.
	/// </summary>
	private void Click_Bgm()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionSoundBgm = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundBgm) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        //On 인데 표시는 0으로 되어있을때 0.1로 강제 원복한다
        if(OptionManager.Instance.OptionSoundBgm == OptionManager.OptionToggle.On)
        {
            if (OptionManager.Instance.OptionSoundValueBgm <= 0f)
            {
                OptionManager.Instance.OptionSoundValueBgm = MINIMUMSOUNDVOLUME;
                _sliderBgmValueSave = true;
                SliderMoving_Bgm();
            }
        }

        UpdateData();
    }

	private void SliderMoving_Bgm()
	{
        // Sync branch: copies the stored volume into the slider and clears the flag, with no sound
        // or toggle change.
        if (_sliderBgmValueSave)
        {
            _sliderBgmNum.value = OptionManager.Instance.OptionSoundValueBgm;
            _sliderBgmValueSave = false;
        }
        else
        {
            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            if (OptionManager.Instance == null) return;

            // User input: the volume is stored first, and then the toggle is kept in step with it.
            OptionManager.Instance.OptionSoundValueBgm = _sliderBgmNum.value;

            // A slider at zero while On calls Click_Bgm to switch Off. A positive value while Off
            // switches On. For example, dragging from 0 to 0.4 while Off stores 0.4; Click_Bgm
            // then turns the channel On and leaves 0.4, since it is above zero.
            if (_sliderBgmNum.value <= 0f && OptionManager.Instance.OptionSoundBgm == OptionManager.OptionToggle.On)
            {
                Click_Bgm();
            }
            else if (_sliderBgmNum.value > 0f && OptionManager.Instance.OptionSoundBgm == OptionManager.OptionToggle.Off)
            {
                Click_Bgm();
            }

            UpdateData();
        }
    }

	/// <summary>
	/// Same flow as Click_Bgm for the effect channel: turning On with a stored volume of zero or
	/// less sets 0.1 and pushes it into the slider.
	/// </summary>
	private void Click_Sfx()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionSoundSfx = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundSfx) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        //On 인데 표시는 0으로 되어있을때 0.1로 강제 원복한다
        if (OptionManager.Instance.OptionSoundSfx == OptionManager.OptionToggle.On)
        {
            if (OptionManager.Instance.OptionSoundValueSfx <= 0f)
            {
                OptionManager.Instance.OptionSoundValueSfx = MINIMUMSOUNDVOLUME;
                _sliderSfxValueSave = true;
                SliderMoving_Sfx();
            }
        }

        UpdateData();
    }

	private void SliderMoving_Sfx()
	{
        if (_sliderSfxValueSave)
        {
            _sliderSfxNum.value = OptionManager.Instance.OptionSoundValueSfx;
            _sliderSfxValueSave = false;
        }
        else
        {
            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            if (OptionManager.Instance == null) return;

            // Unlike Bgm, the toggle is brought in step before the slider value is stored. If
            // Click_Sfx restores 0.1 and writes it into the slider, the assignment that follows
            // stores the slider's value as it stands after that nested write.
            if (_sliderSfxNum.value <= 0f && OptionManager.Instance.OptionSoundSfx == OptionManager.OptionToggle.On)
            {
                Click_Sfx();
            }
            else if (_sliderSfxNum.value > 0f && OptionManager.Instance.OptionSoundSfx == OptionManager.OptionToggle.Off)
            {
                Click_Sfx();
            }

            OptionManager.Instance.OptionSoundValueSfx = _sliderSfxNum.value;

            UpdateData();
        }
    }

	/// <summary>
	/// Same flow as Click_Bgm for the ambient channel, including the 0.1 restore when turned On
	/// from zero.
	/// </summary>
	private void Click_Amb()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionSoundAmb = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundAmb) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        //On 인데 표시는 0으로 되어있을때 0.1로 강제 원복한다
        if (OptionManager.Instance.OptionSoundAmb == OptionManager.OptionToggle.On)
        {
            if (OptionManager.Instance.OptionSoundValueAmb <= 0f)
            {
                OptionManager.Instance.OptionSoundValueAmb = MINIMUMSOUNDVOLUME;
                _sliderAmbValueSave = true;
                SliderMoving_Amb();
            }
        }

        UpdateData();
    }

	private void SliderMoving_Amb()
	{
        if (_sliderAmbValueSave)
        {
            _sliderAmbNum.value = OptionManager.Instance.OptionSoundValueAmb;
            _sliderAmbValueSave = false;
        }
        else
        {
            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            if (OptionManager.Instance == null) return;

            // Same order as SliderMoving_Sfx: the toggle is adjusted first, then the slider value
            // is stored, then the display is refreshed.
            if (_sliderAmbNum.value <= 0f && OptionManager.Instance.OptionSoundAmb == OptionManager.OptionToggle.On)
            {
                Click_Amb();
            }
            else if (_sliderAmbNum.value > 0f && OptionManager.Instance.OptionSoundAmb == OptionManager.OptionToggle.Off)
            {
                Click_Amb();
            }

            OptionManager.Instance.OptionSoundValueAmb = _sliderAmbNum.value;

            UpdateData();
        }
    }

	/// <summary>
	/// Flips the privacy option shown on the Lord slider. Only the stored value and the display
	/// change here; saving happens when the dialog closes.
	/// </summary>
	private void Click_Lord()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionOpenPrivacy = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionOpenPrivacy) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	private void Click_Video()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        // Flips the value through OptionManager.GetReverse rather than the inline On/Off
        // comparison the other handlers use.
        OptionManager.Instance.OptionVideoRecUI = OptionManager.GetReverse(OptionManager.Instance.OptionVideoRecUI);

        UpdateData();
    }

    /// <summary>
    /// Bound to the fixed UI button; the result shows on the FixedUI slider.
    /// </summary>
    private void Click_UI()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionFixedUI = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionFixedUI) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

    /// <summary>
    /// Color blind mode is not among the options UpdateData checks, so this toggle leaves sleep
    /// mode as it is.
    /// </summary>
    private void Click_ColorBlind()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionColorBlind = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionColorBlind) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	private void Click_Sleep()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionSleep = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSleep) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        // Turning sleep On forces ocean, effect and shadow Off, and turning it Off forces all
        // three On; object quality and post-process are untouched. If object quality is On when
        // sleep is turned On, UpdateData then sets sleep back Off, while ocean, effect and shadow
        // stay Off.
        if(OptionManager.Instance.OptionSleep == OptionManager.OptionToggle.On)
        {
            OptionManager.Instance.OptionOcean = OptionManager.OptionToggle.Off;
            OptionManager.Instance.OptionEffect = OptionManager.OptionToggle.Off;
            OptionManager.Instance.OptionShadow = OptionManager.OptionToggle.Off;
        }
        else if(OptionManager.Instance.OptionSleep == OptionManager.OptionToggle.Off)
        {
            OptionManager.Instance.OptionOcean = OptionManager.OptionToggle.On;
            OptionManager.Instance.OptionEffect = OptionManager.OptionToggle.On;
            OptionManager.Instance.OptionShadow = OptionManager.OptionToggle.On;
        }

        UpdateData();
    }

	/// <summary>
	/// Turning post-process On makes the following UpdateData force sleep mode Off.
	/// </summary>
	private void Click_PostProcess()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionPostProcess = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionPostProcess) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Turning effects On makes the following UpdateData force sleep mode Off.
	/// </summary>
	private void Click_Effect()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionEffect = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionEffect) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Turning shadows On clears sleep mode in UpdateData and changes what Apply_ShadowEnabled
	/// applies.
	/// </summary>
	private void Click_Shadow()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionShadow = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionShadow) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Bound to the ocean button. On shows on the ocean slider and clears sleep mode in UpdateData.
	/// </summary>
	private void Click_Ocean()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionOcean = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionOcean) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Object quality is one of the options whose On state forces sleep mode Off in UpdateData.
	/// </summary>
	private void Click_ObjectQuality()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionObjectQuality = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionObjectQuality) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Shader quality is not checked by UpdateData's sleep rule, so this toggle leaves sleep mode
	/// as it is.
	/// </summary>
	private void Click_ShaderQuality()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionShaderQuality = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionShaderQuality) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Light is not checked by UpdateData's sleep rule, so this toggle leaves sleep mode as it is.
	/// </summary>
	private void Click_Light()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionLight = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionLight) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	/// <summary>
	/// Shadow quality is not checked by UpdateData's sleep rule, so this toggle leaves sleep mode
	/// as it is.
	/// </summary>
	private void Click_ShadowQuality()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (OptionManager.Instance == null) return;

        OptionManager.Instance.OptionShadowQuality = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionShadowQuality) ? OptionManager.OptionToggle.Off : OptionManager.OptionToggle.On;

        UpdateData();
    }

	private void Click_Return()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // All three flags are raised before closing, so the next slider callback for each channel
        // resyncs from the stored volume instead of reading the slider as a change.
        _sliderBgmValueSave = true;
        _sliderSfxValueSave = true;
        _sliderAmbValueSave = true;

        Close();
	}

	public void UpdateData(bool bAnimation = true)
	{
		// Does nothing when the singleton is missing. Otherwise the toggle sliders animate unless
		// bAnimation is false.
		if(OptionManager.Instance != null)
		{
			bool bBgm = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundBgm);
			bool bSfx = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundSfx);
			bool bAmb = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSoundAmb);
			PublicUIMethod.ToggleSliderButton(_sliderBgm, bBgm, bAnimation);
			PublicUIMethod.ToggleSliderButton(_sliderSfx, bSfx, bAnimation);
			PublicUIMethod.ToggleSliderButton(_sliderAmb, bAmb, bAnimation);
			bool bOcean = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionOcean);
			bool bEffect = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionEffect);
			bool bShadow = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionShadow);
            bool bObjectQuality = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionObjectQuality);
			bool bPostProcess = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionPostProcess);
            bool bColorBlind = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionColorBlind);
			PublicUIMethod.ToggleSliderButton(_sliderOcean, bOcean, bAnimation);
			//슬립모드는 수동으로만 적용한다.
			if (OptionManager.Instance.OptionOcean == OptionManager.OptionToggle.On
				|| OptionManager.Instance.OptionEffect == OptionManager.OptionToggle.On
				|| OptionManager.Instance.OptionShadow == OptionManager.OptionToggle.On
				|| OptionManager.Instance.OptionObjectQuality == OptionManager.OptionToggle.On
                || OptionManager.Instance.OptionPostProcess == OptionManager.OptionToggle.On)
			{
				// Sleep is never set On here, only cleared. For example, sleep On with
				// post-process On becomes Off after this refresh.
				OptionManager.Instance.OptionSleep = OptionManager.OptionToggle.Off;
			}
			bool bSleep = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionSleep);

	        bool bLord = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionOpenPrivacy);
	        bool bFixedUI = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionFixedUI);
	        bool bVideoRecUI = (OptionManager.OptionToggle.On == OptionManager.Instance.OptionVideoRecUI);
	        PublicUIMethod.ToggleSliderButton(_sliderLord, bLord, bAnimation);
	        PublicUIMethod.ToggleSliderButton(_sliderFixedUI, bFixedUI, bAnimation);
			// Sound and shadow settings are applied on every refresh, so each change takes effect
			// at once, before it is saved on close.
			OptionManager.Instance.Apply_SoundSetting();
			OptionManager.Instance.Apply_ShadowEnabled();
		}
	}

	private void ChangeButtonOption(Components eComp, UIButton.ButtonOptions eOption)
	{
		// The option is set only when the control is found; a missing control is ignored.
		UIButton _uiBtn = GetControl<UIButton>(eComp);
        if (null != _uiBtn)
        {
            _uiBtn.option = eOption;
        }
    }
}
