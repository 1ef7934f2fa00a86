/*
 * Minimal dialog whose only bound control is the Button_X close button. Pressing it plays the
 * common click sound with forced playback and then closes the form.
 */
using ValtaNix;
using UnityEngine;

public class EquipmentBootyDetailDlg : UIForm
{

    public enum Components
    {
        [CompValueType(typeof(UIButton))] Button_X,

    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_X, Click_X);
    }

    private void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
}
