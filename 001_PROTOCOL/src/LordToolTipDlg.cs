/*
 * Provides a tooltip form with one label that can be shown, hidden or retexted. Each instance adds
 * itself to a static list when enabled and removes itself when disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class LordToolTipDlg : UIForm 
{
	// Enum
	public enum Components{ Root, Label_ToolTip }
	
	//-----------------------------------------------------------------------------------------------
	public LordToolTipDlg() : base() {}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}
	
	public override void Init()
	{
		base.Init();
		// Marks this form as static in the UIForm base.
		IsStatic = true;
	}
	
	
	void OnEnable()										
	{ 
		listLordToolTipDlg.Add( this );	
	}
	void OnDisable()									
	{ 
		listLordToolTipDlg.Remove( this ); 
	}
	

	public bool IsVisible()
	{
		// Visibility means whether the label is active, not the form itself.
		return IsActive( Components.Label_ToolTip );
	}
	
	public void VisibleToolTip(bool value)
	{
		SetActive(Components.Label_ToolTip, value);
	}
	public void SetText( string text )
	{
		SetText(Components.Label_ToolTip, text);
	}
	
	/// <summary>
	/// Shared by all instances and kept in sync by OnEnable and OnDisable.
	/// </summary>
	static List<LordToolTipDlg>		listLordToolTipDlg = new List<LordToolTipDlg>();		
}
