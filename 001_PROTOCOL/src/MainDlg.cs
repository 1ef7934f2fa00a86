/*
 * Home screen form with five buttons and a coin count label. Init puts a fixed starting number in
 * the label, and each button replaces it with its own index as text.
 */
using UnityEngine;

using DEFINE;

public class MainDlg : UIForm 
{
	public enum Components
    {
        Button_0        = 0,
        Button_1        = 1,
        Button_2        = 2,
        Button_3        = 3,
        Button_4        = 4,

        CoinCountLabel  = 5,
    }

    public override void BindUIControls()
	{
		base.BindUIControls();
		// Binds each Components member to its control, so GetControl and BindEvent can find them
		// by key.
		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_0, OnClickButton_0);
        BindEvent<UIButton>(Components.Button_1, OnClickButton_1);
        BindEvent<UIButton>(Components.Button_2, OnClickButton_2);
        BindEvent<UIButton>(Components.Button_3, OnClickButton_3);
        BindEvent<UIButton>(Components.Button_4, OnClickButton_4);
    }


    public override void Init()
    {
        base.Init();

        // Fixed starting text for the label, shown until a button is clicked.
        GetControl<UILabel>(Components.CoinCountLabel).text = "1789";
    }

    public override void SetControl()
    {
        base.SetControl();
    }

    /// <summary>
    /// Each handler overwrites the label with its button's index; the old value is not read.
    /// </summary>
    private void OnClickButton_0() {
        GetControl<UILabel>(Components.CoinCountLabel).text = "0";
    }

    private void OnClickButton_1()
    {
        GetControl<UILabel>(Components.CoinCountLabel).text = "1";
    }

    private void OnClickButton_2()
    {
        GetControl<UILabel>(Components.CoinCountLabel).text = "2";
    }

    private void OnClickButton_3()
    {
        GetControl<UILabel>(Components.CoinCountLabel).text = "3";
    }

    private void OnClickButton_4()
    {
        GetControl<UILabel>(Components.CoinCountLabel).text = "4";
    }

}
