/*
 * Keeps the client-side registry of what is drawn on the field map: pooled building and resource
 * objects keyed by cell, moving fleet commands keyed by fleet ID, and guild region overlays keyed
 * by guild ID, plus per-cell records of which fleets target a resource. Builders either go
 * straight to AddFieldObjectInstance or are queued with ReserveFieldObjectCreation and created a
 * few per call by UpdateFieldObjectCreation near the camera. AddFleetCommandInstance first refills
 * the shared ship and aircraft scratch lists through check_ship_info, then creates or refreshes
 * the fleet. Resource state is rebuilt by OR-ing the states of the fleets recorded for a cell.
 * Intialize must supply the FieldMap before any method that reads map size or coordinates.
 */
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using RSG;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;
using NDream;

using GameLogic.Field;



namespace GameLogic.Field
{
	public class FieldManager
	{
		#region [[ CONST ]]
		/// <summary>
		/// Distance along the final path segment used to move a carrier's deploy-in end point back
		/// from the target; see AddFleetCommandInstance.
		/// </summary>
		public const float m_cfCarrierDeployInDistance = 6;
		/// <summary>
		/// Distance back from the target used to place the start point of a carrier deploy-out
		/// move.
		/// </summary>
		public const float m_cfCarrierDeployOutDistance = 5;
		#endregion

		#region [[ Field ]]
		/// <summary>
		/// Builders waiting for UpdateFieldObjectCreation; entries are consumed from the front.
		/// </summary>
		private List<FieldObjBuilder> _createList = new List<FieldObjBuilder>();
		/// <summary>
		/// Live field objects keyed by Field.GetPosKey of their cell, so each cell holds at most
		/// one object.
		/// </summary>
		private Dictionary<int, FieldObject> _fieldInstances = new Dictionary<int, FieldObject>(512);
		/// <summary>
		/// Fleet bookkeeping per resource cell, keyed the same way as _fieldInstances; an entry can
		/// exist without a field object at that cell.
		/// </summary>
		private Dictionary<int, FieldResource> _fieldResources = new Dictionary<int, FieldResource>(512);
		// 함대 인스턴스
		private Dictionary<long, FleetCommand> _fleetCommands = new Dictionary<long, FleetCommand>(256);
		/// <summary>
		/// Region overlays keyed by the builder uid, which for guild facilities is the guild ID;
		/// one overlay per guild grows and shrinks as cells are added and removed.
		/// </summary>
		private Dictionary<long, RegionObject> _regionInstances = new Dictionary<long, RegionObject>(5);

		/// <summary>
		/// Scratch list rebuilt by check_ship_info on every fleet update and then handed to the
		/// fleet being created or refreshed.
		/// </summary>
		private List<FleetCommand.ShipsInfo> shipInfos = new List<FleetCommand.ShipsInfo>();
		/// <summary>
		/// Replaced with a new list by each check_ship_info call rather than cleared.
		/// </summary>
		private List<FleetCommand.AircraftsInfo> aircraftInfos = new List<FleetCommand.AircraftsInfo>();

		/// <summary>
		/// Number of builders still queued for creation.
		/// </summary>
		public int dbgReservedCreation { get { return _createList.Count; } }
		private FieldMap fMap;

		/// <summary>
		/// Stores the map used for coordinate lookup, cell size and occupancy tests; call it before
		/// the other methods.
		/// </summary>
		public void Intialize(FieldMap fMap)
		{
			this.fMap = fMap;
		}

		/// <summary>
		/// Releases every pooled object back to its pool and empties all collections, including
		/// queued creations and resource records.
		/// </summary>
		public void ClearAll()
		{
			_createList.Clear();

			var e1 = _fieldInstances.GetEnumerator();
			while (e1.MoveNext())
			{
				var v = e1.Current.Value;
				// Uses Unity's bool conversion, which is false for null or destroyed objects, so a
				// torn-down component is skipped instead of being released twice.
				if (v)
				{
					// Shrinks the owning guild's region for this cell before the object goes back
					// to the pool; overlays that remain are released in the loop below.
					DelRegionObjectIntance(v.foBuild);
					v.ReleaseToPool();
				}
			}

			_fieldInstances.Clear();

			foreach (var v in _fleetCommands.Values)
			{
				if (null != v)
				{
					v.ReleaseToPool();
				}
			}
			_fleetCommands.Clear();

			foreach (var v in _regionInstances.Values)
			{
				if (null != v)
				{
					v.ReleaseToPool();
				}
			}
			_regionInstances.Clear();
			_fieldResources.Clear();
		}

		/// <summary>
		/// Linear scan over all field objects returning the first whose builder uid matches, or
		/// null; dictionary order decides which one wins if several share a uid.
		/// </summary>
		public FieldObject GetFieldObjectFromUID( long userID )
		{
			var e1 = _fieldInstances.GetEnumerator();

			while( e1.MoveNext() )
			{
				if( null == e1.Current.Value )
					continue;

				if( e1.Current.Value.foBuild.uid == userID )
				{
					return e1.Current.Value;
				}
			}

			return null;
		}

		/// <summary>
		/// Single-cell lookup by position key; returns null when nothing is at that cell.
		/// </summary>
		public FieldObject GetFieldObject(int x, int y)
		{
			FieldObject fieldObject = null;
			_fieldInstances.TryGetValue(Field.GetPosKey(x, y), out fieldObject);
			return fieldObject;
		}

		/// <summary>
		/// Collects objects in the square of side 2*distance+1 around (x, y); with distance 1 it
		/// checks 9 cells, with the default 0 only the cell itself. Empty cells are simply skipped.
		/// </summary>
		public List<FieldObject> GetFieldObjects(int x, int y, int distance = 0)
		{
			List<FieldObject> fieldObjects = new List<FieldObject>();

			for (int i = -distance; i <= distance; i++)
			{
				for (int j = -distance; j <= distance; j++)
				{
					FieldObject fieldObject = null;
					if (_fieldInstances.TryGetValue(Field.GetPosKey(x + i, y + j), out fieldObject))
					{
						fieldObjects.Add(fieldObject);
					}
				}
			}

			return fieldObjects;
		}

