/*
 * Fills one row of a scrolling ship-upgrade grid from a GridItem_ShipUpgradeInfo and keeps the
 * row's progress gauge moving. SetGridData must run first. It stores the info, caches the gauge
 * slider and time label, picks the territory's upgrade work entry, and shows the gauge only when
 * that entry's kind matches this row. Update then advances the gauge every frame while it is
 * visible. Clicking the row opens ShipUpDetailDlg with the same info.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;

public class GridItem_ShipUpgrade : InfinityGridItem
{
	public enum Components
	{
		Label_Title,
		Label_Contents,
		Slider_Gauge,
		Label_Master,
		Label_UpgradeCount,
		Label_TimeLeft,
		Button_Background,
	}

	UISlider _slider;
	UILabel _labelRemainTime;
	PROTOCOL.COMMON.WORK_INFO _workInfo;
	GridItem_ShipUpgradeInfo info;

	public PROTOCOL.COMMON.WORK_INFO WorkInfo { get { return _workInfo; } set { _workInfo = value; } }

	public GridItem_ShipUpgradeInfo Info { get { return info; } }

	public override void BindControls()
	{
        base.BindControls();
		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent( GetComponent<UIButton>(), Select );
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		// The row data is read from index 1 of the array. A missing or wrong-typed entry, or one
		// without upgrade data, returns early and leaves the labels as they were.
		this.info = obj[1] as GridItem_ShipUpgradeInfo;

		if(null == this.info || this.info.shipUpgradeData == null)
			return;
		
		// 타이틀
		UILabel Label_Title = GetControl<UILabel>(Components.Label_Title);
		Label_Title.text = this.info.shipUpgradeData.Name;

		// 업그레이드 설명
		UILabel Label_Contents = GetControl<UILabel>(Components.Label_Contents);
		StringBuilder contents = new StringBuilder();
		contents.Append("적재소모량 : ");
		contents.Append(this.info.shipUpgradeData.SpendEnchantPoint.ToString());
		contents.Append("\r\n");
		contents.Append(this.info.shipUpgradeData.Desc);
		Label_Contents.text = contents.ToString();

		_labelRemainTime = GetControl<UILabel>(Components.Label_TimeLeft);
		_slider = GetControl<UISlider>(Components.Slider_Gauge);

		List<PROTOCOL.COMMON.WORK_INFO> workInfoArr = TerritoryObjectController.CurTerritoryObjectController.ObjectData.GetWorkInfo();
		int upGradeType = (int)COMMANDTYPE.UPGRADE;

		// Each UPGRADE entry overwrites _workInfo, so when there are several, the last one wins.
		// It is stored even when its kind differs from this row's, and the gauge's visibility
		// follows that last entry.
		for(int i = 0; i < workInfoArr.Count; i++)
		{
			if(workInfoArr[i].COMMANDTYPE == upGradeType)
			{
				_workInfo = workInfoArr[i];

				if(_workInfo.KIND == info.shipUpgradeData.Kind)
				{
					_slider.gameObject.SetActive( true );
				}
				else
				{
					_slider.gameObject.SetActive( false );
				}
			}
		}

		if(workInfoArr.Count <= 0)
		{
			_slider.gameObject.SetActive( false );
		}

		UILabel Label_UpgradeCount = GetControl<UILabel>(Components.Label_UpgradeCount);
		int currentCount = 0; // 현재 업그레이드 횟수
		int maxCount = 0; // 업그레이드 최대 횟수
		
		// Without a ship the method returns here, so the upgrade count and master labels keep
		// their previous state.
		Ship ship = NrTSingleton<User>.Instance.GetShipInfo(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID);
		if( null == ship )
		{
			return;
		}

		var shipUpgradeInfo = ship.GetShipUpgradeInfo(this.info.shipUpgradeData.Kind);

		/// 함선에 업그레이드 정보가 있을 경우에만.
		if(null != shipUpgradeInfo)
		{
			currentCount = shipUpgradeInfo.UpgradeLevel;
		}
		
		maxCount = this.info.shipUpgradeData.Maxlevel;
		// A ship with no record for this kind shows a level of 0, for example "0 / 5".
		Label_UpgradeCount.text = currentCount + " / " + maxCount;
		
		UILabel Label_Master = GetControl<UILabel>(Components.Label_Master);
		Label_Master.gameObject.SetActive(false); // 마스터 업그레이드 라벨
	}

	/// 업그레이드 정보 get
	public GridItem_ShipUpgradeInfo GetInfo()
	{
		return info;
	}

	public void Select()
	{
        ShipUpDetailDlg dlg =
            UIFormManager.Instance.OpenUIForm<ShipUpDetailDlg>(
                "ShipUpDetailDlg", "UI Root", true);

        // The info is handed over before RefreshInfo so the dialog redraws with this row's data.
        dlg.GridItem_ShipUpgradeInfo = info;
		dlg.RefreshInfo();
	}

	private void Update()
	{
		// The gauge is hidden once the work is due, and hiding it also stops these per-frame
		// calls.
		if( _slider != null  && _slider.gameObject.activeInHierarchy == true )
		{
			Update_TimeProgress();
		}
	}

	void Update_TimeProgress()
	{
		if(null == _workInfo)
		{
			return;
		}

		// Worked example: start 1000 and complete 4600 give a total of 3600. With 900 left, the
		// slider value is 1 - 900/3600 = 0.75.
		long totalMissonTime = _workInfo.COMPLETETIME - _workInfo.STARTTIME;
		long remainTime = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
		if( remainTime <= 0 )
		{
			_slider.gameObject.SetActive(false);
			return;        
		}
		_labelRemainTime.text =  PublicMethod.TimeToString(remainTime);
		_slider.value = 1.0f - ((float)remainTime / totalMissonTime);
	}
}
