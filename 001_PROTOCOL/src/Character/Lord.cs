/*
 * Holds the player lord's state: level and experience, stamina with time-based regeneration, sack
 * points, battle power parts, skill points, equipment slots and profile data. SetLevel caches the
 * LordInfoData row for the current level. Max stamina, max sack and stamina regeneration read that
 * cached row, so before SetLevel finds a row they give 0 or the raw stored stamina. Buff totals
 * from the user's BuffStatManager adjust max stamina (kind 5200), the regen period (kind 3100) and
 * max sack (kind 8005). Stamina is stored with the time it was set, and reads add the regeneration
 * gained since then without writing it back.
 */
using GameLogic.BuffEx;
using System;
using System.Collections.Generic;

namespace Character
{
	public class Lord : ICharacter
	{
		/// <summary>
		/// UTC time of the last SetStamina, the base for regeneration.
		/// </summary>
		private float _staminaUpdatedTime;

		/// <summary>
		/// Experience needed to finish the current level, set by SetLevel.
		/// </summary>
		private long _maxExp;

		/// <summary>
		/// Row for the current level, null until SetLevel finds one.
		/// </summary>
		private Datas.LordInfoData m_pCachedLordInfo;

		private int _image;

		public long ProfilePathRefreshTime;

		private bool _OpenPrivacy;

		private int _region;

		/// <summary>
		/// One skill point kind, so only index 0 is used.
		/// </summary>
		private int[] _skillPoints = new int[1];

		/// <summary>
		/// Six slots indexed by the SLOT_TYPE value minus 1.
		/// </summary>
		private long[] _slots = new long[6];

		private List<PROTOCOL.COMMON.EQUIPMENT_INFO> m_equipments = new List<PROTOCOL.COMMON.EQUIPMENT_INFO>();

		private string _name = string.Empty;

		private string _profilePath = string.Empty;

		/// <summary>
		/// Progress inside the current level, 0 when the level span is 0.
		/// </summary>
		public float expRate => (_maxExp > 0) ? (GetCurrentExp() / (float)_maxExp) : 0f;

		public float staminaRate
		{
			get
			{
				int maxStamina = GetMaxStamina();
				if (maxStamina <= 0)
				{
					return 0f;
				}
				int stamina = GetStamina();
				return stamina / (float)maxStamina;
			}
		}

		public float sackRate
		{
			get
			{
				int maxSack = GetMaxSack();
				if (maxSack <= 0)
				{
					return 0f;
				}
				int sack = GetSack();
				return sack / (float)maxSack;
			}
		}

		/// <summary>
		/// With RequireExp 1000 for this level and 600 for the one below, _maxExp is 400. A missing
		/// row counts as 0.
		/// </summary>
		public override bool SetLevel(short i_level)
		{
			_level = i_level;
			m_pCachedLordInfo = Datas.LordInfo.Find(GetLevel());
			Datas.LordInfoData lordInfoData = Datas.LordInfo.Find((short)(GetLevel() - 1));
			long requireExp = (m_pCachedLordInfo != null) ? m_pCachedLordInfo.RequireExp : 0;
			long prevRequireExp = (lordInfoData != null) ? lordInfoData.RequireExp : 0;
			_maxExp = requireExp - prevRequireExp;
			return true;
		}

		public override short GetLevel()
		{
			return _level;
		}

		public override bool IncLevel()
		{
			// The assignment and SetLevel both set _level, so the level rises by one in total.
			SetLevel(_level = (short)(_level + 1));
			return true;
		}

		public int GetBaseCarrierBattlePower()
		{
			return GetCarrierBattlePower();
		}

		public override bool SetExp(long i_exp)
		{
			_exp = i_exp;
			return true;
		}

		public override long GetExp()
		{
			return _exp;
		}

		/// <summary>
		/// Experience earned inside the current level. _exp 750 with 600 required by the previous
		/// level gives 150. With no previous row, total experience is returned.
		/// </summary>
		public long GetCurrentExp()
		{
			Datas.LordInfoData lordInfoData = Datas.LordInfo.Find((short)(GetLevel() - 1));
			if (lordInfoData != null)
			{
				return _exp - lordInfoData.RequireExp;
			}
			return _exp;
		}

