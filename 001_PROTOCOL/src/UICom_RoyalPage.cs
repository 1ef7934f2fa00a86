/*
 * Plays a page-turn animation on a page mesh and swaps a target renderer's material partway
 * through. Play records the direction, target and material, sets the Animator speed and schedules
 * _playRtoL or _playLtoR by name after the delay. Each of those activates the page, plays a sound
 * and the matching clip, then starts Disable. Disable schedules _changeMat and deactivates the
 * page once the scaled clip length has passed. Close cancels the pending turns and Disable by name
 * and resets the Animator.
 */
using System.Collections;
using UnityEngine;

public class UICom_RoyalPage : MonoBehaviour
{
    //---------------------------------------------------------
    #region :: Editer member ::

    [SerializeField]
    private SkinnedMeshRenderer _pageR = null;   //  index = 0 only use

    #endregion

    //---------------------------------------------------------
    #region :: Member ::

    private Animator        _ani    = null;
    private MeshRenderer    _target = null;
    private Material        _mat    = null;
    private bool            _rTol   = false;
    private bool            _isLast = false;

    #endregion

    //---------------------------------------------------------
    #region :: Event ::

    private void Awake()
    {
        _ani = GetComponent<Animator>();
        // Awake runs on first activation, so the page hides itself until a turn activates it.
        gameObject.SetActive(false);
    }

    #endregion

    //---------------------------------------------------------
    #region :: Method ::

    //  컴포넌트 초기화
    public void Close()
    {
        if (_ani != null)
            _ani.Rebind();

        CancelInvoke("_playRtoL");
        CancelInvoke("_playLtoR");
        // Stopping by name works because Disable is started with the string overload of
        // StartCoroutine.
        StopCoroutine("Disable");

        gameObject.SetActive(false);
    }
    //  페이지 material 반환 
    public Material GetMat() { return _pageR.sharedMaterials[0]; }

    //  페이지 넘김 속도 증가
    public void IncSpeed(float i_inc)
    {
        // Multiplies the current speed; the next Play resets it to its speed argument plus 1.5.
        _ani.speed *= i_inc;
    }
    //  페이지 넘김 재생, i_target 바꿀 매쉬, 아이템 아이콘 매터리얼, i_RtoL 오른쪽>왼쪽, i_speed 속도, i_delay 넘기는 딜레이  
    public void Play(MeshRenderer i_target, Material i_mat, bool i_RtoL, bool i_isLast, float i_speed = 1.0f, float i_delay = 0.0f)
    {
        _rTol   = i_RtoL;
        _isLast = i_isLast;
        _target = i_target;
        _mat    = i_mat;
        // The 1.5 is added to the caller's speed, so the default 1.0 plays at 2.5.
        _ani.speed = i_speed + 1.5f;

        if (i_RtoL)
        {
            Invoke("_playRtoL", i_delay);
        }
        else
        {
            Invoke("_playLtoR", i_delay);
        }
    }

    //  오른쪽 >> 왼쪽 페이지 넘김
    private void _playRtoL()
    {
        gameObject.SetActive(true);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,
                                    "ui_nextpage_confirm",
                                    AudioManager.ePlayType.FORCE);
        _ani.Play("R_To_L", 0);
        // Update(0) applies the Play call at once, so GetCurrentAnimatorStateInfo reports the new
        // clip's length.
        _ani.Update(0.0f);

        StartCoroutine("Disable", _ani.GetCurrentAnimatorStateInfo(0));
    }
    //  왼쪽 >> 오른쪽 페이지 넘김
    private void _playLtoR()
    {
        gameObject.SetActive(true);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,
                                    "ui_nextpage_confirm",
                                    AudioManager.ePlayType.FORCE);

        _ani.Play("L_To_R", 0);
        _ani.Update(0.0f);

        StartCoroutine("Disable", _ani.GetCurrentAnimatorStateInfo(0));
    }
    //  페이지 material 변경
    private void _changeMat()
    {
        _target.material = _mat;
    }
    //  페이지 넘김이 끝나면 컴포넌트 닫음
    private IEnumerator Disable(AnimatorStateInfo i_info)
    {
        if (!_rTol)
        {   
            // For a 1.0 s clip at speed 2.5 the turn lasts 0.4 s; left-to-right swaps the material
            // at 0.04 s, right-to-left at 0.32 s.
            this.Invoke("_changeMat", (i_info.length / _ani.speed) * 0.1f);
        }
        else
        {
            this.Invoke("_changeMat", (i_info.length / _ani.speed) * 0.8f);
        }
        
        // Waits the scaled clip length, then hides the page.
        yield return YieldInstructionCache.WaitForSeconds(i_info.length / _ani.speed);  

        gameObject.SetActive(false);

        if(!_isLast)
            yield break;  
    }

    #endregion
}
