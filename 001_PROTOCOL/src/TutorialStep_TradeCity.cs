/*
 * Runs one of four trade-city tutorial routines, chosen by the sub-step number given at
 * construction. Routine 0 points at the trade-city move control once the warehouse quotation grid
 * is ready. Routine 1 waits for a trade city position and the field window reply, then spotlights
 * that city's port on the main-land field. Routine 2 waits for the warehouse city list to fill and
 * reports the step cleared. Routine 3 records the chosen city and points at the recommended-sail
 * control in the stock grid. Each routine resets the current guide when something it needs is
 * missing. Release removes the spotlight, ring effect, arrow, running routine and any input block
 * the routine left on.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 화면에 프롴를 보여줍니다
/// </summary>
public class TutorialStep_TradeCity : TutorialStep
{
    /// <summary>
    /// Values 0 to 3 select a routine in OnStep; any other value starts nothing.
    /// </summary>
    private int _subStep;
    /// <summary>
    /// Pooled ring effect taken from FXManager; while non-null it must be handed back in
    /// DetachEffect.
    /// </summary>
    private GameObject _effectRing;
    private Coroutine _routine;
    private bool _blockingInput = false;
    public Vector2 minVector2 = Vector2.zero;

    /// <summary>
    /// The routines by what the guide waits for: the warehouse list filling (scroll), the sail to
    /// the chosen trade city's port (end), the sale in another city after leaving one (simple end).
    /// </summary>
    public enum TRADE_CITY_MSG
    {
        END = 1,
        SCROLL_WHEEL = 2,
        END_SIMPLE = 3,
    }

    public TutorialStep_TradeCity(int subStep) : base ( TutorialStep_Type.TRADECITY )
    {
        _subStep = subStep;
    }

    /// <summary>
    /// The enum values are the numbers OnStep switches on; for example, SCROLL_WHEEL gives sub-step
    /// 2. Sub-step 0 has no enum name and needs the int constructor.
    /// </summary>
    public TutorialStep_TradeCity(TRADE_CITY_MSG msg) : this((int)msg)
    {
    }

    public override void OnStep()
    {
        if (_subStep == 0)
        {
            _routine = Util.StaticCoroutine.DoCoroutine(coStep());
        }
        else if (_subStep == 1)
        {
            _routine = Util.StaticCoroutine.DoCoroutine (WaitForResponse ());
        }
        else if (_subStep == 2)
        {
            _routine = Util.StaticCoroutine.DoCoroutine ( coGridItemCheck () );
        }
        else if (_subStep == 3)
        {
            _routine = Util.StaticCoroutine.DoCoroutine(coStep_SailFromCityToCity());
        }
    }

    private IEnumerator coGridItemCheck()
    {
        // Input is blocked for the whole wait; Release undoes this if the routine is killed first.
        _blockingInput = true;
        PublicUIMethod.BlockInput(true);

        while (UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg") == null)
        {
            yield return null;
        }

        WareHouseCityInfoDlg whCityinfo =
            UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");

        // These waits have no time limit: first the form, then its city list, then at least one
        // grid item.
        while (whCityinfo.GetGridCityList() == null)
        {
            yield return null;
        }
        
        while (whCityinfo.GetGridItemSize() <= 0)
        {
            yield return null;
        }
        
        _blockingInput = false;
        PublicUIMethod.BlockInput(false);

        // Reported with empty values; ClearStep ignores the values and checks only ValidType.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.TRADECITY, string.Empty, string.Empty);

        // If the inventory holds none of item 41101, the guide is reset as well.
        int iCityInfoItemCnt = NrTSingleton<Inventory>.Instance.GetItemNum(41101);
        if (iCityInfoItemCnt < 1)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }
    
    private IEnumerator coStep()
    {
        WareHouseCityInfoDlg wareHouseDlg = UIFormManager.Instance.GetUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");

        // Allows about 3 seconds of frames, roughly 180 at 60 fps; on timeout the guide is reset,
        // but the code below still runs.
        float fTimeAccum = 0.0f;
        while (wareHouseDlg.CheckQuotationGridItem() == false)
        {
            fTimeAccum += Time.deltaTime;
            if(fTimeAccum > 3.0f )
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                break;
            }
            yield return null;
        }
        
        wareHouseDlg.FindGridIndex();

        yield return null;
        GameObject control = wareHouseDlg.GetTradeCityMoveObj();
        if (null != control)
        {
            AttachGuideArrowToObject(control);          // 화살표 보여줌.
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }
    
    private IEnumerator ProcessResponse()
    {
        yield return WaitForWindowAck ();
    }

    private IEnumerator WaitForWindowAck()
    {
        // The handler is registered only for this wait and removed once the ack flag is set.
        FlatBufferReceiver.Add<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_ACK>(FieldWindowAck);
        while (!ResponseWindowAck())
        {
            yield return null;
        }
        FlatBufferReceiver.Remove<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_ACK>(FieldWindowAck);

        yield return ProcessWindowAck ();
    }

    private IEnumerator ProcessWindowAck()
    {
        _blockingInput = true;
        PublicUIMethod.BlockInput(true);
        // After the one-second pause, input stays blocked until the main-land field exists and the
        // field stage has finished initialising.
        yield return YieldInstructionCache.WaitForSeconds(1f);
        while (FieldMapManager.Get(GameLogic.Field.FieldType.MAIN_LAND) == null)
        {
            yield return null;
        }

        FieldMapMono field = FieldMapManager.Get(GameLogic.Field.FieldType.MAIN_LAND);
        while (!FieldStage._InitComplete)
        {
            yield return null;
        }
        _blockingInput = false;
        PublicUIMethod.BlockInput(false);

        // Nothing is highlighted unless the running stage is FieldStage.
        if (!GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            yield break;
        }

        // The stored trade city position is truncated to whole numbers and used as x and z. For
        // example, (12.7, 30.2) looks up the port at (12, 0, 30).
        int port = field.fMap.GetTradePortID(new Vector3((int)NrTSingleton<TutorialManager>.Instance.tradeCityPos.x, 0f, (int)NrTSingleton<TutorialManager>.Instance.tradeCityPos.y));
        FieldFixture[] fixtures = UnityEngine.Object.FindObjectsOfType<FieldFixture>();
        // Scans every FieldFixture in the scene and stops at the first whose child port has the
        // matching ID. The DM_TradeCity child, if found, is passed on as the spotlight dummy.
        for (int i = 0; i < fixtures.Length; ++i)
        {
            FieldFixturePort fix = fixtures [i].gameObject.GetComponentInChildren<FieldFixturePort>();
            if (fix == null || fix.portId != port)
            {
                continue;
            }

            Transform t = fix.gameObject.transform.FindChildRecursive("DM_TradeCity");

            // The 6 becomes the ring particle's start size.
            AttachGuideArrow (fix.gameObject, 6, t == null ? null : t.gameObject);
            yield break;
        }
    }

    private IEnumerator WaitForResponse()
    {
        // Polls every frame until the manager's trade city position becomes valid.
        while (!Response())
        {
            yield return null;
        }

        yield return ProcessResponse ();
    }

    private bool _responseWindowAck = false;
    private void FieldWindowAck(FlatBuffers.Table table)
    {
        PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_ACK ack = table as PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_ACK;
        if (ack == null)
        {
            _responseWindowAck = false;
            return;
        }

        _responseWindowAck = true;
    }

    private bool ResponseWindowAck()
    {
        return _responseWindowAck;
    }

    private bool Response()
    {
        return IsValidCell ();
    }

    private bool IsValidCell()
    {
        // Both coordinates must be positive after truncation, so (0.7, 5) is rejected because x
        // becomes 0.
        return (int)NrTSingleton<TutorialManager>.Instance.tradeCityPos.x > 0 && (int)NrTSingleton<TutorialManager>.Instance.tradeCityPos.y > 0;
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if(ValidType(steptype))
        {
            OnClear();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type septype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Clear = true;

        Release();
    }

    public override void Release()
    {
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();

        DetachEffect();
        DetachGuideArrow();

        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
            if (_blockingInput)
            {
                _blockingInput = false;
                PublicUIMethod.BlockInput(false);
            }
        }
    }

    private void AttachGuideArrow(GameObject obj, int size, GameObject dummy)
    {
        NrTSingleton<TutorialManager>.Instance.SpotGuide(obj, SpotGuide.FOLLOW_TYPE.TRACKING, dummy);
        AttachEffect(dummy, size);
    }
    
    private void AttachEffect(GameObject go, int size)
    {
        // Only one ring exists at a time; a second attach while one is active keeps the first ring
        // and its size.
        if (_effectRing == null)
        {
            _effectRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.MINIMAP_GUIDE, go, false);
            ScalingEffect(size);
        }
    }

    private void DetachEffect()
    {
        if (_effectRing != null)
        {
            // The start size is set to 10 before the instance is handed back to FXManager.
            ScalingEffect(10);
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MINIMAP_GUIDE, _effectRing);
            _effectRing = null;
        }
    }

    private void ScalingEffect(int startsize)
    {
        if (_effectRing != null)
        {
            ParticleSystem ps = _effectRing.GetComponentInChildren<ParticleSystem>();
            if (ps != null)
            {
                // ParticleSystem.main is a struct handle; setting startSize through it changes the
                // live particle system.
                var main = ps.main;
                main.startSize = startsize;
            }
        }
    }

    private void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    private void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }

    // 아라칸시티에서 판매하기 튜토리얼
    private IEnumerator coStep_SailFromCityToCity()
    {
        WareHouseCityInfoDlg wareHouseDlg = UIFormManager.Instance.GetUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");
        TradeCityLobbyDlg tradeCityLobbyDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
        if (null == wareHouseDlg || null == tradeCityLobbyDlg)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }
        
        int cityKind = tradeCityLobbyDlg.selectCityKind;
        // The selected city kind is stored under a key built from the user's UID and saved at
        // once.
        string strPlayerPrefsKey = $"PLAYERPREFS_KEY_TUTORIAL_BUYBACK_CITYKIND_{NrTSingleton<User>.Instance.UID}";
        PlayerPrefs.SetInt(strPlayerPrefsKey, cityKind);
        PlayerPrefs.Save();
        
        // If no other city is recommended there is nothing to sail to, so the guide is reset.
        int iRecommandSailAnotherCityNum = tradeCityLobbyDlg.RecommandSailAnotherCityNum();
        if (iRecommandSailAnotherCityNum <= 0)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        float fTimeAccum = 0.0f;
        // Same 3-second wait as coStep, here for the stock grid; a timeout resets the guide and
        // falls through.
        while (wareHouseDlg.CheckStockGridItem() == false)
        {
            fTimeAccum += Time.deltaTime;
            if (3.0f < fTimeAccum)
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                break;
            }
            yield return null;
        }
        
        // A failed index search resets the guide, yet the control lookup below still runs.
        if (false == wareHouseDlg.FindStockGridIndex())
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }

        yield return null;
        
        GameObject control = wareHouseDlg.GetStockRecommand_SailObj();
        if (null != control)
        {
            UIButton recommandButton = control.GetComponent<UIButton>();
            // The arrow goes only onto a present and enabled UIButton; otherwise the guide is
            // reset.
            if (null == recommandButton || false == recommandButton.enabled)
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                yield break;
            }
            
            AttachGuideArrowToObject(control);          // 화살표 보여줌.
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }
}