		public override bool SetStamina(int i_stamina)
		{
			_stamina = i_stamina;
			// Resets the regeneration base, so points gained before this call are not added again.
			_staminaUpdatedTime = PublicMethod.GetUTCDueDay();
			return true;
		}

		public override int GetStamina()
		{
			if (m_pCachedLordInfo == null)
			{
				return _stamina;
			}
			long now = PublicMethod.GetUTCDueDay();
			// On the first read with no time stamp, the stamp is set now and the stored value is
			// returned.
			if (_staminaUpdatedTime <= 0f)
			{
				_staminaUpdatedTime = now;
				return _stamina;
			}
			// The second term is just _staminaUpdatedTime, so elapsed is never negative even if
			// now is earlier than the stamp.
			float elapsed = (float)Math.Max(now, _staminaUpdatedTime) - (float)Math.Min(_staminaUpdatedTime, _staminaUpdatedTime);
			int kind = 3100;
			long regenPeriod = PublicMethod.REVISE_CLOSE_WAITINGTIME(User.Instance.GetBuffStatManager().GetTotal(kind, m_pCachedLordInfo.StaminaRegenPeriod, default(BuffCondition), null));
			long stamina = _stamina;
			if (_stamina < GetMaxStamina())
			{
				// Each buffed regen period adds one point. With elapsed 900 and a period of 300
				// that is 3, after REVISE_CLOSE_STORAGE. The result is capped at max stamina.
				stamina = (long)(_stamina + (float)PublicMethod.REVISE_CLOSE_STORAGE((double)elapsed / regenPeriod));
				stamina = UnityEngine.Mathf.Min(GetMaxStamina(), (int)stamina);
			}
			return (int)stamina;
		}

		/// <summary>
		/// Stored value without the regeneration GetStamina adds.
		/// </summary>
		public int GetLastUpdatedStamina()
		{
			return _stamina;
		}

		public void SetOpenPrivacy(byte openPrivacy)
		{
			_OpenPrivacy = ((openPrivacy != 0) ? true : false);
		}

		public bool GetOpenPrivacy()
		{
			return _OpenPrivacy;
		}

		public override bool SetSack(int i_sack)
		{
			_sackPoint = i_sack;
			return true;
		}

		public override int GetSack()
		{
			return _sackPoint;
		}

		public override bool SetAllBattlePower(long i_battlePower, int i_battleShipPower, int i_battleStrikingPower, int i_battleHousePower, int i_battleLordPower, int i_battleMakingPower, int i_battleReserchPower, int i_battleMissilePower, int i_battleSquadronPower, int i_battleCarrierPower)
		{
			// Shows the total before storing all parts in battlePwrData.
			User.Instance.ShowBattlePower(i_battlePower);
			battlePwrData.battlePower = i_battlePower;
			battlePwrData.ship_Power = i_battleShipPower;
			battlePwrData.striking_Power = i_battleStrikingPower;
			battlePwrData.house_Power = i_battleHousePower;
			battlePwrData.lord_Power = i_battleLordPower;
			battlePwrData.making_Power = i_battleMakingPower;
			battlePwrData.reserch_Power = i_battleReserchPower;
			battlePwrData.missile_Power = i_battleMissilePower;
			battlePwrData.squadron_Power = i_battleSquadronPower;
			battlePwrData.carrier_Power = i_battleCarrierPower;
			return true;
		}

		public int GetMaxStamina()
		{
			if (m_pCachedLordInfo == null)
			{
				return 0;
			}
			int kind = 5200;
			return (int)User.Instance.GetBuffStatManager().GetTotal(kind, m_pCachedLordInfo.StaminaDefault, default(BuffCondition), null);
		}

		public int GetMaxSack()
		{
			if (m_pCachedLordInfo == null)
			{
				return 0;
			}
			// This value is overwritten on the next line, so the result is the buffed total.
			int maxSack = m_pCachedLordInfo.SackMaxPoint;
			maxSack = (int)User.Instance.GetBuffStatManager().GetTotal(8005, m_pCachedLordInfo.SackMaxPoint, default(BuffCondition), null);
			return maxSack;
		}

		public bool IsFullStamina()
		{
			// Uses the regenerated stamina, not the stored value.
			if (GetStamina() >= GetMaxStamina())
			{
				return true;
			}
			return false;
		}

