using DEFINE;
using UnityEngine;

/// <summary>
/// 전투측 시나리오를 화면에 표시해주는 역할을 한다. 일종의 자막 기능. 일정 시간이 지나면 자동으로 소멸됨.
/// </summary>

public class N3DReplayEventDlg : UIForm
{
    public enum Components
    {
        Label_Content,
        Sprite_Talkbox,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
    }

    // 컨트롤 상태(초기값) 세팅
    public override void SetControl()
    {
        base.SetControl();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    // 외부에서 텍스트 정보를 받아서 텍스트 상자 안에 설정.
    public void setText(string contents, bool attack)
    {
        UILabel label = GetControl<UILabel>(Components.Label_Content);
        UISprite sprite = GetControl<UISprite>(Components.Sprite_Talkbox);

        label.text = contents;
        // The anchors are refreshed right after the text changes, so the talk box follows the new
        // label size.
        sprite.UpdateAnchors();

        // Invoke looks up the method by its name string, so this string must match the private
        // method below. Each call schedules its own destroy 2 s later.
        Invoke("Destory", 2f); // 이벤트 상자.
    }

    private void Destory()
    {
        Destroy(gameObject);
    }
}
