/*
 * Holds the result of one damage step: per-target hit records in m_AttackData, plus counters for
 * destroyed units, HP lost per unit type, missile use, wall HP and ratio values. Clear zeroes
 * everything and runs from the constructor. Copy overwrites this instance from another one and
 * rebuilds each AttackData, along with its crowd-control list, as new objects, so the two
 * instances share no records.
 */
using System.Collections.Generic;
using Framework;
using DEFINE;

public class Damage
{		
	public List<AttackData> m_AttackData = new List<AttackData>();
	public int m_deadArmored;
	public int m_deadTank;
	public int m_deadArtillery;
	public int m_deadMissile;

	public int m_decHPObject;		
	public int m_decHPArmored;	
	public int m_decHPTank;		
	public int m_decHPArtillery;	

	public int m_decMissile;
	public int m_decUseMissile;
	public GameDefine.eMISSILE_TARGET_TYPE m_decUseMissileTargetType;
	public int m_decHPWall;

	public double m_ratioHPArmored;	
	public double m_ratioHPTank;	
	public double m_ratioHPArtillery;

	public float m_ratioDurability;

	public int m_curUnitCount;	
	public int m_unitCount;	

	// 생성자
	public Damage()
	{
		Clear();
	}

	// 지우기
	public void Clear()
	{
		m_AttackData.Clear();
		
		m_deadArmored = 0;
		m_deadTank = 0;
		m_deadArtillery = 0;
		m_deadMissile = 0;

		m_decHPObject = 0;
		m_decHPArmored = 0;
		m_decHPTank = 0;
		m_decHPArtillery = 0;
		m_ratioHPArmored = 0;
		m_ratioHPTank = 0;
		m_ratioHPArtillery = 0;

		m_decMissile = 0;
		m_decUseMissile = 0;
		m_decUseMissileTargetType = 0;
		m_decHPWall = 0;

		m_ratioDurability = 0;
		
		m_curUnitCount = 0;
		m_unitCount = 0;
	}

	// 복사하기.
	public void Copy(Damage damage)
	{
		// The old list object is emptied before it is replaced, so any other reference to it also
		// sees it empty; a null damage argument throws here.
		m_AttackData.Clear();
		// ConvertAll builds a fresh list, and each record is rebuilt through the full constructor,
		// which copies the crowd-control entries into a new list of its own.
		m_AttackData = damage.m_AttackData.ConvertAll(attackData => { return new AttackData(attackData.m_iIndex, attackData.m_TargetUID, attackData.m_eTargetType, attackData.m_eTargetHitType, attackData.m_isCriticalDamaged, attackData.m_iAttackDamage, attackData.m_eSkillKind, attackData.m_eBulletType, attackData.m_eCCList); });

		m_deadArmored = damage.m_deadArmored;
		m_deadTank = damage.m_deadTank;
		m_deadArtillery = damage.m_deadArtillery;
		m_deadMissile = damage.m_deadMissile;


		m_decHPObject = damage.m_decHPObject;		
		m_decHPArmored = damage.m_decHPArmored;	
		m_decHPTank = damage.m_decHPTank;		
		m_decHPArtillery = damage.m_decHPArtillery;	

		m_decHPObject = damage.m_decHPObject;	
		m_decMissile = damage.m_decMissile;
		m_decUseMissile = damage.m_decUseMissile;
		m_decUseMissileTargetType = damage.m_decUseMissileTargetType;

		m_decHPWall = damage.m_decHPWall;

		m_ratioHPArmored = damage.m_ratioHPArmored;	
		m_ratioHPTank = damage.m_ratioHPTank;
		m_ratioHPArtillery = damage.m_ratioHPArtillery;

		m_ratioDurability = damage.m_ratioDurability;

		m_curUnitCount = damage.m_curUnitCount;	
		m_unitCount = damage.m_unitCount;	
	}

	public class AttackData
	{		
		public int m_iIndex;

		public long m_TargetUID;										// 타겟 UID(유닛, 포탑)
		public CEachCombatObject.eCOMBAT_OBJECT_TYPE m_eTargetType;		// 타겟 타입(유닛, 포탑)		
		public GameDefine.eCOMBAT_HIT_TYPE m_eTargetHitType;			// 타겟 Hit 타입
		public bool m_isCriticalDamaged;								// 피해 입혔는지?
		public int m_iAttackDamage;										// 유닛-피해값
		public GameDefine.eSHIP_SKILL_KIND m_eSkillKind;				// 스킬 사용으로 피해.
		public GameDefine.eREPLAY_SHIP_BULLET_TYPE m_eBulletType;		// 공격 유형(기본, 유닛, 대파도, 대유닛)
		/// <summary>
		/// Created by the field initializer before either constructor body runs, so both
		/// constructors can clear and fill it.
		/// </summary>
		public List<GameDefine.eCROWD_CONTROL_KIND> m_eCCList = new List<GameDefine.eCROWD_CONTROL_KIND>();		// 군중 제어(CC기 Crowd Control기 리스트)				

		/// <summary>
		/// Index-only constructor: every other field starts at its NONE or zero value, and the
		/// crowd-control list starts empty.
		/// </summary>
		public AttackData(int iIndex)
		{
			m_iIndex = iIndex;

			m_TargetUID = 0;
			m_eTargetType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_NONE;
			m_eTargetHitType = GameDefine.eCOMBAT_HIT_TYPE.eCOMBAT_HIT_TYPE_NONE;
			m_isCriticalDamaged = false;
			m_iAttackDamage = 0;
			m_eSkillKind = GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE;
			m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.eREPLAY_SHIP_BULLET_TYPE_NONE;
			m_eCCList.Clear();
		}
		
		public AttackData(int iIndex, long lTargetUID, CEachCombatObject.eCOMBAT_OBJECT_TYPE eTargetType, GameDefine.eCOMBAT_HIT_TYPE eTargetHitType, bool isCriticalDamaged, int iAttackDamage, GameDefine.eSHIP_SKILL_KIND eSkillKind, GameDefine.eREPLAY_SHIP_BULLET_TYPE eBulletType, List<GameDefine.eCROWD_CONTROL_KIND> CCList = null)
		{
			m_iIndex = iIndex;

			m_TargetUID = lTargetUID;
			m_eTargetType = eTargetType;
			m_eTargetHitType = eTargetHitType;
			m_isCriticalDamaged = isCriticalDamaged;
			m_iAttackDamage = iAttackDamage;
			m_eSkillKind = eSkillKind;
			m_eBulletType = eBulletType;

			m_eCCList.Clear();
			// A null CCList leaves the list empty; entries are copied one by one, so later changes
			// to the caller's list don't reach this record.
			if (CCList != null)
			{
				CCList.ForEach(data => {
					m_eCCList.Add(data);
				});
			}
		}

		/// <summary>
		/// Resets every field except m_iIndex, which keeps the value given to the constructor.
		/// </summary>
		public void Clear()
		{
			m_TargetUID = 0;
			m_eTargetType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_NONE;
			m_eTargetHitType = GameDefine.eCOMBAT_HIT_TYPE.eCOMBAT_HIT_TYPE_NONE;
			m_isCriticalDamaged = false;
			m_iAttackDamage = 0;
			m_eSkillKind = GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE;
			m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.eREPLAY_SHIP_BULLET_TYPE_NONE;
			m_eCCList.Clear();	
		}		
	}	
}