		public int GetTotalSkillPoint()
		{
			// Looks up the table by level instead of using the cached row.
			Datas.LordInfoData lordInfoData = Datas.LordInfo.Find(GetLevel());
			if (lordInfoData == null)
			{
				return 0;
			}
			return LordInfoDataExtensions.TotalPoint(lordInfoData);
		}

		/// <summary>
		/// Sums the one-element array, so it equals the kind 0 points.
		/// </summary>
		public int RemainSkillPoint()
		{
			int total = 0;
			for (int i = 0; i < _skillPoints.Length; i++)
			{
				total += _skillPoints[i];
			}
			return total;
		}

		/// <summary>
		/// Kinds of 1 or more are rejected, so only kind 0 is stored.
		/// </summary>
		public bool SetSkillPoint(int i_kind, int i_point)
		{
			if (i_kind >= 1)
			{
				return false;
			}
			_skillPoints[i_kind] = i_point;
			return true;
		}

		public int GetSkillPoint(int i_kind = 0)
		{
			if (i_kind < 0 || 1 <= i_kind)
			{
				return 0;
			}
			return _skillPoints[i_kind];
		}

		public bool SetSlotItem(SLOT_TYPE i_type, long i_itemKind)
		{
			// Types above SLOT_CAPTAIN are rejected. Others map to index type - 1.
			if (i_type > SLOT_TYPE.SLOT_CAPTAIN)
			{
				return false;
			}
			_slots[(int)i_type - 1] = i_itemKind;
			return true;
		}

		public long GetSlotItem(SLOT_TYPE i_type)
		{
			if (i_type > SLOT_TYPE.SLOT_CAPTAIN)
			{
				return 0L;
			}
			return _slots[(int)i_type - 1];
		}

		public bool RemoveItemInSlot(SLOT_TYPE i_type)
		{
			if (i_type > SLOT_TYPE.SLOT_CAPTAIN)
			{
				return false;
			}
			_slots[(int)i_type - 1] = 0L;
			return true;
		}

		public override void Update()
		{
		}

		/// <summary>
		/// Goes through SetStamina, so the regeneration base time is stamped here.
		/// </summary>
		public void Initialize(string i_name, int i_stamina, int i_image, string profilePath)
		{
			SetName(i_name);
			SetStamina(i_stamina);
			SetImage(i_image);
			SetProfilePath(profilePath);
		}

		public void SetName(string i_name)
		{
			_name = i_name;
		}

		public string GetName()
		{
			return _name;
		}

		public bool SetImage(int i_image)
		{
			_image = i_image;
			return true;
		}

		public int GetImage()
		{
			return _image;
		}

		public void SetProfilePath(string path)
		{
			_profilePath = path;
		}

		public string GetProfilePath()
		{
			return _profilePath;
		}

		/// <summary>
		/// Keeps only entries with _state 1 and puts their IDs into the matching slots. Slots
		/// missing from the new list keep their old item.
		/// </summary>
		public void SetEquipments(List<PROTOCOL.COMMON.EQUIPMENT_INFO> infos)
		{
			m_equipments.Clear();
			PROTOCOL.COMMON.EQUIPMENT_INFO equipmentInfo = null;
			for (int i = 0; i < infos.Count; i++)
			{
				equipmentInfo = infos[i];
				if (equipmentInfo != null && equipmentInfo._state == 1L)
				{
					SetSlotItem((SLOT_TYPE)equipmentInfo._type, equipmentInfo._id);
					m_equipments.Add(equipmentInfo);
				}
			}
		}

		/// <summary>
		/// Linear search that returns the first kept equipment with this ID, or null.
		/// </summary>
		public PROTOCOL.COMMON.EQUIPMENT_INFO GetEquipmentInfo(long id)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO result = null;
			for (int i = 0; i < m_equipments.Count; i++)
			{
				if (m_equipments[i] != null && m_equipments[i]._id == id)
				{
					result = m_equipments[i];
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public List<PROTOCOL.COMMON.EQUIPMENT_INFO> getEquipInfo()
		{
			return m_equipments;
		}

		public void SetRegion(int iRegion)
		{
			_region = iRegion;
		}
	}
}
