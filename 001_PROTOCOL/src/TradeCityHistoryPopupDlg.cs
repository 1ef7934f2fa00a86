/*
 * Shows a trade item's recent history in a city as a seven-column chart. Each column is a progress
 * bar filled by trade count, with a count label, and a joined line traces the tax rate across the
 * columns. BindUIControls ties each of the seven UITradecityGraphInfo slots to its bar and label,
 * gives it a cloned line object under GraphCamera, and records the chart's baseline and span.
 * SetHistoryData fills the slots from the history list and the user's current tax for the item,
 * then starts UpdateTradeCityManageInfo. That coroutine turns the stored values into ratios and
 * positions and draws the bars and lines. Refresh reruns it on whatever the slots hold.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using PROTOCOL;
using PROTOCOL.COMMON;
using DEFINE;

public class TradeCityHistoryPopupDlg : UIForm
{
	/// <summary>
	/// Progress_Graph1..7 and Label_Count1..7 must stay contiguous and in this order, because
	/// BindUIControls reaches the i-th control by adding i to the first one's value.
	/// </summary>
	public enum Components{
		Back_Collider,
		Button_Exit,
		Label_Title,
		
		Sprite_TexGraph,
		TexGraph_Sprite,
		Progress_Graph1,
		Progress_Graph2,
		Progress_Graph3,
		Progress_Graph4,
		Progress_Graph5,
		Progress_Graph6,
		Progress_Graph7,
		Sprite_GraphStartLine,
		Sprite_GraphEndLine,
		GraphCamera,
		GraphExplain,
		
		Label_VolumMaximum,
		Label_Count1,
		Label_Count2,
		Label_Count3,
		Label_Count4,
		Label_Count5,
		Label_Count6,
		Label_Count7,
    };
	
	public TradeCityHistoryPopupDlg(){}
	
	/// <summary>
	/// Gap between the start and end line markers; a ratio of 1 places a point this far above the
	/// start line's y.
	/// </summary>
	private float maxGraphDistance;
	
	/// <summary>
	/// Current tax for the chosen item, looked up in SetHistoryData and written onto the last
	/// filled slot so the tax line ends at today's rate.
	/// </summary>
	private int curTaxRate = 0;
	
	/// <summary>
	/// One slot per chart column; the loops below use 7 directly, so this size and the seven bar
	/// and label entries in Components have to agree.
	/// </summary>
	private UITradecityGraphInfo[] graphCountInfo = new UITradecityGraphInfo[7];
	
	private Vector3 graphStartPosition = Vector3.zero;
	private Vector3 graphEndPosition = Vector3.zero;
	
	public override void Init()
	{
		base.Init();
		
		// Creates any missing slots; BindUIControls makes the same check, so either method can run
		// first.
		for(int i=0; i<7; ++i)
		{
			if(graphCountInfo[i] == null)
				graphCountInfo[i] = new UITradecityGraphInfo();
		}
	}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<TradeCityHistoryPopupDlg.Components>();
		
		for(int i=0; i<7; ++i)
		{
			if(graphCountInfo[i] == null)
				graphCountInfo[i] = new UITradecityGraphInfo();
			
			if(graphCountInfo[i] != null)
			{	
				graphCountInfo[i].graphSlider = GetControl<UIProgressBar>((TradeCityHistoryPopupDlg.Components)((int)TradeCityHistoryPopupDlg.Components.Progress_Graph1+i));
				graphCountInfo[i].tradeCountLabel = GetControl<UILabel>((TradeCityHistoryPopupDlg.Components)((int)TradeCityHistoryPopupDlg.Components.Label_Count1+i));
				
				// Each slot gets its own copy of the TexGraph_Sprite object, parented under
				// GraphCamera so that ShowTaxGraph shows and hides it together with the chart.
				graphCountInfo[i].lineObject = GameObject.Instantiate(GetGameObject(Components.TexGraph_Sprite)) as GameObject;
				graphCountInfo[i].lineObject.transform.parent = GetGameObject(Components.GraphCamera).transform;
			}
		}	
		
		graphStartPosition = GetGameObject(Components.Sprite_GraphStartLine).transform.localPosition;
		graphEndPosition = GetGameObject(Components.Sprite_GraphEndLine).transform.localPosition;
		

		// Vector3.Distance gives the straight-line gap between the markers, and later code adds it
		// only to y values.
		maxGraphDistance = Vector3.Distance(graphStartPosition, graphEndPosition);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		BindEvent<UIButton>(Components.Back_Collider,		new EventDelegate.Callback(Close) );
		BindEvent<UIButton>(Components.Button_Exit,			new EventDelegate.Callback(Close) );
	}
	
	public override void Open()
	{
		base.Open();
		
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_HISTORY") );		
		
		//켤때 무역그래프 켜주기
		ShowTaxGraph(true);
	}
	
	public override void Close()
	{
		base.Close();
		
		//닫을 때 무역그래프 꺼주기
		ShowTaxGraph(false);	
	}
	
	public override void Close_End()
	{
		base.Close_End();
		
	}
	
	/// <summary>
	/// Recomputes positions from the slots' stored values; without an earlier SetHistoryData the
	/// slots keep their initial data.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		GameMain.Instance.UpdateCoroutine(UpdateTradeCityManageInfo());
	}
	
	/// <summary>
	/// 무역 그래프 가시화 여부 결정
	/// </summary>
	public void ShowTaxGraph(bool show)
	{
		// Unity's object truth test skips the call when the GraphCamera object is not found.
		if (GetGameObject(TradeCityHistoryPopupDlg.Components.GraphCamera))
		{
			GetGameObject(TradeCityHistoryPopupDlg.Components.GraphCamera).SetActive(show);
		}
	}
	
	void InitUIGraphInfo()
	{
		for(int i=0; i<graphCountInfo.Length; ++i)
		{
			if(graphCountInfo[i] == null)
				continue;
			
			graphCountInfo[i].InitUIGraphInbfo();
		}
	}
	
	public void SetHistoryData(int cityKind, int tradeItemKind, List<TRADING_HISTORY> historyList)
	{
		// A null or empty list returns at once, leaving the slots and the drawn chart as they
		// were.
		if(historyList == null || historyList.Count <= 0)
		{
			return;
		}
		curTaxRate = 0;
		List<TRADEITEM_INFO> tradeItems = NrTSingleton<global::User>.Instance.GetTradeItemInfos(cityKind);
		// If several items share the kind, the last match's tax wins; with no match the tax stays
		// 0.
		for(int i=0; i<tradeItems.Count; ++i)
    	{
    		if(tradeItems[i].ItemKind == tradeItemKind)
    		{
    			curTaxRate = tradeItems[i].Tax;
    		}
    	}
		
		InitUIGraphInfo();
		
		// Limits and activeIndex are set on all seven slots, but only the first historyList.Count
		// slots receive data; entries past the seventh are ignored.
		for(int i=0; i<7; ++i)
		{
			graphCountInfo[i].activeIndex = i;
			graphCountInfo[i].maxTradingCount = 10000;
			graphCountInfo[i].maxTradingPrice = 100000000;
			
			if(historyList.Count <= i)
				continue;
			
			if(graphCountInfo[i] != null && historyList.Count > i)
			{
				graphCountInfo[i].setData = true;
				graphCountInfo[i].curTradingCount = historyList[i].TradingCount;
				graphCountInfo[i].curTradingPrice = historyList[i].TradingPrice;
				// Each slot's tax point comes from its history entry's Value, cast to int.
				graphCountInfo[i].curTaxRate = (int)historyList[i].Value;
			}
		}
		
		GameMain.Instance.UpdateCoroutine(UpdateTradeCityManageInfo());
	}
	
	public IEnumerator UpdateTradeCityManageInfo()
	{
		// Waits 0.2 seconds before reading the sliders' transforms.
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		
		for(int i=0; i<7; ++i)
		{
			if(graphCountInfo.Length <= i)
				continue;
			
			if(graphCountInfo[i] != null)
			{
				// Count and price become ratios clamped to 1. For example, 2500 trades against the
				// 10000 limit give 0.25, so the point sits a quarter of maxGraphDistance above the
				// start line. The tax ratio is not clamped.
				graphCountInfo[i].sliderCountValue = graphCountInfo[i].curTradingCount / (float)graphCountInfo[i].maxTradingCount;
				if(graphCountInfo[i].sliderCountValue > 1.0f)
					graphCountInfo[i].sliderCountValue = 1.0f;
				
				graphCountInfo[i].sliderPriceValue = graphCountInfo[i].curTradingPrice / (float)graphCountInfo[i].maxTradingPrice;
				if(graphCountInfo[i].sliderPriceValue > 1.0f)
					graphCountInfo[i].sliderPriceValue = 1.0f;
				
				graphCountInfo[i].taxValue = graphCountInfo[i].curTaxRate / (float)graphCountInfo[i].maxTaxRate;
				
				graphCountInfo[i].curCountGraphPosition = new Vector3(graphCountInfo[i].graphSlider.transform.position.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[i].sliderCountValue), graphCountInfo[i].graphSlider.transform.position.z);
				graphCountInfo[i].curPriceGraphPosition = new Vector3(graphCountInfo[i].graphSlider.transform.position.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[i].sliderPriceValue), graphCountInfo[i].graphSlider.transform.position.z);

				// Slot 0's tax segment starts and ends at its own point. Each later segment starts
				// at the previous slot's end, so the segments join into one line.
				if(i == 0)
				{
					graphCountInfo[i].taxLineStartPosition = new Vector3(graphCountInfo[i].graphSlider.transform.localPosition.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[i].taxValue), graphCountInfo[i].graphSlider.transform.localPosition.z);
					graphCountInfo[i].taxLineEndPosition = new Vector3(graphCountInfo[i].graphSlider.transform.localPosition.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[i].taxValue), graphCountInfo[i].graphSlider.transform.localPosition.z);
				}
				else
				{
					graphCountInfo[i].taxLineStartPosition = new Vector3(graphCountInfo[i-1].taxLineEndPosition.x, graphCountInfo[i-1].taxLineEndPosition.y, graphCountInfo[i-1].taxLineEndPosition.z);
					graphCountInfo[i].taxLineEndPosition = new Vector3(graphCountInfo[i].graphSlider.transform.localPosition.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[i].taxValue), graphCountInfo[i].graphSlider.transform.localPosition.z);
				}
				
				if(graphCountInfo[i].tradeCountLabel)
				{
					// A count of zero or less leaves the label blank.
					if(graphCountInfo[i].curTradingCount <= 0)
						graphCountInfo[i].tradeCountLabel.text = string.Empty;
					else
						graphCountInfo[i].tradeCountLabel.text = string.Format("{0}", graphCountInfo[i].curTradingCount);
				}
				
				graphCountInfo[i].graphSlider.value = graphCountInfo[i].sliderCountValue;	

				UILineRenderer lineRend = graphCountInfo[i].lineObject.GetComponent<UILineRenderer>();
				if(lineRend)
				{
					lineRend.SetStartPosition(graphCountInfo[i].taxLineStartPosition);
					lineRend.SetEndPosition(graphCountInfo[i].taxLineEndPosition);
				}	
			}
		}
		
		// The highest-index slot with data has its tax replaced by the current rate, with
		// negatives set to 0, so the line's last point shows the present tax rather than the
		// history value.
		UITradecityGraphInfo graphInfo = GetLastGraphinfo();
		if(graphInfo != null)
		{
			if(curTaxRate <= 0)
				curTaxRate = 0;
			
			graphInfo.curTaxRate = curTaxRate;
			
			graphInfo.taxValue = graphInfo.curTaxRate / (float)graphInfo.maxTaxRate;
			
			UILineRenderer lineRend = graphInfo.lineObject.GetComponent<UILineRenderer>();

			// graphInfo is the same object as graphCountInfo[activeIndex], because SetHistoryData
			// sets activeIndex to each slot's own index. Slot 0 has no previous point, so its
			// segment keeps the values drawn in the loop above.
			if(lineRend && (graphInfo.activeIndex-1) >= 0)
			{
				graphCountInfo[graphInfo.activeIndex].taxLineStartPosition = new Vector3(graphCountInfo[graphInfo.activeIndex-1].taxLineEndPosition.x, graphCountInfo[graphInfo.activeIndex-1].taxLineEndPosition.y, graphCountInfo[graphInfo.activeIndex-1].taxLineEndPosition.z);
				graphCountInfo[graphInfo.activeIndex].taxLineEndPosition = new Vector3(graphCountInfo[graphInfo.activeIndex].graphSlider.transform.localPosition.x, graphStartPosition.y + (maxGraphDistance*graphCountInfo[graphInfo.activeIndex].taxValue), graphCountInfo[graphInfo.activeIndex].graphSlider.transform.localPosition.z);
				
				lineRend.SetStartPosition(graphInfo.taxLineStartPosition);
				lineRend.SetEndPosition(graphInfo.taxLineEndPosition);
			}	
		}
		
		// Renderers are matched to slots by their order among the children. Every renderer after
		// the first is cleared to a zero-length line; then renderer i draws to renderer i+1 only
		// when slot i has data.
		UILineRenderer [] lineRendArray = gameObject.GetComponentsInChildren<UILineRenderer>();
		
		for(int i=0; i<lineRendArray.Length; ++i)
		{
			if(i == 0)
				continue;
			
			//0는 게이지의 정점을 표시해주는 거라서 제외.
			lineRendArray[i].DrawLine(Vector3.zero,Vector3.zero);
			
			if(i+1 < lineRendArray.Length && graphCountInfo[i].setData == true)
			{
				
				Vector3 pos1 = new Vector3(lineRendArray[i].transform.localPosition.x, lineRendArray[i].transform.localPosition.y, 0);
				Vector3 pos2 = new Vector3(lineRendArray[i+1].transform.localPosition.x, lineRendArray[i+1].transform.localPosition.y, 0);
				
				lineRendArray[i].DrawLine(pos1,pos2);
				
				TransformExtensionMethods.SetLayersRecursively(lineRendArray[i].gameObject.transform, "NGUI_3D");
			}
		}
	}
		
	/// <summary>
	/// Scans from the last slot backward and returns the first one with setData true, or null when
	/// no slot has data.
	/// </summary>
	public UITradecityGraphInfo GetLastGraphinfo()
	{
		for(int i=graphCountInfo.Length-1; i>=0; --i)
		{
			if(graphCountInfo[i] == null)
				continue;
			
			if(graphCountInfo[i].setData == false)
				continue;
			
			return graphCountInfo[i];
		}
		
		return null;
	}
}
