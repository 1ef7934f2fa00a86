/*
 * Shows a number of lost soldiers on a label, either at once or after a delay. Zero is ignored.
 */
using DEFINE;
using UnityEngine;

// 유닛 데미지 숫자 출력.

public class N3DFReplayUnitDamageDlg : UIForm
{
    public enum Components
    {
        Label_UnitDamage,
    }

    int m_soldier;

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

    // 컨트롤 값 갱신
    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    private void InvokeDamage()
    {
        gameObject.SetActive(false);
        // The object is turned off and back on around the text change, so it goes through a fresh
        // disable and enable each time it shows a number.
        SetText(Components.Label_UnitDamage, string.Format("{0}", m_soldier));
        gameObject.SetActive(true);
    }

    // 인보크 방식으로 변경해야 겹쳐서 출력됨...(어차피 1초마다 예약하기 때문에 무식하지만)
    public void setDamage(float delay, int soldier)
    {
        // A zero count shows nothing and leaves the last stored value as it was.
        if (soldier == 0)
            return;

        m_soldier = soldier;

        // Invoke finds InvokeDamage by its string name, so renaming that method breaks the delayed
        // path. The value is read when the call fires, so a second setDamage before then makes
        // both calls show the newer number.
        if (delay > 0f)
            Invoke("InvokeDamage", delay);
        else
            InvokeDamage();
    }
}
