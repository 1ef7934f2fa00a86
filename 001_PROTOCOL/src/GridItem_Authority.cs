/*
 * AuthorityItemInfo holds a text key, five per-rank flags and an order value. GridItem_Authority
 * shows the localized label and turns each rank's check sprite on when its flag is nonzero and off
 * when it is zero.
 */
using UnityEngine;

using ValtaNix;

/// <summary>
/// GridItem 들의 내부자료에 사용
/// 부대문양, 부대설정-> 외교 - 교역 권한 리스트
/// </summary>
public class AuthorityItemInfo : InfinityGridItemInfo
{
	public string _strAuthorityTextKey = string.Empty;

	public byte[] _bRank = new byte[5];

	public int _iOrder = 0;

	public AuthorityItemInfo(string strTextKey, byte[] bRank, int iOrder)
	{
		_strAuthorityTextKey = strTextKey;

		// Copies at most five flags. With a 3-long array, indices 3 and 4 stay 0 and are shown
		// unchecked; entries past five are dropped.
		for (int i = 0, iMax = bRank.Length < 5 ? bRank.Length : 5; i < iMax; ++i)
		{
			_bRank[i] = bRank[i];
		}

		_iOrder = iOrder;
	}
}

/// <summary>
/// GridItem Class
/// </summary>
public class GridItem_Authority : InfinityGridItem
{
	public enum Components
	{
		Label_Authority = 0,
		Sprite_Check_R5,
		Sprite_Check_R4,
		Sprite_Check_R3,
		Sprite_Check_R2,
		Sprite_Check_R1
	}

	AuthorityItemInfo _info = null;

	private UILabel _lblAuthority = null;

	private UISprite[] _sprCheckRank = new UISprite[5];

	/// <summary>
	/// GridItem_Authority.cs
	/// </summary>
	public GridItem_Authority()
	{
	}

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		_lblAuthority = this.GetControl<UILabel>(Components.Label_Authority);
		// Index 0 is bound to R1 although the enum lists R5 first, so _bRank[0] drives the R1
		// check and _bRank[4] drives R5.
		_sprCheckRank[0] = this.GetControl<UISprite>(Components.Sprite_Check_R1); 
		_sprCheckRank[1] = this.GetControl<UISprite>(Components.Sprite_Check_R2); 
		_sprCheckRank[2] = this.GetControl<UISprite>(Components.Sprite_Check_R3); 
		_sprCheckRank[3] = this.GetControl<UISprite>(Components.Sprite_Check_R4); 
		_sprCheckRank[4] = this.GetControl<UISprite>(Components.Sprite_Check_R5); 
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as AuthorityItemInfo;
		if (null == _info)
			return;


		if (null != _lblAuthority)
		{
			_lblAuthority.text = NTextManager.Instance.GetText(_info._strAuthorityTextKey);
		}

		for (int i = 0; i < 5; ++i)
		{
			// A rank whose sprite was not found at bind time is skipped instead of throwing.
			if (null != _sprCheckRank[i])
			{
				if (_info._bRank[i] != 0)
				{
					_sprCheckRank[i].SetActive(true);
				}
				else
				{
					_sprCheckRank[i].SetActive(false);
				}
			}
		}
	}
}
