/*
 * Keeps the static registry of guild member units, a 30-slot array indexed by slot, and the
 * operations that fill, sync and clear it. Begin creates a unit from the recycle pool into a free
 * slot, and DestroyGuildMember tears it down and empties the slot. UpdateGuildMember compares the
 * user's member event UID list against the slots and rebuilds any slot that differs. The file also
 * limits how many tooltips show at once, resets the held unit, and sends the acceleration and
 * member event reward requests to the server.
 */
using System.Collections.Generic;
using System.Collections;
using FlatBuffers;
using ValtaNix;

using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;
using static DEFINE.GameDefine;


public partial class TerritoryUnit_GuildMember : TerritoryUnit
{
	/// <summary>
	/// Slot index is the array index; Begin's hard-coded bound of 30 matches this length.
	/// </summary>
	private static TerritoryUnit_GuildMember[]	unitList		= new TerritoryUnit_GuildMember[30];

	public static Queue<string> tooltipQueue = new Queue<string>();

	public static void UpdateTooltip()
	{
		// 점선 풍선말 - 동시에 3개까지만 띄워줌
		int visibleCount = 0; 
		for (int i = 0; i < unitList.Length; ++i)
		{
			if (unitList[i] != null && unitList[i].IsVisibleTooltip())
			{
				visibleCount++;
			}
		}
		
		// At most 3 tooltips are visible at once. For example, with 1 already showing, up to 2
		// shuffled members without one get a new tooltip.
		int enableTooltipCount = 3 - visibleCount;
		
		if (enableTooltipCount <= 0)
			return;
		
		
		List<TerritoryUnit_GuildMember> tooltipCandidates = new List<TerritoryUnit_GuildMember>();
		for (int i = 0; i < unitList.Length; ++i)
		{
			if (unitList[i] != null && unitList[i].IsVisibleTooltip() == false)
			{
				tooltipCandidates.Add(unitList[i]);
			}
		}

		if (tooltipCandidates.Count == 0)
			return;
		
		tooltipCandidates.Shuffle();
		
		for (int i = 0; i < enableTooltipCount && i < tooltipCandidates.Count; ++i)
		{
			tooltipCandidates[i].OpenRandomTooltip();
		}
	}
	
	public static TerritoryUnit_GuildMember Begin(int slotIndex, long memberUID)
	{
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guild == null) return null;
		
		GuildMember member = guild.GetMemberInfoFromPersonID(memberUID);
		if (member == null) return null;

		// The recycle kind is offset from _01 by the member's face character kind, so kind 3 gives
		// _01 + 3. Kind 0 or below, or a result at or past MAX_QTY, is rejected.
		Recycler.KIND_OBJ recyclerKind = Recycler.KIND_OBJ._01 + member.GetFaceCharKind();
		if (Recycler.KIND_OBJ._01 >= recyclerKind) return null;
		if (Recycler.KIND_OBJ.MAX_QTY <= recyclerKind) return null;
		
