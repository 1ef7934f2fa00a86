/*
 * Defines conditions checked by skill tree nodes. Each subclass sets its _kind in the constructor
 * and answers IsPossible against live game state. The building and item conditions compare a level
 * or a count with a minimum. The four resource conditions compare a stored resource with a
 * required amount passed through BuffAssistant.CalcToResource, and expose the raw amount,
 * truncated, for display. IsLearningParentSkill checks a target node's parents against required
 * levels and applies the node's AND/OR operations when they exist; IsLearningParentSkill_And
 * checks a single parent by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Datas;

using Skill.Tree.Condition;
namespace Skill.Tree.Condition.Building
{
    public class Building_More : ICondition
    {
        public Int32 _buildingKind;
        public Int16 _buildingLevel;

        public Building_More(Int32 buildingKind, Int16 buildingLevel)
        {
            _kind = Condition.Building_More;
            _buildingKind = buildingKind;
            _buildingLevel = buildingLevel;
        }

        public override bool IsPossible()
        {
            // Met when the building of that kind is at least the given level; level 5 against a
            // requirement of 5 passes.
            return NrTSingleton<Territory>.Instance.GetBuildLevelFromKind( _buildingKind ) >= _buildingLevel;
        }
    }
}

namespace Skill.Tree.Condition.Item
{
    public class Item_More : ICondition
    {
        public Int32 _itemKind;
        public Int32 _itemCount;

        public Item_More(int itemkind, int itemcount)
        {
            _kind = Condition.Item_More;
            _itemKind = itemkind;
            _itemCount = itemcount;
        }

        public override bool IsPossible()
        {
            // Met when the inventory holds at least _itemCount of the item kind.
            return NrTSingleton<Inventory>.Instance.GetItemNum(_itemKind) >= _itemCount;
        }
    }
}

namespace Skill.Tree.Condition.Resource
{
    public class Food_More : ICondition
    {
        public Double _compareValue;

        public Food_More()
        {
            _kind = Condition.Food_More;
        }

        public Food_More(Double c)
            : this()
        {
            _compareValue = c;
        }

        public Int64 _compareValueUI
        {
            get
            {
                // The cast drops the fraction, so 1500.7 shows as 1500; IsPossible uses
                // buffedValue instead.
                return (Int64)this._compareValue;
            }
        }

        public override bool IsPossible()
        {
            // Compares against the buffed requirement, so active buffs can change whether the same
            // _compareValue passes.
            return NrTSingleton<User>.Instance.Food >= this.buffedValue;   
        }

        public override Int64 buffedValue
        {
            get
            {
                return NrTSingleton<BuffAssistant>.Instance.CalcToResource( 2050, this._compareValue );
            }
        }
    }

    public class Oil_More : ICondition
    {
        public Double _compareValue;

        public Oil_More()
        {
            _kind = Condition.Oil_More;
        }

        public Oil_More(Double c)
            : this()
        {
            _compareValue = c;
        }

        public Int64 _compareValueUI
        {
            get
            {
                return (Int64)this._compareValue;
            }
        }

        public override bool IsPossible()
        {
            // Same rule as Food_More, checked against the user's Oil.
            return NrTSingleton<User>.Instance.Oil >= this.buffedValue;
        }

        public override Int64 buffedValue
        {
            get
            {
                return NrTSingleton<BuffAssistant>.Instance.CalcToResource( 2050, this._compareValue );
            }
        }
    }


    public class Iron_More : ICondition
    {
        public Double _compareValue;

        public Iron_More()
        {
            _kind = Condition.Iron_More;
        }

        public Iron_More(Double c)
            : this()
        {
            _compareValue = c;
        }

        public Int64 _compareValueUI
        {
            get
            {
                return (Int64)this._compareValue;
            }
        }

        public override bool IsPossible()
        {
            // Same rule as Food_More, checked against the user's Iron.
            return NrTSingleton<User>.Instance.Iron >= this.buffedValue;
        }

        public override Int64 buffedValue
        {
            get
            {
                return NrTSingleton<BuffAssistant>.Instance.CalcToResource( 2050, this._compareValue );
            }
        }
    }

    public class Silver_More : ICondition
    {
        public Double _compareValue;

        public Silver_More()
        {
            _kind = Condition.Silver_More;
        }

        public Silver_More(Double c)
            : this()
        {
            _compareValue = c;
        }

        public Int64 _compareValueUI
        {
            get
            {
                return (Int64)this._compareValue;
            }
        }

        public override bool IsPossible()
        {
            // Same rule as Food_More, checked against the user's Silver.
            return NrTSingleton<User>.Instance.Silver >= this.buffedValue;
        }

        public override Int64 buffedValue
        {
            get
            {
                return NrTSingleton<BuffAssistant>.Instance.CalcToResource( 2050, this._compareValue );
            }
        }
    }
}

namespace Skill.Tree.Condition
{
    public class Condition_SkillPoint : ICondition
    {
        int _skillPoint_Kind = 0;
        private Condition_SkillPoint( int skillPoint_Kind )
        {
            _skillPoint_Kind = skillPoint_Kind;
        }

        public override bool IsPossible()
        {
            // True while the lord's skill point at index 0 is above zero.
            return NrTSingleton<User>.Instance.LORD.GetSkillPoint(0) > 0;
        }
    }

    public class IsLearningParentSkill : ICondition
    {
        public INode _target;
        public List<IntPair> _listCompare = new List<IntPair>();

        public IsLearningParentSkill()
        {
            _kind = Condition.IsLearningParentSkill;
        }

        /// <summary>
        /// Fails when there is no target or it has no parents. Without _operations, each
        /// _listCompare entry must be met by the parent at the same index. With _operations, there
        /// must be one fewer operation than parents and one requirement for each parent.
        /// </summary>
        public override bool IsPossible()
        {
            if (_target == null)
                return false;

            INode[] parents = _target.GetParents();
            if( parents == null || parents.Length <= 0 )
                return false;

            bool value = true;

            if( _target.STOCK._operations != null )
            {
                if( parents.Length - 1 == _target.STOCK._operations.Count )
                {
                    if( _listCompare == null || _listCompare.Count != parents.Length )
                        return false;

                    // Parents are combined left to right with no precedence, and operation i-1
                    // joins parent i to the running result. For example, required levels 1,2,3
                    // against parent levels 1,0,3 with AND then OR give (true and false) or true,
                    // which is true.
                    value &= _listCompare[0].Value <= parents[0].STOCK._level;

                    //! A0 and A1 ~ A2 ...
                    //! A0 or A1 ~ A2 ...
                    //! A0 and A1 or A2 ...
                    //! A0 or A1 and  A2 ...
                    for( int i = 1; i < parents.Length; ++i )
                    {
                        INode p = parents[i];
                        IntPair cp = _listCompare[i];
                        // A null parent is skipped and leaves the running result unchanged.
                        if( p == null )
                            continue;

                        switch( _target.STOCK._operations[i - 1] )
                        {
                            case INode.Operation.AND:
                                value &= cp.Value <= p.STOCK._level;
                                break;
                            case INode.Operation.OR:
                                value |= cp.Value <= p.STOCK._level;
                                break;
                        }
                    }
                }
                else
                {
                    // If the operation count does not fit the parent count, an error is logged and
                    // the check fails.
                    NDream.WDebug.FLogError( "Please Check Operations!!!!" );
                    return false;
                }

                if( value )
                {
                    // In a group of more than one skill, the last member with a level above 0
                    // decides the result: it passes only if that member is the target itself, so a
                    // learned sibling blocks it. If no member is learned, the result stays true.
                    INode [] group = _target.GetGroupSkill();
                    if( group != null && 1 < group.Length )
                    {
                        foreach( INode snode in group )
                        {
                            if (snode == null)
                                continue;

                            if( 0 < snode.STOCK._level )
                            {
                                value = ( snode.STOCK._kind == _target.STOCK._kind );
                            }
                        }
                    }
                }
            }
            else
            {
                // Indexes follow _listCompare, so parents needs at least as many entries. The
                // first unmet requirement returns false, and an empty list returns true.
                for( int i = 0; i < _listCompare.Count; ++i )
                {
                    value = _listCompare[i].Value <= parents[i].STOCK._level;

                    if (value == false)
                        return value;
                }
            }

            return value;
        }
    }

    public class IsLearningParentSkill_And : ICondition
    {
        public INode _target;
        public ReqParent _compare;
        public int _parentIndex;

        public IsLearningParentSkill_And()
        {
            _kind = Condition.IsLearningParentSkill_And;
        }

        public override bool IsPossible()
        {
            if( _target == null)
                return false;
            
            INode[] parents = _target.GetParents();
            if( parents == null || parents.Length <= 0 )
                return false;

            // Checks only the parent at _parentIndex, which must lie inside the parents array,
            // against _compare._level.
            bool value = _compare._level <= parents[_parentIndex].STOCK._level;
            return value;
        }
    }
}
