/// <summary>
/// The tax rate dialog of an occupied trade city, opened over TradeCityManageDlg with the city and
/// its current tax. The manage screen hides its tax graph while this dialog is over it; closing
/// shows the graph again.
/// </summary>
public class TexRateDlg : UIForm
{
	public TradeCityManageDlg parentDlg;

	private int _selectCityKind;
	private int _curTax;

	public void SetSelectCityKind(int cityKind)
	{
		_selectCityKind = cityKind;
	}

	public void SetCurTax(int tax)
	{
		_curTax = tax;
	}

	public override void Close_End()
	{
		base.Close_End();

		if (parentDlg != null)
			parentDlg.ShowTaxGraph(true);
		parentDlg = null;
	}
}
