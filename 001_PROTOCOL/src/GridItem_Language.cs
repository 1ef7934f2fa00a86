/*
 * Drives one language choice row. SetData stores the id and name, fills the label and check
 * sprite, wires the button to the click delegate and subscribes SetCheck to the owning
 * GridItem_GuildSetting's _onCheck. A click passes the id to that delegate, and UnSet drops both
 * the delegate and the subscription.
 */
using UnityEngine;

public class GridItem_Language : MonoBehaviour
{
	short 					_nId;
	string					_strName;
	bool					_bChecked = false;

	GridItem_GuildSetting.GridDelegate _delegateClick;


	GameObject							_objCheck;

	GridItem_GuildSetting				gridItem;
	#region
	public void SetData(short id, string strName, bool check,
	                     GridItem_GuildSetting pGridItem,
						GridItem_GuildSetting.GridDelegate onClick
		)
	{
		_nId					= id;
		_strName				= strName;
		_bChecked				= check;
		_delegateClick			= onClick;
		gridItem = pGridItem;
		// Each SetData call adds one _onCheck subscription, and only UnSet removes it.
		gridItem._onCheck += SetCheck;
		UILabel pLabel = transform.FindChildRecursive("Label_Language_01").GetComponent<UILabel>();
		if (pLabel != null)
		{
			pLabel.text = _strName;
		}
		_objCheck = transform.FindChildRecursive("Sprite_Cheak_01").gameObject;
		if(_objCheck != null)
		{
			_objCheck.SetActive(check);
		}
		
		
		// Setting
		UIButton pBtn			= transform.FindChildRecursive("Button_Language").GetComponent<UIButton>();
		if (pBtn != null)
		{
			EventDelegate.Add(pBtn.onClick, OnClick_Button);
		}
	}
	#endregion


	public void Set()
	{
	}

	#region UnSet
	public void UnSet()
	{
		_delegateClick = null;
		gridItem._onCheck -= SetCheck;
	}
	#endregion

	#region SetCheck
	public void SetCheck(short id)
	{
		// An id of 0 checks every row. Any other id checks only the row with that id and unchecks
		// the rest.
		if (id == 0)
		{
			_bChecked = true;
		}
		else
		{
			_bChecked = (_nId == id);
		}
		// Check Sprite	
		if ( _objCheck != null )
		{
			_objCheck.SetActive(_bChecked);
		}
	}
	#endregion

	public void SetCheckAll(bool check)
	{
		
		_bChecked = check;
		// Check Sprite	
		if ( _objCheck != null )
		{
			_objCheck.SetActive(_bChecked);
		}
	}


	#region 정보 읽기
	public short GetID()
	{
		return _nId;
	}
	#endregion		
	#region 이벤트 함수
	void OnClick_Button()
	{		
		if (_delegateClick != null) 
		{
			_delegateClick( _nId );
		}
	}
	#endregion




	#region enum
	public enum Components
	{	
		Sprite_Cheak_01,
		Label_Language_01,
		Button_Language
	}
	#endregion

}
