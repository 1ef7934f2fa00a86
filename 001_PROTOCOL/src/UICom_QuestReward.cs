/*
 * Shows a quest-reward notice placed at a given height, with a background that fades out over
 * time. Show stores the reward info and timing values, activates the object and restarts CoRun.
 * CoRun sets the icon and text and lowers the background sprite's alpha each frame, then
 * deactivates the object. IsShow reports false one second after Show, even while the fade
 * continues.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class UICom_QuestRewardInfo
{
    public string _name = string.Empty;
    public string _count = string.Empty;
    public string _icon = string.Empty;

    //-------------------------------------------//
    public UICom_QuestRewardInfo(string name, string count, string icon)
    {
        _name = name;
        _count = count;
        _icon = icon;
    }
}

public class UICom_QuestReward : UICom_Parent
{
    public enum Components
    {
        Quest_reward = 0,
        Label_Content,
        Sprite_Icon,
    }   
    //-------------------------------------------//
    // UiControls                                //
    //-------------------------------------------//
    private UISprite _spQuestReward = null;
    private UILabel _lbContent = null;
    private UISprite _spIcon = null;
    //-------------------------------------------//

    // Data                                     
    //-------------------------------------------//
    private UICom_QuestRewardInfo   _info       = null ;

    /// Member Data
    /// 
    DateTime oldDate;
    private float _scale = 0.0f;
    private float _posY = 0.0f;
    private float _createTime = 0.0f;

    //-------------------------------------------//
    // 콤포넌트 바인딩                            //
    //-------------------------------------------//
    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _spQuestReward = GetControl<UISprite>(Components.Quest_reward);
        _lbContent = GetControl<UILabel>(Components.Label_Content);
        _spIcon = GetControl<UISprite>(Components.Sprite_Icon);
    }

    public bool Show( UICom_QuestRewardInfo info, float posY, float createTime, float scale)
    {
        _info = info;
        _scale = scale;
        _posY = posY;
        _createTime = createTime;

        // The fields are stored before this check, so a null info still overwrites the previous
        // timing values.
        if (_info == null)
            return false;

        gameObject.SetActive( true );

        // False when a parent is inactive; then no coroutine starts and Show returns false.
        if (isActiveAndEnabled)
        {
            // IsShow counts the notice as showing only until this moment.
            oldDate = DateTime.Now.AddSeconds(1);
            StopAllCoroutines();
            StartCoroutine(CoRun());

        }
        else
        {
            return false;
        }
        
        return true;
    }

    public void Hide()
    {
        StopAllCoroutines();
        gameObject.SetActive( false );
    }

    public bool IsShow()
    {
        if (DateTime.Compare(oldDate, DateTime.Now) < 0)
        {
            return false;
        }

        return gameObject.activeSelf;
    }


    IEnumerator CoRun()
    {
        if (_spIcon != null && _info._icon != null)
        {
            _spIcon.spriteName = _info._icon;
        }
        
        gameObject.transform.localPosition = new Vector3(0, _posY, 0);

        
        // The name is a text key resolved through NTextManager; the count is wrapped in an NGUI
        // color tag.
        _lbContent.text = string.Format("{0} [FFD24C]{1}[-]", ValtaNix.NTextManager.Instance.GetText(_info._name), _info._count);        
        
        float time = 0.0f;
        // With _createTime 0.5 and _scale 1, the loop runs while time is at most 2.0 and alpha is
        // 1 - 0.5*time, falling from 1 to 0 at two seconds.
        while(time <= _createTime * 4.0f / _scale)
        {
            
            Color clr = new Vector4(1.0f, 1.0f, 1.0f, (1.0f - (time * _createTime * _scale)));
            _spQuestReward.color = clr;
            time += Time.deltaTime;
            // yield return 0 waits one frame.
            yield return 0;
        }

        gameObject.SetActive (false);
    }
}
