/*
 * Section header row for a grid. It shows a title, optionally open/close arrows, and zero, one or
 * two value labels chosen by eSubTitleType. BindControls caches the labels, so it must run before
 * OnData. OnData keeps the Data in mData so the arrow click handler can run its openEvent. Set can
 * later overwrite the holding-quantity number with a sum.
 */
using ScrollGrid;

public class GridItem_SubTitle : JCGridItem
{
    /// <summary>
    /// Last Data received; OnClick_Open reads its openEvent.
    /// </summary>
    private Data mData;

    private UILabel Label_Subtitle;
    private UILabel Label_HoldingQuantity;
    private UILabel Label_HoldingQuantity_Number;
    private UILabel Label_Broken;
    private UILabel Label_Broken_Number;
    private UILabel Label_Station;
    private UILabel Label_Station_Number;

    private enum Components
    {
        Label_Subtitle,
        Label_HoldingQuantity,
        Label_HoldingQuantity_Number,
        Label_Broken,
        Label_Broken_Number,
        Label_Station,
        Label_Station_Number,
        Button_Arrow_Close,
        Button_Arrow_Open
    }

    /// <summary>
    /// Chooses which value labels OnData turns on: none, the holding-quantity pair, or the station
    /// and broken pairs.
    /// </summary>
    public enum eSubTitleType
    {
        OnlyTitle,
        OneValue,
        TwoValue
    }
     
    public class Data : GridItemData
    {
        public eSubTitleType type;
        public string title;
        public string sub1;
        public string sub2;
        public string value1;
        public string value2;
        public EventDelegate openEvent;
        public bool open;

        /// <summary>
        /// Only type, title and open are required; the labels and values default to empty strings
        /// and openEvent to null, which hides both arrows.
        /// </summary>
        public Data(eSubTitleType type, string _title, bool open, 
            EventDelegate openEvent = null,
            string sub1 = "", string value1 = "", string sub2 = "", string value2 = "")
        {
            this.title = _title;
            this.value1 = value1;
            this.value2 = value2;
            this.sub1 = sub1;
            this.sub2 = sub2;
            this.type = type;
            this.openEvent = openEvent;
            this.open = open;
        }
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();

        Label_Subtitle = GetControl<UILabel>(Components.Label_Subtitle);
        Label_HoldingQuantity = GetControl<UILabel>(Components.Label_HoldingQuantity);
        Label_HoldingQuantity_Number = GetControl<UILabel>(Components.Label_HoldingQuantity_Number);
        Label_Broken = GetControl<UILabel>(Components.Label_Broken);
        Label_Broken_Number = GetControl<UILabel>(Components.Label_Broken_Number);
        Label_Station = GetControl<UILabel>(Components.Label_Station);
        Label_Station_Number = GetControl<UILabel>(Components.Label_Station_Number);
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        if (data is Data)
        {
            mData = data as Data;
            Label_Subtitle.text = mData.title;

            // Arrows appear only when a callback exists; otherwise both are hidden.
            if (mData.openEvent != null)
            {
                BindEvent<UIButton>(Components.Button_Arrow_Open, OnClick_Open);
                BindEvent<UIButton>(Components.Button_Arrow_Close, OnClick_Open);

                SetOpenButton(mData.open);
            }
            else
            {
                GetControl<UIButton>(Components.Button_Arrow_Close).gameObject.SetActive(false);
                GetControl<UIButton>(Components.Button_Arrow_Open).gameObject.SetActive(false);
            }

            // Every value label is switched off first, so a reused row never keeps labels from an
            // earlier type; the switch turns back on only the ones the type needs.
            Label_HoldingQuantity.gameObject.SetActive(false);
            Label_HoldingQuantity_Number.gameObject.SetActive(false);
            Label_Station.gameObject.SetActive(false);
            Label_Station_Number.gameObject.SetActive(false);
            Label_Broken.gameObject.SetActive(false);
            Label_Broken_Number.gameObject.SetActive(false);

            switch (mData.type) {
                case eSubTitleType.OnlyTitle:
                    break;

                // Uses only value1; the text of Label_HoldingQuantity itself is left as it is, and
                // sub1 is ignored.
                case eSubTitleType.OneValue:
                    Label_HoldingQuantity.gameObject.SetActive(true);
                    Label_HoldingQuantity_Number.gameObject.SetActive(true);

                    Label_HoldingQuantity_Number.text = string.Format("{0}", mData.value1);
                    break;

                // sub1/value1 go to the station labels and sub2/value2 to the broken labels.
                case eSubTitleType.TwoValue:
                    Label_Station.text = string.Format("{0}", mData.sub1);
                    Label_Station_Number.text = string.Format("{0}", mData.value1);
                    Label_Station_Number.gameObject.SetActive(true);
                    Label_Station.gameObject.SetActive(true);

                    Label_Broken.text = string.Format("{0}", mData.sub2);
                    Label_Broken_Number.text = string.Format("{0}", mData.value2);
                    Label_Broken_Number.gameObject.SetActive(true);
                    Label_Broken.gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Both arrows call this. It only runs the callback and does not swap the arrows; they follow
    /// mData.open the next time OnData runs.
    /// </summary>
    void OnClick_Open()
    {
        if (mData != null)
        {
            mData.openEvent.Execute();
        }
    }

    /// <summary>
    /// open true shows Button_Arrow_Open and hides Close; false does the reverse. Exactly one arrow
    /// is visible.
    /// </summary>
    void SetOpenButton(bool open)
    {
        if (open)
        {
            GetControl<UIButton>(Components.Button_Arrow_Open).gameObject.SetActive(true);
            GetControl<UIButton>(Components.Button_Arrow_Close).gameObject.SetActive(false);
        }
        else
        {
            GetControl<UIButton>(Components.Button_Arrow_Open).gameObject.SetActive(false);
            GetControl<UIButton>(Components.Button_Arrow_Close).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sums the Value of every pair and ignores the keys. For example, (1,3) and (2,5) give 8, and
    /// an empty list gives 0. Only the number label is written; its visibility is not changed.
    /// </summary>
    internal void Set(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> list)
    {
        int carrierCount = 0; 
        for (int i = 0; i < list.Count; i++)
        {
            int v = list[i].Value;
            carrierCount += v;
        }

        Label_HoldingQuantity_Number.text = string.Format("{0}", carrierCount);
    }
}
