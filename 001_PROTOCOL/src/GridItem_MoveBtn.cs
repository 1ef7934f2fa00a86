/*
 * Grid row with one button and a label. OnData takes the event and text from the Data object,
 * binds the event to the button and writes the text to the label.
 */
using ScrollGrid;

public class GridItem_MoveBtn : JCGridItem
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

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        if (data is Data)
        {
            Data param = data as Data;
            // Data of another type is ignored, so the button and label keep their earlier binding
            // and text.
            BindEvent<UIButton>(Components.Button_Move, param.buttonEvent);
            GetControl<UILabel>(Components.Label_Move).text = param.label;
         }
    }
}
