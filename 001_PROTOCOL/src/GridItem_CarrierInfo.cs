/*
 * Grid row that shows one carrier's tier, name and picture, with a detail button. The owner builds
 * a Data object and the grid passes it to OnData. OnData binds the button event, writes the tier
 * text from PublicUIMethod.GetTierString and the name, and sets the texture. Controls are fetched
 * by Components value, so BindControls must run first.
 */
using ScrollGrid;
using DG.Tweening;
using UnityEngine;
using ValtaNix;

public class GridItem_CarrierInfo : JCGridItem
{
    public enum Components
    {
        Button_Detail,
        Label_Carrier_Tier,
        Label_Carrier_Name,
        Texture_Carrier
    }

    public class Data : GridItemData
    {
        public int tier;
        public string carrierName;
        public EventDelegate buttonEvent;
        public Texture texture;

        public Data(int tier, string carrierName, EventDelegate buttonEvent, Texture texture)
        {
            this.tier = tier;
            this.carrierName = carrierName;
            this.buttonEvent = buttonEvent;
            this.texture = texture;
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

        // Data of any other type is ignored, and the row keeps whatever texts and texture it
        // showed before.
        if (data is Data)
        {
            Data param = data as Data;
            BindEvent<UIButton>(Components.Button_Detail, param.buttonEvent);

            GetControl<UILabel>(Components.Label_Carrier_Tier).text = string.Format("{0}", PublicUIMethod.GetTierString(param.tier));
            GetControl<UILabel>(Components.Label_Carrier_Name).text = string.Format("{0}", param.carrierName);

            GetControl<UITexture>(Components.Texture_Carrier).mainTexture = param.texture;
        }
    }
}
