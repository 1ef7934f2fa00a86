/// <summary>
/// The store's package popup shown at login. Opening the package store closes it
/// (PublicUIMethod.UpdateShopUI); its close button closes it too.
/// </summary>
public class StoreLoginPackageDlg : UIForm
{
	public enum Components
	{
		Button_Close,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