		return Begin(recyclerKind, slotIndex, memberUID);
	}

	public static TerritoryUnit_GuildMember Begin(Recycler.KIND_OBJ kindObj, int slotIndex, long memberUID)
	{
		if ( slotIndex < 0 || 30 <= slotIndex )
		{
			return null;
		}

		// An occupied slot makes Begin a no-op returning null, so calling it again for a member
		// already present creates nothing.
		if ( null != unitList[slotIndex] )
		{
			return null;
		}

		var recyclerKind = (int)kindObj;
		int recycleKind	= Recycler.KindId.GetKindValue(Recycler.RecycleType.GuildMember, recyclerKind);
		GameObject memberObject	= RecycleManager.Instance.AcquireInstance(recycleKind);
		if ( null == memberObject )
		{
			return null;
		}
		
		memberObject.name		= string.Format("{0}_{1}", kindObj.ToString(), memberUID.ToString());
		PublicMethod.VisibleHeadUpIcon(memberObject, false);

		memberObject.SetActive(true);
		memberObject.transform.SetParent(TerritoryController.Instance.territoryUnitRoot, false);
		memberObject.transform.localScale		= Vector3.one;
		memberObject.transform.localPosition		= Vector3.one;
		

		TerritoryUnit_GuildMember unit	= memberObject.SetComponent<TerritoryUnit_GuildMember>();

		TerritoryUnitMovement3D 		unitMovement = unit.gameObject.SetComponent<TerritoryUnitMovement3D>();
		unit.enabled 					= true;	
		unit.BindComponents();
		unit.hasItemReward				= false;
		unit.recycleKind				= recycleKind;
		// Each unit gets a random wander speed between 1 and 2.5.
		unit.unitMovement.moveSpeed		= Random.Range(1.0f, 2.5f);
		unit.VisibleModel(true);
		unit.Reset();
		
		var memberInfo	= NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(memberUID);
		if ( memberInfo != null )
		{
			// The castle info label reads as "Lv.<level> <name>".
			string castleInfoName = string.Format("Lv.{0} {1}", memberInfo.GetLevel(), memberInfo.GetCharName());
			unit.CreateCastleInfoDlg(castleInfoName);
			unit.characterKind = memberInfo.GetFaceCharKind();
		}
		
		
		unit.slotIndex		= slotIndex;
		unit.memberUID		= memberUID;
		
		Vector3 spawnPosition = Vector3.zero;
		Transform randomSpawnPoint = TerritoryController.Instance.SpawnPoints.GetRandomSpawnPoint("SpawnPoint_GuildMember");
		if ( randomSpawnPoint != null )
		{
			spawnPosition = randomSpawnPoint.position;
		}
		// Falls back to the world origin when no guild member spawn point is found.
		unit.transform.position	= spawnPosition;

		if ( null != unit.unitMovement )
		{
			unit.unitMovement.MoveRandomPositon();
		}
		
		// The slot is filled only after setup succeeds, so early returns above leave it empty.
		unitList[slotIndex]					= unit;

		return unit;
	}

	/// <summary>
	/// Out-of-range and empty slots are ignored.
	/// </summary>
	public static void DestroyGuildMember(long slotIndex)
	{
		if ( slotIndex < 0 || unitList.Length <= slotIndex )
		{
			return;
		}

		if ( null != unitList[slotIndex] )
		{
			unitList[slotIndex].DestroyUnit();
			unitList[slotIndex] = null;
		}
	}

	public static void DestroyAllGuildMember()
	{
		for( int i=0; i<unitList.Length; ++i )
		{
			DestroyGuildMember(i);
		}
		
		// Also drops any hold, which DestroyUnit only clears for the unit that holds it.
		currentPick = null;
	}

	public static TerritoryUnit_GuildMember GetGuildMember(int memberSlotIndex)
	{
		if ( memberSlotIndex < 0 || unitList.Length <= memberSlotIndex )
		{
			return null;
		}
		
		return unitList[memberSlotIndex];
	}

	public static long GetGuildMemberUID(int memberSlotIndex)
	{
		if ( memberSlotIndex < 0 || unitList.Length <= memberSlotIndex )
		{
			// 0 means no member for out-of-range or empty slots, and RequestItemReward treats that
			// as nothing to claim.
			return 0;
		}
		
		if ( null != unitList[memberSlotIndex] )
		{
			return unitList[memberSlotIndex].memberUID;
		}
		
		return 0;
	}
	
	/// <summary>
	/// For each index, a positive UID replaces the slot if it holds a different member; if it
	/// already holds the same one, Begin leaves it untouched. A zero or negative UID empties the
	/// slot. Indexes past 29 are ignored by the bounds checks.
	/// </summary>
	public static void UpdateGuildMember()
	{
		for ( int i=0; i<NrTSingleton<User>.Instance.guildMemberEvent_UIDList.Length; ++i )
		{
			long memberUID = NrTSingleton<User>.Instance.guildMemberEvent_UIDList[i];

			if ( memberUID > 0 )
			{
				if ( memberUID != GetGuildMemberUID(i) )
				{
					DestroyGuildMember(i);
				}

				Begin(i, memberUID);
			}
			else
			{
				DestroyGuildMember(i);
			}
		}
	}

	/// <summary>
	/// Same sync as UpdateGuildMember, but yields one frame after each slot to spread the work
	/// across frames.
	/// </summary>
	public static IEnumerator UpdateGuildMember_co()
	{
		for ( int i=0; i<NrTSingleton<User>.Instance.guildMemberEvent_UIDList.Length; ++i )
		{
			long memberUID = NrTSingleton<User>.Instance.guildMemberEvent_UIDList[i];

			if ( memberUID > 0 )
			{
				if ( memberUID != GetGuildMemberUID(i) )
				{
					DestroyGuildMember(i);
				}

				Begin(i, memberUID);
				yield return null;
			}
			else
			{
				DestroyGuildMember(i);
				yield return null;
			}
		}
	}
	
	
	public static void PlayGoodByeGuildMember(int memberSlotIndex, int rewardItemKind, int rewardItemCount)
	{
		TerritoryUnit_GuildMember guildMember = GetGuildMember(memberSlotIndex);
		if ( null != guildMember )
		{
			// The slot is emptied before the goodbye plays, so a new member can take it while the
			// old unit is still animating out.
			unitList[memberSlotIndex] = null;
			guildMember.PlayGoodBye(rewardItemKind, rewardItemCount);
		}
	}

	public static void PlayRewardIcon(int memberSlotIndex, int rewardItemKind, int rewardItemCount)
	{
		TerritoryUnit_GuildMember guildMember = GetGuildMember(memberSlotIndex);
		if ( null != guildMember )
		{
			guildMember.PlayRewardIcon(rewardItemKind, rewardItemCount);
		}
	}

	public void RequestAccelerationWork(int posIndex, int memberSlotIndex, long memberUID)
	{
		PROTOCOL.COMMON.WORK_INFO workInfo = null;
		
		int buildingKind = 0;
		short buildingPosIndex = 0;

		// The building at posIndex is mapped to its work entry; without one the method returns
		// before any request is sent.
		if ( NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(posIndex) )
		{
			PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.BuildingDic[posIndex];

			long index 		= NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(buildInfo.i64IDX);
			
			if (index < 0)
				return;
			
			if ( NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(index) )
			{
				workInfo = NrTSingleton<Territory>.Instance.WorkDic[index];

				buildingKind = buildInfo.i32BuildKind;
				buildingPosIndex =  (short)posIndex;
			}
		}
		else if ( null != workInfo )
		{
			if ( workInfo.SHIP_ID > 0 )
				{
					long index = workInfo.IDX;
						
					if (index < 0)
						return;
						
					if ( NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(index) )
					{
						workInfo = NrTSingleton<Territory>.Instance.WorkDic[index];
						buildingKind = workInfo.KIND;
						buildingPosIndex = (short)posIndex;
					}
				}
		}
			
		if ( null == workInfo )
		{
			return;
		}
		long shipid = 0;
		if ( null != workInfo )
		{
			if ( workInfo.SHIP_ID > 0 )
			{
				shipid = workInfo.SHIP_ID;
			}
		}

		System.Func<object> makeFunc = () =>
		{
			// The request carries the building kind and position, the member UID, the user's
			// current food, iron, oil, silver and gold, and the work index.
			var reqObject = GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ(
				NFlatBufferBuilder.FBB, 
				(sbyte) eCOMMAND_TYPE.COMMAND_ACCELERATION,
				buildingKind,
				default(int),
				buildingPosIndex,
				default(long),
				(sbyte) System.Convert.ToByte(false),
				default(int),
				default(int),
				memberUID, 
				default(long),
				ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold), 
				workInfo.IDX);

			return reqObject;
		};
		
		NFlatBufferBuilder.SendBytes<GS_COMMAND_ACCELERATION_REQ>(ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, makeFunc, true);
	}

	public static void RequestItemReward(int memberSlotIndex, byte memberEventType)
	{
		// Claims only for a slot holding a member with a positive UID; the press handler passes
		// event type 1.
		long memberUID	= GetGuildMemberUID(memberSlotIndex);
		if ( memberUID <= 0 )
		{
			return; 
		}
		
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		System.Func<object> makeFunc = () =>
		{
			var reqObject = GS_GUILD_MEMBER_EVENT_REWARD_REQ.CreateGS_GUILD_MEMBER_EVENT_REWARD_REQ(
				NFlatBufferBuilder.FBB, 
				NrTSingleton<User>.Instance.UID,
				(sbyte)memberEventType,
				memberSlotIndex,
				memberUID);
			
			return reqObject;
		};
		
		NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_EVENT_REWARD_REQ>(ePACKET_ID.GS_GUILD_MEMBER_EVENT_REWARD_REQ, ePACKET_ID.GS_GUILD_MEMBER_EVENT_REWARD_ACK, makeFunc, false);
	}
	
	/// <summary>
	/// Returns the held unit to a random guild master spawn point, or the origin if none is found,
	/// resets its movement and releases the hold.
	/// </summary>
	public static void ResetPick()
	{
		if ( null == currentPick )
		{
			return;
		}

		Vector3 spawnPosition = Vector3.zero;
		Transform randomSpawnPoint = TerritoryController.Instance.SpawnPoints.GetRandomSpawnPoint("SpawnPoint_GuildMaster");
		if ( randomSpawnPoint != null )
		{
			spawnPosition = randomSpawnPoint.position;
		}
			
		currentPick.unitMovement.Reset();
		currentPick.transform.position = spawnPosition;
		currentPick.ClearPickUp();
	}
}
