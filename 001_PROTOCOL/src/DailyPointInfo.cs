/*
 * Drives one daily-point reward icon: it holds the UI pieces for a single point level, redraws
 * them from the user's daily-point state, and turns clicks into either a reward claim or a reward
 * preview. The constructor stores the widgets, picks up the sprite's TweenScale and wires the
 * button's click handler. Update is then called to refresh the icon, and each call reads this
 * level's state from NrTSingleton<User>.Instance.DPoint. A completed point shows its effect object
 * and restarts the scale tween; clicking it sends GS_DAILY_POINT_REWARD_GET_REQ, while other
 * states open a popup chosen by the reward count. Release hands back the effect and destroys the
 * parent object.
 */
using UnityEngine;
using PROTOCOL.GAME.ID;

public class DailyPointInfo
{

    public DailyPointInfo(byte _level, GameObject p, UIButton b, UISprite s, UILabel l, GameObject e)
    {
        level = _level;
        parent = p;
        button = b;
        sprite = s;
        label = l;
        effect = e;

        if (sprite != null)
        {
            // The tween stays null if the sprite has no TweenScale, and ActivateTween then does
            // nothing.
            stween = sprite.GetComponent<TweenScale>();
        }

        // Subscribes with += on the button's listener, so two instances built over the same button
        // would both handle each click.
        SetCallback();
    }

    public void ChangeSprite(DailyPoint.PointState state)
    {
        // A state not listed below leaves name empty, and that empty name is still assigned to
        // both the button and the sprite.
        string name = string.Empty;
        switch(state)
        {
            case DailyPoint.PointState.REWARDED:
                name = "item_guild_reward_box_open";
                break;
            case DailyPoint.PointState.COMPLEDTED:
            case DailyPoint.PointState.NOT_COMPLETED:
                // Completed and not-completed points share the level's configured icon; only
                // REWARDED switches to the open-box art.
                Datas.QuestDailyAchievementInfoData data = Datas.QuestDailyAchievementInfo.Find(level);
                name = Datas.QuestDailyAchievementInfo.GetIconName(data);
                break;
        }

        if(button != null)
        {
            // The button's normalSprite is set as well as the sprite's name, so the button shows
            // the same art when it returns to its normal look.
            button.normalSprite = name;
        }

        if(sprite != null)
        {
            sprite.spriteName = name;
        }
    }

    public void ChangeText(string t)
    {
        if(label != null)
        {
            label.text = t;
        }
    }

