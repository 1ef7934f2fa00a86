/*
 * Shows one active skill in a grid and keeps its look in step with the skill's live state.
 * GridItem_ActiveSkillInfo copies a treasure collection entry's set and skill fields, the skill's
 * current level and whether the treasure at position 0 can level up. SetGridData binds the info,
 * looks up the live ActiveSkill, sets up the glow animator and applies the current state. Update
 * then restyles the item whenever the skill's previous and current states differ, and rewrites the
 * timer text every frame. Select and SetNew let the owning list toggle the highlight and the new
 * mark.
 */
using GameLogic.Buff;
using UnityEngine;
using ValtaNix;
using NDream;

public class GridItem_ActiveSkillInfo : InfinityGridItemInfo
{
	public int setKind { get; private set; }
	public string setName { get; private set; }
	public string iconName { get; private set; }
	public int skillLevel { get; private set; }
	public string illustName { get; private set; }
	public int skillKind { get; private set; }

	public bool isNew { get; set; }

	public GridItem_ActiveSkillInfo( Datas.TreasureCollectionInfoData dataInfo )
	{
		setKind = dataInfo.SetKind;
		setName = dataInfo.SetName;
		iconName = dataInfo.SkillIcon;
		illustName = dataInfo.IllustName;
		skillKind = dataInfo.SkillKind;

		skillLevel = 0;
		// When the manager has no skill of this kind, skillLevel stays 0.
		ActiveSkill skillInfo = NrTSingleton<ActiveSkillManager>.Instance.Get( dataInfo.SkillKind );
		if ( null != skillInfo )
			skillLevel = skillInfo.Level;

		// isNew looks only at the entry's position 0.
		isNew = NrTSingleton<Inventory>.Instance.TreasureInven.CanLevelUp(dataInfo.GetPosition(0));
	}
}

public class GridItem_ActiveSkill : InfinityGridItem
{
	public enum Components : int
	{
		[ComponentAttribute( "Fx_Sprite_Glow" )]
		Fx_Sprite_Glow = 0,
		[ComponentAttribute( "FX_UI_ActiveSkill_On" )]
		FX_UI_ActiveSkill_On,
		[ComponentAttribute( "Sprite_Skillicon" )]
		Sprite_Skillicon,
		[ComponentAttribute( "Label_Kindname" )]
		Label_Kindname,
		[ComponentAttribute( "Label_CoolTime" )]
		Label_CoolTime,
		[ComponentAttribute( "Sprite_back" )]
		Sprite_back,
		[ComponentAttribute( "Icon_Lock" )]
		Icon_Lock,
		[ComponentAttribute( "New_Center" )]
		New_Center,
	}
	
	GridItem_ActiveSkillInfo _info = null;
	ActiveSkill _skill = null;

	private Animator _anim = null;
	private Transform _fxGlow = null;
	private GameObject _new = null;
	private GameObject _lock = null;
	private UISprite _icon = null;
	private UILabel _cooldowntext = null;
	private UILabel _desctext = null;

