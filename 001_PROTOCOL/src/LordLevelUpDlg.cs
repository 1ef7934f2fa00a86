/*
 * Shows the lord's new level with an animated reveal of the level-up rewards. Callers add rewards
 * through SetData, which merges entries of the same item name into _listTemp. Open starts the
 * UpdateRewardItem coroutine, which waits until the grid is active and at least one reward exists,
 * rebuilds the grid from _listTemp, and then reveals the rows one at a time. Skip stops that
 * coroutine and shows every row at once. Close restores the music volume, clears the data and
 * invokes the callback set through SetCallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using ScrollGrid;

using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using Object = UnityEngine.Object;
using RSG;
using Random = UnityEngine.Random;
using UserProfile;

public class LordLevelUpDlg : UIForm
{
    public enum Components
    {
        Back_Collider,			// BoxCollider
        Button_GetReward,		// UIButton
        RewardItem,
        Grid_RewardItem,
        RewardItemEffect,
        Sprite_LordLevelNum,
        Sprite_RewardBox_Open,
        Sprite_RewardBox_Close,
        Check_Box_Facebook,		// UIToggle
        Button_Skip,			// BoxCollider
        Texture_Lord,           // UITexture
        ScrollView_RewardItem,
        Label_InfoText,
        BackDark,
    }

    private InfinityGrid _grid;
    /// <summary>
    /// Rows currently bound to the grid; they are rebuilt from _listTemp each time the reveal or
    /// the skip runs.
    /// </summary>
    private List<object> _listGridItem = new List<object>();
    /// <summary>
    /// Rewards collected by SetData; InitData empties it on every Close, so SetData has to be
    /// called again after each close.
    /// </summary>
    private List<object> _listTemp = new List<object>();

    private EVENT.EndCallback _closeCallback;
    /// <summary>
    /// True from the start of the reveal until a skip finishes; while it is false, OnClick_Skip
    /// ignores clicks.
    /// </summary>
    private bool _startAni;
    private Texture _backTexture;

    private UITexture _textureLordImg;
    /// <summary>
    /// {0:D2} pads the image index to two digits, for example 7 becomes Texture_Lord_07.png.
    /// </summary>
    private const string _texturePath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";


    public LordLevelUpDlg()
        : base()
	{

	}

    public override	void BindUIControls()
    {
        base.BindUIControls();
		
        base.BindControl< Components >();

        _grid = GetControl<InfinityGrid>( Components.Grid_RewardItem );
        _textureLordImg = GetControl<UITexture>(Components.Texture_Lord );
    }

    public override	void BindUIEvents()
    {
		base.BindUIEvents();
        
        BindEvent<UIButton>( Components.Button_GetReward,	OnClick_GetReward );
        BindEvent<UIButton>( Components.Back_Collider,	OnClick_EmptySpace );
        BindEvent<UIButton>( Components.Button_Skip,		OnClick_Skip );

	    var fbToggle = GetControl<UIToggle>(Components.Check_Box_Facebook);
	    if (fbToggle)
	    {
		    // Checking the toggle only shows the not-developed alarm, then disables the toggle
		    // component so it stays checked and raises no further change events.
		    EventDelegate.Add(fbToggle.onChange, () =>
		    {
			    if (fbToggle.value)
			    {
				    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				    popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				    fbToggle.enabled = false;
			    }
		    });
	    }
    }
	
    public override	void Init()
	{
		base.Init();

        _listGridItem.Clear();

        // The serialized template row is renamed, given GridItem_Challengelist and deactivated
        // before it is handed to _grid.Init as the row template.
        var grid = _grid._serializeInfo.item;
        grid.name = "GridItem_Challengelist";
        grid.AddComponent<GridItem_Challengelist>();
        grid.SetActive(false);
        _grid.Init(_listGridItem, grid);

	}
	
    public override	void Open()
	{
		base.Open();
        PublicSoundMethod.Component_UIPlaySoundVolumeControl(GetControl<UIPlaySound>(Components.Check_Box_Facebook));		
        // Music is muted while the dialog is open; Close ramps it back up to 1.
        AudioManager.Instance.SetVolume_AMB_BGM(0f);
        _startAni = false;
        // The skip collider is re-enabled on every open because the end of the reveal disables it.
        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = true;
        
        // Closes any alarm popup still open, such as the one raised by the Facebook toggle.
        UIFormManager.Instance.CloseUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
        short level = NrTSingleton<User>.Instance.LORD.GetLevel();
        SetText(Components.Sprite_LordLevelNum, level, false);
        SetText(Components.Label_InfoText, NTextManager.Instance.GetText("UI_ADMIRAL_LEVEL_REWARD"));

        SetTexture_LordImg();

        Set_BackgoundImg();

        // Started by name so that StopCoroutine("UpdateRewardItem") in Close and OnClick_Skip can
        // stop it, because Unity stops a coroutine by string only if it was started by string.
        StartCoroutine("UpdateRewardItem");
	}

    private void SetTexture_LordImg()
    {
        int myLordImgIndex = ProfileImageManager.GetMyProfileImageID();
        // The texture is loaded only when the control exists; if the load fails, the texture
        // already shown is kept.
        if (_textureLordImg != null)
        {
            Texture textureObject = Assets.Bundles.Load<Texture>(string.Format(_texturePath, myLordImgIndex));
            if (textureObject)
            {
                _textureLordImg.mainTexture = textureObject;
            }
        }
    }

	public override	void Close()
	{
        // The volume ramp runs on GameMain, so it does not depend on this dialog staying active
        // after the base close.
        GameMain.Instance.StartCoroutine(AudioManager.Instance.Increasing_VolumBGM(1f));
		base.Close();
        StopCoroutine("UpdateRewardItem");
        // Clears both lists and all grid rows so the next open starts with no rewards.
        InitData();
        if (_closeCallback != null)
        {
            _closeCallback();
        }
	}

	public void InitData()
	{		
		_listTemp.Clear();
		_listGridItem.Clear();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

    public void SetData(int i_kind, int count)
    {
        var itemTable = Datas.ItemInfo.Find(i_kind);
        // An item kind missing from the item table is ignored.
        if (null == itemTable) return;

        // Entries merge by item name: SetData(A, 3) followed by SetData(A, 2) leaves one entry
        // with count 5, and two kinds sharing a name would merge as well.
        for (int i = 0; i < _listTemp.Count; ++i)
        {
            LordLevelUpItemInfo info = _listTemp[i] as LordLevelUpItemInfo;
            if (info._name == itemTable.Name)
            {
                info._count += count;
                return;
            }
        }

        LordLevelUpItemInfo data = new LordLevelUpItemInfo();
        data._name = itemTable.Name;
        data._image = itemTable.Icon;
        data._atlas = itemTable.IconAtlas;
        data._count = count;
        data._kind = itemTable.Kind;
        _listTemp.Add(data);
    }

    private System.Collections.IEnumerator UpdateRewardItem()
    {
        // The first 0.2 s also guards skip, because _startAni is still false during that time.
        yield return YieldInstructionCache.WaitForSeconds(0.2f);

        _startAni = true;
        // The back collider is off during the reveal so a tap on empty space cannot close the
        // dialog mid-animation; it is turned back on at the end or by a skip.
        GetGameObject(Components.Back_Collider).GetComponent<BoxCollider>().enabled = false;
        yield return true;

        // Polls every frame until the grid is active in the hierarchy and a reward exists; if
        // SetData is never called, it waits until Close stops the coroutine.
        while (false == _grid.gameObject.activeInHierarchy || 0 >= _listTemp.Count)
        {
            yield return true;
        }

        _listGridItem.Clear();
        // Removes every existing row by its total count, then inserts the copied rewards from
        // index 0 and jumps to the first row.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        for (int i = 0; i < _listTemp.Count; ++i)
        {
            _listGridItem.Add(_listTemp[i]);
        }

        _grid.InsertRange(0, _listGridItem);
        _grid.transform.localPosition = new Vector3(0, 0, 0);
        _grid.JumpOnTarget(0, true, true);

        UIPanel scrollPanel = GetGameObject(Components.ScrollView_RewardItem).gameObject.GetComponent<UIPanel>();
        // The panel is updated and the scroll view reset so their bounds reflect the new rows
        // before the reveal measures them.
        scrollPanel.Update();
        UIScrollViewEx scrollView = _grid.GetUIScrollViewEx();
        scrollView.ResetPosition();

        // First pass: hides the Contents child of every populated row, skipping empty or unbound
        // slots.
        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null || null == _grid._rollingObjManager.RollingObjList[i]._obj)
            {
                continue;
            }

            GridItem_Challengelist info = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Challengelist>();
            if (info == null || info._info == null)
            {
                continue;
            }

            info.transform.GetChild("Contents").gameObject.SetActive(false);
        }

        // Second pass: shows one row every 0.3 s, so four rows finish about 1.2 s after the first
        // delay. Only the rows held in RollingObjList are revealed.
        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null || null == _grid._rollingObjManager.RollingObjList[i]._obj)
            {
                continue;
            }

            GridItem_Challengelist gridItem = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Challengelist>();
            if (gridItem == null || gridItem._info == null)
            {
                continue;
            }

            gridItem.transform.GetChild("Contents").gameObject.SetActive(true);

            // When the content is taller than the view, the position is reset after each reveal.
            if (scrollView.shouldMoveVertically)
            {
                scrollView.ResetPositionReverse();
            }

            yield return YieldInstructionCache.WaitForSeconds(0.3f);
        }
        // At the end of the reveal, tapping the background can close the dialog and skip is no
        // longer possible.
        GetGameObject(Components.Back_Collider).GetComponent<BoxCollider>().enabled = true;
        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = false;
    }
	
    private void OnClick_GetReward()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_questreward", AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<LordLevelUpDlg>("LordLevelUpDlg");
    }

    private void OnClick_Skip()
    {
        if (_startAni == false) 
        {
            return;
        }

        GetGameObject(Components.Back_Collider).GetComponent<BoxCollider>().enabled = true;
        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = false;
        // The reveal is stopped before the instant fill so the two do not both rebuild the grid.
        StopCoroutine("UpdateRewardItem");
        StartCoroutine(StartSkip());
    }

    private IEnumerator StartSkip()
    {
        GameObject mainObject = GetTransform(Components.RewardItem).gameObject;

        // Waits one frame at a time until the RewardItem object is active, so the grid is filled
        // only once it is shown.
        while (!mainObject.activeSelf)
        {
            yield return null;
        }

        _listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        for (int i = 0; i < _listTemp.Count; ++i)
        {
            _listGridItem.Add(_listTemp[i]);
        }

        _grid.InsertRange(0, _listGridItem);
        _grid.transform.localPosition = new Vector3(0, 0, 0);
        _grid.JumpOnTarget(0, true, true);

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null || null == _grid._rollingObjManager.RollingObjList[i]._obj)
            {
                continue;
            }

            GridItem_Challengelist info = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Challengelist>();
            if (info == null || info._info == null)
            {
                continue;
            }

            info.transform.GetChild("Contents").gameObject.SetActive(true);
        }

        // Plays the dialog's animator state at normalized time 1.0, which jumps it to its final
        // frame.
        GetComponent<Animator>().Play("Base Layer.LordLevelUpDlg", 0, 1.0f);
        _startAni = false;
    }

	private void OnClick_EmptySpace()
    {
        UIFormManager.Instance.CloseUIForm<LordLevelUpDlg>("LordLevelUpDlg");
    }

    private void Set_BackgoundImg()
    {
        // The TerritoryStage stage uses the territory background; every other stage uses the field
        // background.
        if(GameMain.Instance.mainStage.Equals("TerritoryStage"))
            _backTexture = Assets.Bundles.Load<Texture>("Assets/Bundles/Effects/Textures/UI/Background_Territory.tga");
        else
            _backTexture = Assets.Bundles.Load<Texture>("Assets/Bundles/Effects/Textures/UI/Background_Field.tga");

        MeshRenderer back = GetControl<MeshRenderer>(Components.BackDark);

        // If the renderer or the texture is missing, the existing background is left as it was.
        if (null != back && null != _backTexture)
        {
            back.materials[0].SetTexture("_MainTex", _backTexture);
        }
    }

    public void SetCallback(EVENT.EndCallback callback)
    {
		// Replaces any earlier callback; only one is kept and it is called on each Close.
		_closeCallback = callback;
	}
}
