/*
 * Lists up to four trade cities from the user's city dictionary whose occupation state matches the
 * state passed to Set, showing name and position plus either buff info (capture) or a countdown
 * (defence). BindUIControls caches each per-city control into arrays and hides every row button,
 * and Set fills rows and shows their buttons, so it must come after binding. The index field is
 * the next free row and is never reset, so a second Set call continues after the rows already
 * filled. Each update, UIUpdate recomputes the countdowns from the user's live city data, and
 * clicking a row moves the field view to that city's position.
 */
using UnityEngine;
using DEFINE;
using ValtaNix;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 교역도시 점령 정보 팝업
/// </summary>
public class Popup_occupy : UIForm
{
    /// <summary>
    /// Sizes every per-city array and must equal the number of entries in each per-city block of
    /// Components.
    /// </summary>
    private const int CITY_COUNT = 4;
    /// <summary>
    /// Next row Set will fill. It only grows, so once it reaches CITY_COUNT further Set calls add
    /// nothing.
    /// </summary>
    private int index = 0;
    /// <summary>
    /// City kind shown in each row; 0 marks a row never filled, which MoveCity ignores.
    /// </summary>
    private int[] cityKind = new int[CITY_COUNT];

    private UIButton[] btCityList = new UIButton[CITY_COUNT];
    private UILabel[] lbCityName = new UILabel[CITY_COUNT];
    private UILabel[] lbCityPos = new UILabel[CITY_COUNT];

    private GameObject[] content01 = new GameObject[CITY_COUNT];
    private UISprite[] spBuffIcon = new UISprite[CITY_COUNT];
    private UILabel[] lbBuffName = new UILabel[CITY_COUNT];
    private UILabel[] lbBuffDesc = new UILabel[CITY_COUNT];

    private GameObject[] content02 = new GameObject[CITY_COUNT];
    private UILabel[] lbCondition = new UILabel[CITY_COUNT];
    private UILabel[] lbTime = new UILabel[CITY_COUNT];

    /// <summary>
    /// Each per-city block must stay contiguous with four entries, because BindUIControls reaches
    /// entries by adding the row number to the block's first member.
    /// </summary>
    public enum Components
    {
        Back_Collider,

        Label_Title,
        Button_x,
        Citylist01,
        Citylist02,
        Citylist03,
        Citylist04,
        Label_Cityname01,
        Label_Cityname02,
        Label_Cityname03,
        Label_Cityname04,
        Label_CityXY01,
        Label_CityXY02,
        Label_CityXY03,
        Label_CityXY04,

        Contents01_01,
        Contents01_02,
        Contents01_03,
        Contents01_04,
        Sprite_Buff_Icon01,
        Sprite_Buff_Icon02,
        Sprite_Buff_Icon03,
        Sprite_Buff_Icon04,
        Label_Buff_Name01,
        Label_Buff_Name02,
        Label_Buff_Name03,
        Label_Buff_Name04,
        Label_Buff_Desc01,
        Label_Buff_Desc02,
        Label_Buff_Desc03,
        Label_Buff_Desc04,

        Contents02_01,
        Contents02_02,
        Contents02_03,
        Contents02_04,
        Label_Condition01,
        Label_Condition02,
        Label_Condition03,
        Label_Condition04,
        Label_Time01,
        Label_Time02,
        Label_Time03,
        Label_Time04,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Popup_occupy.Components>();

        // For i = 2 this takes Citylist03, Label_Cityname03, Label_CityXY03, Contents01_03 and so
        // on.
        for (int i = 0; i < CITY_COUNT; ++i)
        {
            btCityList[i] = GetControl<UIButton>(Components.Citylist01 + i);
            lbCityName[i] = GetControl<UILabel>(Components.Label_Cityname01 + i);
            lbCityPos[i] = GetControl<UILabel>(Components.Label_CityXY01 + i);

            content01[i] = GetGameObject(Components.Contents01_01 + i);
            spBuffIcon[i] = GetControl<UISprite>(Components.Sprite_Buff_Icon01 + i);
            lbBuffName[i] = GetControl<UILabel>(Components.Label_Buff_Name01 + i);
            lbBuffDesc[i] = GetControl<UILabel>(Components.Label_Buff_Desc01 + i);

            content02[i] = GetGameObject(Components.Contents02_01 + i);
            lbCondition[i] = GetControl<UILabel>(Components.Label_Condition01 + i);
            lbTime[i] = GetControl<UILabel>(Components.Label_Time01 + i);
            
            // All row buttons start hidden, and only Set shows the ones it fills.
            btCityList[i].SetActive(false);
        }
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_x, OnClick_Exit);

