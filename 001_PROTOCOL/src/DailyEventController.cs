/*
 * Holds the UI references and values for one day's card in the daily event dialog. DailyEventDlg
 * fills one per card by enum offset, and InitDailyEventController sets the fields it lists back to
 * null or zero.
 */
using UnityEngine;

public class DailyEventController
{
	public GameObject _ParentObject;
	public byte _EventType;
	/// <summary>
	/// Fifteen slots (5 × 3). The reset loop writes zero to each one.
	/// </summary>
	public int[] _rewardDailyEventPoint = new int[5 * 3];
	public UILabel _LabelEventTitle;
	public int _curMyDailyPoint;
	public UILabel _LabelOnTime;
	public UILabel _LabelEventExplanation;
	public UIButton _ButtonLinkRank;
	public UILabel _LabelDailyMyRank;
	public UILabel _LabelMyPoint;
	public UIButton _ButtonFirst;
	public UILabel _LabelFirst;
	public UISlider _SilderProgress;
	public UISprite _spriteTimeIcon;
	public UITexture _texIllust;
	public UIButton _ButtonExplanation;

	public void InitDailyEventController()
	{		
		_ParentObject = null;
		_EventType = 0;
		_curMyDailyPoint = 0;
		_LabelOnTime = null;
		_LabelEventExplanation = null;

		_ButtonLinkRank = null;
		_LabelDailyMyRank = null;
		_LabelMyPoint = null;

		_ButtonFirst = null;
		_LabelFirst = null;
		_SilderProgress = null;

		_texIllust = null;
		_ButtonExplanation = null;
		for (int i = 0; i < 5 * 3;
		     i++)
			_rewardDailyEventPoint[i] = 0;
	}
}
