/*
 * Shows a building's level and attaches a "ready to upgrade" effect while the building can be
 * upgraded. While enabled, it listens for resource and forge changes and rechecks upgradability on
 * each one. The effect is taken from FXManager and handed back when the building no longer
 * qualifies or when the flag finishes closing.
 */
using UnityEngine;
using System.Collections.Generic;
using DEFINE;

public class N3DLevelFlag : UIForm
{
	public enum Components
	{
		Label_Level,
	}

	/// <summary>
	/// Set BuildingKind and BuildingPosIdx before any check runs, because CheckUpgradable reads
	/// both.
	/// </summary>
	int _buildingKind;
	public int BuildingKind 
	{ 
		get { return _buildingKind; }
		set { _buildingKind = value; }
	}

	int _buildingPosIdx;
	public int BuildingPosIdx
	{ 
		get { return _buildingPosIdx; }
		set { _buildingPosIdx = value; }
	}

	private UILabel _lblLevel;

	private GameObject _availableEffect;

	/// <summary>
	/// Subscriptions are paired with OnDisable, so hidden flags stop reacting to resource and forge
	/// events.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add( OnChangeResource );
		NrTSingleton<Inventory>.Instance.onChangeForge.Add( OnChangeForge );
	}

	void OnDestroy()
	{
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove( OnChangeResource );
		NrTSingleton<Inventory>.Instance.onChangeForge.Remove( OnChangeForge );
	}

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

		_lblLevel = GetControl< UILabel >( Components.Label_Level );
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		// Returns the pooled effect so it does not stay attached to the parent after the flag has
		// closed.
		ReleaseEffect();
	}

	public void SetLevel( int level )
	{
		if( _lblLevel != null )
		{
			_lblLevel.text = string.Format( "{0}", level );
		}
	}

	public void CheckUpgradable()
	{
		PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton< Territory >.Instance.GetBuildInfoFromPosIDX( _buildingPosIdx );

		// When the build info has status 5, the effect is removed and the upgrade check is
		// skipped. A missing build info falls through to the normal check.
		if( buildInfo != null && buildInfo.i8Status == 5 )
		{
			ReleaseEffect();
			return;
		}

		if( TerritoryController.Instance.IsEnableUpgrade( BuildingKind, BuildingPosIdx ) )
		{
			AcquireEffect();
		}
		else
		{
			ReleaseEffect();
		}
	}

	private void OnChangeResource( DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue )
	{
		CheckUpgradable();
	}

	private void OnChangeForge( int kind, int count )
	{
		CheckUpgradable();
	}

	private void OnUpgradeBuilding( int kind, int level )
	{	
		CheckUpgradable();
	}

	private void AcquireEffect()
	{
		// The effect is created only when none is held, so repeated resource events do not stack
		// effects.
		if( _availableEffect == null )
		{
			// The effect is parented to the flag's parent, not to the flag, so the flag's alpha
			// tween does not fade it. ActiveTween toggles it by hand instead.
			_availableEffect = FXManager.Instance.AcquireInstance( Recycler.KIND_OBJ.FB_EFFECT_READY_UPGRADE, gameObject.transform.parent.gameObject );
			if( _availableEffect != null )
			{
				_availableEffect.transform.localPosition = new Vector3( 0.6f, 2.2f, 1.2f );
			}
		}
	}

	private void ReleaseEffect()
	{
		if( _availableEffect != null )
		{
			FXManager.Instance.ReleaseInstance( Recycler.KIND_OBJ.FB_EFFECT_READY_UPGRADE, _availableEffect );
			_availableEffect = null;
		}
	}

	public void ActiveTween( bool visible )
	{
		if( visible )
		{
			// Fades the flag in over 0.3 s. The effect, if one exists, is shown or hidden at once.
			TweenAlpha.Begin( gameObject, 0.3f, 1.0f );

			if( _availableEffect != null )
				_availableEffect.gameObject.SetActive(true);
		}
		else
		{
			TweenAlpha.Begin( gameObject, 0.3f, 0 );

			if( _availableEffect != null )
				_availableEffect.gameObject.SetActive(false);
		}
	}
}
