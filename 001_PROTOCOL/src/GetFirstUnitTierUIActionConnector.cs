/*
 * Drives a UI object's Animator through the AnimState integer: UIActionStart sets it to 1 and
 * UIActionEnd sets it to 2. EndAction closes the UIForm, and Start fetches both components from
 * UiAction.
 */
using UnityEngine;

public class GetFirstUnitTierUIActionConnector : MonoBehaviour 
{
	public GameObject UiAction = null;
	public Animator UiAnimCon = null;
	public Color uiBackBorderTintColor;

	UIForm uiForm = null;

	void UIActionStart()
	{
		if(UiAction != null && UiAnimCon != null)
		{
			UiAnimCon.SetInteger("AnimState", 1);
		}
	}

	void UIActionEnd()
	{
		if(UiAction != null && UiAnimCon != null)
		{
			UiAnimCon.SetInteger("AnimState", 2);
		}
	}

	void EndAction()
	{
		if(uiForm != null)
			uiForm.Close();
	}

	void Start () 
	{
		if(UiAction != null)
		{
			UiAnimCon = UiAction.GetComponent<Animator>();
			uiForm = UiAction.GetComponent<UIForm>();
		}
	}
}
