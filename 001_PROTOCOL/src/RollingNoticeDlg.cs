/*
 * Scrolling notice ticker. Client and server notices are kept in two static lists, which MergeData
 * copies into _RollingDatas on every update. Each update moves the label left at 80 units per
 * second. When the label's right end passes the left edge, SetNextNotice advances cyclically to
 * the next entry that has started. Init hides the panel and, after 30 seconds and then every 90,
 * asks the user object to request notices.
 */
using System.Collections.Generic;
using UnityEngine;

public class RollingNoticeDlg : UIForm
{
	public enum Components
	{
		Label_NoticeMessage,
		Sprite_backbar,
		RootUI
	}

	/// <summary>
	/// Static lists, so they outlive any one dialog instance until ClearAll.
	/// </summary>
	public static List<_NoticeInfo> RollingNoticeData = new List<_NoticeInfo>();

	public static List<_NoticeInfo> RollingNoticeDataServer = new List<_NoticeInfo>();

	/// <summary>
	/// Rebuilt on every update, client entries first, then server entries.
	/// </summary>
	private static List<_NoticeInfo> _RollingDatas = new List<_NoticeInfo>();

	private GameObject _root;

	private UIPanel _panel;

	public UILabel _uiLabelNotice;

	private Vector3 _vTemp;

	/// <summary>
	/// -1 means no notice is showing.
	/// </summary>
	private int NoticeIndex = -1;

	public static void ClearAll()
	{
		RollingNoticeData.Clear();
		RollingNoticeDataServer.Clear();
		_RollingDatas.Clear();
	}

	public static void AddRollingNoticeData(_NoticeInfo data)
	{
		RollingNoticeData.Add(data);
	}

	public static void AddRollingNoticeDataServer(_NoticeInfo data)
	{
		RollingNoticeDataServer.Add(data);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_root = GetGameObject(Components.RootUI);
		_uiLabelNotice = GetControl<UILabel>(Components.Label_NoticeMessage);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	private void SetVisible(bool visible)
	{
		// The comparisons skip redundant toggles; showing also raises the panel depth to 99998.
		if (visible != _panel.enabled)
		{
			_panel.enabled = visible;
		}
		if (visible)
		{
			_panel.depth = 99998;
		}
		if (visible != _root.activeInHierarchy)
		{
			_root.SetActive(visible);
		}
	}

	public override void Init()
	{
		base.Init();
		IsStatic = true;
		AlwaysUpdate = true;
		_panel = GetComponent<UIPanel>();
		SetVisible(visible: false);
		InvokeRepeating("CheckRollingNotice", 30f, 90f);
	}

	private void MergeData()
	{
		_RollingDatas.Clear();
		_RollingDatas.AddRange(RollingNoticeData);
		_RollingDatas.AddRange(RollingNoticeDataServer);
	}

	public bool SetNextNotice()
	{
		if (_RollingDatas.Count <= 0)
		{
			NoticeIndex = -1;
			_uiLabelNotice.text = string.Empty;
			_vTemp = _uiLabelNotice.transform.localPosition;
			// Parks the label off screen, e.g. at x = -1280 for a 1280-pixel screen.
			_vTemp.x = Screen.width * -1;
			_uiLabelNotice.transform.localPosition = _vTemp;
			SetVisible(visible: false);
			return false;
		}
		// The ticker is shown only if at least one notice has reached its start date.
		bool hasStartedNotice = false;
		long uTCDueDay = PublicMethod.GetUTCDueDay();
		foreach (_NoticeInfo noticeInfo in _RollingDatas)
		{
			if (noticeInfo.start_date <= uTCDueDay)
			{
				hasStartedNotice = true;
				break;
			}
		}
		if (!hasStartedNotice)
		{
			NoticeIndex = -1;
			_uiLabelNotice.text = string.Empty;
			_vTemp = _uiLabelNotice.transform.localPosition;
			_vTemp.x = Screen.width * -1;
			_uiLabelNotice.transform.localPosition = _vTemp;
			SetVisible(visible: false);
			return false;
		}
		SetVisible(visible: true);
		// With three entries the index runs 0, 1, 2, 0.
		if (NoticeIndex == -1)
		{
			NoticeIndex = 0;
		}
		else
		{
			NoticeIndex++;
			if (NoticeIndex >= _RollingDatas.Count)
			{
				NoticeIndex = 0;
			}
		}
		// If the chosen entry has not started or has expired, the label keeps its text and
		// position, and the method still returns true.
		if (CheckValidateNotice(NoticeIndex))
		{
			_uiLabelNotice.text = _RollingDatas[NoticeIndex].content;
			// Starts just past the right edge: 670 on a 1280-pixel screen.
			_uiLabelNotice.transform.localPosition = new Vector3(Screen.width / 2f + 30f, 0f);
		}
		return true;
	}

	private bool CheckValidateNotice(int idx)
	{
		long uTCDueDay = PublicMethod.GetUTCDueDay();
		_NoticeInfo noticeInfo = _RollingDatas[NoticeIndex];
		if (noticeInfo.start_date > uTCDueDay)
		{
			return false;
		}
		if (noticeInfo.end_date < uTCDueDay)
		{
			// Expired entries are dropped from the server list only; the merged list picks this up
			// on the next MergeData.
			RollingNoticeDataServer.Remove(noticeInfo);
			return false;
		}
		return true;
	}

	private void TempHide(bool hide)
	{
		SetActive(Components.Label_NoticeMessage, !hide);
		SetActive(Components.Sprite_backbar, !hide);
	}

	public override void UIUpdate()
	{
		if (GameMain.Instance != null && GameMain.Instance.mainStage != null)
		{
			// On these stages the label and bar are hidden, but scrolling continues underneath.
			if (GameMain.Instance.mainStage.Equals("IntroStage") || GameMain.Instance.mainStage.Equals("StartStage"))
			{
				TempHide(hide: true);
			}
			else
			{
				TempHide(hide: false);
			}
		}
		MergeData();
		if (_RollingDatas.Count <= 0)
		{
			_uiLabelNotice.text = string.Empty;
			_vTemp = _uiLabelNotice.transform.localPosition;
			_vTemp.x = Screen.width * -1;
			_uiLabelNotice.transform.localPosition = _vTemp;
			NoticeIndex = -1;
			SetVisible(visible: false);
		}
		else
		{
			if (NoticeIndex == -1 && !SetNextNotice())
			{
				return;
			}
			// If the merged list shrank below the index, reset so that the next update starts
			// again from entry 0.
			if (NoticeIndex >= _RollingDatas.Count)
			{
				NoticeIndex = -1;
				return;
			}
			_vTemp = _uiLabelNotice.transform.localPosition;
			_vTemp.x -= Time.deltaTime * 80f;
			_uiLabelNotice.transform.localPosition = _vTemp;
			int leftEdgeX = Screen.width / -2;
			// On a 1280-pixel screen the edge is -640; a 500-wide label switches once x falls
			// below -1140.
			if (_uiLabelNotice.transform.localPosition.x + _uiLabelNotice.width < leftEdgeX)
			{
				SetNextNotice();
			}
		}
	}

	private void CheckRollingNotice()
	{
		if (NrTSingleton<User>.Instance != null)
		{
			NrTSingleton<User>.Instance.SendRollingMessageReq();
		}
	}
}
