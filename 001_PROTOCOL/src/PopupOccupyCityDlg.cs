/*
 * Shows city-occupation notices one at a time. Set drops any pending notices, hides the one on
 * screen and queues a single new notice, while Add only appends to the queue; both open the form
 * if it is hidden. On each UIUpdate, once the UICom_OccupyCityAlarm component reports nothing
 * showing, the next queued notice is shown after the shared Animation is rewound. When the queue
 * is empty, the form closes. Close_End clears the queue and hides the component.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;
using DEFINE;

public class PopupOccupyCityDlg : UIForm
{
    //
    // ########## [내부 멤버 변수] ##########
    //

    // 일정 시간 간격으로 보여줄 내용
    private UICom_OccupyCityAlarm _currentNotify;

    // 세력 정보가 나타났다 사라질 때 사용할 Animation
    private Animation _animation;

    // 보여줄 수 있는 상황이 될 때까지 보관 중인 큐 컨테이너
    private Queue<UICom_OccupyCityAlarmInfo> _reserveQueue = new Queue<UICom_OccupyCityAlarmInfo>();

    //
    // ########## [오버라이드 함수] ##########
    //

    /// 초기화 함수
    public override void Init()
    {
        base.Init();
        IsStatic = true;

        Transform compoTransform = this.transform.FindChildRecursive("Com_CityAlram");
        if (null != compoTransform)
        {
            // Reuses the component already on Com_CityAlram or adds one; if that child is missing,
            // _currentNotify stays null.
            _currentNotify = CheckComponents<UICom_OccupyCityAlarm>(compoTransform.gameObject);
        }
        _animation = GetComponent<Animation>();
    }

    public void Set(string cityName, string contents)
    {
        if (Visible == false)
        {
            Open();
        }

        var info = new UICom_OccupyCityAlarmInfo(cityName, contents, _animation);

        // Because the queue is cleared and the current notice hidden, the next update shows this
        // notice right away.
        _reserveQueue.Clear();
        _currentNotify.Hide();
        _reserveQueue.Enqueue(info);
    }

    public void Add(string cityName, string contents)
    {
        if (Visible == false)
        {
            Open();
        }

        var info = new UICom_OccupyCityAlarmInfo(cityName, contents, _animation);
        _reserveQueue.Enqueue(info);
    }

    // 업데이트중 처리 함수
    public override void UIUpdate()
    {
        base.UIUpdate();
        // While the object is inactive, queued notices wait instead of being shown.
        if (false == gameObject.activeInHierarchy)
        {
            return;
        }

        if (_currentNotify.IsShow() == false)
        {
            if (_reserveQueue.Count > 0)
            {
                if (_animation != null)
                {
                    // Stopping and rewinding makes each notice's animation start from the
                    // beginning.
                    _animation.Stop();
                    _animation.Rewind();
                }

                UICom_OccupyCityAlarmInfo info = _reserveQueue.Dequeue();
                _currentNotify.Show(info);
            }
            else
            {
                Close();
            }
        }
    }

    // 외부 Close 시 처리 함수
    public override void Close()
    {
        base.Close();
    }

    // Close 종료 처리 함수
    public override void Close_End()
    {
        base.Close_End();
        _reserveQueue.Clear();
        // Leaves the form empty, so a later Set or Add starts without old notices.
        _currentNotify.Hide();
    }

    //
    // ########## [내부 유틸리티 함수] ##########
    //

    T CheckComponents<T>(GameObject ownerObject) where T : Component
    {
        T attachedComponent = ownerObject.GetComponent<T>();
        if (attachedComponent == null)
        {
            attachedComponent = ownerObject.AddComponent<T>();
        }
        return attachedComponent;
    }
}
