/*
 * Plays open and close UI animations on a GameObject and its child controllers, using an Animator
 * when present and otherwise the legacy Animation component. The static PlayUIAnimation is the
 * entry point: for Close it finds the controller with the longest close clip, starts the others
 * with positive lengths, then that one, while Open is sent to every controller. Each controller
 * records an end time, and Update deactivates the target object once a Close finishes. Only flags
 * set in _animationFlag are played.
 */
using System;
using UnityEngine;

public class UIAnimationController : MonoBehaviour
{
    [Flags]
    public enum UIAnimationFlag
    {
        Init = 1 << 0,
        Open = 1 << 1,
        Close = 1 << 2,
        Click = 1 << 3,
        /// <summary>
        /// As bit values these overlap Init|Click and Open|Close; PlayUIAnimation swaps them for
        /// Open and Close before use.
        /// </summary>
        IN_ANIMATION = 9,
        OUT_ANIMATION = 10,
    }

    [SerializeField]
    [EnumFlag]
    public UIAnimationFlag _animationFlag = 0;

    Animation _animation;
    Animator _animator;

    /// <summary>
    /// Zero means no animation is being tracked; Update ignores the controller until
    /// OnPlayUIAnimation sets a future time.
    /// </summary>
    float _fEndTime = 0.0f;

    GameObject _curUIObject = null;
    UIAnimationFlag _curFlag;

    private void Awake()
    {
        _animation = GetComponent<Animation>();
        _animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // Each enable plays this controller's own Open animation.
        OnPlayUIAnimation(gameObject, UIAnimationFlag.Open);
    }

    #region public static
    // UIAnimationController의 자식 AnimationController를 포함한 모든 UIAnimationController를 실행시키기 위한 함수

    public void OnPlayUIAnimation(GameObject UIObject, UIAnimationFlag flag)
    {
        // The Animator branch is tried first, so a GameObject with both components never uses the
        // legacy Animation.
        _curFlag = flag;

        if (_animator != null && IsFlaged(flag))
        {
            // The Animator trigger must be named exactly like the flag, such as "Open" or "Close".
            _animator.SetTrigger(flag.ToString());
            _fEndTime = Time.time + GetAnimationLength(flag);
            _curUIObject = UIObject;

            return;
        }
        else if (_animation != null && IsFlaged(flag))
        {
            var aniName = GetAnimationName(flag);
            if (!string.IsNullOrEmpty(aniName))
            {
                _animation.enabled = true;
                _animation.Play(aniName);
                _fEndTime = Time.time + GetAnimationLength(flag);
                _curUIObject = UIObject;
                return;
            }
            else
            {
                // A flagged Close with no matching legacy clip hides the object at once instead of
                // waiting.
                if (flag == UIAnimationFlag.Close)
                    NGUITools.SetActive(UIObject, false);
            }
        }
        else
        {
            if (flag == UIAnimationFlag.Close)
                NGUITools.SetActive(UIObject, false);
        }

        return;
    }

    string GetAnimationName(UIAnimationFlag flag)
    {
        if (_animation != null)
        {
            // Returns the first state whose name contains the flag name, so a clip called
            // "PanelClose" matches Close.
            foreach (AnimationState state in _animation)
            {
                if (state.name.Contains(flag.ToString()))
                    return state.name;
            }
        }

        return string.Empty;
    }

    public float GetAnimationLength(UIAnimationFlag flag)
    {
        // With an Animator this returns the length of the current state on layer 0, or -1 when the
        // flag is not enabled; with neither component, or no matching clip, it returns 0.
        if (_animator != null)
        {
            if (IsFlaged(flag))
                return _animator.GetCurrentAnimatorStateInfo(0).length;
            else
                return -1.0f;
        }
        else if (_animation != null)
        {
            foreach (AnimationState state in _animation)
            {
                if (state.name.Contains(flag.ToString()))
                {
                    return state.length;
                }
            }
        }

        return 0.0f;
    }

