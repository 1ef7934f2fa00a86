/*
 * Holds a localized method name key, a point value and optional tier numbers, and shows them on a
 * grid row. The tier fields decide how many format arguments the localized text receives. The
 * point label always gets the localized point suffix.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;

public class GridItem_HellEventMethodInfo : InfinityGridItemInfo
    {
		public string methodName;
		public int point;
		public int tier;
		public int maxTier;

		public GridItem_HellEventMethodInfo(string _methodName, int _point, int _tier, int _maxtier = 0)
		{
			methodName = _methodName;
			point = _point;
			tier = _tier;
			maxTier = _maxtier;
		}
    }

	public class GridItem_HellEventMethod : InfinityGridItem  
	{
		public enum Components
		{
			Label_Method,
			Label_Point,
		}

        public GridItem_HellEventMethodInfo _info = null;
		public override void BindControls()
		{
			base.BindControls();
			this.BindControl<Components>();
		}
		protected override void BindEvents()
		{
			base.BindEvents();

            SetItemInfo();
		}

		public override void SetGridData(object[] obj)
		{
			base.SetGridData(obj);

            _info = obj[1] as GridItem_HellEventMethodInfo;

            SetItemInfo();
		}

		public void SetData(GridItem_HellEventMethodInfo data)
		{
			if(data == null)
			{
				return;
			}
			_info = data;

			SetItemInfo();
		}

		private void SetItemInfo()
		{
			if( _info == null)
			{
				return;
			}

			// 등급이 중복될 수 있을 경우 단계 값 출력
			if (_info.tier == 0)
			{
				// A tier of 0 means the text is shown as is, with no format arguments.
				SetText(Components.Label_Method, ValtaNix.NTextManager.Instance.GetText(_info.methodName));
			}
			else if (_info.maxTier == 0)
			{
				// With only a tier, the text gets one argument. For example, tier 3 fills {0} with
				// 3.
				SetText(Components.Label_Method, string.Format(ValtaNix.NTextManager.Instance.GetText(_info.methodName), _info.tier));
			}
			else
			{
				// With both set, tier fills {0} and maxTier fills {1}. For example, tier 2 and
				// maxTier 5 fill them with 2 and 5.
				SetText(Components.Label_Method, string.Format(ValtaNix.NTextManager.Instance.GetText(_info.methodName), _info.tier, _info.maxTier));
			}

			// 포인트 
			SetText(Components.Label_Point, _info.point.ToString() + " " + ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_POINT"));
		}

	}
