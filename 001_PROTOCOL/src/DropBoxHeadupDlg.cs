/*
 * Shows a single reward icon above a drop box, tracked as the one REWARD bit in _curState.
 * SetControl sets REWARD on every call and redraws, so the dialog stays open until a release
 * clears the bit through NextState. Clicking the icon restores the parent's scale and forwards the
 * click to the drop box whose slot the unit's work info reports.
 */
using UnityEngine;
using System;


public class DropBoxHeadupDlg : HeadupDlg
{
    public enum State
    {
        NONE = 0,
        REWARD      = 1,
    }

    private State _curState;

    /// <summary>
    /// Parent scale while the reward icon shows, applied only when the parent is named "DM_Headup";
    /// normalScale puts it back on click.
    /// </summary>
    private UnityEngine.Vector3 upScale = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    private UnityEngine.Vector3 normalScale = new UnityEngine.Vector3(1f, 1f, 1f);

    UIPanel headupPanel;

    public override void BindUIControls()
	{
		base.BindUIControls();
        headupPanel = GetComponent<UIPanel>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}
	
	public override void Init()
	{
		base.Init();

	}	

    public override void SetControl()
    {
        base.SetControl();

		// The state is cleared and then REWARD is set straight away, so the NONE branch below
		// never closes the dialog from here.
		_curState = State.NONE;
        
        if ( ! IsFlag( State.REWARD ) )
        {
            SetFlag(State.REWARD);
        }

		if(_curState == State.NONE)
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

	public override void ReleaseState (Enum pEnum)
	{
		base.ReleaseState (pEnum);

		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork ()
	{
		base.ReleaseFreeWork ();
        // Releasing free work clears REWARD, which leaves no state and closes the dialog.
        ReleaseState(State.REWARD);
	}

    #region FLAGS
    private bool IsFlag(State _state)
    {
        return (_curState & _state) != 0;
    }

    private void SetFlag(State _state)
    {
        _curState |= _state;
    }

    private void removeFlag(State _removeState)
    {
        _curState &= ~_removeState;
    }
    #endregion

    public void UpdateState()
    {
		SetActive( Components.Icon, false );
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);

        if (IsFlag(State.REWARD))
        {
            // Only a parent named "DM_Headup" is enlarged; any other parent keeps its scale.
            if (transform.parent.name == "DM_Headup")
            {
                transform.parent.localScale = upScale;
            }
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Reward);
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive( Components.Icon, true );
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, "icon_TreasureBook");
        }
    }

    void OnClick_Reward(GameObject pGo)
    {
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

        if (transform.parent.name == "DM_Headup")
        {
            transform.parent.localScale = normalScale;
        }

        // A negative slot index means there is no drop box to open, so the click ends after the
        // sound and scale reset.
        int dropBoxSlot = UnitData.Workinfo.GetDropBox_SlotIndex();

        if (dropBoxSlot < 0)
            return;

        TerritoryUnit_DropBox.GetDropBox(dropBoxSlot).OnClick();
    }

    /// <summary>
    /// Clears the bits, redraws, then closes when no state is left.
    /// </summary>
    private void NextState(State removeState)
    {
        removeFlag(removeState);
        UpdateState();

        if (_curState == State.NONE)
        {
            Close();
            return;
        }				
    }
    
    
}