		/// <summary>
		/// Maps a guild skill effect kind to a field-object ndtKind and returns every object of
		/// that kind; any skill kind other than resource recharge yields an empty list.
		/// </summary>
		public List<FieldObject> GetFieldObjectByBuffKind(int guildBuffKind)
		{
			List<FieldObject> objectList = new List<FieldObject>();

			int ndtKind = 0;
			switch (guildBuffKind)
			{
				case (int)PROTOCOL.GUILD.TYPE_SKILL_EFFECT_KIND.RESOURCE_RECHARGE:
					{
						ndtKind = 1701;	//길드자원
					}
					break;
			}

			if (ndtKind == 0)
				return objectList;

			var e1 = _fieldInstances.GetEnumerator();
			while (e1.MoveNext())
			{
				if (e1.Current.Value.foBuild.ndtKind == ndtKind)
				{
					objectList.Add(e1.Current.Value);
				}
			}

			return objectList;
		}

		/// <summary>
		/// Returns the first object carrying this carrier ID whose uid is non-zero; objects with
		/// uid 0 are passed over even when the carrier ID matches.
		/// </summary>
		public FieldObject GetFieldObject_Carrier(long carrierID)
		{
			FieldObject fieldObject = null;

			var e1 = _fieldInstances.GetEnumerator();
			while (e1.MoveNext())
			{
				if (e1.Current.Value.foBuild.carrierID == carrierID)
				{
					if (e1.Current.Value.foBuild.uid != 0)
					{
						fieldObject = e1.Current.Value;
						break;
					}
				}
			}

			return fieldObject;
		}

		public FleetCommand GetFieldCommand(long keyID)
		{
			FleetCommand fleetCommand = null;
			_fleetCommands.TryGetValue(keyID, out fleetCommand);
			return fleetCommand;
		}

		public RegionObject GetRegionObject(long keyID)
		{
			RegionObject regionObject = null;
			_regionInstances.TryGetValue(keyID, out regionObject);
			return regionObject;
		}

		/// <summary>
		/// Builds a 4-bit mask of same-guild fence neighbours for picking a fence tile: y+1 adds 4,
		/// y-1 adds 2, x+1 adds 8, x-1 adds 1. A neighbour counts only if the map marks it FENCE
		/// and the object there has uid equal to GuildId and IsGuildRegion above 0. Example:
		/// matching fences at (x, y+1) and (x-1, y) give 4 + 1 = 5; the result ranges from 0 to 15.
		/// </summary>
		public int GetFieldFenceTileID(long GuildId, int x, int y)
		{
			int ret = 0;

			if (y + 1 < fMap.MAP_CELL_SIZE && fMap.IsOccupancy (x, y + 1, Field.Occupancy.FENCE))
			{
				var type = GetFieldObject (x, y + 1);
				if( type != null && type.foBuild.uid == GuildId && type.foBuild.IsGuildRegion > 0 )
					ret += 0b00000100;
			}

			if (y >= 0 && fMap.IsOccupancy (x, y - 1, Field.Occupancy.FENCE))
			{
				var type = GetFieldObject (x, y - 1);
				if( type != null && type.foBuild.uid == GuildId && type.foBuild.IsGuildRegion > 0 )
					ret += 0b00000010;
			}

			if (x + 1 < fMap.MAP_CELL_SIZE && fMap.IsOccupancy (x + 1, y, Field.Occupancy.FENCE))
			{
				var type = GetFieldObject (x + 1, y);
				if( type != null && type.foBuild.uid == GuildId && type.foBuild.IsGuildRegion > 0 )
					ret += 0b00001000;
			}

			if (x >= 0 && fMap.IsOccupancy (x - 1, y, Field.Occupancy.FENCE))
			{
				var type = GetFieldObject (x - 1, y);
				if( type != null && type.foBuild.uid == GuildId && type.foBuild.IsGuildRegion > 0 )
					ret++;
			}

			return ret;
		}

