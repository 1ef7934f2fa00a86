/*
 * Plain data holders for the field map. FieldObjBuilder describes one object on a grid cell,
 * FieldFleetBuilder describes a fleet moving from an origin cell to a target cell, and
 * HeadupBuilder carries a small flag for an object's overlay. FieldObjBuilder derives its position
 * key, footprint size and sub-kind from its coordinates and cell occupancy, and compares only a
 * chosen subset of fields with ==. FieldFleetBuilder holds local timing values: FixedUpdateTime
 * counts them down, GetTimeRemainRatio turns them into a progress fraction, and UpdateTimeData and
 * UpdateStateData refresh the timing and state groups separately from a newer builder.
 */
using DEFINE;
using Datas;

namespace GameLogic
{
	namespace Field
	{
		[System.Serializable]
		public struct FieldObjBuilder
		{
			public string title;
			public short x;
			public short y;
			public FieldCell cell;
			public short level;

			/// <summary>
			/// Computed on every read, so it follows any later change to x or y.
			/// </summary>
			public int posKey { get { return Field.GetPosKey(x, y); } }

			public int ndtKind;
			public int realKind;

			public long carrierID;
			public int carrierLevel;
			public long createtime;
			public long withdrawtime;

			public int size;

			public int maxDurability;
			public int durability;

			public GameDefine.eRESOURCE_TYPE resourceType;

			public AssalutState assalutState;

			public long uid;
			public long guildID;
			public GameDefine.eFIELD_OBJECT_STATUS fieldObjStatus;
			public string guidNickName;
			public short flagID;
			public short symbolID;

			public FieldType fieldType;

			//툴용
			public bool isAI;

			public int lordImgIdx;
			public string profilePath;

			public byte IsGuildRegion;

			public long userSN;

			public int variation;

			public int IsPlunderEquipItem;

			public bool IsShieldSystem;

			public long airStrikeDefenceFailTime;
			public int airStrikeDefenceFailCount;

			public string titleTextKey;

			public int UnconditionalGiveItemKind;

			public short nationalID;

			public int ResourceBonusRatio;
			public HeadupBuilder resSupport;

			public PROTOCOL.COMMON.CARRIER_SAIL_PAINTING carrierPainting;

			public short otherPos_x;
			public short otherPos_y;

			
			public bool IsEmpireNPC
			{
				get
				{
					// Any title containing '@' counts, before the legend check is tried; a null
					// title throws here.
					if (title.Contains("@")) return true;
					return IsSummonEmpireNPC;
				}
			}

			public bool IsEmpireVeteranNPC
			{
				get
				{
					return title.Contains("VETERAN");
				}
			}

			public bool IsSummonEmpireNPC
			{
				get
				{
					// A LEGEND title counts only if the text looked up for it does not contain
					// 'noTextGroup'.
					if (title.Contains("LEGEND"))
					{
						string text = ValtaNix.NTextManager.Instance.GetText(title);
						if (!text.Contains("noTextGroup")) return true;
					}

					return false;
				}
			}

			#region	Equals

			public bool IsEmperor()
			{
				// Needs both a monster cell and a kind that LegendEmperorInfo accepts as an
				// emperor.
				return cell.occupancy == Field.Occupancy.Monster && LegendEmperorInfo.IsEmperor(ndtKind);
			}

			/// <summary>
			/// Falls back to ValueType equality, which compares every field, while == below checks
			/// only a subset, so the two can give different answers.
			/// </summary>
			public override bool Equals(object obj)
			{
				return base.Equals(obj);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			public static bool operator ==(FieldObjBuilder a , FieldObjBuilder b)
			{
				// Durability, uid, guild id, timings and the other fields left out here do not
				// count, so builders that differ only in those compare equal.
				if (a.posKey         != b.posKey         ||
					a.ndtKind        != b.ndtKind        ||
					a.level          != b.level          ||
					a.realKind       != b.realKind       ||
					a.cell.bitFields != b.cell.bitFields ||
					a.title          != b.title          ||
					a.flagID         != b.flagID         ||
					a.guidNickName   != b.guidNickName   ||
					a.symbolID       != b.symbolID       ||
					a.nationalID     != b.nationalID     ||
					a.IsPlunderEquipItem	!= b.IsPlunderEquipItem	||
					a.IsShieldSystem		!= b.IsShieldSystem		||
					a.airStrikeDefenceFailTime != b.airStrikeDefenceFailTime ||
					a.airStrikeDefenceFailCount != b.airStrikeDefenceFailCount)
					return false;

				return true;
			}

			public static bool operator !=(FieldObjBuilder a, FieldObjBuilder b)
			{
				return !(a == b);
			}
			#endregion	//	Equals

			/// <summary>
			/// Size is stored rather than computed, so it must be called again after the cell
			/// changes. Monster gives 3, occupancies at or after CarrierArmy_Allow in enum order
			/// give 2, and the rest give 1.
			/// </summary>
			public void CalcSize()
			{
				if (cell.occupancy == Field.Occupancy.Monster)
				{
					size = 3;
				}
				else if (cell.occupancy >= Field.Occupancy.CarrierArmy_Allow)
					size = 2;
				else
					size = 1;
			}

			public override string ToString()
			{
				return string.Format("({0}, {1}) {2} lv:{3} k:{4}", x, y, cell.ToString(), level, realKind);
			}

			public int GetSubKind()
			{
				if (IsEmperor())
				{
					// Emperors get the value one past Monster, which keeps them apart from
					// ordinary monster cells.
					return (int)Field.Occupancy.Monster + 1;
				}

				return (int)cell.occupancy;
			}
		}

