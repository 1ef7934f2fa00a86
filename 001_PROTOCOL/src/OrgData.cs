/*
 * Keeps a fleet line-up split by departure side. Each side holds ships, squadrons and army
 * kind/count pairs. Get creates and stores an empty side the first time a position is asked for,
 * so every method, even read-only ones such as IsEmpty or FindShip, can add an entry to the
 * dictionary. The Get*List methods hand out the live lists, so callers that edit them change this
 * line-up. Clone and SetData copy the lists but not the Ship and Squadron objects in them. AddArmy
 * and UpdateArmyAfterFit keep the soldiers of all kinds within a max given by the caller.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using DEFINE;

/// <summary>
/// A fleet line-up being organised for a departure: per departure side (field, carrier, ...) the
/// chosen ships, squadrons and army kinds with their soldier counts. Group is the organisation
/// group the line-up is saved under.
/// </summary>
public class OrgData : ICloneable
{
    /// <summary>
    /// One side's selection in three independent lists; Copy builds new lists holding the same
    /// entries, so adding or removing on the copy leaves the original unchanged.
    /// </summary>
    class Side
    {
        public List<Ship> ships = new List<Ship>();
        public List<Squadron> squadrons = new List<Squadron>();
        /// <summary>Army kind and soldier count, in the order chosen.</summary>
        public List<KeyValuePair<int, int>> armies = new List<KeyValuePair<int, int>>();

        public Side Copy()
        {
            Side side = new Side();
            side.ships.AddRange(ships);
            side.squadrons.AddRange(squadrons);
            side.armies.AddRange(armies);
            return side;
        }
    }

    public short Group;

    /// <summary>
    /// Filled only on demand by Get or by the writers; a side never touched has no entry, and Clone
    /// copies only the sides present.
    /// </summary>
    Dictionary<GameDefine.eDEPARTURE_SIDE, Side> sides = new Dictionary<GameDefine.eDEPARTURE_SIDE, Side>();

    public OrgData(short group)
    {
        Group = group;
    }

    /// <summary>
    /// Fills only FIELD and CARRIER; passing a null list makes AddRange throw, so callers pass
    /// empty lists instead.
    /// </summary>
    public OrgData(short group, List<Ship> fieldShips, List<Squadron> fieldSquadrons, List<KeyValuePair<int, int>> fieldArmies,
        List<Ship> carrierShips, List<Squadron> carrierSquadrons, List<KeyValuePair<int, int>> carrierArmies)
    {
        Group = group;
        Side field = Get(GameDefine.eDEPARTURE_SIDE.FIELD);
        field.ships.AddRange(fieldShips);
        field.squadrons.AddRange(fieldSquadrons);
        field.armies.AddRange(fieldArmies);
        Side carrier = Get(GameDefine.eDEPARTURE_SIDE.CARRIER);
        carrier.ships.AddRange(carrierShips);
        carrier.squadrons.AddRange(carrierSquadrons);
        carrier.armies.AddRange(carrierArmies);
    }

    /// <summary>
    /// Never returns null: a missing side is created empty and stored before it is returned.
    /// </summary>
    Side Get(GameDefine.eDEPARTURE_SIDE pos)
    {
        Side side;
        if (!sides.TryGetValue(pos, out side))
        {
            side = new Side();
            sides[pos] = side;
        }
        return side;
    }

    /// <summary>
    /// Each side is copied, so list edits on the clone do not reach this line-up, but both still
    /// refer to the same Ship and Squadron objects.
    /// </summary>
    public object Clone()
    {
        OrgData copy = new OrgData(Group);
        foreach (KeyValuePair<GameDefine.eDEPARTURE_SIDE, Side> pair in sides)
            copy.sides[pair.Key] = pair.Value.Copy();
        return copy;
    }

    /// <summary>Replaces this line-up's side pos with the same side of data.</summary>
    public void SetData(OrgData data, GameDefine.eDEPARTURE_SIDE pos)
    {
        // Copying means later edits to data's lists do not show here; calling Get on data may also
        // add an empty side to data.
        sides[pos] = data.Get(pos).Copy();
    }

    //================================================
    // Lists
    //================================================
    public List<Ship> GetShipList(GameDefine.eDEPARTURE_SIDE pos) { return Get(pos).ships; }
    public List<Squadron> GetSquadronList(GameDefine.eDEPARTURE_SIDE pos) { return Get(pos).squadrons; }
    public List<KeyValuePair<int, int>> GetArmyList(GameDefine.eDEPARTURE_SIDE pos) { return Get(pos).armies; }

    public List<long> GetShipIDList(GameDefine.eDEPARTURE_SIDE pos)
    {
        return Get(pos).ships.ConvertAll(s => s.ShipUID);
    }

    public List<long> GetSquadronIDList(GameDefine.eDEPARTURE_SIDE pos)
    {
        return Get(pos).squadrons.ConvertAll(s => s.m_lSquadronID);
    }

    /// <summary>
    /// The armies as packet entries built in the shared builder; carrier armies are tied to the
    /// user's carrier.
    /// </summary>
    public List<Offset<ARMY>> GetArmyListOffset(GameDefine.eDEPARTURE_SIDE pos)
    {
        // Carrier armies carry the user's CARRIERID, while field armies use 0.
        long groupId = pos == GameDefine.eDEPARTURE_SIDE.CARRIER ? NrTSingleton<User>.Instance.CARRIERID : 0;
        List<Offset<ARMY>> list = new List<Offset<ARMY>>();
        foreach (KeyValuePair<int, int> army in Get(pos).armies)
        {
            // These offsets only have meaning inside NFlatBufferBuilder.FBB, so call this while
            // that builder is assembling the packet the entries belong to.
            list.Add(ARMY.CreateARMY(NFlatBufferBuilder.FBB, groupId, 0, army.Key, army.Value, 0));
        }
        return list;
    }

    public int ShipCount(GameDefine.eDEPARTURE_SIDE pos) { return Get(pos).ships.Count; }
    public int AirCount(GameDefine.eDEPARTURE_SIDE pos) { return Get(pos).squadrons.Count; }

    /// <summary>The soldiers of every army kind together.</summary>
    public int ArmyCount(GameDefine.eDEPARTURE_SIDE pos)
    {
        // Sums the counts, not the kinds: armies (3,100) and (7,50) give 150, and an empty side
        // gives 0.
        int count = 0;
        foreach (KeyValuePair<int, int> army in Get(pos).armies)
            count += army.Value;
        return count;
    }

    public bool IsEmpty(GameDefine.eDEPARTURE_SIDE pos)
    {
        Side side = Get(pos);
        return side.ships.Count == 0 && side.squadrons.Count == 0 && side.armies.Count == 0;
    }

    /// <summary>Ships or squadrons chosen; armies alone cannot depart.</summary>
    public bool AnySelect(GameDefine.eDEPARTURE_SIDE pos)
    {
        Side side = Get(pos);
        return side.ships.Count > 0 || side.squadrons.Count > 0;
    }

    public void Clear(GameDefine.eDEPARTURE_SIDE pos)
    {
        // Replaces the side instead of emptying it, so a list obtained earlier from GetShipList
        // and similar keeps its entries but is no longer part of this line-up.
        sides[pos] = new Side();
    }

    public void Clear(GameDefine.eDEPARTURE_SIDE pos, GameDefine.eCOMMON_UNIT_TYPE type)
    {
        Side side = Get(pos);
        // Any other unit type leaves the side unchanged.
        switch (type)
        {
            case GameDefine.eCOMMON_UNIT_TYPE.SHIP: side.ships.Clear(); break;
            case GameDefine.eCOMMON_UNIT_TYPE.AIR: side.squadrons.Clear(); break;
            case GameDefine.eCOMMON_UNIT_TYPE.ARMY: side.armies.Clear(); break;
        }
    }

    //================================================
    // Ships and squadrons
    //================================================
    public Ship FindShip(long shipUID, GameDefine.eDEPARTURE_SIDE pos)
    {
        return Get(pos).ships.Find(s => s.ShipUID == shipUID);
    }

    public Squadron FindAirWithIndex(long squadronID, GameDefine.eDEPARTURE_SIDE pos)
    {
        return Get(pos).squadrons.Find(s => s.m_lSquadronID == squadronID);
    }

    public void AddShip(Ship ship, GameDefine.eDEPARTURE_SIDE pos)
    {
        // A ship whose ShipUID is already present is ignored, so each ship appears at most once
        // per side.
        if (ship != null && FindShip(ship.ShipUID, pos) == null)
            Get(pos).ships.Add(ship);
    }

    public void RemoveShip(long shipUID, GameDefine.eDEPARTURE_SIDE pos)
    {
        // Removes every entry with that UID; an unknown UID does nothing.
        Get(pos).ships.RemoveAll(s => s.ShipUID == shipUID);
    }

    public void AddAir(Squadron squadron, GameDefine.eDEPARTURE_SIDE pos)
    {
        if (squadron != null && FindAirWithIndex(squadron.m_lSquadronID, pos) == null)
            Get(pos).squadrons.Add(squadron);
    }

    public void RemoveSquadron(long squadronID, GameDefine.eDEPARTURE_SIDE pos)
    {
        Get(pos).squadrons.RemoveAll(s => s.m_lSquadronID == squadronID);
    }

    /// <summary>
    /// Drops the squadrons that cannot reach the target, nor the rally point when there is one.
    /// </summary>
    public void UpdateOrganable(GameDefine.eDEPARTURE_SIDE pos, float distance, float rallyDistance)
    {
        Get(pos).squadrons.RemoveAll(s =>
        {
            int limit = s.GetBuffedDistanceLimit();
            // A squadron stays only if its buffed limit reaches distance and, when rallyDistance
            // is positive, also rallyDistance; with limit 80 and distance 60 it is dropped for
            // rally 90 but kept for rally 0.
            return limit < distance || (rallyDistance > 0f && limit < rallyDistance);
        });
    }

    //================================================
    // Armies
    //================================================
    /// <summary>The kind with its count; Key 0 when the kind is not chosen.</summary>
    public KeyValuePair<int, int> FindArmy(int kind, GameDefine.eDEPARTURE_SIDE pos)
    {
        // A missing kind gives default (0, 0), so HasArmy is the way to test whether a kind is
        // present.
        return Get(pos).armies.Find(a => a.Key == kind);
    }

    public bool HasArmy(int kind, GameDefine.eDEPARTURE_SIDE pos)
    {
        return Get(pos).armies.FindIndex(a => a.Key == kind) >= 0;
    }

    /// <summary>Adds the kind, its count capped so all kinds together stay within max.</summary>
    public void AddArmy(int kind, int count, int max, GameDefine.eDEPARTURE_SIDE pos)
    {
        // A kind already chosen is reset in place rather than added again, so each kind appears
        // once.
        if (HasArmy(kind, pos))
        {
            UpdateArmyAfterFit(kind, count, max, pos);
            return;
        }
        // Room is max minus all soldiers so far: with max 500, 420 already chosen and count 200,
        // fit is 80; at or over max the room is zero or negative and nothing is added.
        int fit = Mathf.Clamp(count, 0, max - ArmyCount(pos));
        if (fit > 0)
            Get(pos).armies.Add(new KeyValuePair<int, int>(kind, fit));
    }

    /// <summary>Sets the kind's count, capped so all kinds together stay within max.</summary>
    public void UpdateArmyAfterFit(int kind, int count, int max, GameDefine.eDEPARTURE_SIDE pos)
    {
        List<KeyValuePair<int, int>> armies = Get(pos).armies;
        int index = armies.FindIndex(a => a.Key == kind);
        // Unknown kinds are ignored; only AddArmy adds a new kind.
        if (index < 0)
            return;
        // others leaves out this kind's own count, so the new count replaces the old one rather
        // than adding to it: with max 500, a total of 450 of which this kind has 100, and count
        // 200, others is 350 and fit is 150.
        int others = ArmyCount(pos) - armies[index].Value;
        int fit = Mathf.Clamp(count, 0, max - others);
        // A fit of 0 removes the kind, so no entry with a zero count is kept.
        if (fit > 0)
            armies[index] = new KeyValuePair<int, int>(kind, fit);
        else
            armies.RemoveAt(index);
    }

    public void RemoveArmy(int kind, GameDefine.eDEPARTURE_SIDE pos)
    {
        Get(pos).armies.RemoveAll(a => a.Key == kind);
    }
}