		/// <summary>
		/// Asks every region overlay that belongs to another guild whether the footprint is allowed
		/// for the local guild; one refusal makes the zone unbuildable, and with no foreign regions
		/// the answer is true.
		/// </summary>
		public bool IsRegionBuildableZone( int x, int y, int size, int halfsize )
		{
			var e1 = _regionInstances.GetEnumerator();

			while( e1.MoveNext() )
			{
				var ri = e1.Current.Value;
				if( null == ri ) continue;

				if( ri._uid != NrTSingleton<GuildManager>.Instance.GetGuildID() )
				{
					if( false == ri.IsBuildableZone(NrTSingleton<GuildManager>.Instance.GetGuildID(), x, y, size, halfsize) )
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Only the first overlay owned by the local guild is consulted, and its answer is returned
		/// directly; with no own region the result is false.
		/// </summary>
		public bool InRegionMyGuildCompleteZone( int x, int y, int size )
		{
			var e1 = _regionInstances.GetEnumerator();

			while( e1.MoveNext() )
			{
				var ri = e1.Current.Value;
				if( null == ri ) continue;

				if( ri._uid == NrTSingleton<GuildManager>.Instance.GetGuildID() )
				{
					return ri.InRegionZone(NrTSingleton<GuildManager>.Instance.GetGuildID(), x, y, size, true);
				}
			}
			return false;
		}

		/// <summary>
		/// Queues a builder without creating anything; UpdateFieldObjectCreation instantiates it
		/// later if it is near the camera.
		/// </summary>
		public void ReserveFieldObjectCreation(FieldObjBuilder cInfo)
		{
			_createList.Add(cInfo);
		}

		/// <summary>
		/// 길드시설의 Uid는 길드ID
		/// </summary>
		public FieldObject AddFieldObjectInstance(FieldObjBuilder cInfo)
		{
			FieldCoord coord = fMap.GetCoord(cInfo.x, cInfo.y);
			FieldObject fieldObject = null;

			// An existing object at this cell is updated in place; only an empty cell takes a new
			// instance from the pool.
			bool bContains = _fieldInstances.TryGetValue(cInfo.posKey, out fieldObject);
			if (!bContains)
			{
				// The pool kind comes from the builder's sub-kind, so each sub-kind draws its own
				// prefab.
				int subKind = cInfo.GetSubKind();
				int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, subKind);
				GameObject pooledObject = RecycleManager.Instance.AcquireInstance(kindValue);
				// If the pool has nothing, no entry is added and null is returned, but the
				// occupancy handling below still runs.
				if (pooledObject != null)
				{
					fieldObject = pooledObject.GetComponent<FieldObject>();
					_fieldInstances.Add(cInfo.posKey, fieldObject);
					// Registered in the dictionary before CreateFromRecycler runs on it.
					fieldObject.CreateFromRecycler(cInfo);
				}
			}
			else if( cInfo != fieldObject.foBuild )
			{
				fieldObject.UpdateState(cInfo);
			}
			else if( null != cInfo.resSupport && null != fieldObject.foBuild.resSupport
				&& cInfo.resSupport.IsCanRequestResourceSupport != fieldObject.foBuild.resSupport.IsCanRequestResourceSupport )
			{
				fieldObject.UpdateState(cInfo);
			}

			switch (cInfo.cell.occupancy)
			{
				// Adding a fence changes the tile shape its neighbours need, so they are flagged
				// for recomposition.
				case Field.Occupancy.FENCE:
				{
					UpdateGuildFenceObjectIntance(cInfo.x, cInfo.y);
					break;
				}
				case Field.Occupancy.RESOURCES:
				{
					// fieldObject is null here when the pool returned nothing for a new cell.
					if (null != fieldObject)
					{
						fieldObject.variation = cInfo.variation;
					}
					break;
				}
			}

			return fieldObject;
		}

		/// <summary>
		/// Refreshes guild nickname, flag and symbol on guild structures owned by the local guild
		/// and on base camps of its members, then redraws them. Nothing happens if there is no
		/// guild manager or the player has no guild.
		/// </summary>
		public void UpdateGuildInfo()
		{
			if (null == NrTSingleton<GuildManager>.Instance)
				return;

			Guild guildData = NrTSingleton<GuildManager>.Instance.GetGuild();
			if (guildData == null)
				return;

			var e1 = _fieldInstances.GetEnumerator();
			while (e1.MoveNext())
			{
				FieldObject fieldObject = e1.Current.Value;

				if (null == fieldObject)
					continue;

				bool bUpdate = false;

				if (fieldObject.foBuild.cell.occupancy == Field.Occupancy.RALLY_REGION ||
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.GUILD_EMBLEM ||
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.GUILD_BARRACK ||       // 전력 계산용
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.FENCE ||
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.GUILD_VILLAGE ||       // 전력 계산용
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.GUILD_COMMAND ||
					fieldObject.foBuild.cell.occupancy == Field.Occupancy.GUILD_TRAINING)         // 전력 계산용
				{
					// For guild structures the builder uid is compared with the guild ID.
					if (fieldObject.foBuild.uid == guildData.GetGuildID())
					{
						bUpdate = true;
					}
				}
				else if (fieldObject.foBuild.cell.occupancy == Field.Occupancy.BASECAMP)
				{
					// For base camps the uid is treated as a person ID and matched against the
					// guild's member list.
					if (guildData.GetMemberInfoFromPersonID(fieldObject.foBuild.uid) != null)
					{
						bUpdate = true;
					}
				}

				if (bUpdate)
				{
					fieldObject.foBuild.guidNickName = guildData.GetGuildNickName();
					fieldObject.foBuild.flagID = guildData.GetGuildFlagBG();
					fieldObject.foBuild.symbolID = guildData.GetGuildSymbol();
					fieldObject._UpdateInfo();
				}
			}
		}

		/// <summary>
		/// Lets each live field object redraw text for the current language.
		/// </summary>
		public void UpdateLanguage()
		{
			var e1 = _fieldInstances.GetEnumerator();
			while (e1.MoveNext())
			{
				FieldObject fieldObject = e1.Current.Value;

				if (null == fieldObject)
					continue;

				fieldObject.UpdateLanguage();
			}
		}

		/// <summary>
		/// Takes at most 4 builders from the front of the queue per call and instantiates those
		/// whose cell lies within BLOCK_CELL_SIZE*2.3 of the camera's ground point. All taken
		/// builders are removed from the queue, whether or not they were created.
		/// </summary>
		public void UpdateFieldObjectCreation()
		{
			if (_createList.Count == 0)
				return;

			int i = 0;
			// Example: with 10 queued builders this handles 4 now and leaves 6; with 2 it handles
			// both.
			int max = Math.Min(4, _createList.Count);

			for (i = 0; i < max; i++)
			{
				FieldObjBuilder fieldObjBuilder = _createList[i];

				Vector3 len = new Vector3(fieldObjBuilder.x, 0, fieldObjBuilder.y) - GameCameraController.Instance.CamGroundPosition;
				// Squared distances are compared to avoid a square root; if BLOCK_CELL_SIZE were
				// 10, the radius would be 23 and the limit 529.
				if (len.sqrMagnitude < fMap.BLOCK_CELL_SIZE * 2.3f * (fMap.BLOCK_CELL_SIZE * 2.3f))//가시범위보다 넓게 하자.
				{
					AddFieldObjectInstance(fieldObjBuilder);
				}
			}

			// i equals max after the loop, so exactly the processed entries are dropped.
			if (i > 0)
			{
				_createList.RemoveRange(0, i);
			}
		}

		/// <summary>
		/// Removes the object at (x, y) if there is one; an empty cell is ignored.
		/// </summary>
		public void DelFieldObjectIntance(int x, int y)
		{
			FieldCoord coord = fMap.GetCoord(x, y);
			FieldObject fieldObject = null;
			_fieldInstances.TryGetValue(coord.posKey, out fieldObject);

			if (null == fieldObject)
			{
				return;
			}

			if (Field.Occupancy.FENCE == fieldObject.occupancy)
			{
				// Neighbouring fences are flagged before this one is released so they recompute
				// their shape without it.
				UpdateGuildFenceObjectIntance(x, y);
			}
				
			fieldObject.ReleaseToPool();
			_fieldInstances.Remove(coord.posKey);
		}

		/// <summary>
		/// Visits only the four orthogonal neighbours of (x, y), skipping the centre and diagonals,
		/// and flags each neighbouring fence so it rebuilds its composite tile.
		/// </summary>
		public void UpdateGuildFenceObjectIntance(int x, int y)
		{
			for (int j = -1; j <= 1; j++)
			{
				for (int i = -1; i <= 1; i++)
				{
					if (i != 0 && j != 0 || i == 0 && j == 0)
						continue;
	
					FieldCoord coord = fMap.GetCoord(x + i, y + j);
					FieldObject fieldObject = null;
					if (_fieldInstances.TryGetValue(coord.posKey, out fieldObject))
					{
						if (Field.Occupancy.FENCE == fieldObject.occupancy)
						{
							fieldObject.updateComposit = true;
						}
					}
				}//for
			}//for
		}

		/// <summary>
		/// Creates or refreshes the moving fleet with ID cInfo.fleetIId. With no path it only
		/// updates timing on an existing fleet, and it does nothing when acceleration is not
		/// positive. Carrier group moves go through a separate branch that may shorten the path at
		/// the target and place cloud and camera effects; all other moves sync ship and aircraft
		/// lists. Both branches end by handing over the path and setting ownership.
		/// </summary>
		public void AddFleetCommandInstance(FieldFleetBuilder cInfo, List<int> shipKindList, List<Vector2> paths, List<float> ShipDurabilityRateList,
			List<SHIP_SAIL_PAINTING> shipSailInfo, CARRIER_SAIL_PAINTING carrierPainting, List<FleetCommand.AircraftsInfo> squadronInfos, int fixLineColorIndex = -1)
		{
			FleetCommand fieldCommand;
			_fleetCommands.TryGetValue(cInfo.fleetIId, out fieldCommand);

			if (paths == null || paths.Count == 0)
			{
				if (fieldCommand != null)
					fieldCommand.UpdateTimeData(cInfo);
				return;
			}

			if (cInfo.acceleration <= 0)
				return;

			// Must run before either branch, because both read the shipInfos and aircraftInfos it
			// rebuilds.
			check_ship_info(shipKindList, ShipDurabilityRateList, shipSailInfo, squadronInfos);
			DEFINE.GameDefine.eFIELD_COMMAND_TYPE fleetType = cInfo.fieldCommand;

			if (fleetType == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.CARRIER_GROUP_MOVE)
			{
				Vector3 vStart = new Vector3();
				Vector3 vEnd = new Vector3();

				// Copy of the route taken before paths is edited below, so SwapCarrierPaths
				// receives the unmodified points while SwapPaths later gets the shortened ones.
				List<Vector2> pathList = new List<Vector2>();
				for (int i = 0; i < paths.Count; i++)
				{
					pathList.Add(paths[i]);
				}

				// Deploy-in and deploy-out both read the last two path points, so these moves need
				// at least two points.
				if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_IN
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_IN_OCCUPATION)
				{
					cInfo.m_fDelayCompleteWaitTime = 1f;

					// Unit direction of the last segment. Example: ... (10,10) then (20,10) gives
					// (1,0); the new end point is (10,10) + 6*(1,0) = (16,10), the cloud runs from
					// (16,10) to (19,9), and (16,10) replaces the final point.
					Vector2 vOff = paths[paths.Count - 1] - paths[paths.Count - 2];
					vOff.Normalize();

					Vector2 vEndOff = paths[paths.Count - 2];
					Vector2 vEndPath = paths[paths.Count - 1];
					vEndOff.x += (vOff.x * m_cfCarrierDeployInDistance);
					vEndOff.y += (vOff.y * m_cfCarrierDeployInDistance);

					vEnd.x = vEndPath.x - 1;
					vEnd.z = vEndPath.y - 1;

					paths[paths.Count - 1] = vEndOff;

					vStart.x = vEndOff.x;
					vStart.z = vEndOff.y;
				}
				else if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT_OCCUPATION)
				{
					cInfo.m_fDelayStartTime = 1f;

					Vector2 vStartOff = paths[paths.Count - 1];
					// Example with the same points: direction (1,0), start (20,10) - 5*(1,0) =
					// (15,10), which replaces the second-to-last point; the cloud runs from
					// (15,10) to (19,9).
					Vector2 vOff = paths[paths.Count - 1] - paths[paths.Count - 2];
					vOff.Normalize();
					vStartOff = paths[paths.Count - 1];
					vStartOff.x -= (vOff.x * m_cfCarrierDeployOutDistance);
					vStartOff.y -= (vOff.y * m_cfCarrierDeployOutDistance);

					Vector2 vTargetOff = paths[paths.Count - 1];

					vEnd.x = vTargetOff.x - 1;
					vEnd.z = vTargetOff.y - 1;

					paths[paths.Count - 2] = vStartOff;

					vStart.x = vStartOff.x;
					vStart.z = vStartOff.y;
				}

				// Fleets always come from pool kind 0, whatever their type.
				if (fieldCommand == null)
				{
					int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, 0);
					GameObject pooledObject = RecycleManager.Instance.AcquireInstance(kindValue);
					fieldCommand = pooledObject.GetComponent<FleetCommand>();

					fieldCommand.CreateFromRecycler(cInfo, fixLineColorIndex);
					_fleetCommands.Add(cInfo.fleetIId, fieldCommand);
				}
				else{
					// A change of move type to a deploy-out drops the old instance and takes a
					// fresh one; any other change or none reinitialises the existing instance.
					if (fieldCommand.GetFieldFleetBuilder().fieldMoveType != cInfo.fieldMoveType)
					{
						if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT
							|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT_OCCUPATION)
						{
							DelFleetCommandInstance(cInfo.fleetIId);

							int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, 0);
							GameObject pooledObject = RecycleManager.Instance.AcquireInstance(kindValue);
							fieldCommand = pooledObject.GetComponent<FleetCommand>();

							fieldCommand.CreateFromRecycler(cInfo, fixLineColorIndex);
							_fleetCommands.Add(cInfo.fleetIId, fieldCommand);
						}
						else
						{
							fieldCommand.CreateFromRecycler(cInfo, fixLineColorIndex);
						}
					}
					else
					{
						fieldCommand.CreateFromRecycler(cInfo, fixLineColorIndex);
					}
				}
				// Receives the first two points of the edited list; with only two points, a
				// deploy-out has already moved paths[0] to the offset start.
				fieldCommand.SetCarrierGroupList(shipInfos, aircraftInfos, carrierPainting, cInfo, paths[0], paths[1]);
				fieldCommand.SwapCarrierPaths(ref pathList);

