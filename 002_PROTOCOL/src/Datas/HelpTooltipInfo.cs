/*
 * Loads help rows from a FlatBuffers asset and files them by type (guide, popup or tooltip) into
 * three maps keyed by dialog name. Each map value is a HelpInfoDic, which nests rows by widget
 * name and then by DlgIndex. A lookup therefore walks from dialog to widget to index to reach a
 * list of rows. The Find methods and length properties run Load on first use, and GetNguiPivot
 * converts the table's pivot enum to UIWidget.Pivot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
	/// <summary>
	/// Per-dialog container: a widget name maps to DlgIndex values, and each of those maps to every
	/// row that shares both, in the order the rows were added.
	/// </summary>
	public class HelpInfoDic
	{
		string dlg;
		Dictionary<string, Dictionary<int, List<HelpTooltipInfoData>>> datas = new Dictionary<string, Dictionary<int, List<HelpTooltipInfoData>>>();

		public HelpInfoDic(string dlg)
		{
			this.dlg = dlg;
		}

		/// <summary>
		/// The setter replaces the whole nested map, discarding rows added earlier.
		/// </summary>
		public Dictionary<string, Dictionary<int, List<HelpTooltipInfoData>>> Datas
		{
			get { return datas; }
			set { datas = value; }
		}

		/// <summary>
		/// Creates the widget level and the index level on demand, so rows with the same WidgetName
		/// and DlgIndex land in one list. Duplicates are kept, not merged.
		/// </summary>
		internal void Add(HelpTooltipInfoData data)
		{
			if (!Datas.ContainsKey(data.WidgetName))
				Datas.Add(data.WidgetName, new Dictionary<int, List<HelpTooltipInfoData>>());

			if (!Datas[data.WidgetName].ContainsKey(data.DlgIndex))
				Datas[data.WidgetName].Add(data.DlgIndex, new List<HelpTooltipInfoData>());

			Datas[data.WidgetName][data.DlgIndex].Add(data);
		}

		/// <summary>
		/// A missing widget or index makes the dictionary indexer throw. The message is logged and
		/// the same exception is rethrown, unlike the null-returning lookups in HelpTooltipInfo.
		/// </summary>
		public List<HelpTooltipInfoData> GetList(string widgetName, int index)
		{
			try
			{
				return Datas[widgetName][index];
			}
			catch (System.Exception ex)
			{
				Debug.LogError("ToolTip Data - Error \n" + ex.Message);
				throw;
			}
		}
	}

	public class HelpTooltipInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HelpTooltipInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HelpTooltipInfoDatas rootDatas = HelpTooltipInfoDatas.GetRootAsHelpTooltipInfoDatas(bb);
			for (int i = 0; i < rootDatas.HelpTooltipInfosLength; ++i)
			{
				HelpTooltipInfoData guide = rootDatas.GetHelpTooltipInfos(i);


				// Rows are routed by Type into one of three maps, each entry created per DlgName
				// on first sight. A type outside the three cases is logged and the row is stored
				// nowhere.
				switch (guide.Type)
				{
					case Datas.eHelpType.Guide:
						if (!guideDatas.ContainsKey(guide.DlgName))
							guideDatas.Add(guide.DlgName, new HelpInfoDic(guide.DlgName));
						guideDatas[guide.DlgName].Add(guide);
						break;
					case Datas.eHelpType.Popup:
						if (!popupDatas.ContainsKey(guide.DlgName))
							popupDatas.Add(guide.DlgName, new HelpInfoDic(guide.DlgName));
						popupDatas[guide.DlgName].Add(guide);
						break;
					case Datas.eHelpType.Tooltip:
						if (!toolTipDatas.ContainsKey(guide.DlgName))
							toolTipDatas.Add(guide.DlgName, new HelpInfoDic(guide.DlgName));
						toolTipDatas[guide.DlgName].Add(guide);
						break;
					default:
						Debug.LogError("Unknown Help Type " + guide.Type);
						break;
				}
			}
			isLoaded = true;
			
			// After parsing, the local references are dropped and a full garbage collection is
			// forced.
			bb = null;
			rootDatas = null;
			System.GC.Collect();
		}
		
		public static HelpInfoDic FindGuide(string dlgName)
		{
			if (isLoaded == false)
				Load();

			if (guideDatas.ContainsKey(dlgName))
			{
				return guideDatas[dlgName];
			}
			return null;
		}

		public static HelpInfoDic FindPopup(string dlgName)
		{
			if (isLoaded == false)
				Load();

			if (popupDatas.ContainsKey(dlgName))
			{
				return popupDatas[dlgName];
			}
			return null;
		}

		public static HelpInfoDic FindTooltip(string dlgName)
		{
			if (isLoaded == false)
				Load();
			if (toolTipDatas.ContainsKey(dlgName))
			{
				return toolTipDatas[dlgName];
			}
			return null;
		}

		/// <summary>
		/// Counts dialogs that have guide rows, not the rows themselves; PopupLength and
		/// TooltipLength count the same way.
		/// </summary>
		public static int GuideLength
		{
			get
			{
				if (isLoaded == false)
					Load();
				return guideDatas.Count;
			}
		}

		public static int PopupLength
		{
			get
			{
				if (isLoaded == false)
					Load();
				return popupDatas.Count;
			}
		}

		public static int TooltipLength
		{
			get
			{
				if (isLoaded == false)
					Load();
				return toolTipDatas.Count;
			}
		}
		
		static bool isLoaded = false;
		static Dictionary<string, HelpInfoDic> guideDatas = new Dictionary<string, HelpInfoDic>();
		static Dictionary<string, HelpInfoDic> popupDatas = new Dictionary<string, HelpInfoDic>();
		static Dictionary<string, HelpInfoDic> toolTipDatas = new Dictionary<string, HelpInfoDic>();

		/// <summary>
		/// TOP_CENTER and any unlisted value both give Top, the starting value. Each other case
		/// picks the matching edge or corner.
		/// </summary>
		public static UIWidget.Pivot GetNguiPivot(Datas.eHelpPivot pivot)
		{
			UIWidget.Pivot value = UIWidget.Pivot.Top;
			switch (pivot)
			{
				case Datas.eHelpPivot.TOP_CENTER:
					value = UIWidget.Pivot.Top;
					break;
				case Datas.eHelpPivot.BOTTOM_CENTER:
					value = UIWidget.Pivot.Bottom;
					break;
				case Datas.eHelpPivot.LEFT:
					value = UIWidget.Pivot.Left;
					break;
				case Datas.eHelpPivot.RIGHT:
					value = UIWidget.Pivot.Right;
					break;
				case Datas.eHelpPivot.TopLR:
					value = UIWidget.Pivot.TopLeft;
					break;
				case Datas.eHelpPivot.TopRL:
					value = UIWidget.Pivot.TopRight;
					break;
				case Datas.eHelpPivot.BottomLR:
					value = UIWidget.Pivot.BottomLeft;
					break;
				case Datas.eHelpPivot.BottomRL:
					value = UIWidget.Pivot.BottomRight;
					break;
				default:
					break;
			}
			return value;
		}

		/// <summary>
		/// A missing dialog or widget logs an error naming formDlg and returns null, while a
		/// missing index returns null without logging.
		/// </summary>
		public static List<HelpTooltipInfoData> FindTooltip(string formDlg, string widgetName, int index)
		{
			var helpInfoDic = FindTooltip(formDlg);
			if( helpInfoDic == null || !helpInfoDic.Datas.ContainsKey(widgetName) )
			{
				Debug.LogError(formDlg + " null");
				return null;
			}

			var dic = helpInfoDic.Datas[widgetName];

			if( !dic.ContainsKey(index) )
			{
				return null;
			}
			return dic[index];
		}

		/// <summary>
		/// Same three-level lookup as the tooltip overload, run against the popup map.
		/// </summary>
		public static List<HelpTooltipInfoData> FindPopup(string dlgName, string widgetName, int index)
		{
			var helpInfoDic = FindPopup(dlgName);
			if (helpInfoDic == null || !helpInfoDic.Datas.ContainsKey(widgetName))
			{
				Debug.LogError(dlgName + " null");
				return null;
			}

			var dic = helpInfoDic.Datas[widgetName];

			if (!dic.ContainsKey(index))
			{
				return null;
			}
			return dic[index];
		}
	}
}
