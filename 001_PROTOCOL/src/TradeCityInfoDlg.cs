/*
 * Shows a trade city's name plate and occupation state: the plate background and the occupying
 * guild's flag. While a guild challenges for the city, it adds a countdown bar and two missile
 * progress bars. SetTradeCity stores the city and applies its state once. After that, Unity's
 * per-frame Update polls the same TradeCity object, rebuilds the look whenever its occupation
 * state changes, and refreshes the timer and missile bars during a challenge. Nothing is updated
 * until a city has been set.
 */
using UnityEngine;
using PROTOCOL;

public class TradeCityInfoDlg : UIForm 
{
	public enum Components{
		Sprite_NameBack,
		Label_TradeCityName,
		
		Sprite_GuildFlag_Peace,
		Sprite_GuildFlag_War,
		Sprite_Guild_Symbol,
		Sprite_Guild_War_Symbol,

		Slider_Time1,
		Label_ProgressTime1,

		ProgressBar_Missile1,
		ProgressBar_Missile2,
		Slider_Missile1,
		Slider_Missile2,
		Label_ProgressMissile1,
		Label_ProgressMissile2,
    };

    public TradeCityInfoDlg() {}
	
	public TradeCity tradeCityInfo = null;
	
	/// <summary>
	/// Controls cached in BindUIControls for the per-frame updates.
	/// </summary>
	private UISlider _slderTime = null;	
	private UILabel _labelTime = null;
    private UISlider _slderMissileCount1 = null;
    private UISlider _slderMissileCount2 = null;
	/// <summary>
	/// Occupation state the display was last built for; UpdateTradeCityInfo compares against it so
	/// the look is rebuilt only on a change.
	/// </summary>
	private DEFINE.GameDefine.eTRADECITY_OCCUPATION eCurState = DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADEITEM_OCCUPATION_NONE; 

	public override void Init()
	{
        base.Init();
        IsStatic = true;
	}
	
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<TradeCityInfoDlg.Components>();

        _slderTime = GetControl<UISlider>(TradeCityInfoDlg.Components.Slider_Time1);
        _labelTime = GetControl<UILabel>(TradeCityInfoDlg.Components.Label_ProgressTime1);

