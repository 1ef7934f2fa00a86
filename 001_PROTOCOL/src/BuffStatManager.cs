/*
 * Keeps buff tables per owner for each buff holder and sums their effects on a stat. A static
 * registry hands out one manager per holder type and id, creating the right subclass on first
 * request. Queries add up a kind's percentage and flat value across this holder's tables, then add
 * the same totals from each Parent up the chain. Debuff totals from a second manager can be added
 * before BuffRef.GetTotalDirectly applies the result to a base stat. CreateBuffData walks the same
 * Parent chain to build a snapshot that can be printed as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GameLogic.BuffEx;
using UnityEngine;

public class BuffStatManager
{
    /// <summary>
    /// Reading a missing key through this indexer inserts a new V and returns it, so chained reads
    /// like buffs[kind][state] create entries on demand instead of throwing. It hides the base
    /// indexer only when the static type is Map.
    /// </summary>
    public class Map<K, V> : SortedDictionary<K, V> where V : new()
    {
        public V this[K key]
        {
            get
            {
                V v;
                if (!TryGetValue(key, out v))
                    Add(key, v = new V());
                return v;
            }
            set { base[key] = value; }
        }
    }

    public class BuffValue
    {
        public double percentage;
        public double value;
        public BuffValue()
        {
        }
        public BuffValue(double p, double v)
        {
            percentage = p;
            value = v;
        }
        /// <summary>
        /// Returns a new instance. With Map, x[k] += v first reads a zeroed entry and then stores
        /// the sum, so an empty slot plus (0.1, 5) holds (0.1, 5).
        /// </summary>
        public static BuffValue operator + (BuffValue l, BuffValue r)
        {
            return new BuffValue

            {
                percentage = l.percentage + r.percentage,
                value = l.value + r.value
            };
        }
    };

    public class BuffData
    {
        /// <summary>
        /// The outer key is the stat kind and the inner key is the buff state. Both maps are
        /// sorted, so ToString lists entries in key order.
        /// </summary>
        public Map<int, Map<int, BuffValue>> buffs = new Map<int, Map<int, BuffValue>>();
        public Map<int, Map<int, BuffValue>> debuffs = new Map<int, Map<int, BuffValue>>();
        /// <summary>
        /// Buff keys collected from every table walked, each stored once.
        /// </summary>
        public List<int> uids = new List<int>();
        public BuffData()
        {

        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder(10000);
            foreach(var kind in buffs)
            {
                int kindKey = kind.Key;
                foreach(var state in kind.Value)
                {
                    // Takes the base-2 log of the state, truncated: state 8 prints as 03, and
                    // state 6 gives about 2.58, which prints as 02.
                    int stateKey = (int)Math.Log(state.Key, 2);
                    double percentage = state.Value.percentage;
                    double value = state.Value.value;
                    s.AppendFormat("B:{0:000000000}:{1:00}:{2:0.0000000}:{3:0.0000000}{4}", kindKey, stateKey, percentage, value, Environment.NewLine);
                }
            }
            foreach (var kind in debuffs)
            {
                int kindKey = kind.Key;
                foreach (var state in kind.Value)
                {
                    int stateKey = (int)Math.Log(state.Key, 2);
                    double percentage = state.Value.percentage;
                    double value = state.Value.value;
                    s.AppendFormat("D:{0:000000000}:{1:00}:{2:0.0000000}:{3:0.0000000}{4}", kindKey, stateKey, percentage, value, Environment.NewLine);
                }
            }
            // Sorts the list in place, so calling ToString reorders uids.
            uids.Sort();
            foreach(int uid in uids)
            {
                s.AppendFormat("uid:{0}{1}", uid, Environment.NewLine);
            }

            return s.ToString();
        }
    }

    public BuffData CreateBuffData()
    {
        BuffData buffData = new BuffData();
        // Assigned null first so the lambda can call itself through this variable.
        Action<BuffStatManager> GetBuffData = null;
        GetBuffData = manager =>
        {
            if (manager == null) return;
            foreach (var pair in manager.buffTables)
            {
                var table = pair.Value;
                BuffRef.STATKINDS kinds = new BuffRef.STATKINDS(100);
                table.GetKinds(ref kinds);

                foreach(int kind in kinds)
                {
                    var nbuff = table.GetBuffs(kind);
                    foreach(var buffWrapper in nbuff)
                    {
                        BuffUnit  buffUnit = new BuffUnit();
                        // A fresh unit per entry, so values from one buff do not carry into the
                        // next.
                        buffWrapper.Value.CopyTo(ref buffUnit);
                        // Units targeting TARGET_DEBUFF go to debuffs. Every other target is
                        // summed into buffs.
                        if (buffUnit.pProperty.buffTarget == (int)eBUFF_TARGET.TARGET_DEBUFF)
                        {
                            buffData.debuffs[kind][buffUnit.pProperty.state] += new BuffValue(buffUnit.percentage, buffUnit.value);
                        }
                        else
                        {
                            buffData.buffs[kind][buffUnit.pProperty.state] += new BuffValue(buffUnit.percentage, buffUnit.value);
                        }
                        // A key already collected from another kind or an ancestor is not added
                        // again.
                        Util.AddUnique(buffData.uids, buffWrapper.Key);
                    }
                }
            }
            // Repeats for the parent. The walk ends when the null check above meets a manager with
            // no Parent.
            GetBuffData(manager.Parent);
        };
        GetBuffData(this);
        return buffData;
    }

    /// <summary>
    /// Keyed by holder type, then holder id. It is static, so all callers share it, and nothing in
    /// this class removes entries.
    /// </summary>
    private static Dictionary<int, Dictionary<long, BuffStatManager>> managers = new Dictionary<int, Dictionary<long, BuffStatManager>>();

    /// <summary>
    /// Creates the manager on first request and returns the same instance after that. Ship, carrier
    /// and squadron types get subclasses; any other type gets a plain BuffStatManager.
    /// </summary>
    public static BuffStatManager Get(long id, eBUFF_HOLDER type)
    {
        if(!managers.ContainsKey((int)type))
        {
            managers[(int)type] = new Dictionary<long, BuffStatManager>();
        }
        var dic = managers[(int)type];
        if(!dic.ContainsKey(id))
        {
            switch (type)
            {
                case eBUFF_HOLDER.BH_SHIP: dic[id] = new BuffShipManager(id, type); break;
                case eBUFF_HOLDER.BH_CARRIER: dic[id] = new BuffCarrierManager(id, type); break;
                case eBUFF_HOLDER.BH_SQUDRON: dic[id] = new BuffSquadronManager(id, type); break;
                default: dic[id] = new BuffStatManager(id, type); break;
            }
        }
        return dic[id];
    }

    public static BuffStatManager GetUser(long id)
    {
        return Get(id, eBUFF_HOLDER.BH_USER);
    }

    /// <summary>
    /// The cast holds because Get creates a BuffShipManager for BH_SHIP the first time that id is
    /// requested.
    /// </summary>
    public static BuffShipManager GetShip(long id)
    {
        return (BuffShipManager)Get(id, eBUFF_HOLDER.BH_SHIP);
    }

    public static BuffCarrierManager GetCarrier(long id)
    {
        return (BuffCarrierManager)Get(id, eBUFF_HOLDER.BH_CARRIER);
    }

    public static BuffSquadronManager GetSquadron(long id)
    {
        return (BuffSquadronManager)Get(id, eBUFF_HOLDER.BH_SQUDRON);
    }

    public BuffStatManager(long holderUID, eBUFF_HOLDER holderType)
    {
        HolderUID = holderUID;
        HolderType = holderType;
    }    

    public long HolderUID { get; set; }
    public eBUFF_HOLDER HolderType { get; set; }
    public BuffStatManager Parent { get; set; }

    private Dictionary<int, BuffTable> buffTables = new Dictionary<int, BuffTable>();
    /// <summary>
    /// Creates an empty table for an owner on first access, so reading an unknown owner adds a
    /// table.
    /// </summary>
    public BuffTable this[int owner]
    {
        get
        {
            if (!buffTables.ContainsKey(owner))
            {
                buffTables[owner] = new BuffTable(HolderUID, HolderType, owner);
            }
            return buffTables[owner];
        }
    }

    /// <summary>
    /// Sums only this holder's tables, not the Parent's. A table is skipped when GetFigure returns
    /// false or the figure is zero. One unit is reused through ref for every table.
    /// </summary>
    private void GetValue(int kind, out double percentage, out double value, BuffCondition condition, eBUFF_TARGET target = eBUFF_TARGET.TARGET_FRIENDLY)
    {
        BuffUnit buffValue = new BuffUnit(kind, 0, 0);
        var itr = buffTables.GetEnumerator();
        BuffUnit buff = new BuffUnit();
        while (itr.MoveNext())
        {
            if (!itr.Current.Value.GetFigure(kind, condition.situation, target, ref buff) || buff.zero)
                continue;
            buffValue += buff;
        }
        percentage = buffValue.percentage;
        value = buffValue.value;
    }

    /// <summary>
    /// Example: own buff percentage 0.1 plus a parent's 0.05 gives 0.15. The other manager's
    /// debuffs are then added, read with condition.EnemyCondition, before the total is applied to
    /// baseStat.
    /// </summary>
    public double GetTotal(int kind, double baseStat, BuffCondition condition = new BuffCondition(), BuffStatManager debuffs = null)
    {
        BuffUnit total = new BuffUnit(kind, percentage: 0f, value: 0);
        BuffUnit debuff = new BuffUnit(kind, percentage: 0f, value: 0);
        GetTotalBuffValue(kind, out total.percentage, out total.value, condition);
        if(debuffs != null)
        {
            debuffs.GetTotalDebuffValue(kind, out debuff.percentage, out debuff.value, condition.EnemyCondition);
            total += debuff;
        }
        return BuffRef.GetTotalDirectly(baseStat, ref total);
    }
    public double GetTotalInverse(int kind, double baseStat, BuffCondition condition = new BuffCondition(), BuffStatManager debuffs = null)
    {
        BuffUnit total = new BuffUnit(kind, percentage: 0f, value: 0);
        BuffUnit debuff = new BuffUnit(kind, percentage: 0f, value: 0);
        GetTotalBuffValue(kind, out total.percentage, out total.value, condition);
        if (debuffs != null)
        {
            debuffs.GetTotalDebuffValue(kind, out debuff.percentage, out debuff.value, condition.EnemyCondition);
            total += debuff;
        }
        // Inverts the combined buff-plus-debuff total, not each part on its own.
        total.Inverse();
        return BuffRef.GetTotalDirectly(baseStat, ref total);
    }
    /// <summary>
    /// Same sum as GetTotal, but returns the raw unit without applying it to a base stat.
    /// </summary>
    public BuffUnit GetTotalValue(int kind, BuffCondition condition = new BuffCondition(), BuffStatManager debuffs = null)
    {
        BuffUnit total = new BuffUnit(kind, percentage: 0f, value: 0);
        BuffUnit debuff = new BuffUnit(kind, percentage: 0f, value: 0);
        GetTotalBuffValue(kind, out total.percentage, out total.value, condition);
        if (debuffs != null)
        {
            debuffs.GetTotalDebuffValue(kind, out debuff.percentage, out debuff.value, condition.EnemyCondition);
            total += debuff;
        }
        return total;
    }

    public void GetBuffValue(int kind, out double percentage, out double value, BuffCondition condition)
    {
        eBUFF_TARGET target = eBUFF_TARGET.TARGET_FRIENDLY;
        GetValue(kind, out percentage, out value, condition, target);
    }

    public void GetDebuffValue(int kind, out double percentage, out double value, BuffCondition condition)
    {
        eBUFF_TARGET target = eBUFF_TARGET.TARGET_DEBUFF;
        GetValue(kind, out percentage, out value, condition, target);
    }

    /// <summary>
    /// The recursion makes each ancestor add its own tables, so a chain of three holders sums all
    /// three. The same condition is passed all the way up.
    /// </summary>
    public void GetTotalBuffValue(int kind, out double percentage, out double value, BuffCondition condition = new BuffCondition())
    {
        GetBuffValue(kind, out percentage, out value, condition);
        double parentPercentage = 0.0;
        double parentValue = 0.0;
        if (Parent != null)
        {
            Parent.GetTotalBuffValue(kind, out parentPercentage, out parentValue, condition);
            percentage += parentPercentage;
            value += parentValue;            
        }
    }

    /// <summary>
    /// Mirrors GetTotalBuffValue for TARGET_DEBUFF figures. It is called on the enemy's manager
    /// with the enemy-side condition.
    /// </summary>
    public void GetTotalDebuffValue(int kind, out double percentage, out double value, BuffCondition condition = new BuffCondition())
    {
        GetDebuffValue(kind, out percentage, out value, condition);
        double parentPercentage = 0.0;
        double parentValue = 0.0;
        if (Parent != null)
        {
            Parent.GetTotalDebuffValue(kind, out parentPercentage, out parentValue, condition);
            percentage += parentPercentage;
            value += parentValue;
        }
    }

    /// <summary>
    /// Clears only this manager's tables. Parents keep theirs, and the manager stays in the
    /// registry.
    /// </summary>
    public void ClearAllBuffs()
    {
        buffTables.Clear();
    }
    
    /// <summary>
    /// Returns true at the first match, checking this holder's tables before its ancestors.
    /// </summary>
    public bool Contains(int kind)
    {
        foreach (var table in buffTables.Values)
        {
            if (table.Contains(kind))
                return true;
        }
        if (Parent != null)
            return Parent.Contains(kind);
        return false;
    }

    /// <summary>
    /// Searches by buff uid, own tables first and then up the Parent chain.
    /// </summary>
    public bool IsExistBuff(int uid)
    {
        foreach (var table in buffTables.Values)
        {
            if (table.IsExistBuff(uid))
                return true;
        }
        if (Parent != null)
            return Parent.IsExistBuff(uid);
        return false;
    }
}
