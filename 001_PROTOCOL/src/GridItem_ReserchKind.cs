/*
 * Shows one research collection set as an icon with its localized name, plus a glow effect that
 * can be switched on. GridItem_ReserchKindInfo copies the set and skill fields from a
 * TreasureCollectionInfoData record and reads the skill's current level from ActiveSkillManager.
 * SetGridData fills the labels and then calls InitAnimator, which finds the Fx_Sprite_Glow child,
 * hides it and caches its Animator for SetGlow.
 */
using UnityEngine;

public class GridItem_ReserchKindInfo : InfinityGridItemInfo
	{
		public int setKind
		{
			get;
			private set;
		}

		public string setName
		{
			get;
			private set;
		}

		public string iconName
		{
			get;
			private set;
		}

		public int skillLevel
		{
			get;
			private set;
		}

		public string illustName
		{
			get;
			private set;
		}

		public int skillKind
		{
			get;
			private set;
		}

		public GridItem_ReserchKindInfo(Datas.TreasureCollectionInfoData dataInfo)
		{
			setKind = dataInfo.SetKind;
			setName = dataInfo.SetName;
			iconName = dataInfo.SkillIcon;
			illustName = dataInfo.IllustName;
			skillKind = dataInfo.SkillKind;
			skillLevel = 0;
			// The level stays 0 when ActiveSkillManager has no skill of this kind.
			ActiveSkill activeSkill = NrTSingleton<ActiveSkillManager>.Instance.Get(dataInfo.SkillKind);
			if (activeSkill != null)
			{
				skillLevel = activeSkill.Level;
			}
		}
	}

	public class GridItem_ReserchKind : InfinityGridItem
	{
		public enum Components
		{
			Fx_Sprite_Glow,
			Sprite_Skillicon,
			Label_Kindname
		}

		private GridItem_ReserchKindInfo _info;

		private Animator _anim;

		private Transform _fxGlow;

		public override void BindControls()
		{
			base.BindControls();
			BindControl<GridItem_ReserchKind.Components>();
		}

		protected override void BindEvents()
		{
			base.BindEvents();
		}

		/// <summary>
		/// Clears the info and hides the glow, if one has been found, so a reused row does not keep
		/// glowing.
		/// </summary>
		public override void OnClear()
		{
			_info = null;
			if (_fxGlow != null)
			{
				_fxGlow.gameObject.SetActive(value: false);
			}
		}

		public override void SetGridData(params object[] obj)
		{
			base.SetGridData(obj);
			_info = (obj[1] as GridItem_ReserchKindInfo);
			if (_info != null)
			{
				SetSprite(GridItem_ReserchKind.Components.Sprite_Skillicon, _info.iconName, false);
				SetText(GridItem_ReserchKind.Components.Label_Kindname, ValtaNix.NTextManager.Instance.GetText(_info.setName));
			}
			// Runs even when the info is null, so the glow is hidden each time data is set.
			InitAnimator();
		}

		private void InitAnimator()
		{
			_fxGlow = TransformExtensionMethods.FindChildRecursive(base.transform, "Fx_Sprite_Glow");
			_fxGlow.gameObject.SetActive(value: false);
			_anim = _fxGlow.GetComponent<Animator>();
		}

		public GridItem_ReserchKindInfo GetInfo()
		{
			return _info;
		}

		/// <summary>
		/// Returns early if no glow has been found yet. Enabling it rebinds the animator, so
		/// CircleGroup_Scale plays from its start each time.
		/// </summary>
		public void SetGlow(bool enable)
		{
			if (null == _fxGlow)
			{
				return;
			}
			_fxGlow.gameObject.SetActive(enable);
			if (enable)
			{
				_anim.Rebind();
				_anim.Play("CircleGroup_Scale", 0);
			}
		}
	}
