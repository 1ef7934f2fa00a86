/*
 * Models a character's level, experience, stamina, sack points and fleet battle power. The setters
 * and incrementers here do nothing and return false, so only a subclass that overrides them can
 * change state. The getters read the protected fields, which stay at zero unless a subclass writes
 * them.
 */
using UnityEngine;
using GameLogic;
using Datas;

namespace Character
{
	/// <summary>
	/// Stores the total battlePower as its own long, next to the per-type int values; nothing here
	/// derives the total from the parts.
	/// </summary>
	public class BattlePower_Data
	{
		public int ship_Power;
		public int striking_Power;
		public int house_Power;
		public int lord_Power;
		public int making_Power;
		public int reserch_Power;
		public int missile_Power;
		public int squadron_Power;
		public int carrier_Power;
		public long battlePower;
	}
	
	/// <summary>
	/// A base class with no abstract members, so it can be created directly and behaves as a
	/// read-only, all-zero character.
	/// </summary>
	public class ICharacter
	{
		protected short _level;
		protected long _exp;
		protected int _stamina;
		protected int _sackPoint;

		/// <summary>
		/// Created per instance, so battle power is never shared between characters.
		/// </summary>
		protected BattlePower_Data battlePwrData = new BattlePower_Data();

		public ICharacter( ) {}
		/// <summary>
		/// False from these base setters means the change was not applied; overrides choose their
		/// own meaning.
		/// </summary>
		public virtual bool SetLevel( short i_level ) { return false; }
		public virtual short GetLevel() { return _level; }
		public virtual bool IncLevel() { return false; }
		public virtual bool SetExp( long i_exp ) { return false; }
		public virtual long GetExp() { return _exp; }
		public virtual bool IncExp( long i_exp ) { return false; }
		public virtual bool SetStamina( int i_stamina ) { return false; }
		public virtual int GetStamina() { return _stamina; }
		public virtual bool IncStamina( int i_stamina ) { return false; }
		public virtual bool DecStamina( int i_stamina ) { return false; }
		public virtual bool SetSack( int i_sack ) { return false; }
		public virtual int GetSack() { return _sackPoint; }

		//보유 함대 전투력 세팅 함수
		public virtual bool SetBattlePower( long i_battlePower ) { return false; }
		/// <summary>
		/// Takes the total plus one value for each ship type, in the same order as the fields of
		/// BattlePower_Data.
		/// </summary>
		public virtual bool SetAllBattlePower( long i_battlePower ,
			int  i_battleShipPower ,
			int  i_battleStrikingPower ,
			int  i_battleHousePower ,
			int  i_battleLordPower ,
			int  i_battleMakingPower ,
			int  i_battleReserchPower ,
			int  i_battleMissilePower ,
			int  i_battleSquadronPower ,
			int  i_battleCarrierPower) { return false; }

		//플레이어 보유 전투력 계산
		public virtual long GetBattlePower( ) { return battlePwrData.battlePower; }

		//보유 함선 타입별 전투력
		public virtual int GetShipBattlePower(){ return battlePwrData.ship_Power; }
		public virtual int GetStrikingBattlePower(){ return battlePwrData.striking_Power; }
		public virtual int GetHouseBattlePower(){ return battlePwrData.house_Power; }
		public virtual int GetLordBattlePower(){ return battlePwrData.lord_Power; }
		public virtual int GetMakingBattlePower(){ return battlePwrData.making_Power; }
		public virtual int GetReserchBattlePower(){ return battlePwrData.reserch_Power; }
		public virtual int GetMissileBattlePower(){ return battlePwrData.missile_Power; }
		public virtual int GetSquadronBattlePower(){ return battlePwrData.squadron_Power; }
		public virtual int GetCarrierBattlePower(){ return battlePwrData.carrier_Power; }

		/// <summary>
		/// Empty in the base class; a subclass that needs per-frame work overrides it.
		/// </summary>
		public virtual void		Update() {}
	}
}