				// Regular deploy moves show clouds between vStart and vEnd; the guild-war deploy
				// types skip the clouds and switch the fleet into carrier mode instead.
				if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_IN
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_IN_OCCUPATION
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT_OCCUPATION)
				{
					fieldCommand.SetCloudPosition(vStart, vEnd);
				}
				else if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_IN_GUILDWAR
						|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT_GUILDWAR)
				{
					fieldCommand.SetCarrierFleetCommand();
				}

				// Only deploy-out moves steer the camera, toward the target-side end point.
				if (cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT
					|| cInfo.fieldMoveType == (int)GameDefine.eFIELD_COMMAND_MOVE_TYPE.CARRIER_DEPLOY_OUT_OCCUPATION)
				{
					fieldCommand.SetCarrierGroupOutMoveCamera(vEnd);
				}
			}
			else
			{
				// A new non-carrier fleet gets its ship and aircraft lists set outright; an
				// existing one is compared against them below.
				if (fieldCommand == null)
				{
					// create
					GameObject pooledObject = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, 0));
					fieldCommand = pooledObject.GetComponent<FleetCommand>();
					// data
					fieldCommand.CreateFromRecycler(cInfo, fixLineColorIndex);
					_fleetCommands.Add(cInfo.fleetIId, fieldCommand);

					if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECONNOITER_MOVE)
					{
						fieldCommand.SetReconnoiter(true, Recycler.KIND_OBJ.Reconnoiter_Move);
					}
					else if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECONNOITER_RETURN)
					{
						fieldCommand.SetReconnoiter(true, Recycler.KIND_OBJ.Reconnoiter_Return);
					}

					fieldCommand.SetShipList(shipInfos);
					fieldCommand.SetAircraftsList(aircraftInfos);
					fieldCommand.UpdateShipAnimation(cInfo.acceleration);
				}
				else
				{
					fieldCommand.CreateFromRecycler(cInfo);

					// 배 목록 비교
					int logicResult = fieldCommand.CompareShipList(shipInfos);
					if (logicResult > 0)
					{ // 서버 함대의 배보다 로컬 리스트의 배가 많다.
						fieldCommand.SetShipList(shipInfos);
					}
					else if (logicResult < 0)
					{ // 서버 함대의 배가 로컬 리스트의 배보다 많다.
						fieldCommand.UpdateShipList(shipInfos);
					}

					if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECONNOITER_MOVE)
					{
						fieldCommand.SetReconnoiter(true, Recycler.KIND_OBJ.Reconnoiter_Move);
					}
					else if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECONNOITER_RETURN)
					{
						fieldCommand.SetReconnoiter(true, Recycler.KIND_OBJ.Reconnoiter_Return);
					}
					fieldCommand.UpdateShipAnimation(cInfo.acceleration);

					int logicResult2 = fieldCommand.CompareAircraftList(aircraftInfos);
					if (logicResult2 > 0)
					{ // 서버 함대의 항공기보다 로컬 리스트의 항공기 많다.
						fieldCommand.SetAircraftsList(aircraftInfos);
					}
					else if (logicResult2 < 0)
					{ // 서버 함대의 항공기가 로컬 리스트의 항공기보다 많다.
						fieldCommand.UpdateAircraftList(aircraftInfos);
					}
				}
			}
			// A returning reconnaissance fleet keeps its own path via SetPaths; every other fleet
			// takes the passed path.
			if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECONNOITER_RETURN)
			{
				fieldCommand.SetPaths();
			}
			else
			{
				fieldCommand.SwapPaths(ref paths);
			}
			fieldCommand.EnableRallyOccupancyLineRenderer();
			// Ownership is decided from territory work data, not from the builder's user ID.
			fieldCommand.myCommand = IsMyWorkField(fieldCommand);
			if (cInfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.CARRIER_GROUP_MOVE)
				fieldCommand.ForceUpdate();
		}

		/// <summary>
		/// Rebuilds shipInfos from three parallel lists and refreshes aircraftInfos. If any of the
		/// three ship lists is null, no ships are recorded. A missing durability entry defaults to
		/// 1.
		/// </summary>
		void check_ship_info(List<int> shipKindList, List<float> ShipDurabilityRateList, List<SHIP_SAIL_PAINTING> shipSailInfo, List<FleetCommand.AircraftsInfo> squadronInfos)
		{
			shipInfos.Clear();
			aircraftInfos = new List<FleetCommand.AircraftsInfo>();

			if (shipKindList != null && ShipDurabilityRateList != null && shipSailInfo != null)
			{
				// A size mismatch is only logged when there are more ship kinds than sail entries;
				// other mismatches pass silently.
				if (shipKindList.Count != ShipDurabilityRateList.Count || shipKindList.Count != shipSailInfo.Count)
				{
					if (shipKindList.Count > shipSailInfo.Count)
					{
						WDebug.FLogErrorFormat("SHIP INFO MISMATCH: shipKindList:{0}, shipSailInfo:{1}", shipKindList.Count, shipSailInfo.Count);
					}
				}
				float durability = 1;
				for (int i = 0; i < shipKindList.Count; ++i)
				{
					if (i < ShipDurabilityRateList.Count)
						durability = ShipDurabilityRateList[i];
					else
						durability = 1;

					// When sails run short, every ship takes the first sail, or the default
					// painting if there are none. Example: 3 kinds and 1 sail give all three ships
					// sail 0.
					if (shipSailInfo.Count < shipKindList.Count)
					{   // render 에서는 처리 되지 않는 상황이지만 서버로 부터 받은 shipSailInfo 정보와 shipKindList 정보간 크기가 다를떄 처리
						shipInfos.Add(new FleetCommand.ShipsInfo(shipKindList[i], durability, shipSailInfo.Count > 0 ? shipSailInfo[0] : default(SHIP_SAIL_PAINTING)));
					}
					else
					{
						shipInfos.Add(new FleetCommand.ShipsInfo(shipKindList[i], durability, shipSailInfo[i])); // 자원 채취함대 보강
					}
				}
			}

			// Copies the caller's entries into a fresh list, so no list held by a fleet is cleared.
			if (squadronInfos != null)
				aircraftInfos.AddRange(squadronInfos);
		}

		/// <summary>
		/// Removes the key even when the stored value is null, so the entry is always gone
		/// afterwards.
		/// </summary>
		public void DelFleetCommandInstance(long instId)
		{
			FleetCommand fleetCommand;
			_fleetCommands.TryGetValue(instId, out fleetCommand);

			if (fleetCommand != null)//안드로이드 기기전환시, 풀에서 없어짐
			{
				fleetCommand.ReleaseToPool();
			}
			_fleetCommands.Remove(instId);
		}

		/// <summary>
		/// Records that a fleet is heading for the resource at its target cell, replacing any
		/// earlier record for the same fleet ID, then recomputes the cell's state and refreshes the
		/// flag on the object there.
		/// </summary>
		public void AddFieldResourceData(FieldFleetBuilder pFieldFleetBuilder)
		{
			int posKey = Field.GetPosKey(pFieldFleetBuilder.xTarget, pFieldFleetBuilder.yTarget);
			if (!_fieldResources.ContainsKey(posKey))
				_fieldResources.Add(posKey, new FieldResource());

			FieldResource fieldResource;
			_fieldResources.TryGetValue(posKey, out fieldResource);
			if (fieldResource.fleetDict == null)
				fieldResource.fleetDict = new Dictionary<long, FieldFleetBuilder>();

			if (fieldResource.fleetDict.ContainsKey(pFieldFleetBuilder.fleetIId))
				fieldResource.fleetDict[pFieldFleetBuilder.fleetIId] = pFieldFleetBuilder;
			else
				fieldResource.fleetDict.Add(pFieldFleetBuilder.fleetIId, pFieldFleetBuilder);

			FieldObject fieldObject = GetFieldObject(pFieldFleetBuilder.xTarget, pFieldFleetBuilder.yTarget);
			UpdateFieldResourceDataState(ref fieldResource);
			_fieldResources[posKey] = fieldResource;

			if (fieldObject != null)
				fieldObject.UpdateFlag();
		}

		/// <summary>
		/// Stores remaining amount and bonus ratio for a resource cell, creating the record if
		/// needed, then recomputes its state from the fleets already recorded.
		/// </summary>
		public void AddFieldResourceData(FieldObjBuilder fieldObjBuilder, int remainResource, int bonusRatio)
		{
			int posKey = fieldObjBuilder.posKey;
			if (!_fieldResources.ContainsKey(posKey))
				_fieldResources.Add(posKey, new FieldResource());

			FieldResource fieldResource;
			_fieldResources.TryGetValue(posKey, out fieldResource);
			fieldResource.SetRemainCount(remainResource);
			fieldResource.SetBonusRatio(bonusRatio);
			UpdateFieldResourceDataState(ref fieldResource);
			_fieldResources[posKey] = fieldResource;
		}

		/// <summary>
		/// Returns a fresh default record for unknown cells without storing it.
		/// </summary>
		public FieldResource GetFieldResourceData(int x, int y)
		{
			int key = Field.GetPosKey(x, y);
			if (!_fieldResources.ContainsKey(key))
				return new FieldResource();
			return _fieldResources[key];
		}

		/// <summary>
		/// Only updates cells that already have a record; unknown cells are ignored.
		/// </summary>
		public void SetFieldResourceData(int x, int y, int remainCount)
		{
			int key = Field.GetPosKey(x, y);
			if (!_fieldResources.ContainsKey(key))
				return;

			FieldResource fieldRes = _fieldResources[key];
			fieldRes.SetRemainCount(remainCount);
			UpdateFieldResourceDataState(ref fieldRes);
			_fieldResources[key] = fieldRes;
		}

		/// <summary>
		/// Removes one fleet from one cell's record; cells with no record or no fleets are left
		/// unchanged.
		/// </summary>
		public void DelFieldResourceData(int x, int y, long pShipGroupID)
		{
			int posKey = Field.GetPosKey(x, y);
			if (!_fieldResources.ContainsKey(posKey))
				return;
			FieldResource fieldResource = new FieldResource();
			_fieldResources.TryGetValue(posKey, out fieldResource);
			if (fieldResource.fleetDict == null || fieldResource.fleetDict.Values.Count == 0)
				return;
			if (fieldResource.fleetDict.ContainsKey(pShipGroupID))
				fieldResource.fleetDict.Remove(pShipGroupID);

			if (fieldResource.fleetDict != null)
			{
				UpdateFieldResourceDataState(ref fieldResource);
				_fieldResources[posKey] = fieldResource;
			}
		}

		/// <summary>
		/// Finds the first cell whose record contains the fleet, removes the fleet there,
		/// recomputes and stores the state, and stops searching.
		/// </summary>
		public void DelFieldResourceData(long pShipGroupID)
		{
			var e1 = _fieldResources.GetEnumerator();
			FieldResource fieldRes = new FieldResource();
			while (e1.MoveNext())
			{
				fieldRes = e1.Current.Value;
				if (null == fieldRes.fleetDict)
				{
					continue;
				}
				if (fieldRes.fleetDict.Values.Count == 0)
				{
					continue;
				}
				if (fieldRes.fleetDict.ContainsKey(pShipGroupID))
				{
					fieldRes.fleetDict.Remove(pShipGroupID);
					UpdateFieldResourceDataState(ref fieldRes);
					_fieldResources[e1.Current.Key] = fieldRes;
					break;
				}
			}
			if (fieldRes.fleetDict != null)
				UpdateFieldResourceDataState(ref fieldRes);
		}
		/// <summary>
		/// Applies a server resource update to the object at that position: status first, then
		/// remaining amount, then refreshes the multi-gather dialog if it is open. Without a field
		/// object at the cell nothing is changed, not even the stored amount.
		/// </summary>
		public void UpdateFieldResourceInstance(FIELD_RESOURCE pFIELD_RESOURCE)
		{
			FieldObject fieldObject = GetFieldObject(pFIELD_RESOURCE.PosX, pFIELD_RESOURCE.PosY);
			if (fieldObject == null)
				return;

			fieldObject.UpdateStatus((DEFINE.GameDefine.eFIELD_OBJECT_STATUS)pFIELD_RESOURCE.Status);
			SetFieldResourceData(pFIELD_RESOURCE.PosX, pFIELD_RESOURCE.PosY, pFIELD_RESOURCE.Num);

			MultipleGatherDlg multipleGatherDlg = UIFormManager.Instance.FindUIForm<MultipleGatherDlg>(string.Empty);
			if (multipleGatherDlg != null && multipleGatherDlg.isActiveAndEnabled)
			{
				multipleGatherDlg.Refresh();
			}
		}

		/// <summary>
		/// Resets the state to None and then ORs in one flag per recorded fleet; with no fleet
		/// dictionary the state stays None.
		/// </summary>
		private void UpdateFieldResourceDataState(ref FieldResource pFieldResource)
		{
			pFieldResource.State = FieldResourceState.None;
			if (pFieldResource.fleetDict == null)
			{
				// validate 스레드의 콜백보다 프레임의 UpdateFieldFleetStatus() 보다 느리면 FieldRescouce.fleetDict이 안만들어진 상태에서 UpdateFieldResourceDataState() 가 실행될수 잇음
				return;
			}

			var e1 = pFieldResource.fleetDict.GetEnumerator();
			while (e1.MoveNext())
			{
				FieldFleetBuilder fleetBuilder = e1.Current.Value;
				FieldResourceData_AddState(ref pFieldResource, fleetBuilder.state);
			}
		}
		/// <summary>
		/// Example: one fleet InMove and one in Battle give GoTo | Combat. Fleet states not listed
		/// here add no flag.
		/// </summary>
		private void FieldResourceData_AddState(ref FieldResource pFieldResource, FleetState pFleetState)
		{
			switch (pFleetState)
			{
				case FleetState.Return:
					pFieldResource.State |= FieldResourceState.Return;
					break;
				case FleetState.Battle:
					pFieldResource.State |= FieldResourceState.Combat;
					break;
				case FleetState.Hold:
					pFieldResource.State |= FieldResourceState.Wait;
					break;
				case FleetState.InMove:
					pFieldResource.State |= FieldResourceState.GoTo;
					break;
				case FleetState.Occupancy:
					pFieldResource.State |= FieldResourceState.Occupancy;
					break;
				case FleetState.Artifact:
					pFieldResource.State |= FieldResourceState.Collect;
					break;
			}
		}

		/// <summary>
		/// Only rally regions and guild villages have overlays; other builders return null. The
		/// first cell of a guild creates the overlay from pool kind 32; later cells extend it.
		/// </summary>
		public RegionObject AddRegionObjectInstance(FieldObjBuilder cInfo)
		{
			if (cInfo.cell.occupancy != Field.Occupancy.RALLY_REGION && cInfo.cell.occupancy != Field.Occupancy.GUILD_VILLAGE)
				return null;

			RegionObject regInstance;
			bool bContains = _regionInstances.TryGetValue(cInfo.uid, out regInstance);
			if (!bContains)
			{
				int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, 32);
				GameObject pooledObject = RecycleManager.Instance.AcquireInstance(kindValue);

				if (pooledObject != null)
				{
					regInstance = pooledObject.GetComponent<RegionObject>();
					_regionInstances.Add(cInfo.uid, regInstance);
					regInstance.CreateFromRecycler(cInfo);
				}
			}
			else
			{
				regInstance.ExtendRegion(cInfo);
			}
			return regInstance;
		}

		/// <summary>
		/// Releases the whole overlay for a guild regardless of how many cells it covers.
		/// </summary>
		public void DelRegionObjectIntance(long GuildID)
		{
			RegionObject regionObject = null;
			_regionInstances.TryGetValue(GuildID, out regionObject);

			if (regionObject != null)
			{
				regionObject.ReleaseToPool();
			}
			_regionInstances.Remove(GuildID);
		}

		/// <summary>
		/// Ignores builders that are not rally regions or guild villages, then shrinks the guild's
		/// overlay at the builder's cell.
		/// </summary>
		public void DelRegionObjectIntance(FieldObjBuilder cInfo)
		{
			if (cInfo.cell.occupancy != Field.Occupancy.RALLY_REGION && cInfo.cell.occupancy != Field.Occupancy.GUILD_VILLAGE)
				return;

			DelRegionObjectIntance(cInfo.uid,(int)cInfo.x,(int)cInfo.y);
		}

		public void DelRegionObjectIntance(long GuildID,int CellX,int CellY)
		{
			RegionObject regionObject = null;
			if (_regionInstances.TryGetValue(GuildID, out regionObject))
			{
				// The overlay is released and unregistered only when ShrinkRegion returns true
				// after removing this cell.
				if (regionObject.ShrinkRegion(CellX, CellY))
				{
					regionObject.ReleaseToPool();
					_regionInstances.Remove(GuildID);
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns FieldMap's distance doubled; FindClosestFieldObject compares these doubled
		/// values.
		/// </summary>
		public double GetDistance(short startx, short starty, short endx, short endy)
		{
			return FieldMap.GetDistance(startx, starty, endx, endy) * 2;
		}

		/// <summary>
		/// Finds the nearest object with this occupancy whose ndtKind equals kind1 or kind2 and
		/// whose level is at most 1. On equal distances the first one seen is kept; with no match
		/// the result is null.
		/// </summary>
		public FieldObject FindClosestFieldObject(short startx, short starty, Field.Occupancy occupancy, int kind1, int kind2 = 0)
		{
			if (_fieldInstances.Count == 0)
				return null;

			FieldObject res = null;
			double val = double.MaxValue;

			var e1 = this._fieldInstances.GetEnumerator();

			while (e1.MoveNext())
			{
				if (null == e1.Current.Value)
					continue;

				if (e1.Current.Value.occupancy != occupancy)
					continue;

				if (e1.Current.Value.foBuild.ndtKind != kind1 && e1.Current.Value.foBuild.ndtKind != kind2)
					continue;

				if (e1.Current.Value.foBuild.level > 1)
					continue;

				double dis = GetDistance(startx, starty, e1.Current.Value.foBuild.x, e1.Current.Value.foBuild.y);
				if (dis < val)
				{
					val = dis;
					res = e1.Current.Value;
				}
			}

			return res;
		}

		/// <summary>
		/// Coroutine that waits each frame until preload finishes, hides the loading spinner, then
		/// enters FieldStage if another stage is current and the user may move there. If FieldStage
		/// is already current it only unblocks secondary input.
		/// </summary>
		public IEnumerator CoToField()
		{
			while (!GameLoadProcessor.Instance.IsPreloadComplete)
			{
				yield return null;
			}

			PublicUIMethod.ShowLoadingSpin(false);

			if (null == GameMain.Instance.GetCurCoState() || GameMain.Instance.GetCurCoState().GetType() != typeof(FieldStage))
			{
				if (NrTSingleton<User>.Instance.CheckCanMoveToField(false))
				{
					GameMain.Instance.ChangeStage(typeof(FieldStage));
				}
			}
			else
			{
				PublicUIMethod.BlockInputSecondary(false);
			}

			yield return null;
		}

		/// <summary>
		/// Plays the guild buff effect and sound at the object on (x, y). A userID of 0, a missing
		/// object or a missing DM_FX_Bottom child skips it all.
		/// </summary>
		public void Play_GuildBuffSkillEffect(long userID, int x, int y)
		{
			if (userID == 0)
				return;

			FieldObject fileldBuildingObj = GetFieldObject(x, y);
			if (fileldBuildingObj != null)
			{
				Transform effPosition = UnityEngine.TransformExtensionMethods.FindChildRecursive(fileldBuildingObj.transform, "DM_FX_Bottom");
				if (effPosition != null)
				{
					// Any earlier effect on this object is returned to the FX pool first, so each
					// object carries at most one buff effect.
					if (fileldBuildingObj._effectFieldBuffSkill != null)
					{
						FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FieldGuildBuffskill, fileldBuildingObj._effectFieldBuffSkill);
						fileldBuildingObj._effectFieldBuffSkill = null;
					}

					GameObject effectObj = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FieldGuildBuffskill, effPosition.gameObject);
					fileldBuildingObj._effectFieldBuffSkill = effectObj;
					AudioManager.Instance.Play3DSound(effPosition.gameObject, "event_Acceleration");//가속효과음
				}
			}
		}

		/// <summary>
		/// Returns the first fleet with a carrier group transform; dictionary order decides which
		/// one if there are several.
		/// </summary>
		public FleetCommand GetCarrierGroupMove()
		{
			var e1 = _fleetCommands.GetEnumerator();
			while (e1.MoveNext())
			{
				FleetCommand fleetCommand = e1.Current.Value;
				if (fleetCommand.carrierGroupTransform != null)
				{
					return fleetCommand;
				}
			}
			return null;
		}

		/// <summary>
		/// Same search, limited to fleets flagged as the player's own by IsMyWorkField.
		/// </summary>
		public FleetCommand GetMyCarrierGroupMove()
		{
			var e1 = _fleetCommands.GetEnumerator();
			while (e1.MoveNext())
			{
				FleetCommand fleetCommand = e1.Current.Value;
				if (fleetCommand.myCommand == false)
					continue;

				if (fleetCommand.carrierGroupTransform != null)
				{
					return fleetCommand;
				}
			}
			return null;
		}

		/// <summary>
		/// Reports only the first carrier fleet found: true when its completion time is above 0.
		/// </summary>
		public bool IsCarrierGroupMove()
		{
			var e1 = _fleetCommands.GetEnumerator();
			while (e1.MoveNext())
			{
				FleetCommand fleetCommand = e1.Current.Value;
				if (fleetCommand.carrierGroupTransform != null)
				{
					return fleetCommand.GetFieldFleetBuilder().CompleteTime > 0;
				}
			}
			return false;
		}

		/// <summary>
		/// A fleet is the player's own if Territory lists it as the player's work, or if the work
		/// entry for its fleet ID carries the local user's ID.
		/// </summary>
		public bool IsMyWorkField(FleetCommand fleetCommand)
		{
			bool isMyWork = NrTSingleton<Territory>.Instance.IsMyWorkField(fleetCommand.fleetId);
			if (!isMyWork)
			{
				FieldWorkInfo fieldWorkInfo = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(fleetCommand.fleetId);
				if(fieldWorkInfo != null && fieldWorkInfo.userID == NrTSingleton<User>.Instance.UID)
				{
					isMyWork = true;
				}
			}
			return isMyWork;
		}

		/// <summary>
		/// True when any fleet owned by the local user, by builder UserId, targets exactly (x, y).
		/// </summary>
		public bool IsMyPreoccupyFieldCommand(int x, int y)
		{
			var e1 = _fleetCommands.GetEnumerator();
			while (e1.MoveNext())
			{
				var fleet = e1.Current.Value;
				if (fleet != null)
				{
					bool bMyFleet = NrTSingleton<User>.Instance.UID == fleet.GetFieldFleetBuilder().UserId;
					bool bSameTarget = (x == fleet.GetFieldFleetBuilder().xTarget && y == fleet.GetFieldFleetBuilder().yTarget);
					if (bMyFleet && bSameTarget)
						return true;
				}
			}
			return false;
		}
	}//class FieldManager
}//namespace GameLogic.Field
