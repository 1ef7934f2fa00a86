/*
 * Lets the player choose amounts of food, iron, oil and silver to ship to a guild depot cell, then
 * sends them as a field command. Each resource has a slider and a text input, and both write the
 * matching _send_ field. The Calc_ methods handle slider moves and the *Event methods handle typed
 * text. Both cap the total against _possibleamount_send, where food and iron count once, oil six
 * times and silver twenty-four times. Open computes that capacity from the daily limit, the depot
 * room and shipments already under way; UpdateUI redraws the dialog and Click_Storage sends the
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using ICSharpCode.SharpZipLib.Zip;
using GameLogic.Field;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public class GuildStorageDlg : UIForm
{
    UISlider sliderFood;
    UISlider sliderIron;
    UISlider sliderOil;
    UISlider sliderSilver;
    UILabel labelFood;
    UILabel labelIron;
    UILabel labelOil;
    UILabel labelSilver;
    UIInput inputFood;
    UIInput inputIron;
    UIInput inputOil;
    UIInput inputSilver;
    /// <summary>
    /// Chosen amounts, each in its resource's own units; every capacity check weighs them as food +
    /// iron + oil*6 + silver*24.
    /// </summary>
    public long _send_food;
    public long _send_iron;
    public long _send_oil;
    public long _send_silver;
    /// <summary>
    /// Guild-wide daily depot limit, read in InitSlideControl; UpdateUI shows it as the limit in
    /// the daily label.
    /// </summary>
    long _maxdaystorageamount;
	/// <summary>
	/// Amount this user has already stored today, per GuildManager.
	/// </summary>
	long _daystorageamount_send;
    /// <summary>
    /// Weighted room left for this shipment. Slider fractions are shares of it, so a slider at 1.0
    /// stands for food or iron equal to it, oil equal to a sixth of it and silver equal to a
    /// twenty-fourth.
    /// </summary>
    long _possibleamount_send;
    /// <summary>
    /// Room left in the depot for this user: the guild's max depot asset minus this user's depot
    /// amount, set in Open.
    /// </summary>
    long _totalstorageamount;
	/// <summary>
	/// Weighted total of depot shipments still under way, set in Open; UpdateUI adds it to today's
	/// stored amount.
	/// </summary>
	long _cur_ship_send_amount;

	/// <summary>
	/// Target depot cell, set through SetDepotCell; used for the travel time and the request path.
	/// </summary>
	short _build_cellx;
	short _build_celly;

    public override void Init()
    {
        base.Init();
        // InitSlideControl writes the slider and label fields, so they must already be bound at
        // this point.
        InitSlideControl();
    }

    /// <summary>
    /// Call before Open. UpdateUI measures the distance to this cell and Click_Storage routes the
    /// path to it, so both use 0,0 until it is set.
    /// </summary>
    public void SetDepotCell(short cell_x, short cell_y)
    {
        _build_cellx = cell_x;
        _build_celly = cell_y;
    }

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

        sliderFood =  GetControl<UISlider>(Components.Slider_Food);
        sliderIron = GetControl<UISlider>(Components.Slider_Iron);
        sliderOil = GetControl<UISlider>(Components.Slider_Oil);
        sliderSilver = GetControl<UISlider>(Components.Slider_Silver);
        
        labelFood =  GetControl<UILabel>(Components.Label_FoodNum);
        labelIron = GetControl<UILabel>(Components.Label_IronNum);
        labelOil = GetControl<UILabel>(Components.Label_OilNum);
        labelSilver = GetControl<UILabel>(Components.Label_SilverNum);
        // The inputs are fetched from the same *_Num entries as the number labels, so each
        // amount's label and input live on one control.
        inputFood = GetControl<UIInput>(Components.Label_FoodNum);
        inputIron = GetControl<UIInput>(Components.Label_IronNum);
        inputOil = GetControl<UIInput>(Components.Label_OilNum);
        inputSilver = GetControl<UIInput>(Components.Label_SilverNum);

    }

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Button_Storage, Click_Storage);
        BindEvent<UISlider>(Components.Slider_Food, OnSliderFoodChange);
		( sliderFood as UIProgressBar ).onDragFinished += OndragFoodFinished;
        BindEvent<UISlider>(Components.Slider_Iron, OnSliderIronChange); 
		( sliderIron as UIProgressBar ).onDragFinished += OndragIronFinished;
        BindEvent<UISlider>(Components.Slider_Oil, OnSliderOilChange);
		( sliderOil as UIProgressBar ).onDragFinished += OndragOilFinished;       
        BindEvent<UISlider>(Components.Slider_Silver, OnSliderSilverChange); 
		( sliderSilver as UIProgressBar ).onDragFinished += OndragSilverFinished;
        // Back_Collider is bound here as a slider and below as a button; both handlers close the
        // dialog.
        BindEvent<UISlider>(Components.Back_Collider, OnClick_EmptySpace);
        EventDelegate food = new EventDelegate(FoodEvent);
        EventDelegate oil = new EventDelegate(OilEvent);
        EventDelegate iron = new EventDelegate(IronEvent);
        EventDelegate silver = new EventDelegate(SilverEvent);

        // Typed text goes through the *Event methods rather than Calc_, so both paths apply their
        // own capacity cap.
        inputFood.onChange.Add(food);
        inputIron.onChange.Add(iron);
        inputOil.onChange.Add(oil);
        inputSilver.onChange.Add(silver);
        
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_BackCollider);
    }


    /// <summary>
    /// Applies a typed food amount. The text is split on commas, rebuilt by
    /// ConvertStringArrayToString and parsed. If the amount parses and is within the user's Food,
    /// it is checked against capacity with the other three stored amounts. Example: capacity 1000,
    /// iron 200, oil 50 (300 weighted) and silver 10 (240 weighted); typing 600 gives a total of
    /// 1340, so food is cut to 260. Text that fails to parse or exceeds the stock leaves _send_food
    /// unchanged and only resets the input's label text to it.
    /// </summary>
    public void FoodEvent() 
    {
        long temp;
        if(long.TryParse(PublicMethod.ConvertStringArrayToString(inputFood.value.Split(new char[] { ',' })), out temp))
        {
            if(NrTSingleton<User>.Instance.Food >= temp)
            {
                long temp_send = _possibleamount_send;
                temp_send -= (temp + _send_iron + (_send_oil * 6) + (_send_silver * 24));
                // The cut applies only when the amount differs from the stored one, so re-entering
                // the current value keeps it even when the total is over.
                if(temp_send < 0 && _send_food != temp)
                {
                    temp = _possibleamount_send - (_send_iron + (_send_oil * 6) + (_send_silver * 24));
                    inputFood.value = PublicUIMethod.ThousandSeparateString(temp);
                    sliderFood.value = temp / (float)_possibleamount_send;
                }
                _send_food = temp;
                inputFood.value = PublicUIMethod.ThousandSeparateString(temp);
                sliderFood.value = temp / (float)_possibleamount_send;
                // With zero capacity the slider is disabled, so only typed input can change the
                // amount.
                if(_possibleamount_send == 0)
                {
                    sliderFood.enabled = false;
                }
                else
                {
                    sliderFood.enabled = true;
                }
                return;
            }
        }
        inputFood.label.text = PublicUIMethod.ThousandSeparateString(_send_food);
    }

    /// <summary>
    /// Same as FoodEvent, but oil weighs six, so the cap is the remaining capacity divided by 6
    /// with truncation. Example: capacity 1000 and food 100 give (1000-100)/6 = 150 oil, with the
    /// slider at 900/1000 = 0.9.
    /// </summary>
    public void OilEvent()
    {
        long temp;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputOil.value.Split(new char[] { ',' })), out temp))
        {
            if (NrTSingleton<User>.Instance.Oil >= temp)
            {
                long temp_send = _possibleamount_send;
                temp_send -= (_send_food + _send_iron + (temp * 6) + _send_silver * 24);
                if (temp_send < 0 && _send_oil != temp)
                {
                    temp = (_possibleamount_send -(_send_food + _send_iron + (_send_silver * 24))) / 6;
                    inputOil.value = PublicUIMethod.ThousandSeparateString(temp);
                    sliderOil.value = (temp * 6f) / _possibleamount_send;
                }

                _send_oil = temp;
                inputOil.value = PublicUIMethod.ThousandSeparateString(temp);
                sliderOil.value = (temp * 6f) / _possibleamount_send;
                if (_possibleamount_send == 0)
                {
                    sliderOil.enabled = false;
                }
                else
                {
                    sliderOil.enabled = true;
                }
                return;
            }
        }
        inputOil.label.text = PublicUIMethod.ThousandSeparateString(_send_oil);
    }

    /// <summary>
    /// Same steps as FoodEvent with iron at weight one.
    /// </summary>
    public void IronEvent()
    {
        long temp;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputIron.value.Split(new char[] { ',' })), out temp))
        {
            if (NrTSingleton<User>.Instance.Iron >= temp)
            {
                long temp_send = _possibleamount_send;
                temp_send -= (_send_food + temp + (_send_oil * 6) + _send_silver * 24);
                if (temp_send < 0 && _send_iron != temp)
                {
                    temp = _possibleamount_send - (_send_food + (_send_oil * 6) + (_send_silver * 24));
                    inputIron.value = PublicUIMethod.ThousandSeparateString(temp);
                    sliderIron.value = temp / (float)_possibleamount_send;
                }

                _send_iron = temp;
                inputIron.value = PublicUIMethod.ThousandSeparateString(temp);
                sliderIron.value = temp / (float)_possibleamount_send;
                if (_possibleamount_send == 0)
                {
                    sliderIron.enabled = false;
                }
                else
                {
                    sliderIron.enabled = true;
                }
                return;
            }
        }
        inputIron.label.text = PublicUIMethod.ThousandSeparateString(_send_iron);
    }

    /// <summary>
    /// Same steps with silver at weight 24. Example: capacity 1000 and food 100 cap silver at
    /// 900/24 = 37, with the slider at 37*24/1000 = 0.888.
    /// </summary>
    public void SilverEvent()
    {
        long temp;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputSilver.value.Split(new char[] { ',' })), out temp))
        {
            if (NrTSingleton<User>.Instance.Silver >= temp)
            {
                long temp_send = _possibleamount_send;
                temp_send -= (_send_food + _send_iron + (_send_oil * 6) + temp * 24);
                if (temp_send < 0 && _send_silver != temp)
                {
                    temp = (_possibleamount_send - ((_send_food + _send_iron + (_send_oil * 6)))) / 24;
                    inputSilver.value = PublicUIMethod.ThousandSeparateString(temp);
                    sliderSilver.value = (temp * 24f) / _possibleamount_send;
                }
                _send_silver = temp;
                inputSilver.value = PublicUIMethod.ThousandSeparateString(temp);
                sliderSilver.value = (temp * 24f) / _possibleamount_send;
                if (_possibleamount_send == 0)
                {
                    sliderSilver.enabled = false;
                }
                else
                {
                    sliderSilver.enabled = true;
                }
                return;
            }
        }
        inputSilver.label.text = PublicUIMethod.ThousandSeparateString(_send_silver);
    }

    void OnChangeFood()
	{

	}

	/// <summary>
	/// Calc_ updates the stored amount and may pull the slider back; UpdateUI then rewrites the
	/// inputs and labels from the stored amounts.
	/// </summary>
	void OnSliderFoodChange()
	{
        Calc_Food();

        UpdateUI();
	}
	
	void OnSliderOilChange()
	{
        Calc_Oil();
        UpdateUI();
	}
	
	void OnSliderIronChange()
	{
        Calc_Iron();
        UpdateUI();
	}
	
	void OnSliderSilverChange()
	{
        Calc_Silver();
        UpdateUI();
	}
	
	/// <summary>
	/// At drag end the slider is snapped to the stored amount's share of capacity, so the visible
	/// position matches the capped value.
	/// </summary>
	void OndragFoodFinished()
	{
        if (_send_food == 0)
        {
            sliderFood.value = 0;
        }
        else
        {
			sliderFood.value = _send_food / (float)_possibleamount_send;
        }
	}
	
	void OndragIronFinished()
	{
        if (_send_iron == 0)
        {
            sliderIron.value = 0;
        }
        else
		{
			sliderIron.value = _send_iron / (float)_possibleamount_send;
		}
	}
	
	void OndragOilFinished()
	{
        if (_send_oil == 0)
        {
            sliderOil.value = 0;
        }
        else
		{
			// Oil's share uses the capacity integer-divided by 6 first. Example: capacity 1000 and
			// oil 150 give 150/166, about 0.904, close to the 0.9 that Calc_Oil sets.
			sliderOil.value = _send_oil / (float)(_possibleamount_send / 6);
		}
	}
	
	void OndragSilverFinished()
	{
        if (_send_silver == 0)
        {
            sliderSilver.value = 0;
        }
        else
		{
			// Same as oil with the capacity integer-divided by 24.
			sliderSilver.value = _send_silver / (float)(_possibleamount_send / 24);
		}
	}

	/// <summary>
	/// Turns the slider into an amount: share times capacity, rounded and floored at 0. The amount
	/// is capped at the user's Food, then at the capacity left after the other stored amounts, and
	/// the slider moves whenever the amount is cut. Example: capacity 1000 and others weighing 740;
	/// slider 0.5 gives 500 and a total of 1240, so food becomes 260 and the slider 0.26.
	/// </summary>
	public void Calc_Food()
	{
        long temp_send = _possibleamount_send;
        long value = (long)System.Math.Round(sliderFood.value * _possibleamount_send);
        if (value < 0)
            value = 0;

        if( value > NrTSingleton<User>.Instance.Food )
        {
            value = NrTSingleton<User>.Instance.Food;
            sliderFood.value = value / (float)_possibleamount_send;
        }

        temp_send -= (value + _send_iron + (_send_oil * 6) + (_send_silver * 24));

        // As in the *Event methods, an amount equal to the stored one skips this cap.
        if (temp_send < 0 && _send_food != value)
        {
            value = _possibleamount_send - (_send_iron + (_send_oil * 6) + ( _send_silver * 24));
            sliderFood.value = value / (float)_possibleamount_send;
        }
        _send_food = value;
	}

	/// <summary>
	/// Same steps as Calc_Food with iron at weight one.
	/// </summary>
	public void Calc_Iron()
	{
        long temp_send = _possibleamount_send;
        long value = (long)System.Math.Round(sliderIron.value * _possibleamount_send);
        if (value < 0)
            value = 0;

        if (value > NrTSingleton<User>.Instance.Iron)
        {
            value = NrTSingleton<User>.Instance.Iron;
            sliderIron.value = value / (float)_possibleamount_send;
        }

        temp_send -= (_send_food + value + (_send_oil * 6) + (_send_silver * 24));

        if (temp_send < 0 && _send_iron != value)
        {
            value = _possibleamount_send - (_send_food + (_send_oil * 6) + (_send_silver * 24));
			sliderIron.value = value / (float)_possibleamount_send;
        }
        _send_iron = value;
    }

	public void Calc_Oil()
	{
        long temp_send = _possibleamount_send;
        // The slider spans capacity/6 units of oil. Example: capacity 1000 at 1.0 rounds 166.67 to
        // 167, which weighs 1002; with food 100 the cap then sets oil to (1000-100)/6 = 150 and
        // the slider to 0.9.
        long value = (long)System.Math.Round(sliderOil.value * _possibleamount_send / 6f);
        if (value < 0)
            value = 0;

        if( value > NrTSingleton<User>.Instance.Oil )
        {
            value = NrTSingleton<User>.Instance.Oil;
            sliderOil.value = (value * 6f) / _possibleamount_send;
        }

        temp_send -= (_send_food + _send_iron + (value * 6) +( _send_silver * 24));
        if (temp_send < 0 && _send_oil != value)
        {
            // Integer division truncates, so the weighted oil stays within the remaining capacity.
            value = (_possibleamount_send - (_send_food + _send_iron + (_send_silver * 24))) / 6;
            sliderOil.value = (value * 6f) / _possibleamount_send;
        }

        _send_oil = value;
	}

	public void Calc_Silver()
	{
        long temp_send = _possibleamount_send;
        // The slider spans capacity/24 units of silver; capacity 1000 at 1.0 rounds 41.67 to 42.
        long value = (long)System.Math.Round(sliderSilver.value * _possibleamount_send / 24f);

        if (value < 0)
            value = 0;

        if( value > NrTSingleton<User>.Instance.Silver )
        {
            value = NrTSingleton<User>.Instance.Silver;
            sliderSilver.value = (value * 24f) / _possibleamount_send;
        }

        temp_send -= (_send_food + _send_iron + (_send_oil * 6) + value * 24);
        if (temp_send < 0 && _send_silver != value)
        {
            value = (_possibleamount_send - ((_send_food + _send_iron + (_send_oil * 6)))) / 24;
			sliderSilver.value = (value * 24f) / _possibleamount_send;
        }
        _send_silver = value;
    }

	/// <summary>
	/// Rebuilds the capacity every time the dialog opens, then redraws.
	/// </summary>
	public override void Open()
	{
		base.Open();

		long totalFood = 0;
		long totalOil = 0;
		long totalMinerial = 0;
		long totalGold = 0;

		// Sums the four values of each field work that ends at a guild depot building and has the
		// depot-asset move type, i.e. depot shipments still under way.
		for (int i = 0 ;i<NrTSingleton<GuildManager>.Instance.GetGuildBuildList().Count; i++)
		{
            if (NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Kind == (short)PROTOCOL.COMMON.GUILD_BUILDING.DEPOT)
            {
				FieldWorkInfo info = NrTSingleton<Territory>.Instance.GetMyFieldWorkFromEndCell(NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Cell_X, NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Cell_Y);
				if (info != null)
				{
					if( info.moveType == (short)PROTOCOL.COMMON.eARMY_MOVE_TYPE.eAMT_DEPOTASSET )
					{
						totalFood += info.value1;
						totalOil += info.value2;
						totalMinerial += info.value3;
						totalGold += info.value4;
                        // This raw sum only marks that a shipment was found; the weighted total
                        // below replaces it.
                        _cur_ship_send_amount = totalFood + totalOil + totalMinerial + totalGold;
                        
                    }
				}
            }
		}
        if (_cur_ship_send_amount > 0)
        {
            // Weighted like the sliders' totals: value1 and value2 count once, value3 six times
            // and value4 twenty-four times.
            _cur_ship_send_amount = totalFood + totalOil + (totalMinerial * 6) + (totalGold * 24);
        }
        _possibleamount_send = NrTSingleton<GuildManager>.Instance.GetDepotDayMaxAsset();
        _daystorageamount_send = NrTSingleton<GuildManager>.Instance.GetDepotDayAssetAmount(NrTSingleton<User>.Instance.UID);
        _totalstorageamount = NrTSingleton<GuildManager>.Instance.GetGuild().GetMaxDepotAsset() - NrTSingleton<GuildManager>.Instance.GetDepotAssetAmount(NrTSingleton<User>.Instance.UID);
        // Example: daily max 1000, stored today 200 and 100 under way give 700. With depot room
        // 500, the next check lowers it to 500 - 100 = 400.
        _possibleamount_send =  _possibleamount_send - _daystorageamount_send - _cur_ship_send_amount;
        if (_possibleamount_send > _totalstorageamount - _cur_ship_send_amount)
        {
            _possibleamount_send = _totalstorageamount - _cur_ship_send_amount;
        }
        UpdateUI();
	}

	

	public override void Close()
	{
        base.Close();

    }

    /// <summary>
    /// Resets after closing so the next open starts from zero amounts.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        InitSlideControl();
    }



	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}
    
    /// <summary>
    /// Zeroes the sliders, stored amounts and labels, and sets a provisional capacity of daily max
    /// minus today's amount. Open later replaces this with a capacity that also counts shipments
    /// under way and depot room.
    /// </summary>
    public void InitSlideControl()
    {
        _maxdaystorageamount = NrTSingleton<GuildManager>.Instance.GetDepotDayMaxAsset();
        
        _daystorageamount_send = NrTSingleton<GuildManager>.Instance.GetDepotDayAssetAmount(NrTSingleton<User>.Instance.UID);



        _possibleamount_send = _maxdaystorageamount - _daystorageamount_send;

        sliderFood.value = 0;
        sliderIron.value = 0;
        sliderOil.value = 0;
        sliderSilver.value = 0;
        _send_food = 0;
        _send_iron = 0;
        _send_oil = 0;
        _send_silver = 0;
        labelFood.text = string.Format("{0}",0);
        labelIron.text = string.Format("{0}", 0);
        labelOil.text = string.Format("{0}", 0);
        labelSilver.text = string.Format("{0}", 0);
    }


    public void UpdateUI()
    {
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
        // The daily label shows today's stored amount plus shipments under way, against the daily
        // max.
        if (_daystorageamount_send == 0)
        {
            this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Oneday).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_GUILDDEPOT_STORE_RESOURCE"),
                 PublicUIMethod.ThousandSeparateString(_daystorageamount_send + _cur_ship_send_amount),
                PublicUIMethod.ThousandSeparateString(_maxdaystorageamount));
        }
        else
        {
            this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Oneday).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_GUILDDEPOT_STORE_RESOURCE"), 
                PublicUIMethod.ThousandSeparateString(_daystorageamount_send + _cur_ship_send_amount), 
                PublicUIMethod.ThousandSeparateString(_maxdaystorageamount));
        }
        
        PROTOCOL.COMMON.ASSET depotAsset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);

        // Depot amounts are cast to int before formatting.
        this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Food).text = PublicUIMethod.GetUnitizedString((int)depotAsset.i64Food);
        this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Iron).text = PublicUIMethod.GetUnitizedString((int)depotAsset.i64Iron);
        this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Oil).text = PublicUIMethod.GetUnitizedString((int)depotAsset.i64Oil);
        this.GetControl<UILabel>(GuildStorageDlg.Components.Label_Silver).text = PublicUIMethod.GetUnitizedString((int)depotAsset.i64Silver);

        FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
        // The time label comes from the field-map distance between the user's current position and
        // the depot cell.
        double distance = FieldMapManager.Get(fieldType).fManager.GetDistance(NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType), _build_cellx, _build_celly);
        SetText(Components.Label_Time, PublicMethod.TimeToString((long)distance));

        // Zero or negative amounts show as "0"; others are thousands-separated.
        if (0 >= _send_food)
        {
            inputFood.value = string.Format("0");
        }
        else
        {
            inputFood.value = PublicUIMethod.ThousandSeparateString(_send_food);
        }

        if (0 >= _send_iron)
        {
            inputIron.value = string.Format("0");
        }
        else
        {
            inputIron.value = PublicUIMethod.ThousandSeparateString(_send_iron);
        }

        if (0 >= _send_oil)
        {
            inputOil.value = string.Format("0");
        }
        else
        {
            inputOil.value = PublicUIMethod.ThousandSeparateString(_send_oil);
        }

        if (0 >= _send_silver)
        {
            inputSilver.value = string.Format("0");
        }
        else
        {
            inputSilver.value = PublicUIMethod.ThousandSeparateString(_send_silver);
        }
    }

	void Click_X()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

    void OnClick_EmptySpace()
    {
        this.Close();
    }

    /// <summary>
    /// Sends only when at least one amount is positive, and closes the dialog either way. The
    /// request carries zero-filled ship and squadron arrays of length 5 and 7, an empty army
    /// freight list, and the depot-asset move type. It also carries the user position, the depot
    /// cell, the four amounts and a movable path from the user to the depot, built inside the
    /// callback.
    /// </summary>
    void Click_Storage()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        if (_send_food > 0 || _send_iron > 0 || _send_oil > 0 || _send_silver > 0)
        {
            long[] ShipIDXArray = new long[5];
            long[] SquadronIDXArray = new long[7];

            List<Offset<ARMY>> tempArmyVector = new List<Offset<ARMY>>();
            tempArmyVector.Clear();

            NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ, () =>
            {
                VectorOffset shipVector = GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, ShipIDXArray);
                VectorOffset squadronVector = GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, SquadronIDXArray);
                VectorOffset armyVector = GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, tempArmyVector.ToArray());
                FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
                List<Offset<VECTOR2>> paths = FieldMapManager.Get(fieldType).GetPaths4Protocol(NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType), _build_cellx, _build_celly, Field.Occupancy.Movable);
                VectorOffset pathVector = GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, paths.ToArray());
                object body = GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ(NFlatBufferBuilder.FBB, 8, (byte)PROTOCOL.COMMON.eARMY_MOVE_TYPE.eAMT_DEPOTASSET, shipVector, squadronVector, armyVector, NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType), _build_cellx, _build_celly, _send_food, _send_iron, _send_oil, _send_silver, pathVector, false);
                return body;
            }, false);
        }
        Close();
    }



    /// <summary>
    /// These four buttons open the purchase dialog for one resource each.
    /// </summary>
    void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true);
    }

    void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true);
    }

    void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true);
    }

    void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true);
    }

    void OnClick_BackCollider()
    {
        Close();
    }

	#region Define
	/// <summary>
	/// Keys passed to GetControl and BindEvent; each amount's slider pairs with the *_Num entry
	/// that holds both its label and its input.
	/// </summary>
	public enum Components
	{
		Back_Collider,
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_x,
    	Label_Oneday,

		Slider_Food,
		Label_FoodNum,
		Slider_Iron,
		Label_IronNum,
		Slider_Oil,
		Label_OilNum,
		Slider_Silver,
		Label_SilverNum,


		Label_SubTitle1,

		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,

		Button_Storage,
		Label_Storage,
		Label_Time,
	}
	#endregion
}
