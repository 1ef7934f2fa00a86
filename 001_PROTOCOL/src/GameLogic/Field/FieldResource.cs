/*
 * Holds the fleets gathered at one field resource, keyed by ship group id, together with a state,
 * a remaining count and a bonus ratio. Most queries scan fleetDict for a fleet that matches a
 * user, a FleetState and whether GuildManager finds guild member info for the fleet's UserId. A
 * fleet with no such info counts as an enemy. Several methods scan once per state to give one
 * state priority over another, starting a fresh enumerator for each pass. A null or empty
 * dictionary gives the neutral result: default builder, false, 0, null or an empty string. Because
 * this is a struct, a copy shares the dictionary reference, but it has its own remaining count and
 * bonus ratio.
 */
using UnityEngine;
using System.Collections.Generic;

using GameLogic;
using GameLogic.Field;

namespace GameLogic.Field
{
	/// <summary>
	/// Setters change only the instance they are called on, so a copy taken out of a collection has
	/// to be stored back.
	/// </summary>
	public struct FieldResource
	{
		/// <summary>
		/// Keyed by the ship group id that GetFieldFleetBuilder looks up.
		/// </summary>
		public Dictionary<long, FieldFleetBuilder> fleetDict;
		public FieldResourceState State;
		/// <summary>
		/// Total set by SetRemainCount; GetAmount subtracts the fleets' values from it.
		/// </summary>
		private int RemainResourceCount;
		private int BonusRatio;