        BindEvent<UIButton>( Components.Citylist01, OnClick_MoveCity01);
        BindEvent<UIButton>(Components.Citylist02, OnClick_MoveCity02);
        BindEvent<UIButton>(Components.Citylist03, OnClick_MoveCity03);
        BindEvent<UIButton>(Components.Citylist04, OnClick_MoveCity04);
    }

    //! <summary>
    //! UI가 열릴 때 처리
    //! </summary>
    public override void Open()
    {
        base.Open();
    }

    //! <summary>
    //! UI가 닫히기 전 처리
    //! </summary>
    public override void Close()
    {
        base.Close();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        UpdateOccupyCityTime();
    }

    public void Set(GameDefine.eTRADECITY_OCCUPATION cityState)
    {
        var dic = NrTSingleton<User>.Instance._dicTradeCity.GetEnumerator();

        while(dic.MoveNext())
        {
            TradeCity city = dic.Current.Value;

            // Cities with kind 0 or below are not real entries and take no row.
            if (city.CityKind <= 0)
                continue;

            // Matching cities past the fourth are ignored, though the loop keeps walking the
            // dictionary.
            if(index < CITY_COUNT)
            {
                // A row is filled only when the requested state and the city's state are both
                // TRY_CAPTURE or both TRY_DEFENCE; any other requested state fills nothing.
                if (cityState == GameDefine.eTRADECITY_OCCUPATION.TRY_CAPTURE && city.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.TRY_CAPTURE)
                {
                    btCityList[index].SetActive(true);
                    content01[index].SetActive(true);
                    content02[index].SetActive(false);

                    TradecityInfoData cityData = TradecityInfo.Find(city.CityKind);
                    // The position is cut to whole numbers for display: (12.7, 3.2) shows as
                    // "12:3".
                    Vector2 sector = FieldMapManager.Get(GameLogic.Field.FieldType.World).fMap.GetTradePortPosition(city.CityKind);

                    lbCityName[index].text = NTextManager.GetLText(cityData.Name);
                    lbCityPos[index].text = string.Format("{0}:{1}", (int)sector.x, (int)sector.y);

                    spBuffIcon[index].spriteName = cityData.BuffIcon;
                    lbBuffDesc[index].text = NTextManager.GetLText(cityData.BuffDesc);
                    cityKind[index] = city.CityKind;
                    ++index;
                }
                else if (cityState == GameDefine.eTRADECITY_OCCUPATION.TRY_DEFENCE && city.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.TRY_DEFENCE)
                {
                    btCityList[index].SetActive(true);
                    content01[index].SetActive(false);
                    content02[index].SetActive(true);

                    TradecityInfoData cityData = TradecityInfo.Find(city.CityKind);
                    Vector2 sector = FieldMapManager.Get(GameLogic.Field.FieldType.World).fMap.GetTradePortPosition(city.CityKind);

                    lbCityName[index].text = NTextManager.GetLText(cityData.Name);
                    lbCityPos[index].text = string.Format("{0}:{1}", (int)sector.x, (int)sector.y);

                    // Length of the defence phase in seconds: the capture-keep time when a guild
                    // is trying to capture, otherwise the war end interval, both given in minutes.
                    // 30 minutes gives 1800.
                    int state = 0;

                    if (city.OccupationTryGuildID > 0)
                    {
                        state = ConstInfo.TradecityCaptureKeepMinute * 60;
                    }
                    else
                    {
                        state = ConstInfo.CitywarEndIntervalMax * 60;
                    }

                    lbCondition[index].text = NTextManager.GetLText("UI_GUILD_MAIN_CITY_WAR_PROGRESS");
                    // The deadline passed in is the state's start time plus that duration.
                    long leftTime = PublicMethod.leftUTCDueDay(city.StateStartTime + state);
                    lbTime[index].text = string.Format(NTextManager.GetLText("UI_GUILD_CITY_WAR_REMAIN_TIME"), PublicMethod.TimeToString(leftTime));
                    cityKind[index] = city.CityKind;

                    ++index;
                }
            }
    }
    }

    /// <summary>
    /// 해당 도시로 이동
    /// </summary>
    private void OnClick_MoveCity01()
    {
        // Each button passes the kind stored for its own row.
        MoveCity(cityKind[0]);
    }

    private void OnClick_MoveCity02()
    {
        MoveCity(cityKind[1]);
    }
    
    private void OnClick_MoveCity03()
    {
        MoveCity(cityKind[2]);
    }

    private void OnClick_MoveCity04()
    {
        MoveCity(cityKind[3]);
    }

    private void MoveCity(int cityIndex)
    {
        // Empty rows hold 0, so clicking them does nothing.
        if (cityIndex <= 0)
            return;

        // Moves only when the world field map and its map are both present.
        if (FieldMapManager.Get(GameLogic.Field.FieldType.World) != null && FieldMapManager.Get(GameLogic.Field.FieldType.World).fMap != null)
        {
            // 교역도시 시작 x,y 소수점 반환
            Vector2 pos = FieldMapManager.Get(GameLogic.Field.FieldType.World).fMap.GetTradePortPosition(cityIndex);
            // The map's 2D position goes into world x and z, with height 0.
            Vector3 position = new Vector3(pos.x, 0, pos.y);
            NrTSingleton<User>.Instance.ForceMoveFieldStage(position);
        }
    }

    /// <summary>
    /// x 버튼 클릭 닫기
    /// </summary>
    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// 빈 공간 클릭
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }

    /// <summary>
    /// Called from UIUpdate on each update so countdowns keep running while the popup is open.
    /// </summary>
    private void UpdateOccupyCityTime()
    {
        int state = 0;
        long leftTime = 0L;

        for (int i = 0; i < CITY_COUNT; ++i)
        {
            // Looks up the live city by the stored kind so a state change after Set shows up here.
            TradeCity city = NrTSingleton<User>.Instance.GetTradeCity(cityKind[i]);

            if (city != null)
            {
                if (city.eOccupationState == GameDefine.eTRADECITY_OCCUPATION.TRY_DEFENCE)
                {
                    // Same duration rule as Set, worked out again each update because the trying
                    // guild can change.
                    if (city.OccupationTryGuildID > 0)
                    {
                        state = ConstInfo.TradecityCaptureKeepMinute * 60;
                    }
                    else
                    {
                        state = ConstInfo.CitywarEndIntervalMax * 60;
                    }

                    leftTime = PublicMethod.leftUTCDueDay(city.StateStartTime + state);
                    lbTime[i].text = string.Format(NTextManager.GetLText("UI_GUILD_CITY_WAR_REMAIN_TIME"), PublicMethod.TimeToString(leftTime));
                }
                else if (content02[i].activeSelf)
                {
                    btCityList[i].SetActive(false);
                }
            }
        }
    }
}
