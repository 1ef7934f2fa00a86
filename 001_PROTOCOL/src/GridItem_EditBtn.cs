/*
 * Grid row holding one button with a label. OnData binds the button to the Data's event and writes
 * the label. It hides the button when the Data's enableButton flag is false.
 */
using ScrollGrid;

public class GridItem_EditBtn : JCGridItem
{
    public enum Components
    {
        Button_Move,
        Label_Move
    }

    public class Data : GridItemData
    {
        public EventDelegate buttonEvent;
        public string label;
        /// <summary>
        /// Not a constructor argument; it defaults to true and must be set on the object after it
        /// is built.
        /// </summary>
        public bool enableButton = true;

        public Data(EventDelegate buttonEvent, string label)
        {
            this.buttonEvent = buttonEvent;
            this.label = label;
        }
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

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        if (data is Data)
        {
            Data param = data as Data;
            BindEvent<UIButton>(Components.Button_Move, param.buttonEvent);
            GetControl<UILabel>(Components.Label_Move).text = param.label;

            // Only the button object is turned off here; the label text above is still written.
            if (!param.enableButton)
            {
                GetGameObject(Components.Button_Move).SetActive(false);
            }
        }
    }
}
