/*
 * Shows a popup that announces a newly opened building, fades it in, attaches a pooled effect
 * under the subtitle, then fades it out and closes it. WorkComplete is the entry point. When a
 * completed command leaves a non-resource, non-lock building of a kind other than 1 at level 2, it
 * calls TerritoryOpenBuildingEvent. It does so at once on the territory stage, and otherwise
 * reserves the call until the field is cleared. TerritoryOpenBuildingEvent opens the form, fills
 * its labels and starts the coroutine that runs fade-in, effect and fade-out in order. _effect is
 * shared by Hide, Close_End and the fade-out callback, and each one releases it and nulls it.
 */
using UnityEngine;
using System.Collections;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class OpenBuildingDlg : UIForm
{
	public enum OpenType
	{
		LockBuild,
		UpgradeBuild,
		ConstructBuild,
	}

	public enum Components
	{
		Label_BuildingName,
		Label_SubTitle,
		Label_Detail,
		TopRound,
		Back_Collider,
	}

	/// <summary>
	/// Pooled prefab_2340 instance acquired in coOpenBuildingEvent; null whenever nothing is held.
	/// </summary>
	GameObject _effect = null;

	public OpenBuildingDlg () { }
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open ();
		// Sets the back collider to zero size centred at the origin (z stays 1), so it covers no
		// area until a caller sets a size.
		SetBackCollider(0f, 0f, 0f, 0f);
	}

	public override void Hide()
	{
		base.Hide ();
		if(_effect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.prefab_2340, _effect);
			_effect = null;
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();

		if(_effect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.prefab_2340, _effect);
			_effect = null;
		}
	}	

	public void SetBuildingKind(int kind, OpenType type)
	{
		// The level-1 record of the kind supplies only the display name. Subtitle and detail come
		// from text keys built from the kind number, so kind 5 reads BUILDING_KIND_5_DESC.
		BuildingInfoData baseData = BuildingInfo.Find(kind, 1);
		// TopRound stays hidden until StartTween shows it.
		SetActive (Components.TopRound, false);

		SetText (Components.Label_BuildingName, ValtaNix.NTextManager.Instance.GetText(baseData.Name));
		// Only LockBuild shows the building's function text; ConstructBuild and UpgradeBuild show
		// a completion message.
		if(type == OpenType.LockBuild)
			SetText (Components.Label_SubTitle, ValtaNix.NTextManager.Instance.GetText("BUILDING_KIND_" + kind + "_FUNCTION"));
		else if(type == OpenType.ConstructBuild)
			SetText (Components.Label_SubTitle, ValtaNix.NTextManager.Instance.GetText("BUILDING_COMPLETE_CONSTRUCT"));
		else
			SetText (Components.Label_SubTitle, ValtaNix.NTextManager.Instance.GetText("BUILDING_COMPLETE_UPGRADE"));
		SetText (Components.Label_Detail, ValtaNix.NTextManager.Instance.GetText("BUILDING_KIND_" + kind + "_DESC"));
	}

	public void SetForest()
	{
		SetActive (Components.TopRound, false);
		SetText (Components.Label_BuildingName, ValtaNix.NTextManager.Instance.GetText("RESOURCE_FIELD_OPEN_1_NAME"));
		SetText (Components.Label_SubTitle, ValtaNix.NTextManager.Instance.GetText("RESOURCE_FIELD_OPEN_1_FUNCTION"));
		SetText (Components.Label_Detail, ValtaNix.NTextManager.Instance.GetText("RESOURCE_FIELD_OPEN_1_DESC"));
	}

	public void StartTween()
	{
		SetActive (Components.TopRound, true);
		TweenAlpha dlgTa = GetComponent<TweenAlpha> ();
		// Play(true) runs the alpha tween forward, fading the dialog in.
		dlgTa.Play (true);
	}

	public void SetBackCollider(float sizeX, float sizeY, float centerX, float centerY)
	{
		Vector3 _size = new Vector3 (sizeX, sizeY, 1f);
		Vector3 _center = new Vector3 (centerX, centerY, 1f);
		
		GetControl<BoxCollider>(Components.Back_Collider).size = _size;
		GetControl<BoxCollider>(Components.Back_Collider).center = _center;
	}

	public void EndTweenAndCloseUI()
	{
		TweenAlpha dlgTa = GetComponent<TweenAlpha> ();

		// Runs when the reverse tween finishes. It resets the panel alpha to 1 before closing,
		// then releases the effect if Hide or Close_End has not already done so.
		EventDelegate closeEvent = new EventDelegate (() => {
			GetComponent<UIPanel>().alpha = 1.0f;
			Close();

			if(_effect != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.prefab_2340, _effect);
				_effect = null;
			}
			
		});
		// A one-shot delegate is removed after it fires, so calling this again does not stack
		// extra close calls on the same tween.
		closeEvent.oneShot = true;

		dlgTa.AddOnFinished (closeEvent);

		// Play(false) runs the tween in reverse, fading the dialog out and triggering closeEvent
		// at the end.
		dlgTa.Play (false);
	}

	/// <summary>
	/// Timeline: wait 0.3 s, fade in, and 0.1 s later attach the effect. After another 2.0 s it
	/// fades out and closes, about 2.4 s plus the tween time.
	/// </summary>
	IEnumerator coOpenBuildingEvent()
	{
		yield return YieldInstructionCache.WaitForSeconds (0.3f);

		StartTween ();

		yield return YieldInstructionCache.WaitForSeconds (0.1f);
		
		if (_effect == null) 
		{
			// The effect is parented to the subtitle label on the dialog's layer. The null check
			// keeps a second instance from being acquired.
			_effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.prefab_2340, GetGameObject(Components.Label_SubTitle), false, gameObject.layer);
		}
		
		yield return YieldInstructionCache.WaitForSeconds (2.0f);
		
		EndTweenAndCloseUI ();
	}

	public void StartOpenBuildingEvent()
	{
		StartCoroutine (coOpenBuildingEvent ());
	}
	
	public static void WorkComplete(WORK_INFO work_info)
	{
		if(work_info.COMMANDTYPE == DEFINE.GameDefine.COMMAND_TYPE.COMMAND_COMPLETED) // 건축 완료후 레벨 2로 넘어감
		{
			TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(work_info.TARGET_IDX);
			if(buildingController != null)
			{
				// Only level exactly 2 qualifies, so upgrades to level 3 and above show nothing.
				// Resource buildings, lock buildings and kind 1 are always skipped.
				if(!buildingController.IsResourceBuilding() && !buildingController.IsLockBuilding() && buildingController.BuildingData.kind != 1 && buildingController.BuildingData.Level == 2)
				{
					if(GameMain.Instance.mainStage.Equals("TerritoryStage"))
					{
						TerritoryOpenBuildingEvent(buildingController.BuildingData.kind);
					}
					else
					{
						// Away from the territory stage, the popup is deferred. The delegate
						// carries the kind and fires TerritoryOpenBuildingEvent on eFieldOnClear.
						FieldEventDelegate delegateEvent = new FieldEventDelegate();
						delegateEvent.OnEvent = TerritoryOpenBuildingEvent;
						delegateEvent.Value = buildingController.BuildingData.kind;
						delegateEvent.FireFlag = FieldEventType.eFieldOnClear;
						
						NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent(delegateEvent);
					}
				}
			}
		}
	}
	
	
	
	static public void TerritoryOpenBuildingEvent(int kind)
	{
		OpenBuildingDlg kOpenDlg = UIFormManager.Instance.OpenUIForm<OpenBuildingDlg>("OpenBuildingDlg", "UI Root");
		// Kinds the controller reports as resource buildings get construction text; all others get
		// upgrade text.
		kOpenDlg.SetBuildingKind(kind, TerritoryBuildingController.IsResourceBuilding(kind)? OpenType.ConstructBuild : OpenType.UpgradeBuild);
		kOpenDlg.StartOpenBuildingEvent();
	}
}
