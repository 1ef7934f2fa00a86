using UnityEngine;

/// <summary>
/// Chat text widget. Value puts the text in its child label (made when the prefab has none),
/// sizes the label to the text, and takes the label's size: height is the text's height and
/// MaxPrintedWidth its widest printed line.
/// </summary>
public class EmojiLabel : UIWidget
{
    private string mValue = string.Empty;
    private int mMaxPrintedWidth = 0;

    public string Value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? string.Empty;
            Print();
        }
    }

    public int MaxPrintedWidth
    {
        get { return mMaxPrintedWidth; }
    }

    private void Print()
    {
        UILabel label = GetTextLabel();

        label.text = mValue;
        label.AssumeNaturalSize();

        mMaxPrintedWidth = label.width;
        SetDimensions(width, label.height);
    }

    private UILabel GetTextLabel()
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            UILabel child = transform.GetChild(i).GetComponent<UILabel>();
            if (child != null)
                return child;
        }

        GameObject labelObject = new GameObject("Label");
        labelObject.layer = gameObject.layer;
        labelObject.transform.parent = transform;
        labelObject.transform.localPosition = Vector3.zero;
        labelObject.transform.localScale = Vector3.one;
        return labelObject.AddComponent<UILabel>();
    }
}
