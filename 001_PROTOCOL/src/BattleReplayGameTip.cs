using UnityEngine;

/// <summary>
/// The game tip shown over the screen while a replay or a manual battle loads: a random tip of
/// the loading tips for the player's headquarters level. SetActive shows and hides it.
/// </summary>
public class BattleReplayGameTip : UIForm
{
    public enum Components { Label_Tip }

    public BattleReplayGameTip() : base() {}

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void Init()
    {
        base.Init();
        IsStatic = true;
    }

    public static void SetActive(bool show)
    {
        if (UIFormManager.Instance == null)
            return;

        if (!show)
        {
            UIFormManager.Instance.CloseUIForm<BattleReplayGameTip>("BattleReplayGameTip");
            return;
        }

        BattleReplayGameTip tip = UIFormManager.Instance.OpenUIForm<BattleReplayGameTip>("BattleReplayGameTip", "UI Root", true);
        if (tip != null)
            tip.SetText(Components.Label_Tip, ValtaNix.NTextManager.Instance.GetText(PublicUIMethod.GetRandomTipTextKey()));
    }
}
