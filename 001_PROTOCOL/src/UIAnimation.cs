using UnityEngine;

/// <summary>
/// The open/close animation hook that UIFormManager and UIPanelCache put on a form or panel.
/// UIAnimationCheck plays the named animation ("open", "close", ...) through the
/// UIAnimationControllers under the object and tells whether one ran; when none did, the caller
/// shows or hides the object itself.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// True when an animation of that name runs under uiObject. An open animation also shows the
    /// object (its controllers play Open when enabled); a close animation hides it at its end.
    /// </summary>
    public bool UIAnimationCheck(GameObject uiObject, string aniName)
    {
        if (uiObject == null || string.IsNullOrEmpty(aniName))
            return false;

        UIAnimationController.UIAnimationFlag animationFlag;
        if (System.Enum.TryParse(aniName, true, out animationFlag) == false)
            return false;

        bool hasAnimation = false;
        UIAnimationController[] controllers = uiObject.GetComponentsInChildren<UIAnimationController>(true);
        for (int i = 0; i < controllers.Length; ++i)
        {
            if (controllers[i].GetAnimationLength(animationFlag) > 0f)
            {
                hasAnimation = true;
                break;
            }
        }

        if (hasAnimation == false)
            return false;

        if (animationFlag == UIAnimationController.UIAnimationFlag.Open && uiObject.activeSelf == false)
        {
            NGUITools.SetActive(uiObject, true);
            return true;
        }

        return UIAnimationController.PlayUIAnimation(uiObject, animationFlag);
    }
}
