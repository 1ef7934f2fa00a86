/*
 * Shows one master entry in an extension window: a MasterDisplayUnit draws the icon and kind
 * label, and a bar and text show experience within the current level. SetInfo stores the master
 * kind and refreshes the display. Level and experience come from MasterLvDlg.MasterContainer, and
 * level thresholds come from Datas.MasterLevel. The detail button opens MasterLvDetailDlg for the
 * same kind.
 */
using UnityEngine;
using ValtaNix;

public class ExtWindowItem_Master : ExtensionWindowItem
{
    public enum Components
    {
        Sprite_MasterItem01,
        Label_MasterKind01,
        Slider_MasterP01,
        Label_MasterP01,
        Button_DetailInfo01,
    }

    private int _masterKind = 0;
    private MasterDisplayUnit _masterUnit = null;

    public ExtWindowItem_Master()
    {
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();

        // _masterUnit is created here, so BindControls has to run before SetInfo, which reaches
        // SetMasterInfo and uses it.
        _masterUnit = new MasterDisplayUnit(GetControl<UISprite>(Components.Sprite_MasterItem01), GetControl<UILabel>(Components.Label_MasterKind01));
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_DetailInfo01, Click_Detail);
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);

        // The 'as' cast gives null for any other info type; the previous master kind and display
        // then stay as they were.
        ExtWindowItem_MasterInfo pItemInfo = pInfo as ExtWindowItem_MasterInfo;

        if (pItemInfo == null)
            return;

        _masterKind = pItemInfo.MasterKind;

        SetMasterInfo();
    }


    private void Click_Detail()
    {
        var dlg = UIFormManager.Instance.GetUIForm<MasterLvDetailDlg>("MasterLvDetailDlg", "UI Root");

        if (dlg != null)
        {
            dlg.OpenWithMasterKind(_masterKind);
        }
    }


    #region - Master Display Unit -
    private void SetMasterInfo()
	{
        short level = 0;
        long exp = 0;
        MasterLvDlg.MasterContainer.GetMasterLevelAndExp(_masterKind, out level, out exp);

        _masterUnit.Update(_masterKind, level);

		Datas.MasterLevelData pCurrentMasterLevelData = Datas.MasterLevel.Find(_masterKind, level);
		// The bar is measured from the previous level's LevelMaxExp up to the current one's, e.g.
		// previous 1000, current 2500 and exp 1600 give 600 of 1500; when no previous level is
		// found it starts from 0.
		Datas.MasterLevelData pPrevMasterLevelData = Datas.MasterLevel.Find(_masterKind, (short)(level - 1));

		if(pCurrentMasterLevelData != null)
		{
			long currentSliderExp = 0;
			long maxSliderExp = 0;

			if(pPrevMasterLevelData == null)
			{
				currentSliderExp = exp;
				maxSliderExp = pCurrentMasterLevelData.LevelMaxExp;
			}
			else
			{
				currentSliderExp = exp - pPrevMasterLevelData.LevelMaxExp;
				maxSliderExp = pCurrentMasterLevelData.LevelMaxExp - pPrevMasterLevelData.LevelMaxExp;
			}

			// server side error handling
			if(currentSliderExp > maxSliderExp)
			{
				// This keeps the bar from passing full: with the numbers above, an exp of 3000
				// would give 2000, which is shown as 1500 of 1500.
				currentSliderExp = maxSliderExp;
			}

			SetMasterExp(currentSliderExp, maxSliderExp);
		}
	}

	private void SetMasterExp(long currentexp, long maxexp)
	{
		// 슬라이드 최신화
		UISlider pSlider = GetControl<UISlider>(Components.Slider_MasterP01);

		if (pSlider != null)
		{
			pSlider.value = (currentexp / (float)maxexp);
		}

		// 텍스트 최신화
		SetText(Components.Label_MasterP01, string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(currentexp), PublicUIMethod.ThousandSeparateString(maxexp)));
	}
    #endregion
}