		public FieldFleetBuilder GetFieldFleetBuilder(long pShipGroupID)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				// A miss returns a zero-valued builder rather than null, so its UserId reads as 0.
				return default(FieldFleetBuilder);
			}
			if (this.fleetDict.ContainsKey(pShipGroupID))
			{
				return this.fleetDict[pShipGroupID];
			}
			return default(FieldFleetBuilder);
		}

		/// <summary>
		/// Matches the user in any fleet state.
		/// </summary>
		public bool HasUserShipGroup(long pUID)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return false;
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == pUID)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// States are tried in priority order MOVING, COLLECT, GOTO. For example, a user with a
		/// COLLECT fleet and a GOTO fleet gets the COLLECT one.
		/// </summary>
		public FieldFleetBuilder GetFieldFleetBuilderByUserID(long pUID)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return default(FieldFleetBuilder);
			}
			var _enum = this.fleetDict.GetEnumerator();

			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == pUID)
				{
					FieldFleetBuilder foundFleet = fleet;
					if (foundFleet.state == FleetState.MOVING)
					{
						return foundFleet;
					}
				}
			}

			_enum.Dispose();
			// A new enumerator restarts the scan from the first entry for the next state.
			_enum = this.fleetDict.GetEnumerator();
			
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == pUID)
				{
					FieldFleetBuilder foundFleet = fleet;
					if (foundFleet.state == FleetState.COLLECT)
					{
						return foundFleet;
					}
				}
			}
			
			_enum.Dispose();
			_enum = this.fleetDict.GetEnumerator();
			
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == pUID)
				{
					FieldFleetBuilder foundFleet = fleet;
					if (foundFleet.state == FleetState.GOTO)
					{
						return foundFleet;
					}
				}
			}
			return default(FieldFleetBuilder);
		}

		/// <summary>
		/// Only a COMBAT fleet of this user is returned.
		/// </summary>
		public FieldFleetBuilder GetFieldFleetBuilderByUserIDCombat(long pUID)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return default(FieldFleetBuilder);
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == pUID)
				{
					FieldFleetBuilder result = fleet;
                    if (result.state == FleetState.COMBAT)
					{
						return result;
					}
				}
			}
			return default(FieldFleetBuilder);
		}
		
		/// <summary>
		/// Returns the first fleet in any state whose user is not a guild member; fleets with
		/// UserId 0 are skipped.
		/// </summary>
		public FieldFleetBuilder GetFieldFleetBuilderByEnemy()
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return default(FieldFleetBuilder);
			}

            var _enum = this.fleetDict.GetEnumerator();
			
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
                if (fleet.UserId == 0)
                {
                    continue;
                }
                GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
                if (myGuildInfo == null)
                {
                    return fleet;
                }
			}

            return default(FieldFleetBuilder);
		}

		/// <summary>
		/// "First" follows the dictionary's enumeration order, which is not a defined sort.
		/// </summary>
		public long GetFirstUserID(FleetState pFleetState)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return 0L;
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.state == pFleetState)
				{
					return fleet.UserId;
				}
			}
			return 0L;
		}

		/// <summary>
		/// Same scan as GetFirstUserID, returning the fleet's guild name instead.
		/// </summary>
		public string GetFirstUserGuild(FleetState pFleetState)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return string.Empty;
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.state == pFleetState)
				{
					return fleet.guildName;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// True when a guild member's fleet is in COLLECT or MOVING; COLLECT fleets are checked
		/// first.
		/// </summary>
		public bool HasGuildMember()
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return false;
			}
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			FleetState currentState = FleetState.COLLECT;
			{
                while (_enum.MoveNext())
                {
                    fleet = _enum.Current.Value;
                    if (fleet.state == currentState)
                    {
                        GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
                        if (myGuildInfo != null)
                        {
							return true;
                        }
                    }
                }
			}

            currentState = FleetState.MOVING;
            _enum.Dispose();
            _enum = this.fleetDict.GetEnumerator();
            while (_enum.MoveNext())
            {
                fleet = _enum.Current.Value;
                if (fleet.state == currentState)
                {
                    GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
                    if (myGuildInfo != null)
                    {
                        return true;
                    }
                }
            }
			return false;
		}

		/// <summary>
		/// Counts COLLECT and MOVING fleets: 2 COLLECT, 1 MOVING and 1 GOTO give 3.
		/// </summary>
		public int GetVaildFleetCount()
		{
			int fleetCount = 0;
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return fleetCount;
			}
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			FleetState currentState = FleetState.COLLECT;
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == currentState)
				{
					fleetCount++;
				}
			}


			currentState = FleetState.MOVING;
			_enum.Dispose();
			_enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == currentState)
				{
					fleetCount++;
				}
			}
			return fleetCount;
		}

		/// <summary>
		/// Finds a non-member in COLLECT or MOVING; unlike GetFieldFleetBuilderByEnemy, it does not
		/// skip UserId 0.
		/// </summary>
		public bool HasEnemyFleet()
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return false;
			}
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			FleetState currentState = FleetState.COLLECT;
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == currentState)
				{
					GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
					if (myGuildInfo == null)
					{
						return true;
					}
				}
			}

			currentState = FleetState.MOVING;
			_enum.Dispose();
			_enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == currentState)
				{
					GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
					if (myGuildInfo == null)
					{
						return true;
					}
				}
			}
			return false;
		}

		public FieldFleetBuilder? GetEnemyFieldFleetBuilder(FleetState fleetState)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return null;
			}
			// Any other state returns null even when fleets in that state exist.
			if (fleetState != FleetState.COLLECT && fleetState != FleetState.MOVING)
			{
				return null;
			}
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == fleetState)
				{
					GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
					if (myGuildInfo == null)
					{
						return new FieldFleetBuilder?(fleet);
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Counts only COLLECT fleets.
		/// </summary>
		public int GetCollectLordCount()
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return 0;
			}
			int lordCount = 0;
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			FleetState currentState = FleetState.COLLECT;
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.state == currentState)
				{
					lordCount++;
				}
			}
			return lordCount;
		}
		
		/// <summary>
		/// Excluding a user lets a caller ask whether some other guild member is collecting, e.g.
		/// by passing its own UID.
		/// </summary>
		public bool HasGuildMemberCollect(long ignoreUserId)
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return false;
			}
			var _enum = this.fleetDict.GetEnumerator();
			FieldFleetBuilder fleet;
			FleetState currentState = FleetState.COLLECT;
			while(_enum.MoveNext())
			{
				fleet = _enum.Current.Value;
				if (fleet.UserId != ignoreUserId)
				{
					if (fleet.state == currentState)
					{
						GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
						if (myGuildInfo != null)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Compares each fleet with the logged-in user's UID.
		/// </summary>
		public bool IsMyCollect()
		{
			if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
			{
				return false;
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
				if (fleet.UserId == NrTSingleton<User>.Instance.UID)
				{
					if (fleet.state == FleetState.COLLECT)
					{
						return true;
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Tests whether the logged-in user has a fleet in MOVING state.
        /// </summary>
        public bool IsIGoto()
        {
            if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
            {
                return false;
            }
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
                if (fleet.UserId == NrTSingleton<User>.Instance.UID)
                {
                    if (fleet.state == FleetState.MOVING)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A match also needs guild member info for the user.
        /// </summary>
        public bool HasUserByFleetState(long userId, FleetState fleetState)
        {
            if (this.fleetDict == null || this.fleetDict.Values.Count == 0)
            {
                return false;
            }
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				FieldFleetBuilder fleet = _enum.Current.Value;
                if (fleet.UserId == userId)
                {
                    if (fleet.state == fleetState)
                    {
                        GuildMember myGuildInfo = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(fleet.UserId);
                        if (myGuildInfo != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        public void SetRemainCount(int count)
		{
			this.RemainResourceCount = count;
		}
		public int GetRemainCount()
		{
			return this.RemainResourceCount;
		}
		public void SetBonusRatio(int ratio)
		{
			this.BonusRatio = ratio;
		}
		public int GetBonusRatio()
		{
			return this.BonusRatio;
		}
		/// <summary>
		/// Subtracts each fleet's value[0] from the remaining count and stops at 0. With 100
		/// remaining and fleets of 30 and 50 it returns 20; a third fleet of 40 makes it 0. With no
		/// dictionary the full remaining count is returned.
		/// </summary>
		public int GetAmount()
		{
			int amount = this.GetRemainCount();
			if (this.fleetDict == null)
			{
				return amount;
			}
			var _enum = this.fleetDict.GetEnumerator();
			while(_enum.MoveNext())
			{
				amount -= (int)_enum.Current.Value.value[0];
				if (0 >= amount)
				{
					return 0;
				}
			}
			return amount;
		}
	}
}