    public void ChangePos(Vector3 pos)
    {
        if(parent != null)
        {
            parent.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Without a parent this reports the origin instead of failing.
    /// </summary>
    public Vector3 Position()
    {
        if(parent == null)
        {
            return Vector3.zero;
        }
        else
        {
            return parent.transform.localPosition;
        }
    }

    public void Release()
    {
        ReleaseEffect();

        // ReleaseEffect runs first, so the effect is handed back to FXManager and the field is
        // cleared before the parent object is destroyed.
        GameObject.DestroyImmediate(parent);
    }

    public void Update()
    {
        UpdateIcon();
    }

    private void UpdateIcon()
    {
        // The state is read fresh from the user's DPoint on each call; this object keeps no copy
        // of it.
        var state = NrTSingleton<User>.Instance.DPoint.GetPointState(level);
        ChangeSprite(state);

        // Only COMPLEDTED, the state whose click claims the reward, shows the effect and plays the
        // scale tween. REWARDED and NOT_COMPLETED hide the effect and stop the tween.
        if (state == DailyPoint.PointState.COMPLEDTED)
        {
            effect.SetActive(true);
            ActivateTween(true);
        }
        else
        {            
            effect.SetActive(false);
            ActivateTween(false);
        }
    }

    private void SetCallback()
    {
        if (button != null)
        {
            UIEventListener.Get(button.gameObject).onClick += OnClick;
        }
    }

    private void OnClick(GameObject sender)
    {
        // The click acts on the state at the moment of the click, not on the sprite last drawn by
        // UpdateIcon.
        var state = NrTSingleton<User>.Instance.DPoint.GetPointState(level);
        switch (state)
        {
            case DailyPoint.PointState.REWARDED:
            case DailyPoint.PointState.NOT_COMPLETED:
                OpenRewardList();
                break;
            case DailyPoint.PointState.COMPLEDTED:
                Send_Server_Reward_Get();
                break;
        }
    }

    private void Send_Server_Reward_Get()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2");

        System.Func<object> Send_request = () =>
        {
            // The request is built on the shared builder FBB inside a delegate passed to
            // SendBytes, and SendBytes is given both the request id and the matching ACK id.
            var writer = FlatBuffers.NFlatBufferBuilder.FBB;

            // 플랫버퍼 생성
            var ReqCreate = PROTOCOL.FLATBUFFERS.GS_DAILY_POINT_REWARD_GET_REQ.CreateGS_DAILY_POINT_REWARD_GET_REQ(writer,
                    level
                );

            return ReqCreate;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_POINT_REWARD_GET_REQ>(
            ePACKET_ID.GS_DAILY_POINT_REWARD_GET_REQ, ePACKET_ID.GS_DAILY_POINT_REWARD_GET_ACK,
            Send_request, false
        );
    }

    private void OpenRewardList()
    {
        PublicSoundMethod.PlayClickCommon();

        Datas.QuestDailyAchievementInfoData data = Datas.QuestDailyAchievementInfo.Find(level);
        // If no table row exists for this level, the click only plays the sound.
        if (data != null)
        {
            // The popup is chosen by reward count: exactly 1 opens GetItemOnly1PopupDlg, 2 to 4
            // open GetItemShortPopupDlg, and any other count, including 0 or 5 and more, opens
            // GetItemPackageDlg. For example, a level with 3 rewards lists all 3 in the short
            // popup.
            if (data.RewardLength == 1)
            {
                // An existing form is reused before a new one is created under UI Root.
                GetItemOnly1PopupDlg dlg = UIFormManager.Instance.FindUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg");

                if (dlg == null)
                {
                    dlg = UIFormManager.Instance.GetUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg", "UI Root");
                }

                if (null != dlg)
                {
                    dlg.SetItemOnlyOneInfo(data.GetReward(0).Key, data.GetReward(0).Value, "UI_DAILYEVENT_ACHIEVEMENT_REWARD");
                    dlg.Open();
                }

            }
            else if (data.RewardLength > 1 && data.RewardLength < 5)
            {
                GetItemShortPopupDlg dlg = UIFormManager.Instance.FindUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg");

                if (dlg == null)
                {
                    dlg = UIFormManager.Instance.GetUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg", "UI Root");
                }

                if (null != dlg)
                {
                    for (int i = 0; i < data.RewardLength; ++i)
                    {
                        dlg.AddItem(data.GetReward(i).Key, data.GetReward(i).Value);
                    }

                    dlg.Open();
                    dlg.SetTitle(ValtaNix.NTextManager.Instance.GetText("UI_QUEST_DAILY_REWARD"));
                }
            }
            else
            {
                GetItemPackageDlg dlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");

                if (dlg == null)
                {
                    dlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root");
                }

                if (null != dlg)
                {
                    for (int i = 0; i < data.RewardLength; ++i)
                    {
                        dlg.AddItem(data.GetReward(i).Key, data.GetReward(i).Value, true);
                    }

                    dlg.Open();
                    dlg.SetTitle(ValtaNix.NTextManager.Instance.GetText("UI_QUEST_DAILY_REWARD"));
                }
            }
        }
    }

    private void AcquireEffect()
    {
        if(effect == null)
        {
            // Attaches a pooled instance under the button's object only when no effect is held, so
            // at most one is kept per icon.
            effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.MANUALBATTLE_PERFECT_COMPLETION_EFFECT, button.gameObject);
        }
    }

    private void ReleaseEffect()
    {
        if (effect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MANUALBATTLE_PERFECT_COMPLETION_EFFECT, effect);
            // Clearing the field lets a later AcquireEffect create a new instance, and a second
            // ReleaseEffect call then finds nothing to return.
            effect = null;
        }
    }

    private void ActivateTween(bool state)
    {
        if(stween != null)
        {
            if (state == false)
            {
                stween.enabled = false;
            }
            else
            {
                stween.enabled = true;
                // Enabling always rewinds with ResetToBeginning. Because UpdateIcon calls this on
                // every refresh, a completed point's tween restarts from its beginning on each
                // Update.
                stween.ResetToBeginning();
            }          
        }
    }

    /// <summary>
    /// The point level, used as the key for the DPoint state, the QuestDailyAchievementInfo row and
    /// the reward request.
    /// </summary>
    public byte level;

    public GameObject parent;
    public UIButton button;
    public UISprite sprite;
    public UILabel label;

    public GameObject effect;
    public TweenScale stween;

}
