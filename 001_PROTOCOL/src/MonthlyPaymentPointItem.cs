/*
 * Holds one reward step of the monthly payment point track: the grade it needs, the item and count
 * it gives, and its button and sprite. The constructor hooks the button's click to a popup that
 * shows the item's name, count and icon. SetRewarded greys the sprite once the reached grade meets
 * this step's grade, and Release destroys the parent object.
 */
using ValtaNix;
using UnityEngine;

/// <summary>
/// 월간 결제 포인트 그리드 아이템
/// </summary>
public class MonthlyPaymentPointItem
{
    private int ItemKind;
    private int ItemCount;
    private GameObject parent;
    private UIButton button;
    private UISprite sprite;
    private long grade;
    private int step;
    /// <summary>
    /// Latches to true so the sprite is greyed only once; nothing here sets it back to false.
    /// </summary>
    private bool isRewarded;

    public MonthlyPaymentPointItem(int step, long grade, int kind, int count, GameObject parent,
                                    UIButton btn, UISprite spr)
    {
        this.step = step;
        this.grade = grade;
        this.ItemKind = kind;
        this.parent = parent;
        this.button = btn;
        this.ItemCount = count;
        this.sprite = spr;
        this.isRewarded = false;

        SetCallback();
    }

    void SetCallback()
    {
        if (button != null)
        {
            // Skipped when no button is given, and the step then shows no popup.
            UIEventListener.Get(button.gameObject).onClick += OnClick;
        }
    }

    public void SetRewarded(long grade)
    {
        // Greys the sprite when the reached grade meets or passes this step's grade; for example a
        // step with grade 500 is marked by 500 or 800, but not by 499.
        if (this.grade <= grade && !isRewarded)
        {
            sprite.gray = true;
            isRewarded = true;
        }
    }

    void OnPress(GameObject obj, bool ispre)
    {
    }

    public void OnClick(GameObject sender)
    {
        var itemInfo = Datas.ItemInfo.Find(ItemKind);
        if (itemInfo != null)
        {
            // Shows nothing when the item kind has no ItemInfo or no MessageBoxDlg comes back.
            var messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            if (messageBox != null)
            {
                PublicSoundMethod.PlayClickCommon();

                messageBox.SetIconPopup(string.Format(NTextManager.Instance.GetText("UI_PREMIUM_BONUS_ACCUMULATE_REWARD_PHASE_INFO")),
                                        string.Format("{0}x{1}", NTextManager.Instance.GetText(itemInfo.Name), ItemCount),
                                        itemInfo.Icon, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);

                UIAtlas iconAtlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
                if (iconAtlas != null)
                {
                    messageBox.SetAtlas(iconAtlas);
                }

                messageBox.Open();
            }
        }
    }

    public void Release()
    {
        GameObject.DestroyImmediate(parent);
    }
}
