/*
 * Holds the state of one trade-city graph: its slider, maximum and current trading count and
 * price, tax rates, slider values, graph and tax-line positions, and a setData flag, all of which
 * InitUIGraphInbfo returns to their defaults.
 */
using UnityEngine;
using ValtaNix;

public class UITradecityGraphInfo
{
	public UIProgressBar graphSlider = null;

	public int activeIndex		= -1;
	public int maxTradingCount	= 0;
	public long maxTradingPrice = 0;

	public int curTradingCount	= 0;
	public long curTradingPrice = 0;

	/// <summary>
	/// Defaults to 20 and goes back to 20 on reset, while the other numbers go to zero.
	/// </summary>
	public int maxTaxRate		= 20;
	public int curTaxRate		= 0;

	public float sliderCountValue = 0f;
	public float sliderPriceValue = 0f;

	public float taxValue = 0f;

	public Vector3 curCountGraphPosition = Vector3.zero;
	public Vector3 curPriceGraphPosition = Vector3.zero;

	public Vector3 taxLineStartPosition = Vector3.zero;
	public Vector3 taxLineEndPosition = Vector3.zero;

	public GameObject lineObject = null;

	public UILabel tradeCountLabel = null;

	public bool setData = false;

	public void InitUIGraphInbfo()
	{
		this.activeIndex		= -1;
		this.maxTradingCount	= 0;
		this.maxTradingPrice	= 0;

		this.curTradingCount	= 0;
		this.curTradingPrice	= 0;

		this.maxTaxRate			= 20;
		this.curTaxRate			= 0;

		this.sliderCountValue = 0f;
		this.sliderPriceValue = 0f;

		this.taxLineStartPosition = Vector3.zero;
		this.taxLineEndPosition = Vector3.zero;

		// Unity's object test skips an unbound or destroyed slider; lineObject and tradeCountLabel
		// are left as they are.
		if(this.graphSlider)
			this.graphSlider.value = 0f;

		this.taxValue = 0f;

		this.curCountGraphPosition = Vector3.zero;
		this.curPriceGraphPosition = Vector3.zero;

		this.setData = false;
	}
}
