using UnityEngine;

namespace ScrollGrid
{
    /// <summary>
    /// One requirement row of a build, hire, upgrade or repair dialog: its icon, its text (e.g.
    /// "have/need") and whether it is met (_check). A resource row keeps the resource as
    /// _itemKind and the four costs it was made with; other rows keep what they are about
    /// (_kind, _value, _needType) and the dialog that listed them.
    /// </summary>
    public class GridItem_NeedResourceInfo : InfinityGridItemInfo
    {
        public string _iconName = string.Empty;
        public string _needText = string.Empty;
        public bool _check;

        public DEFINE.GameDefine.eNEED_RESOURCE_TYPE _needType;
        public int _kind;
        public int _value;
        public bool _flag;
        public UIForm _owner;

        public int _itemKind;
        public int _itemCount;
        public Item _needItem;

        public int _shipKind;
        public long _needFood;
        public long _needIron;
        public long _needOil;
        public long _needSilver;

        /// <summary>
        /// A building, research, tier, item or blueprint condition.
        /// </summary>
        public GridItem_NeedResourceInfo(string iconName, string needText, bool check, int kind, int value, bool flag, DEFINE.GameDefine.eNEED_RESOURCE_TYPE needType, UIForm owner)
        {
            _iconName = iconName;
            _needText = needText;
            _check = check;
            _kind = kind;
            _value = value;
            _flag = flag;
            _needType = needType;
            _owner = owner;
        }

        /// <summary>
        /// A condition without a requirement type.
        /// </summary>
        public GridItem_NeedResourceInfo(string iconName, string needText, bool check, int kind, int value, UIForm owner)
        {
            _iconName = iconName;
            _needText = needText;
            _check = check;
            _kind = kind;
            _value = value;
            _owner = owner;
        }

        /// <summary>
        /// An item condition: itemKind needed, count as value.
        /// </summary>
        public GridItem_NeedResourceInfo(string iconName, string needText, bool check, int kind, int itemKind, int value, UIForm owner)
            : this(iconName, needText, check, kind, value, owner)
        {
            _itemKind = itemKind;
        }

        /// <summary>
        /// A resource row: resourceType is kept as _itemKind with the four costs.
        /// </summary>
        public GridItem_NeedResourceInfo(string iconName, string needText, bool check, DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long needFood, long needIron, long needOil, long needSilver)
        {
            _iconName = iconName;
            _needText = needText;
            _check = check;
            _itemKind = (int)resourceType;
            _needFood = needFood;
            _needIron = needIron;
            _needOil = needOil;
            _needSilver = needSilver;
        }

        /// <summary>
        /// A resource row of the ship shipKind.
        /// </summary>
        public GridItem_NeedResourceInfo(int shipKind, string iconName, string needText, bool check, DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long needFood, long needIron, long needOil, long needSilver)
            : this(iconName, needText, check, resourceType, needFood, needIron, needOil, needSilver)
        {
            _shipKind = shipKind;
        }

        /// <summary>
        /// A resource row from what is needed and what the player has: met when have reaches need;
        /// the need is kept as the need of its resource, which the screens compare again on a click.
        /// </summary>
        public GridItem_NeedResourceInfo(string iconName, long needResource, long curResource, DEFINE.GameDefine.eRESOURCE_TYPE resourceType)
        {
            _iconName = iconName;
            _needText = PublicUIMethod.HaveNeedCompareString(curResource, needResource);
            _check = curResource >= needResource;
            _itemKind = (int)resourceType;
            _needFood = resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eFOOD ? needResource : 0;
            _needIron = resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eIRON ? needResource : 0;
            _needOil = resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eOIL ? needResource : 0;
            _needSilver = resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eSILVERMINE ? needResource : 0;
        }

        /// <summary>
        /// The item the row asks for, as the player holds it (count 0 when none).
        /// </summary>
        public void SetNeedItem(Item item)
        {
            _needItem = item;
        }
    }

    /// <summary>
    /// Requirement row: the icon, the text, and a check or a cross for met or not. Used in an
    /// InfinityGrid (SetGridData) or filled directly by the dialog (SetData).
    /// </summary>
    public class GridItem_NeedResource : InfinityGridItem
    {
        public enum Components
        {
            Sprite_Icon,
            Label_Need,
            Sprite_Check,
            Sprite_Lack,
        }

        private GridItem_NeedResourceInfo _info;

        public GridItem_NeedResourceInfo Info
        {
            get { return _info; }
        }

        public override void BindControls()
        {
            base.BindControls();

            BindControl<Components>();
        }

        protected override void BindEvents()
        {
            base.BindEvents();
        }

        public override void SetGridData(params object[] obj)
        {
            base.SetGridData(obj);

            SetData(obj[1] as GridItem_NeedResourceInfo);
        }

        public void SetData(GridItem_NeedResourceInfo info)
        {
            BindItem();

            _info = info;
            if (_info == null)
                return;

            if (string.IsNullOrEmpty(_info._iconName) == false)
                SetSprite(Components.Sprite_Icon, _info._iconName);
            SetText(Components.Label_Need, _info._needText);
            SetActive(Components.Sprite_Check, _info._check);
            SetActive(Components.Sprite_Lack, !_info._check);
        }

        /// <summary>
        /// Empties and hides the row until it gets data again.
        /// </summary>
        public void ReSetData()
        {
            _info = null;

            SetText(Components.Label_Need, string.Empty);
            SetActive(Components.Sprite_Check, false);
            SetActive(Components.Sprite_Lack, false);
            gameObject.SetActive(false);
        }
    }
}
