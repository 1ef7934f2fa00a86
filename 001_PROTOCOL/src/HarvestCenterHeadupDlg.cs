/*
 * Shows a single harvest-all icon above the harvest center. Init sets the sprite, click handler
 * and offset position, and subscribes to scene changes. SetControl raises HARVEST when Territory
 * reports that collecting everything is possible, and UpdateState shows the icon only for that
 * flag. A collect effect is taken from FXManager on first need, hidden on scene change, and
 * returned in Close, which also removes the scene-change handler added by Init.
 */
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class HarvestCenterHeadupDlg : HeadupDlg
{
	public enum State
	{
		NONE = 0,
		HARVEST = 1
	}

	private State _curState;

	public TerritoryHarvestCenter _territoryHarvestCenter;

	public GameObject fxGO;

	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
		SetSprite(Components.Sprite_Icon, "icon_HarvestAll");
		SetActive(Components.Sprite_Icon, true);
		GetControl<TweenAlpha>(Components.Icon).Play(forward: true);
		GetGameObject(Components.Button_Icon).SetActive(value: true);
		// Assigns onClick directly, replacing any handler already on the button.
		UIEventListener.Get(GetGameObject(Components.Button_Icon)).onClick = OnClick_Harvest;
		Vector3 localPosition = Vector3.zero;
		// Fixed offset of (-2.3, 3.3, -2.3) from the parent.
		localPosition.x -= 2.3f;
		localPosition.y += 3.3f;
		localPosition.z -= 2.3f;
		base.gameObject.transform.localPosition = localPosition;
		if (GameMain.Instance != null)
		{
			// Must be matched by the removal in Close; otherwise the event keeps a reference to
			// this dialog.
			GameMain.Instance.onChangeScene += onSceneChange;
		}
	}

	public void LoadResource()
	{
		// Creates the effect only once and keeps it hidden until ShowFx; it needs both the harvest
		// center and its fx root.
		if (!(_territoryHarvestCenter == null) && !(_territoryHarvestCenter._fxRoot == null) && fxGO == null)
		{
			fxGO = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WorldMap_CollectIcon, _territoryHarvestCenter._fxRoot.gameObject);
			fxGO.gameObject.SetActive(value: false);
		}
	}

	public override void SetControl()
	{
		base.SetControl();
		// Without the Territory singleton, the earlier state and icon are kept.
		if (NrTSingleton<Territory>.Instance == null)
		{
			return;
		}
		_curState = State.NONE;
		if (NrTSingleton<Territory>.Instance.IsValidProduceResourceAll())
		{
			_curState |= State.HARVEST;
			GetControl<TweenAlpha>(Components.Icon).Play(forward: true);
			// A zero-duration tween to alpha 1 makes the icon fully opaque at once.
			TweenAlpha.Begin(GetControl<TweenAlpha>(Components.Icon).gameObject, 0f, 1f, 0f);
		}
		UpdateState();
	}

	public override void Close()
	{
		// Returns the pooled effect before the base Close runs; fxGO may still be null if it was
		// never acquired.
		FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_WorldMap_CollectIcon, fxGO);
		if (GameMain.Instance != null)
		{
			GameMain.Instance.onChangeScene -= onSceneChange;
		}
		base.Close();
	}

	public void UpdateState()
	{
		if ((_curState & State.HARVEST) != 0)
		{
			SetActive(Components.Icon, true);
		}
		else
		{
			SetActive(Components.Icon, false);
		}
	}

	private void OnClick_Harvest(GameObject sender)
	{
		// At storage capacity no request is sent, and the capacity-limit message is shown instead.
		if (NrTSingleton<Territory>.Instance.IsOverProduce())
		{
			MessageBoxDlg.Open_ResourceCapacityLimit();
		}
		else
		{
			NFlatBufferBuilder.SendBytes<GS_PRODUCTION_ALL_REQ>(ePACKET_ID.GS_PRODUCTION_ALL_REQ, ePACKET_ID.GS_PRODUCTION_ALL_ACK, () => GS_PRODUCTION_ALL_REQ.CreateGS_PRODUCTION_ALL_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID), true);
		}
	}

	private void onSceneChange(Framework.CFSM.CoState state)
	{
		if (fxGO != null)
		{
			fxGO.gameObject.SetActive(value: false);
		}
	}

	public override void ShowFx()
	{
		if (!(_territoryHarvestCenter == null) && !(_territoryHarvestCenter._fxRoot == null))
		{
			if (fxGO == null)
			{
				fxGO = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WorldMap_CollectIcon, _territoryHarvestCenter._fxRoot.gameObject);
			}
			if (fxGO != null)
			{
				// Turning the object off and then on again reactivates it, so each call replays
				// the effect.
				fxGO.gameObject.SetActive(value: false);
				fxGO.gameObject.SetActive(value: true);
			}
		}
	}
}
