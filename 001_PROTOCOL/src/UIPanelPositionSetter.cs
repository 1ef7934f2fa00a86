/*
 * Scrolls an NGUI scroll view so a selected item is centred, and snaps it there without waiting
 * for the spring motion. The public method runs three steps in order: centre on the item, jump to
 * the SpringPanel target while shifting the clip offset by the same amount, then keep the view
 * within bounds.
 */
using UnityEngine;

public class UIPanelPositionSetter : NrTSingleton<UIPanelPositionSetter>
{
    private UIPanelPositionSetter()
    {

    }

    public void PanelPositionSetting_AccordingTo_SelectedItem(UIScrollView scrollView, GameObject selectedItem)
    {
        SelectedItemCenterOn(scrollView, selectedItem);
        SpringPanelTarget_ImmediatelySetting(scrollView);
        RestrictWithInBoundsAtPanel(scrollView);
    }

    private void SelectedItemCenterOn(UIScrollView scrollView, GameObject selectedItem)
    {
        if (scrollView == null)
            return;

        if (selectedItem == null)
            return;

        Transform itemParent = selectedItem.transform.parent;

        if (itemParent == null)
            return;

        UICenterOnChild centerOnChild = itemParent.GetComponent<UICenterOnChild>();

        if (centerOnChild == null)
            centerOnChild = itemParent.gameObject.AddComponent<UICenterOnChild>();

        // Kept disabled, so it acts only through the explicit calls below.
        centerOnChild.enabled = false;

        // CenterOn sets the spring target that the next step reads, so this must run first.
        centerOnChild.Recenter();
        centerOnChild.CenterOn(selectedItem.transform);
    }

    private void SpringPanelTarget_ImmediatelySetting(UIScrollView scrollView)
    {
        if (scrollView == null)
            return;

        SpringPanel springPanel = scrollView.GetComponent<SpringPanel>();

        if (springPanel == null)
            return;

        Vector3 currentPosition = scrollView.transform.localPosition;

        Vector3 targetPosition = springPanel.target;

        scrollView.transform.localPosition = targetPosition;

        // Shifting clipOffset opposite to the transform keeps the clip window on the content, as
        // NGUI scrolling does. For example, moving the view by (0, 100) lowers clipOffset.y by
        // 100.
        Vector3 offset = targetPosition - currentPosition;

        Vector2 clipOffset = scrollView.panel.clipOffset;

        clipOffset.x -= offset.x;
        clipOffset.y -= offset.y;

        scrollView.panel.clipOffset = clipOffset;
    }

    private void RestrictWithInBoundsAtPanel(UIScrollView scrollView)
    {
        if (scrollView == null)
            return;

        // With instant false, NGUI springs back smoothly if the jump left content outside its
        // bounds.
        scrollView.RestrictWithinBounds(instant: false);
    }
}
