/*
 * Shows alarm messages one at a time from a queue, then closes itself when nothing is showing and
 * nothing is queued. Set replaces all pending messages, and Add appends one, optionally skipping
 * duplicates. Every frame, UIUpdate moves the next queued message into the alarm component. The
 * static helpers open the form through UIFormManager, build localized text and call Set, or Add in
 * one case.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using Datas;
public class PopUpAlarmDlg : UIForm
{
    public const string NAME = "PopUpAlarmDlg";
    public const string s_strDlgFileName = NAME;
    /// <summary>
    /// Created on the "Com_Alarm" child in Init if that child lacks the component; later methods
    /// use it without a null check.
    /// </summary>
    private UICom_Alarm _activeNotify = null;
	private Animation _animation = null;
    /// <summary>
    /// Set by the most recent Set or Add call, but applied only when a message is dequeued, so it
    /// follows the last queued sprite rather than the one being shown.
    /// </summary>
    private bool _isFX = false;
    private GameObject _fx = null;
    /// <summary>
    /// Pending messages in display order; emptied by Set and by Close_End.
    /// </summary>
    Queue<UICom_AlarmInfo> _reserveQueue = new Queue<UICom_AlarmInfo>();
    public override void Init()
    {
        base.Init();//!< 이 문장은 가장 상단에 기술합니다.
		// Static, ignoring device Esc and skipping the open check, so the alarm is not dismissed
		// by the back key.
		this.IsStatic = true;

		this.ignoreDeviceEsc = true;
		this.ignoreOpenCheck = true;

		Transform tf = this.transform.FindChildRecursive("Com_Alarm");
		if (tf != null)
		{
			this._activeNotify = CheckComponents<UICom_Alarm>(tf.gameObject);
		}

		this._animation = this.GetComponent<Animation>();
        _fx = this.transform.FindChildRecursive("FX_Active_01").gameObject;
    }

    /// <summary>
    /// Replaces the whole queue with one message and hides whatever is currently showing, so the
    /// next UIUpdate shows this message right away.
    /// </summary>
    public void Set(string contents, string sprite = "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE alarmType = UICom_AlarmInfo.ALARM_TYPE.NONE, string atlasName = "Atlas_Common", string profilePath = "")
    {
        if (!Visible)
            Open();

        if(false == gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        UICom_AlarmInfo info = new UICom_AlarmInfo(contents, sprite, _animation, alarmType, profilePath);
        
        // The atlas is rolled back before setAtlas, so a null atlasName leaves the component on
        // its rolled-back atlas.
        _activeNotify.RollBackAtlas();
        setAtlas(atlasName);
        _reserveQueue.Clear();
		_activeNotify.Hide();
        _reserveQueue.Enqueue(info);
        // The FX turns on only for a non-default sprite; for example, "Lord_pic_03" enables it,
        // while "Round_Alarm" or null does not.
        _isFX = (sprite != null && sprite != "Round_Alarm");
    }

    /// <summary>
    /// Unlike Set, Add keeps the queue and the current message, and does not force the game object
    /// active or roll back the atlas.
    /// </summary>
    public void Add(string contents, string sprite = "Round_Alarm", string atlasName = "Atlas_Common", bool isDiappearDuplicateMsg = false)
    {
        if (!Visible)
            Open();

        UICom_AlarmInfo info = new UICom_AlarmInfo(contents, sprite, _animation, UICom_AlarmInfo.ALARM_TYPE.NONE, string.Empty);

        setAtlas(atlasName);

        bool isDisappear = true;
        // A duplicate is dropped only when the caller asks for it; otherwise identical messages
        // are queued again.
        if (isDiappearDuplicateMsg && IsDuplicateMsg(info))
            isDisappear = false;

        if (isDisappear)
        {
            _reserveQueue.Enqueue(info);
            _isFX = (sprite != null && sprite != "Round_Alarm");
        }
    }

    private bool IsDuplicateMsg(UICom_AlarmInfo checkInfo)
    { //중복되는것이 있는지 체크
        bool isDusticayt = false;
        
        // Uses the == comparison of UICom_AlarmInfo against the message on screen, then against
        // each queued entry.
        if (Visible && _activeNotify.GetCurInfo() == checkInfo) //현재 나오고 있는 메세지에 들어간 내용이 겹치는지 확인
            return true;


        Queue<UICom_AlarmInfo>.Enumerator iter = _reserveQueue.GetEnumerator();
        while (iter.MoveNext())
        {//예약 큐에 들어간 정보에 겹치는 정보가 있는지 확인
            if (iter.Current == checkInfo)
            {
                return true;
            }
        }
        
        return isDusticayt;
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // An inactive object skips the queue entirely, so messages wait until it is active again.
        if (!gameObject.activeInHierarchy)
            return;
		
		if(!_activeNotify.IsShow())
		{
			if(_reserveQueue.Count > 0)
			{
                // Stopping and rewinding first makes the new message start its animation from the
                // beginning.
                if (this._animation != null)
                {
                    this._animation.Stop();
                    this._animation.Rewind();
                }

                if (_fx != null)
                    this._fx.SetActive(_isFX);

                UICom_AlarmInfo info = _reserveQueue.Dequeue();
				_activeNotify.Show(info);
				
			}
			else
			{
				// Reached only when nothing is showing and the queue is empty, so the form closes
				// after the last message ends.
				Close();
			}
		}
	}

    public override void Close() 
    {
		base.Close ();
	}

    public override void Close_End() 
    {
		base.Close_End ();
		// Clearing here, after the base close finishes, means a reopened form never replays old
		// messages.
		_reserveQueue.Clear();
		_activeNotify.Hide();
	}

	/// <summary>
	/// Returns the existing component of type T, or adds a new one so that callers always get one.
	/// </summary>
	T CheckComponents<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if(comp == null)
		{
			comp = go.AddComponent<T>();
		}
		return comp;
	}

    public void PlaySoundBeep()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
    }

    #region statc function

    /// <summary>
    /// Returns null without opening for a null forest; otherwise the message uses the required
    /// building level, or a generic locked text when there is no requirement.
    /// </summary>
    static public PopUpAlarmDlg OpenUIForm_UI_MYCITY_RESOURCE_FIELD_UNLOCK_CONDITION_MESSAGE(TerritoryForest territoryForest)
    {
        if (territoryForest == null)
            return null;

        PopUpAlarmDlg popAlarmDialog = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

        if (territoryForest.NeedBuildingDataInfo != null)
        {
            popAlarmDialog.Set(string.Format(NTextManager.Instance.GetText("UI_MYCITY_RESOURCE_FIELD_UNLOCK_CONDITION_MESSAGE"), territoryForest.NeedBuildingDataInfo.Level));
            popAlarmDialog.PlaySoundBeep();
        }
        else
        {
            popAlarmDialog.Set(NTextManager.Instance.GetText("ERROR_BUILDING_LOCKED"));
            popAlarmDialog.PlaySoundBeep();
        }

        return popAlarmDialog;
    }

    static public PopUpAlarmDlg OpenUIForm_UI_MYCITY_RESOURCE_FIELD_UNLOCK_MESSAGE()
    {
        PopUpAlarmDlg popAlarmDialog = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

        popAlarmDialog.Set(NTextManager.Instance.GetText("UI_MYCITY_RESOURCE_FIELD_UNLOCK_MESSAGE"));
        return popAlarmDialog;
    }

    static public PopUpAlarmDlg OpenUIForm_UI_MYCITY_RESOURCE_FIELD_MAX_CONDITION_MESSAGE(bool isPlaySFX = true)
    {
        // A level of zero or below means no next step, so nothing opens and null is returned.
        int casteLevel = NrTSingleton<Territory>.Instance.GetCastleLevel_NextResourceStep();

        if (casteLevel > 0)
        {
            string message = string.Format(NTextManager.Instance.GetText("UI_MYCITY_RESOURCE_FIELD_MAX_CONDITION_MESSAGE"), casteLevel);

            PopUpAlarmDlg popAlarmDialog = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

            popAlarmDialog.Set(message);
            popAlarmDialog.PlaySoundBeep();

            return popAlarmDialog;
        }

        return null;
    }

    static public PopUpAlarmDlg OpenUIForm_SupportGuild(int allSupportCount, bool isPlaySFX = true)
    {
        string message = string.Format(NTextManager.Instance.GetText("UI_GUILD_WORK_SUPPORT_MESSAGE_SEND"), allSupportCount);
        
        PopUpAlarmDlg popAlarmDialog = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

        popAlarmDialog.Set(message);
        
        return popAlarmDialog;
    }

    static public PopUpAlarmDlg OpenUIForm_RecvGuildSupport(long personID, short imageID, DEFINE.GameDefine.eCOMMAND_TYPE workType, int workKind, int allSupportCount = 0, bool isPlaySFX = true, string profilePath = "")
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (guild == null)
            return null;

        GuildMember guildMember = guild.GetMemberInfoFromPersonID(personID);
        if (guildMember == null)
            return null;

        string message = string.Empty;
        // With one or more supports, the "all" text names only the sender; otherwise the text also
        // names the work, derived from workType and workKind.
        if (allSupportCount >= 1)
        {
            // The [b] and [/b] tags bold the character name in the label.
            message = string.Format(NTextManager.Instance.GetText("UI_GUILD_WORK_SUPPORT_MESSAGE_RECEIVE_ALL"), string.Format("[b]{0}[/b]", guildMember.GetCharName()));
        }
        else
        {
            string workTypeKind = PublicUIMethod.GetGuildWorkText(workType, workKind);

            message = string.Format(NTextManager.Instance.GetText("UI_GUILD_WORK_SUPPORT_MESSAGE_RECEIVE_ONE"), string.Format("[b]{0}[/b]", guildMember.GetCharName()), workTypeKind);
        }


        // Stores the image id on the member before building the portrait name; for example, 7
        // becomes "Lord_pic_07".
        guildMember.m_iFaceCharKind = imageID;
        string profile = string.Format("Lord_pic_{0:D2}", imageID);
        PopUpAlarmDlg popAlarmDialog = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        // The null atlas keeps the rolled-back atlas, and the PORTRAIT type with profilePath goes
        // into the alarm info.
        popAlarmDialog.Set(message, profile, UICom_AlarmInfo.ALARM_TYPE.PORTRAIT, null, profilePath);

        return popAlarmDialog;
    }

    public void setAtlas(string atlasName)
    {
        // A null name keeps the current atlas.
        if(atlasName != null)
        {
            _activeNotify.setAtlas(atlasName);
        }
    }


    /// <summary>
    /// Defaults pass a null sprite and null atlas, so the FX stays off and the atlas is only rolled
    /// back.
    /// </summary>
    static public PopUpAlarmDlg SetPoupAlramDlg(string contents, string sprite = null, UICom_AlarmInfo.ALARM_TYPE alarmType = UICom_AlarmInfo.ALARM_TYPE.NONE, string atlasName = null)
    {
        PopUpAlarmDlg popAlramDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        if (popAlramDlg != null)
        {
            popAlramDlg.Set(contents, sprite, alarmType, atlasName);
            return popAlramDlg;
        }

        return null;
    }


    static public PopUpAlarmDlg SetPoupAlram_NotDevelop()
    {
        // Uses GetUIForm instead of OpenUIForm and Add instead of Set, so this message joins the
        // existing queue.
        PopUpAlarmDlg popAlramDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

        popAlramDlg.Add(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"));
        return popAlramDlg;
    }


    #endregion
}
