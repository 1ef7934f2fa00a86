/*
 * Shows a floating icon over the airport apron building when its defense squadron setup needs
 * attention, and closes itself otherwise. SetControl resets the state bitmask and reads the
 * building data. CheckHeadupState then sets or clears the SET_DEFENSE_SQUADRON bit from the user's
 * squadron list, and UpdateState draws the icon for whatever bits remain. Clicking the icon opens
 * AirportApronDlg for the first defense type. ReleaseState and NextState clear a bit, redraw, and
 * close once no bit is left.
 */
using UnityEngine;
using Datas;
using DEFINE;
using System.Collections.Generic;
using Vector3 = UnityEngine.Vector3;

public class AirportApronHeadupDlg : HeadupDlg
{
    #region Enum
    /// <summary>
    /// Values act as bit flags combined in _curState through IsFlag, SetFlag and removeFlag; NONE
    /// means there is no reason to show the icon.
    /// </summary>
    public enum State
    {
        NONE = 0,
        SET_DEFENSE_SQUADRON = 0x1,
        MAX = 2
    }
    #endregion

    #region variable
    /// <summary>
    /// Bitmask of reasons to show the icon; SetControl resets it to NONE before each check, and
    /// reaching NONE closes the headup.
    /// </summary>
    State _curState;
    long _freeWorkTime;

    /// <summary>
    /// Defense slot limit: while fewer than this many squadrons defend DEF_01 and a free squadron
    /// exists, the icon is raised.
    /// </summary>
    const int MAX_DEFENCE_SQUADRON = 6;
    #endregion

    public override void BindUIControls()
    {
        base.BindUIControls();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
        // The dialog starts with only the base icon visible; the label, progress bar and glow stay
        // hidden.
        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Progress_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }

    public override void SetControl()
    {
        base.SetControl();

        // Without a building controller the method returns before the state is reset or checked.
        if (territoryBuildingController == null)
            return;

        // The state is reset first so each call recomputes the flags from current squadron data
        // instead of adding to old bits.
        _curState = State.NONE;
        _buildingData = territoryBuildingController.BuildingData;
        
        if (_buildingData == null)
        {
            Close();
            return;
        }

        CheckHeadupState();

        // No pending reason after the check means there is nothing to show, so the headup closes
        // instead of drawing.
        if (_curState == State.NONE)
        {
            Close();
            return;
        }

        UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void ReleaseState(System.Enum pEnum)
    {
        base.ReleaseState(pEnum);
        // Clearing a bit goes through NextState, which redraws and closes when no bit is left;
        // CheckHeadupState uses this path when setup is complete.
        NextState((State)pEnum);
    }


    void OnClick_SetDefenseSquadron(GameObject pGo)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
        
        if (territoryBuildingController.BuildingData != null)
        {
            AirportApronDlg dlg = UIFormManager.Instance.OpenUIForm<AirportApronDlg>("AirportApronDlg");
            if(dlg != null)
            {
                // The apron dialog opens on the DEF_01 defense type, the same type that
                // CheckHeadupState counts.
                dlg.InitList((DEFINE.GameDefine.eSQUADRON_DEFENSE_TYPE)DEF_BUILDING.DEF_01);
            }
        }
    }


    #region 업데이트

    public void UpdateState()
    {
        string spriteText = string.Empty;

        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Icon, false);
        // Every redraw fixes the scale at 0.04 and moves the object and its children to the "C4"
        // layer.
        gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        gameObject.transform.SetLayersRecursively("C4");

        TerritoryBuildingController buildingController = null;
        if (TerritoryController.Instance != null)
        {
            buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eTERRITORY_POS_TYPE.TR_POS_AIRPORT_APRON);
        }
        // The button is shown and bound only when the flag is set, the apron building controller
        // exists and that building is not upgrading; otherwise spriteText stays empty.
        if (IsFlag(State.SET_DEFENSE_SQUADRON) && buildingController != null
            && buildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING)
        {
            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Icon, true);
            spriteText = "Pic_CompletTraining";
            BindEvent<UIButton>(Components.Button_Icon, OnClick_SetDefenseSquadron);
        }

        // Sprite_Icon is activated on every path, with spriteText set only in the branch above.
        SetActive(Components.Sprite_Icon, true);
        SetSprite(Components.Sprite_Icon, spriteText);

    }

    public void NextState( State removeState)
    {
        removeFlag(removeState);

        UpdateState();

        // After the bit is removed and the redraw runs, an empty state closes the dialog.
        if (_curState == State.NONE)
        {
            Close();
            return;
        }
    }

    #endregion

    #region flag
    bool IsFlag(State _state)
    {
        // True when any bit of the argument is set in _curState.
        return ((_curState & _state) != 0);
    }

    void SetFlag(State _state)
    {
        _curState |= _state;
    }

    public void removeFlag(State _removeState)
    {        
        _curState &= ~_removeState;
    }

    #endregion

    void CheckHeadupState()
    {
        bool bNotCompleted = false;
        List<Squadron> lstSquadron = new List<Squadron>();
        // Fills lstSquadron with the squadrons defending DEF_01 and returns their count; the list
        // is reused below for the HP check.
        int iDefCount = NrTSingleton<User>.Instance.GetDefSquadronCount((GameDefine.eSQUADRON_DEFENSE_TYPE)DEF_BUILDING.DEF_01, ref lstSquadron);
        int iNonDefCount = 0;
        Dictionary<long, Squadron>.Enumerator enumerator = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var kv = enumerator.Current;
            Squadron pSquadron = kv.Value;

            if (pSquadron == null)
                continue;

            // A squadron counts as free only if it has an aircraft kind above zero, a position of
            // zero or more, and no territory defense post (TR_POS_NONE).
            if (pSquadron.m_iAircraftKind <= 0 ||
                pSquadron.m_sSquadronPosition < 0 ||
                pSquadron.m_byTerritoryDefPos != (byte)GameDefine.eTERRITORY_POS_TYPE.TR_POS_NONE)
            {
                continue;
            }

            ++iNonDefCount;
        }

        // Example: 4 defenders with 2 free squadrons raises the flag; 6 defenders, or no free
        // squadron, falls through to the HP check.
        if (iDefCount < MAX_DEFENCE_SQUADRON && iNonDefCount > 0)
        {
            bNotCompleted = true;
        }

        if( bNotCompleted == false )
        {
            // Even with every slot filled, any defender at an HP rate of 0 or below still needs
            // attention.
            for(int i = 0; i < lstSquadron.Count; i++)
            {
                if(lstSquadron[i].m_iHPRate <= 0)
                {
                    bNotCompleted = true;
                    break;
                }
            }
        }

        // A complete setup clears the bit through ReleaseState, which can close the headup here
        // before SetControl runs its own NONE check.
        if (bNotCompleted == false)
            ReleaseState(State.SET_DEFENSE_SQUADRON);
        else
            SetFlag(State.SET_DEFENSE_SQUADRON);
    }
}