		public struct FieldFleetBuilder
		{
			public long	fleetIId;

			public short	xOrigin;
			public short	yOrigin;
			public short	xTarget;
			public short	yTarget;
			public float	sizeTarget;	//	monster size(1 or 3)
			public Field.Occupancy occTarget;



			public long		UserId;
			public FieldType	fieldType;			//	이 필드는 길드전 상대편인가 아닌가를 알려준다.
			public string	guildName;
			public string	NickName;
			public FleetState state;
			public GameDefine.eFIELD_COMMAND_TYPE fieldCommand;
			public byte fieldMoveType; //1: 기본, 2: 액시던트
			public long[]	value;			//	network setting을 이용해서 생성되는 데이터. int*short*long*...	1~4개

			public int ShipCnt;	// 함선 수

			public long StartTime;
			public long CompleteTime;
			public float	timeToComplete;		//	servertime*servertime
			public float	timeRemains;		//	remains time to complete
			public float	acceleration;		//	speed start
			public float	accposition;		//	m/s
			public float	m_fDelayStartTime;
			public float	m_fDelayCompleteWaitTime;		//	모든 애니메이션이 끝나고 행군 작전이 끝날때까지 기다리는 시간.

			public uint		m_CarrierStatus;

			public int m_CarrierKind;

			public byte autoRepair;

			/// <summary>
			/// Copies only movement timing; state, command and ship count are left to
			/// UpdateStateData.
			/// </summary>
			public void	UpdateTimeData(ref FieldFleetBuilder ffb)
			{
				acceleration		= ffb.acceleration;
				accposition			= ffb.accposition;
				StartTime			= ffb.StartTime;
				CompleteTime		= ffb.CompleteTime;
				timeToComplete		= ffb.timeToComplete;
				timeRemains			= ffb.timeRemains;
				m_fDelayStartTime				= ffb.m_fDelayStartTime;
				m_fDelayCompleteWaitTime		= ffb.m_fDelayCompleteWaitTime;
			}

			public void UpdateStateData(ref FieldFleetBuilder ffb)
			{
				state = ffb.state;
				fieldCommand = ffb.fieldCommand;
				fieldMoveType = ffb.fieldMoveType;
				// Array assignment shares the reference, so later changes to the source array also
				// show here.
				value = ffb.value;
				ShipCnt = ffb.ShipCnt;
			}

			public float	GetTimeRemainRatio()
			{
				// Progress starts at accposition and covers the rest up to 1 by the clamped
				// elapsed share of the window between the two delays. E.g. accposition 0.2,
				// timeToComplete 10, both delays 1, timeRemains 5: 1-(4/8)=0.5, and
				// 0.2+0.5*0.8=0.6.
				float	prg	=	accposition + UnityEngine.Mathf.Clamp01(1.0f - ((timeRemains - m_fDelayCompleteWaitTime) / (timeToComplete - m_fDelayStartTime - m_fDelayCompleteWaitTime))) * (1.0f - accposition);
				return	prg;
			}

			public void FixedUpdateTime()
			{
				// Each call removes one frame's delta, so it must run once per frame. timeRemains
				// can drop below zero; the ratio clamps that.
				timeRemains	-=	UnityEngine.Time.deltaTime;
			}

			public override string ToString()
			{
				return string.Format("ACC:{0}:{1} --- TIME:{2}:{3} --- RMN:{4}:{5} --- PR:{6}", acceleration, accposition, StartTime, CompleteTime, timeRemains, timeToComplete, GetTimeRemainRatio());
			}

			public bool IsMyFleetBuilder(long userID)
			{
				return UserId == userID;
			}
		}

		/// <summary>
		/// State and value sit in private serialized fields, so Unity keeps them but code can set
		/// them only through the constructor.
		/// </summary>
		[System.Serializable]
		public class HeadupBuilder
		{
			[UnityEngine.SerializeField]
			EHeadupState		mState;

			[UnityEngine.SerializeField]
			long				mValue1;

			public HeadupBuilder(EHeadupState state, long value1)
			{
				mState	= state;
				mValue1	= value1;
			}

			public enum EHeadupState : int
			{
				None			= 0,
				ResourceSupport	= 1,
			}


			#region	get,set
			public long	Value1		{		get { return	mValue1;		}		}

			public bool	IsCanRequestResourceSupport
			{
				get
				{
					// True only for ResourceSupport; None gives false.
					if (mState == EHeadupState.ResourceSupport) return true;
					return false;
				}
			}
			#endregion
		}//	public class HeadupBuilder
	}	//  namespace Field
}       //  namespace GameLogic
