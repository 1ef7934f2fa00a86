/// <summary>
/// Holds one message for the important message box: its texts, which buttons show, whether the
/// check box shows, and the click callback. Set fills it from a notice with a single confirm
/// button, the exit button hidden and the check box shown.
/// </summary>
public class IMessageData
{
	public long idx;

    public string title;
	public string content;

	public bool oneButton;
	public bool exitButton;
	public bool useCheckBox;

    public string positiveButtonText;
	public string negativeButtonText;
	public System.Action<ImportantMessageBoxDlg.IMessageCB> OnClickCB;

    public void Set(_NoticeInfo info)
	{
        idx = info.idx;
        title = info.title;
		content = info.content;
		oneButton = true;
        exitButton = true;
        useCheckBox = true;
        positiveButtonText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
		// A result containing noTextGroup is treated as a miss and the same key is looked up again
		// in the FirstLoading group.
		if (positiveButtonText.Contains("noTextGroup"))
		{
            positiveButtonText = ValtaNix.NTextManager.Instance.GetText("FirstLoading", "UI_COMMON_CONFIRM_CHECK", string.Empty);
        }
		negativeButtonText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL");
		if (negativeButtonText.Contains("noTextGroup"))
		{
            negativeButtonText = ValtaNix.NTextManager.Instance.GetText("FirstLoading", "UI_COMMON_CONFIRM_CANCEL", string.Empty);
        }
    }
}
