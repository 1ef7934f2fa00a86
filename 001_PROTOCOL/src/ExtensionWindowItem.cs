/*
 * Base item whose SetInfo accepts an ExtensionWindowItemInfo and does nothing unless overridden.
 */
using UnityEngine;
using DG.Tweening;

public class ExtensionWindowItem : UIItem
{
	virtual public void SetInfo(ExtensionWindowItemInfo pInfo)
	{

	}
}