        _slderMissileCount1 = GetControl<UISlider>(TradeCityInfoDlg.Components.Slider_Missile1);
        _slderMissileCount2 = GetControl<UISlider>(TradeCityInfoDlg.Components.Slider_Missile2);

    }	
	
	/// <summary>
	/// Requires tradeCityInfo to be set. The plate uses "Button_Bule_02" for guild occupation and a
	/// guild challenge, and "Button_Bule_04" otherwise. Only the challenge state shows the timer
	/// and missile bars. A state not listed changes neither but still refreshes the guild symbol.
	/// </summary>
	public void ChangeTradeCityInfo()
	{
		switch(tradeCityInfo.eOccupationState)
		{
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADEITEM_OCCUPATION_NONE:
			//무교
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_04");
			SetActiveOccupationObject(false);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADEITEM_OCCUPATION_GUILD:
			// 길드점령
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_04");	
			SetActiveOccupationObject(false);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_PRIVATE:
			//개인이 점령했을 때. DB에 안적히기 때문에 서버끄면 클라에서 안뜸..
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_04");
			SetActiveOccupationObject(false);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_GUILD:
			//길드가 점령했을 때. DB에 기록된다.	
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_02");
			SetActiveOccupationObject(false);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_GUILD_TRYING:
			//개인이나 길드가 도전자로 나왔을 때..
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_02");
			SetActiveOccupationObject(true);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_GUILD_TRYING_END:
			//개인이나 길드가 도전자로 나왔다가 다시 들어갔을 때..
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_04");
			SetActiveOccupationObject(false);
			break;
		case DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_COUNCIL:
			//국가가 점령했을 때. 
			SetSprite(TradeCityInfoDlg.Components.Sprite_NameBack, "Button_Bule_04");	
			SetActiveOccupationObject(false);
			break;
		}
		ChangeTradeCitySymbol();
	}

    // 도시 정보 세팅
    public void SetTradeCity(TradeCity tradecity)
    {
        tradeCityInfo = tradecity;
        // The timer is hidden first; ChangeTradeCityInfo shows it again when the city is under
        // challenge.
        GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).SetActive(false);
        ChangeTradeCityInfo();
        SetActive(TradeCityInfoDlg.Components.Sprite_GuildFlag_War, false);

        // With no table entry for the city kind, the name label keeps its previous text.
        Datas.TradecityInfoData data = Datas.TradecityInfo.Find(tradecity.CityKind);
        if (data != null)
            SetText(TradeCityInfoDlg.Components.Label_TradeCityName, ValtaNix.NTextManager.Instance.GetText(data.Name));
    }

	public void ChangeTradeCitySymbol()
	{
		//평시에 길드 심볼..
		if(tradeCityInfo.OccupationGuildID>0)
		{
			GetGameObject(TradeCityInfoDlg.Components.Sprite_GuildFlag_Peace).SetActive(true);
            short guildFlagInfoBg = (short)tradeCityInfo.OccupationGuildFlag;
            short guildFlagInfoSymbol = tradeCityInfo.OccupationGuildFlagSymbol;

            // 길드가 본인 길드일 경우 여기서 실시간 정보로 보정해준다.
            if (tradeCityInfo.OccupationGuildID == NrTSingleton<User>.Instance.GUILDID)
            {
                guildFlagInfoBg = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG();
            }

            Datas.GuildFlagData dataBackground = Datas.GuildFlag.Find(guildFlagInfoBg);
            // An unknown background hides the whole flag, while an unknown symbol leaves the
            // symbol sprite as it was.
            if (dataBackground != null)                
                SetSprite(TradeCityInfoDlg.Components.Sprite_GuildFlag_Peace, dataBackground.SprName);
            else
                GetGameObject(TradeCityInfoDlg.Components.Sprite_GuildFlag_Peace).SetActive(false);

            Datas.GuildFlagSymbolData dataSymbol = Datas.GuildFlagSymbol.Find(guildFlagInfoSymbol);
            if (dataSymbol != null)
                SetSprite(TradeCityInfoDlg.Components.Sprite_Guild_Symbol, dataSymbol.SprName);
		}
		else
		{
			GetGameObject(TradeCityInfoDlg.Components.Sprite_GuildFlag_Peace).SetActive(false);
		}
	}

	private void Update()
	{
		// Unity calls this every frame, so the display follows changes made to the shared
		// TradeCity object.
		base.UIUpdate();
		
		UpdateTradeCityInfo();
	}
	
	public void UpdateTradeCityInfo()
	{
		if (tradeCityInfo == null)
			return;
		// Pins the widget to its parent's origin on every frame.
		if (this.transform.localPosition != Vector3.zero)
		{
			this.transform.localPosition = Vector3.zero;
		}
		// eCurState starts at NONE, so a city already in NONE is not rebuilt here; SetTradeCity
		// has already applied it.
		if (eCurState != tradeCityInfo.eOccupationState)
		{
			ChangeTradeCityInfo();
			eCurState = tradeCityInfo.eOccupationState;
		}
		
		// Timer and missile bars are refreshed only in the challenge state; in other states they
		// keep what ChangeTradeCityInfo set.
		if(tradeCityInfo.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_GUILD_TRYING)
		{
			// 도전자가 있을 때 
			if(tradeCityInfo.OccupationTryGuildID > 0 && !GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).activeInHierarchy)
			{
				GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).SetActive(true);
			}
			
			ActionOccupationTime();
	
            SetActionMissileCount();

            return;
		}
	}

    public void SetActiveOccupationObject(bool active)
    {
        GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).SetActive(active);

        // Missile bars appear only when the occupation objects are active and the user belongs to
        // the challenging guild.
        bool progressMissile = active && NrTSingleton<global::User>.Instance.IsInGuild(tradeCityInfo.OccupationTryGuildID);
        GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile1).SetActive(progressMissile);
        GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile2).SetActive(progressMissile);
    }

	public void ActionOccupationTime()
	{
		
		
		//도전 현황에 표시 (개인 도전,  길드 도전)
		if (!GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).activeInHierarchy)
		{
			GetGameObject(TradeCityInfoDlg.Components.Slider_Time1).SetActive(true);
		}
		
		// Without a state start time, the label and bar keep their last values.
		if (tradeCityInfo.StateStartTime <= 0)
			return;
		
		

		if(tradeCityInfo.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_GUILD_TRYING)
		{
			// 도전 공성 시간
			long totalCheckTime = 0;

			// With a challenging guild, the countdown spans TradecityCaptureKeepMinute; otherwise
			// it spans CitywarEndIntervalMax. Both are in minutes and are converted to seconds.
			if (tradeCityInfo.OccupationTryGuildID > 0)
			{
				// 공성 유지 시간 + 현재 공성상태변경 시간
				totalCheckTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
			}
			else
			{
				totalCheckTime = Datas.ConstInfo.CitywarEndIntervalMax * 60;
			}
			
			long leftTime = PublicMethod.leftUTCDueDay(tradeCityInfo.StateStartTime+totalCheckTime);
			
			// The bar fills as time runs out. With an 1800-second span and 600 seconds left, the
			// value is 1 - 600/1800 ≈ 0.67. Once the deadline has passed, the label shows zero and
			// the bar is full.
			if (leftTime>=0)
			{
				_labelTime.text = PublicMethod.TimeToString(leftTime);	
				_slderTime.value = (float)(1.0f-((float)leftTime/(float)totalCheckTime));
			}
			else
			{
				_labelTime.text = PublicMethod.TimeToString(0);
				_slderTime.value = 1.0f;
			}
		}
		else
		{
			// 평시 점령시간
			long totalCheckTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
			
			long leftTime = PublicMethod.leftUTCSeconds(tradeCityInfo.StateStartTime+totalCheckTime);
			
			if (leftTime>=0)
			{
				_labelTime.text = PublicMethod.TimeToString(leftTime);	
				_slderTime.value = (float)(1.0f-((float)leftTime/(float)totalCheckTime));
			}
			else
			{
				_labelTime.text = PublicMethod.TimeToString(0);
				_slderTime.value = 1.0f;
			}	
		}
	}


	
	
	public void SetActionMissileCount()  
	{
        // Visibility is recomputed on every call, so the bars hide as soon as the user is not in
        // the challenging guild, and the rest is skipped.
        bool progressMissile = NrTSingleton<global::User>.Instance.IsInGuild(tradeCityInfo.OccupationTryGuildID);
        GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile1).SetActive(progressMissile);
        GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile2).SetActive(progressMissile);

        if (!progressMissile)
            return;

        if (!GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile2).activeInHierarchy)
        {
            GetGameObject(TradeCityInfoDlg.Components.ProgressBar_Missile2).SetActive(true);
        }

        Datas.TradecityInfoData data = Datas.TradecityInfo.Find(tradeCityInfo.CityKind);
        // Without table data for the city, labels and bars keep their last values.
        if (data == null)
            return;

        // Labels read "current / required" with thousand separators, and each bar shows the ratio;
        // for example, 250 of 1000 missiles gives 0.25.
        SetText(TradeCityInfoDlg.Components.Label_ProgressMissile1, string.Format("{0} / {1}", PublicUIMethod.ThousandSeparateString(tradeCityInfo.MissileCountSlot1), PublicUIMethod.ThousandSeparateString(data.Missile01Count)));

        SetText(TradeCityInfoDlg.Components.Label_ProgressMissile2, string.Format("{0} / {1}", PublicUIMethod.ThousandSeparateString(tradeCityInfo.MissileCountSlot2), PublicUIMethod.ThousandSeparateString(data.Missile02Count)));

        _slderMissileCount1.value = tradeCityInfo.MissileCountSlot1 / (float)data.Missile01Count;
        _slderMissileCount2.value = tradeCityInfo.MissileCountSlot2 / (float)data.Missile02Count;
	}

	public override void OnLanguageChange()
	{
		base.OnLanguageChange();
		
		// Re-reads the city name in the new language; tradeCityInfo must already be set.
		Datas.TradecityInfoData data = Datas.TradecityInfo.Find(tradeCityInfo.CityKind);
		if (data != null)
			SetText(TradeCityInfoDlg.Components.Label_TradeCityName, ValtaNix.NTextManager.Instance.GetText(data.Name));
	}
}
