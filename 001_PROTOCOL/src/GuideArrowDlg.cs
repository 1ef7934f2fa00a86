/*
 * A tutorial pointer form. Guide attaches it under a target object with an offset and a z
 * rotation, records which click should close it, and opens it. Click closes it only when the
 * reported condition matches the recorded one. Close_End puts the transform back to the position
 * captured in Init, resets the rotation and rebinds the animator, so the next Guide starts clean.
 * isOnGuideInput turns true one frame after Open and false on Close.
 */
using UnityEngine;
using System.Collections;

public class GuideArrowDlg : UIForm
{
    /// <summary>
    /// The default is CLICK_NONE, so Click(CLICK_NONE) also closes a form that Guide has not yet
    /// configured.
    /// </summary>
    private CloseCondition _closeCondition = CloseCondition.CLICK_NONE;
    private Animator _animator = null;
    private GameObject _finger = null;
    private Vector3 _originalPos = Vector3.zero;

    public bool isOnGuideInput = false;

    public enum CloseCondition
    {
        CLICK_NONE,
        CLICK_INVENTORY,
        CLICK_CONVERT,
        CLICK_MAIL,
        CLICK_QUESTLINE,
        CLICK_LORD,
        CLICK_GUILD,
        CLICK_MISSION,
        CLICK_BM,
    }

    public enum Components
    {
        Ring,
    }

    public enum DIRECTION { VERTICAL = 0, HORIZONTAL }
    public enum MODE { ARROW = 0, FINGER }    

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _animator = GetComponent<Animator>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();

        // Captures the starting local position so Close_End can restore it after Guide has moved
        // the form.
        _originalPos = this.transform.localPosition;
        ignoreDeviceEsc = true;
        IsStatic = true;
    }

    public override void Open()
    {
        base.Open();

        StartCoroutine(OnGuideInput());
    }

    private IEnumerator OnGuideInput()
    {
        yield return null;

        // LEFT_ARROW_DLG 와 RIGHT_ARROW_DLG 의 동시 등장을 위한 딜레이
        isOnGuideInput = true;
    }

    public override void Close()
    {
        base.Close();

        isOnGuideInput = false;
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close_End()
    {
        base.Close_End();

        this.transform.localPosition = _originalPos;
        this.transform.localEulerAngles = Vector3.zero;
        // Rebind resets the animator to its default state for the next opening.
        _animator.Rebind();
    }

    public void Click(CloseCondition closeCondition)
    {
        if (_closeCondition == closeCondition)
        {
            Close();
        }
    }

    public void Guide(GameObject parent, Vector3 offset, float angle, CloseCondition closeCondition, MODE mode = MODE.ARROW, GameObject realParent = null)
    {
        //튜토리얼 타겟이 FixedPanel에 속해 있을 땐 parent가 달라지게 된다.
        //그래야지 z 값이 맞게됨.
        transform.parent = realParent != null ? realParent.transform : parent.transform;

        transform.localPosition = Vector3.zero + offset;
        transform.localScale = Vector3.one;
        transform.localEulerAngles = new Vector3(0, 0, angle);
        _closeCondition = closeCondition;

        Open();
        SetRenderQueue();
    }

    private void BounceHorizontal()
    {
        StartCoroutine(Bounce());
    }

    /// <summary>
    /// Waits 0.5 s, puts the finger back at its origin, then tweens it 200 units along x over 1 s.
    /// The finish callback calls BounceHorizontal, which starts this coroutine again, so the bounce
    /// loops.
    /// </summary>
    private IEnumerator Bounce()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        _finger.transform.localPosition = Vector3.zero;
        TweenPosition tween = TweenPosition.Begin(_finger, 1f, new Vector3(200f, 0, 0));
        tween.SetOnFinished(BounceHorizontal);
    }

    private void StartTween()
    {
        _animator.Play("GuideArrowDlg", 0, 0.0f);
    }

    /// <summary>
    /// Adds or gets a SetRenderQueue on the Ring object and sets it to automatic. Guide calls this
    /// after Open.
    /// </summary>
    private void SetRenderQueue()
    {
        GameObject ringObject = GetGameObject(Components.Ring);

        if (ringObject != null)
        {
            SetRenderQueue queue = ringObject.SetComponent<SetRenderQueue>();
            queue.isAutomatic = true;
        }
    }
}
