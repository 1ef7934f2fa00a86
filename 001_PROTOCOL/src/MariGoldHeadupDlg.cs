/*
 * Shows one quest icon over an object for two states kept in a flag mask: a story entry, which
 * wins when both are set, and a quest reward. Callers register click callbacks and switch the
 * states on or off, and each change runs UpdateState, which resets the icon, clears old click
 * handlers and rebinds the handler for the current state. A pooled effect is taken from FXManager
 * while the reward icon shows, hidden when neither state is set, and returned to the pool when the
 * story icon takes over.
 */
using PROTOCOL.GAME;
using UnityEngine;

public class MariGoldHeadupDlg : HeadupDlg
{
    // 상태값
    [System.Flags]
    public enum State
    {
        NONE = 0x00,
        MARI_STORY = 0x01,
        MARI_QUESTREWARD = 0x02,
        /// <summary>
        /// ALL covers every non-sign bit of an int, so passing it to NextState clears both states.
        /// </summary>
        ALL = 0x7FFFFFFF
    }

    /// <summary>
    /// With no callback set, a story click only plays its sound and a reward click does nothing.
    /// </summary>
    EventDelegate.Callback _mariStoryClickCallback;
    EventDelegate.Callback _mariQuestClickCallback;

    GameObject _questEffect = null;

    // 현재 상태 확인용
    private State _curState;

    public override void SetMariStoryCallback(EventDelegate.Callback callback)
    {
        _mariStoryClickCallback = callback;
    }

    public override void SetMariQuestCallback(EventDelegate.Callback callback)
    {
        _mariQuestClickCallback = callback;
    }

    public override void EnableMariStory(bool enable)
    {
        if (enable)
        {
            _curState |= State.MARI_STORY;
            UpdateState();
        }
        else
        {
            // Disabling goes through ReleaseState so the base class is told before the bit is
            // cleared and the icon redrawn.
            ReleaseState(State.MARI_STORY);
        }
    }

    public override void EnableQuestReward(bool enable)
    {
        if (enable)
        {
            _curState |= State.MARI_QUESTREWARD;
            UpdateState();
        }
        else
        {
            ReleaseState(State.MARI_QUESTREWARD);
        }
    }

    private void OnClick_Story()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_open_marigoldquest", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        if (_mariStoryClickCallback != null)
        {
            _mariStoryClickCallback();
        }
    }

    private void OnClick_Reward()
    {
        if (_mariQuestClickCallback != null)
        {
            _mariQuestClickCallback();
        }
    }


    // 컨트롤러 , 이벤트 바인딩. 추후 설정값 변경 가능성을 두기 위해 분리 해둠.
    public override void BindUIControls()
    {
        base.BindUIControls();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    // (기본) 초기값 설정
    public override void Init()
    {
        base.Init();

        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }

    // UI를 보여주기 위한 설정
    public override void SetControl()
    {
        base.SetControl();

        UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }

    // 건물 상태에 따라 아이콘 표시
    public void UpdateState()
    {

        string spriteName = string.Empty;

        // 무조건 한번 비활성화 시킨다.
        // (picon_support)상태에 따라 표시 해준다.
        SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Progress_Icon, false);
        SetActive(Components.Button_Icon, false);

        // Removing earlier click handlers keeps the handler of a previous state from firing after
        // the state changes.
        GetControl<UIButton>(Components.Button_Icon).onClick.Clear();

        if (_questEffect != null)
        {
            _questEffect.SetActive(false);
        }

        // 왼쪽 메인 아이콘들 활성화.
        // 마리 스토리
        if ((_curState & State.MARI_STORY) != 0)
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            spriteName = "Pic_Quest";

            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Story);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");

            if (_questEffect != null)
            {
                // The effect goes back to the NGUI_2D layer before returning to the pool, undoing
                // the C4 layer set when it was acquired.
                _questEffect.transform.SetLayersRecursively("NGUI_2D");
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MARI_QUEST, _questEffect);
                _questEffect = null;
            }
        }
        // 마리 퀘스트 보상
        else if ((_curState & State.MARI_QUESTREWARD) != 0)
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            spriteName = "Pic_baggage2";

            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Reward);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");

            if (_objectData != null)
            {
                SetProgressBar(_objectData.shipID);
            }

            // 이펙트
            if (_questEffect == null)
            {
                var button = GetGameObject(Components.Button_Icon);
                GameObject effectParent = null;
                if (button != null)
                {
                    // The effect is parented to a DM_FX child of the button when one exists,
                    // otherwise to the button itself.
                    var DM_FXTrans = button.transform.FindChildRecursive("DM_FX");
                    if (DM_FXTrans != null)
                        effectParent = DM_FXTrans.gameObject;
                }

                _questEffect = FXManager.Instance.AcquireInstance(
                 Recycler.KIND_OBJ.MARI_QUEST, effectParent == null ? button : effectParent);

                _questEffect.transform.SetLayersRecursively("C4");

                _questEffect.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                // An effect kept from an earlier reward state is only shown again, not acquired
                // anew.
                _questEffect.SetActive(true);
            }

        }

        Vector3 newPosition = Vector3.zero;
        // The offset is assigned, not added, so every call leaves the headup at (-2.3, -0.8,
        // -2.3).
        newPosition.x -= 2.3f;
        newPosition.y -= 0.8f;
        newPosition.z -= 2.3f;

        gameObject.transform.localPosition = newPosition;

        SetActive(Components.Sprite_Icon, true);
        SetSprite(Components.Sprite_Icon, spriteName);
    }

    // 주황색 NEXT.
    public override void ReleaseState(System.Enum pEnum)
    {
        base.ReleaseState(pEnum);
        // pEnum must be this class's State; unlike the hospital headup, clearing every bit here
        // does not close the dialog.
        NextState((State)pEnum);
    }

    // 특정 상태 값 제거 후 아이콘 표시 재계산
    private void NextState(State removeState)
    {
        _curState = (_curState & ~removeState);
        UpdateState();
    }
}