	private Color _activecolor = new Color(1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Half brightness, used for the icon and name of a locked skill.
	/// </summary>
	private Color _inactivecolor = new Color(0.5f, 0.5f, 0.5f);
	private Color _warningcolor = new Color(1.0f, 0.09f, 0.09f);

	public override void BindControls()
	{
		base.BindControls();
		
		//--------------------------------------------
		// Components
		//--------------------------------------------
		BindControl<Components>();
		_new = GetGameObject(Components.New_Center);
		_lock = GetGameObject(Components.Icon_Lock);
		_cooldowntext = GetControl<UILabel>(Components.Label_CoolTime);
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	/// <summary>
	/// Drops the info and hides the glow. _skill is left as it is.
	/// </summary>
	public override void OnClear()
	{
		_info = null;

		if (null != _fxGlow)
			_fxGlow.gameObject.SetActive(false);

	}

	public override void SetGridData( object[] obj )
	{
		base.SetGridData( obj );

		_info = obj[1] as GridItem_ActiveSkillInfo;

		// 컨텐츠 세팅
		if( _info != null )
		{
			// _icon and _desctext are fetched only here, when info is present; every later state
			// method writes to them.
			_icon = GetControl<UISprite>(Components.Sprite_Skillicon);
			_desctext = GetControl<UILabel>(Components.Label_Kindname);
			_desctext.text = NTextManager.Instance.GetText(_info.setName);
		}

		// The live skill is looked up by skillKind. If none exists, the error is logged and
		// OnChangeSkillState returns without styling.
		_skill = NrTSingleton<ActiveSkillManager>.Instance.Get(_info.skillKind);

		if (_skill == null)
			WDebug.FLogError("ActiveSkill NOT exists");

		InitAnimator();
		OnChangeSkillState();

	}

	private void InitAnimator()
	{
		// The glow is found by name anywhere under this item. Because this runs on every
		// SetGridData, each rebind starts with the glow hidden.
		_fxGlow = transform.FindChildRecursive("Fx_Sprite_Glow");
		_fxGlow.gameObject.SetActive(false);
		_anim = _fxGlow.GetComponent<Animator>();
	}

	public GridItem_ActiveSkillInfo GetInfo()
	{
		return _info;
	}

	/// <summary>
	/// Does nothing until InitAnimator has found the glow. Enabling it rebinds the animator, so the
	/// scale animation restarts from the beginning on layer 0.
	/// </summary>
	public void SetGlow( bool enable )
	{
		if( null == _fxGlow )
			return;

		_fxGlow.gameObject.SetActive( enable );
		if ( enable )
		{
			_anim.Rebind();
			_anim.Play("CircleGroup_Scale", 0);
		}
	}

	public void Update()
	{
		if (_skill != null)
		{
			// A state change triggers a full restyle, while the timer text is refreshed on every
			// frame.
			if (_skill.PrevState != _skill.CurState)
			{
				OnChangeSkillState();
			}

			UpdateSkillState();
		}
	}

	public void OnChangeSkillState()
	{
		if (_info == null || _skill == null)
			return;

		// The icon, new mark and name are reloaded from the collection table before the colors are
		// applied.
		SetContents();

		// Only ONACTIVE and ONCOOLDOWN show the timer label: yellow while active and gray while
		// cooling down. Only ONACTIVE turns on the active effect, and only LOCK shows the lock
		// icon and dims the icon and name.
		switch (_skill.State())
		{
		case ActiveSkill.ACTIVE_SKILL_STATE.LOCK:
			_lock.SetActive(true);
			_icon.color = _inactivecolor;
			_desctext.color = _inactivecolor;
			_cooldowntext.gameObject.SetActive(false);
			SetActive(GridItem_ActiveSkill.Components.FX_UI_ActiveSkill_On, false);
			break;
		case ActiveSkill.ACTIVE_SKILL_STATE.UNLOCK:
			_lock.SetActive(false);
			_icon.color = _activecolor;
			_desctext.color = _activecolor;
			_cooldowntext.gameObject.SetActive(false);
			SetActive(GridItem_ActiveSkill.Components.FX_UI_ActiveSkill_On, false);
			break;
		case ActiveSkill.ACTIVE_SKILL_STATE.READY:
			_lock.SetActive(false);
			_icon.color = _activecolor;
			_desctext.color = _activecolor;
			_cooldowntext.gameObject.SetActive(false);
			SetActive(GridItem_ActiveSkill.Components.FX_UI_ActiveSkill_On, false);
			break;
		case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
			_lock.SetActive(false);
			_icon.color = _activecolor;
			_desctext.color = _activecolor;
			_cooldowntext.gameObject.SetActive(true);
			_cooldowntext.color = new Color32(255, 210, 76, 255);
			SetActive(GridItem_ActiveSkill.Components.FX_UI_ActiveSkill_On, true);
			break;
		case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
			_lock.SetActive(false);
			_icon.color = _activecolor;
			_desctext.color = _activecolor;
			_cooldowntext.gameObject.SetActive(true);
			_cooldowntext.color = Color.gray;
			SetActive(GridItem_ActiveSkill.Components.FX_UI_ActiveSkill_On, false);
			break;
		}

	}


	private void SetContents()
	{
		if (_info == null || _skill == null)
		{
			return;
		}

		// The table entry is looked up again by set kind. If it is missing, the icon and name stay
		// unchanged.
		Datas.TreasureCollectionInfoData infoData = Datas.TreasureCollectionInfo.FindBySetKind(_info.setKind);

		if (null == infoData)
			return;

		SetInfo(infoData);
	}

	/// <summary>
	/// A selected item gets a near-black name over the visible back sprite. An unselected item gets
	/// a light blue name, and the back sprite is hidden.
	/// </summary>
	public void Select(bool select)
	{
		if (select)
			SetTextColor(Components.Label_Kindname, new Color(0.04f, 0.04f, 0.05f));
		else
			SetTextColor(Components.Label_Kindname, new Color(0.76f, 0.88f, 0.99f));

		SetActive(Components.Sprite_back, select);
	}

	private void SetInfo( Datas.TreasureCollectionInfoData info )
	{
		if ( info == null || _info == null)
			return;

		SetActive(Components.New_Center, _info.isNew);

		_icon.spriteName = info.SkillIcon;
		_desctext.text = string.Format( NTextManager.Instance.GetText(_info.setName) );
	}


	private void UpdateSkillState()
	{
		// In the other states the timer text is not touched. Active time or remaining cooldown
		// goes through TimeToString.
		switch (_skill.State())
		{
		case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
			_cooldowntext.text = PublicMethod.TimeToString(_skill.ActiveTime());
			break;
		case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
			_cooldowntext.text = PublicMethod.TimeToString(_skill.RemainCooldown());
			break;
		}
	}

	/// <summary>
	/// The flag is written into the shared info object, so the mark stays the same when the same
	/// info is bound again.
	/// </summary>
	public void SetNew(bool setnew)
	{
		_info.isNew = setnew;
		SetActive(Components.New_Center, _info.isNew);
	}
}
