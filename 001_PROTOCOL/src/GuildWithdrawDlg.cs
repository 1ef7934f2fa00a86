/*
 * Lets the player withdraw food, iron, oil and silver from the guild depot at a given map cell.
 * For each resource, a slider and a text input are kept in step. Moving a slider turns its 0..1
 * position into an amount capped by the player's depot stock (Calc_*). Typing a number runs the
 * *Event handlers, which clamp it and move the slider. UpdateUI writes the amounts, stock totals
 * and travel time back to the controls. The four _send_* fields carry the chosen amounts between
 * these handlers and into the request built by Click_WithDraw. SetDepotCell supplies the target
 * cell for the distance and the request, and InitSlideControl resets everything on init and after
 * closing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using DEFINE;
using GameLogic.Field;
using ValtaNix;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

public class GuildWithdrawDlg : UIForm
{
    /// <summary>
    /// Keys that BindControl, GetControl, BindEvent and SetText use to reach this dialog's child
    /// controls.
    /// </summary>
    public enum Components
    {
        Back_Collider = 0 , Button_ResourceFood , Button_ResourceIron , Button_ResourceOil , Button_ResourceSilver , Button_x ,
        Slider_Food , Label_FoodNum , Slider_Iron , Label_IronNum , Slider_Oil , Label_OilNum , Slider_Silver , Label_SilverNum ,
        Label_SubTitle1 , Label_Food , Label_Iron , Label_Oil , Label_Silver , Button_WithDraw , Label_WithDraw , Label_Time ,
    }

    /// <summary>
    /// Cached in BindUIControls so the many handlers below can use the sliders, labels and inputs
    /// without looking them up each time.
    /// </summary>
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
    /// Chosen withdraw amount per resource in units. The Calc_* methods keep it between 0 and the
    /// depot stock, and the typed-input path stores a value only when it fits in stock. UpdateUI
    /// and the withdraw request read it.
    /// </summary>
    public long _send_food;
    public long _send_iron;
    public long _send_oil;
    public long _send_silver;

    /// <summary>
    /// Depot cell set by SetDepotCell; it is the target for the travel distance in UpdateUI and for
    /// the path and target in the request.
    /// </summary>
    short _build_cellx;
    short _build_celly;

    public GuildWithdrawDlg()
    {

    }

    public override void Init()
    {
        base.Init();

        // InitSlideControl writes to the cached slider and label fields that BindUIControls
        // assigns.
        InitSlideControl();
    }

    public void SetDepotCell(short cell_x, short cell_y)
    {
        _build_cellx = cell_x;
        _build_celly = cell_y;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl< Components >();

        sliderFood = GetControl<UISlider>(Components.Slider_Food);
        sliderIron = GetControl<UISlider>(Components.Slider_Iron);
        sliderOil = GetControl<UISlider>(Components.Slider_Oil);
        sliderSilver = GetControl<UISlider>(Components.Slider_Silver);

        labelFood = GetControl<UILabel>(Components.Label_FoodNum);
        labelIron = GetControl<UILabel>(Components.Label_IronNum);
        labelOil = GetControl<UILabel>(Components.Label_OilNum);
        labelSilver = GetControl<UILabel>(Components.Label_SilverNum);

        // Each input is fetched from the same Label_*Num control as the matching label, so the
        // label is the text this input displays.
        inputFood = GetControl<UIInput>(Components.Label_FoodNum);
        inputIron = GetControl<UIInput>(Components.Label_IronNum);
        inputOil = GetControl<UIInput>(Components.Label_OilNum);
        inputSilver = GetControl<UIInput>(Components.Label_SilverNum);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_x, Click_X);
        BindEvent<UIButton>(Components.Button_WithDraw, Click_WithDraw);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);

        BindEvent<UISlider>(Components.Slider_Food, OnSliderFoodChange);
        // The drag-finished handlers set the slider back to the exact share of the rounded amount
        // after the user lets go.
        sliderFood.onDragFinished += OndragFoodFinished;
        BindEvent<UISlider>(Components.Slider_Iron, OnSliderIronChange);
        sliderIron.onDragFinished += OndragIronFinished;
        BindEvent<UISlider>(Components.Slider_Oil, OnSliderOilChange);
        sliderOil.onDragFinished += OndragOilFinished;
        BindEvent<UISlider>(Components.Slider_Silver, OnSliderSilverChange);
        sliderSilver.onDragFinished += OndragSilverFinished;

        EventDelegate eventDelegateFood = new EventDelegate(FoodEvent);
        EventDelegate eventDelegateIron = new EventDelegate(IronEvent);
        EventDelegate eventDelegateOil = new EventDelegate(OilEvent);
        EventDelegate eventDelegateSilver = new EventDelegate(SilverEvent);

        // Typing in an input runs the matching *Event handler, which parses the text and updates
        // the slider and stored amount.
        inputFood.onChange.Add(eventDelegateFood);
        inputIron.onChange.Add(eventDelegateIron);
        inputOil.onChange.Add(eventDelegateOil);
        inputSilver.onChange.Add(eventDelegateSilver);

        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
    }

    /// <summary>
    /// Clamps a typed amount against stock. If it fits, the amount is stored through withraw and
    /// the slider moves to its share; for example, 250 of 1000 gives 0.25. If it exceeds stock and
    /// differs from the stored amount, the shown value becomes the stock and the slider goes to 1,
    /// while withraw keeps its previous value.
    /// </summary>
    void SetSliderAndInput(long storageValue, long withrawValue, UISlider slider, UIInput input, ref long withraw )
    {
        if(storageValue >= withrawValue)
        {
            withraw = withrawValue;

            slider.value = withrawValue / (float)storageValue;
        }
        else
        {
            if (withraw != withrawValue)
            {
                withrawValue = storageValue;
                slider.value = 1f;
            }
        }
        // input.value gets the typed or clamped value and the label text gets the stored amount,
        // both with thousands separators.
        input.value = PublicUIMethod.ThousandSeparateString(withrawValue);
        input.label.text = PublicUIMethod.ThousandSeparateString(withraw);
    }

    public void FoodEvent()
    {
        long withrawValue = 0;
        // Commas are removed by splitting on them and joining the parts, so 1,250 parses as 1250.
        // Text that still fails to parse leaves the slider and amount unchanged. Food reads the
        // input's value, while the other three handlers read its label text.
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputFood.value.Split(',')), out withrawValue))
        {
            // Stock is the player's own depot entry, looked up by the user's UID on each call.
            var guildDepotFoodCount = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Food;
            SetSliderAndInput(guildDepotFoodCount, withrawValue, sliderFood, inputFood, ref _send_food);
        }
    }

    public void IronEvent()
    {
        long withrawValue = 0;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputIron.label.text.Split(',')), out withrawValue))
        {
            var guildDepotIronCount = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Iron;
            SetSliderAndInput(guildDepotIronCount, withrawValue, sliderIron, inputIron, ref _send_iron);
        }
    }

    public void OilEvent()
    {
        long withrawValue = 0;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputOil.label.text.Split(',')), out withrawValue))
        {
            var guildDepotOilCount = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Oil;
            SetSliderAndInput(guildDepotOilCount, withrawValue, sliderOil, inputOil, ref _send_oil);
        }
    }

    public void SilverEvent()
    {
        long withrawValue = 0;
        if (long.TryParse(PublicMethod.ConvertStringArrayToString(inputSilver.label.text.Split(',')), out withrawValue))
        {
            var guildDepotSilverCount = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Silver;
            SetSliderAndInput(guildDepotSilverCount, withrawValue, sliderSilver, inputSilver, ref _send_silver);
        }
    }

    /// <summary>
    /// A slider move first turns the position into an amount, then UpdateUI writes that amount into
    /// the input.
    /// </summary>
    private void OnSliderFoodChange()
    {
        Calc_Food();
        UpdateUI();
    }

    private void OnSliderOilChange()
    {
        Calc_Oil();
        UpdateUI();
    }

    private void OnSliderIronChange()
    {
        Calc_Iron();
        UpdateUI();
    }

    private void OnSliderSilverChange()
    {
        Calc_Silver();
        UpdateUI();
    }

    /// <summary>
    /// A zero stock forces the slider to 0, so the division below never runs with a zero divisor.
    /// </summary>
    private void OndragFoodFinished()
    {
        if (NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Food == 0)
        {
            sliderFood.value = 0f;
        }
        else
        {
            sliderFood.value = _send_food / (float)NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Food;
        }
    }

    private void OndragIronFinished()
    {
        if (NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Iron == 0)
        {
            sliderIron.value = 0f;
        }
        else
        {
            sliderIron.value = _send_iron / (float)NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Iron;
        }
    }

    private void OndragOilFinished()
    {
        if (NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Oil == 0)
        {
            sliderOil.value = 0f;
        }
        else
        {
            sliderOil.value = _send_oil / (float)NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Oil;
        }
    }

    private void OndragSilverFinished()
    {
        if (NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Silver == 0)
        {
            sliderSilver.value = 0f;
        }
        else
        {
            sliderSilver.value = _send_silver / (float)NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Silver;
        }
    }

    /// <summary>
    /// Amount is the slider value times the stock, rounded to the nearest unit; for example, 0.333
    /// with a stock of 1000 gives 333. Negative results become 0, and results above stock are
    /// capped with the slider set to 1. With zero stock the result is 0, so the capping branch and
    /// its division do not run.
    /// </summary>
    public void Calc_Food()
    {
        long count_max = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Food;

        long calced_count = (long)Math.Round(sliderFood.value * count_max);
        if (calced_count < 0)
            calced_count = 0;
        if (calced_count > count_max)
        {
            calced_count = count_max;

            sliderFood.value = (calced_count / (float)count_max);
        }

        _send_food = calced_count;
    }

    public void Calc_Iron()
    {
        long count_max = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Iron;

        long calced_count = (long)Math.Round(sliderIron.value * count_max);
        if (calced_count < 0)
            calced_count = 0;
        if (calced_count > count_max)
        {
            calced_count = count_max;
            sliderIron.value = (calced_count / (float)count_max);
        }
        _send_iron = calced_count;
    }

    public void Calc_Oil()
    {
        long count_max = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Oil;

        long calced_count = (long)Math.Round(sliderOil.value * count_max);
        if (calced_count < 0)
            calced_count = 0;
        if (calced_count > count_max)
        {
            calced_count = count_max;
            sliderOil.value = (calced_count / (float)count_max);
        }
        _send_oil = calced_count;
    }

    public void Calc_Silver()
    {
        long count_max = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID).i64Silver;

        long calced_count = (long)Math.Round(sliderSilver.value * count_max);
        if (calced_count < 0)
            calced_count = 0;
        if (calced_count > count_max)
        {
            calced_count = count_max;
            sliderSilver.value = (calced_count / (float)count_max);
        }

        _send_silver = calced_count;
    }

    /// <summary>
    /// Open writes the subtitle and runs UpdateUI, so the stock labels, travel time and inputs
    /// reflect the current depot each time the dialog opens.
    /// </summary>
    public override void Open()
    {
        base.Open();

        SetText(Components.Label_SubTitle1, NTextManager.Instance.GetText("UI_GUILD_DEPOT_SAVED_COUNT_SUBTITLE"));
        UpdateUI();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Reset after closing so the next opening starts with zero amounts and empty sliders.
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
    /// Zeroes the sliders, the amounts and the per-resource number labels; the stock labels and
    /// inputs are filled by UpdateUI when Open runs.
    /// </summary>
    public void InitSlideControl()
    {
        sliderFood.value = 0f;
        sliderIron.value = 0f;
        sliderOil.value = 0f;
        sliderSilver.value = 0f;

        _send_food = 0;
        _send_iron = 0;
        _send_oil = 0;
        _send_silver = 0;

        labelFood.text = string.Format("{0}", 0);
        labelIron.text = string.Format("{0}", 0);
        labelOil.text = string.Format("{0}", 0);
        labelSilver.text = string.Format("{0}", 0);
    }

    public void UpdateUI()
    {
        // The slider sound plays on every call, including the call from Open.
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        PROTOCOL.COMMON.ASSET fieldAsset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);
        GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(fieldAsset.i64Food);
        GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(fieldAsset.i64Iron);
        GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(fieldAsset.i64Oil);
        GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(fieldAsset.i64Silver);

        var fieldType = NrTSingleton<User>.Instance.Field_Type;
        // Distance from the player's current field position to the depot cell is passed to
        // TimeToString and shown as a time.
        var dist = FieldMapManager.Get(fieldType).fManager.GetDistance(NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType), _build_cellx, _build_celly);
        SetText(Components.Label_Time, PublicMethod.TimeToString((long)dist));

        // Amounts of zero or less show a plain 0; positive ones are written with thousands
        // separators.
        if (_send_food <= 0)
        {
            inputFood.value = string.Format("{0}", 0);
        }
        else
        {
            inputFood.value = PublicUIMethod.ThousandSeparateString(_send_food);
        }

        if (_send_iron <= 0)
        {
            inputIron.value = string.Format("{0}", 0);
        }
        else
        {
            inputIron.value = PublicUIMethod.ThousandSeparateString(_send_iron);
        }

        if (_send_oil <= 0)
        {
            inputOil.value = string.Format("{0}", 0);
        }
        else
        {
            inputOil.value = PublicUIMethod.ThousandSeparateString(_send_oil);
        }

        if (_send_silver <= 0)
        {
            inputSilver.value = string.Format("{0}", 0);
        }
        else
        {
            inputSilver.value = PublicUIMethod.ThousandSeparateString(_send_silver);
        }
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    private void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_WithDraw()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
        // A request is sent only if at least one amount is positive, and the dialog closes in
        // either case.
        if (_send_food > 0 || _send_iron > 0 || _send_oil > 0 || _send_silver > 0)
        {
            // The ship and squadron ID arrays are sent as zero-filled vectors of fixed size, and
            // the army freight list is empty; only the resources, cells and path carry data.
            long[] ShipIDXArray = new long[5];
            long[] SquadronIDXArray = new long[7];
            List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ARMY>> tempArmyVector = new List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ARMY>>();

            tempArmyVector.Clear();

            System.Func<object> func_insert = () =>
            {
                // The vectors are created on the shared builder before the table that refers to
                // them, as FlatBuffers requires.
                var ShipIDX = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateShipIDXVector(FlatBuffers.NFlatBufferBuilder.FBB, ShipIDXArray);
                var SquadronIDX = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateSquadronIDXVector(FlatBuffers.NFlatBufferBuilder.FBB, SquadronIDXArray);
                var ArmyFreight = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateArmyFreightVector(FlatBuffers.NFlatBufferBuilder.FBB, tempArmyVector.ToArray());
                var fieldType = NrTSingleton<User>.Instance.Field_Type;
                // The path from the player's position to the depot cell is computed with
                // GUILD_BUILD occupancy when this builder function runs.
                var paths = FieldMapManager.Get(fieldType).GetPaths4Protocol(NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType), _build_cellx, _build_celly, Field.Occupancy.GUILD_BUILD);

                var Paths = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreatePathsVector(FlatBuffers.NFlatBufferBuilder.FBB, paths.ToArray());

                // The two leading numbers are passed as they stand. After them come the vectors,
                // the start and target cells, the four amounts, the path and a false flag.
                var GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ_Object = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ.CreateGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ(
                    FlatBuffers.NFlatBufferBuilder.FBB,
                    8,
                    18,
                    ShipIDX,
                    SquadronIDX,
                    ArmyFreight,
                    NrTSingleton<User>.Instance.Field_Pos_X(fieldType),
                    NrTSingleton<User>.Instance.Field_Pos_Y(fieldType),
                    _build_cellx,
                    _build_celly,
                    _send_food,
                    _send_iron,
                    _send_oil,
                    _send_silver,
                    Paths,
                    false);

                return GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ_Object;
            };

            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ>(
                PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ,
                PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_REQ, func_insert, true);
        }
        Close();
    }

    /// <summary>
    /// Each resource button opens the purchase dialog for that resource, passing 0L, true and null.
    /// </summary>
    private void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0L, true, null);
    }
    private void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0L, true, null);
    }
    private void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0L, true, null);
    }
    private void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0L, true, null);
    }
}