    // main method
    public static bool PlayUIAnimation(GameObject UIObject, UIAnimationFlag flag)
    {
        if (UIObject != null)
        {
            // The forms' in and out animations (UIFormManager's open and close) are the Open and Close ones.
            if (UIAnimationFlag.IN_ANIMATION == flag) flag = UIAnimationFlag.Open;
            if (UIAnimationFlag.OUT_ANIMATION == flag) flag = UIAnimationFlag.Close;

            // close 일 경우 UIAnimation을 실행합니다.
            if (UIAnimationFlag.Close == flag)
            {
                // 닫히는 애니메이션 중 제일 긴 애니메이션을 가진 animationController를 찾아 실행한다.
                var longestAniComp = GetLongestAnimationController(UIObject, flag);

                // If no controller reports a positive close length nothing is played or hidden and
                // false is returned to the caller.
                if (longestAniComp)
                {
                    // 닫는다.
                    var aryComponents = UIObject.GetComponentsInChildren<UIAnimationController>(true);
                    foreach (var comp in aryComponents)
                    {
                        // Controllers with no close animation would hide the panel at once, so
                        // only those with a positive length are played here.
                        if (longestAniComp != comp && comp.GetAnimationLength(flag) > 0.0f)
                            comp.OnPlayUIAnimation(UIObject, flag);
                    }

                    // The longest controller is started last so its end time governs when the
                    // object is deactivated.
                    longestAniComp.OnPlayUIAnimation(UIObject, flag);

                    return true;
                }
                else
                    return false;
            }

            // open
            var aryTComponents = UIObject.GetComponentsInChildren<UIAnimationController>(true);
            foreach (var comp in aryTComponents)
            {
                comp.OnPlayUIAnimation(UIObject, flag);
            }

            return true;
        }
        else
            return false;
    }

    static UIAnimationController GetLongestAnimationController(GameObject UIObject, UIAnimationFlag flag)
    {
        if (UIObject != null)
        {
            var aryAniList = UIObject.GetComponentsInChildren<UIAnimationController>(true);
            UIAnimationController longestAniComp = null;
            float longestTime = 0f;

            foreach (var ani in aryAniList)
            {
                var length = ani.GetAnimationLength(flag);
                // Strict comparison keeps the first of equal lengths and skips 0 and -1: lengths
                // 0.5, 0.8, 0.8 pick the second controller.
                if (longestTime < length)
                {
                    longestTime = length;
                    longestAniComp = ani;
                }
            }

            return longestAniComp;
        }

        return null;
    }
    #endregion

    void Update()
    {
        if (_fEndTime > 0.0f && Time.time >= _fEndTime)
        {
            // Only a Close deactivates the object; other flags just clear the tracking.
            if (_curFlag == UIAnimationController.UIAnimationFlag.Close)
            {
                NGUITools.SetActive(_curUIObject, false);
                _fEndTime = 0.0f;
                _curUIObject = null;
            }
            else if (_animator != null)
            {
                // With an Animator the tracking is kept until its state runs past one full cycle,
                // even after the end time.
                if (!AnimatorIsPlaying())
                {
                    _fEndTime = 0.0f;
                    _curUIObject = null;
                }
            }
            // 그 외에는 애니메이션이 없으므로 초기화!
            else
            {
                _fEndTime = 0.0f;
                _curUIObject = null;
            }
        }
    }

    private bool AnimatorIsPlaying()
    {
        // normalizedTime counts whole cycles, so any value up to 1.0 means the first pass is not
        // complete.
        return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1.0f;
    }

    private bool IsFlaged(UIAnimationFlag flag)
    {
        // Bit test: with _animationFlag Open|Close (6) and flag Close (4), 6 & 4 = 4, so the flag
        // counts as set.
        return 0 != (_animationFlag & flag);
    }
}
