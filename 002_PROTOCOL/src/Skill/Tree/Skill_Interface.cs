using System;
using System.Collections.Generic;
using UnityEngine;

namespace Skill.Tree
{
	/// <summary>
	/// <para>필요조건을 표준화 함.</para>
	/// <para>=============조건=============</para>
	/// <para>0. 아무 것도 안 되는 상태!</para>
	/// <para>1. 상위스킬 요구</para>
	/// <para>2. 재화 요구 (식량/철/원유/실버)</para>
	/// <para>3. 건물 레벨 요구</para>
	/// <para>4. 포인트 요구</para>
	/// <para>5. 다중 스킬 레벨 충족 조건 </para>
	/// <para>6. 아이템 요구</para>
	/// </summary>
	public class ICondition
	{
		/// <summary>
		/// [제한조건]
		/// </summary>
		public enum Condition
		{
			None = 0,			// 조건X.
			IsLearningParentSkill,			// 상위스킬 학습여부.
			Food_More,			// 식량 충분 검사.
			Iron_More,			// 철 충분 검사.
			Oil_More,			// 원유 충분 검사.
			Silver_More,			// 실버 충분 검사.
			Building_Level_More,			// 건물 레벨 충분 검사.
			Point_More,			// 어빌리티 포인트>
			IsLearningParentSkill_And,		// 상위스킬(and-조건) 학습여부).
			Item_More,		// 아이템 충분 검사.
			BUILDING_LEVEL_MORE = Building_Level_More,
			FOOD_MORE = Food_More,
			IRON_MORE = Iron_More,
			IS_LEARNING_PARENT_SKILL = IsLearningParentSkill,
			IS_LEARNING_PARENT_SKILL_AND = IsLearningParentSkill_And,
			ITEM_MORE = Item_More,
			OIL_MORE = Oil_More,
			SILVER_MORE = Silver_More,
			eIS_LEARNING_PARENT_SKILL = IsLearningParentSkill,
			eITEM_MORE = Item_More,
			Building_More = 10,
			PARENT_SKILL = IsLearningParentSkill,
			SKILL = IsLearningParentSkill,
			SKILL_CONDITION = IsLearningParentSkill,
			eBUILDING_MORE = 14,
			eIS_LEARNING_PARENT_AND_SKILL = IsLearningParentSkill_And,
			eRESOURCE_FOOD_MORE = Food_More,
			eRESOURCE_IRON_MORE = Iron_More,
			eRESOURCE_OIL_MORE = Oil_More,
			eRESOURCE_SILVER_MORE = Silver_More,
		};

		protected Condition _kind;

		public ICondition() {}

		public Condition CONDITION { get { return _kind; } }

		// [!] 이제 원하는 조건이 있으면, 상속해서 만들 것!
		public virtual bool IsPossible() { return false; }
		public virtual long buffedValue { get { return 0L; } }
	}


	public class COM_Node : MonoBehaviour
	{
		public INode _node;
	}


	/// <summary>
	/// <para>스킬에 대한 부모-자식 관계와 비용에 대한 정보를 가짐.</para>
	/// <para>List가 갖는 순서 정보를 적극적으로 활용할 것임.</para>
	/// </summary>
	public class INode
	{
		// Member : 업데이트가 가능한 스탯.
		protected IStock _stock;

		// 업데이트 불필요 스탯 : 포인터 + 가중치 참조 포인터.
		// AddParent 참고.
		// NOTE
		// Parent는 현재 스킬에 대한 부모 1개를 의미하는게 아니라 resource.csv의 req_stock_id / req_stock_level / req_operate 모두를 포함한다.
		protected List<INode> _parents;
		protected List<INode> _groupskills;

		protected List<ICondition> _conditions;

		// _stock은 참조일 뿐이므로 인자값으로 stock을 가지고 있는 스킬 노드(이전 부모 또는 그룹이나 이후 자식 또는 그룹)을
		// 넣어줘야 한다
		public INode(IStock i_stock)
		{
			_stock = i_stock;
			// 생성자는 array에 대한 아무런 인스턴스도 생성하지 않는다
			// 그 이후에 꺼내어 쓸때 addxxx(부모 또는 자식 또는 그룹)를 통해서
			// 예를 들자면 AddParent를 부를 때 인스턴스를 생성한다
		}

		public IStock STOCK { get { return _stock; } }

		// 이전 스킬 또는 그룹을 List로 순차적으로 부모 스킬로 추가함 (이미 있으면 추가하지 않음)
		public bool AddParent( INode i_parent )
		{
			if ( _parents == null ) _parents = new List<INode>();
			// Duplicate check is by reference, so two distinct nodes for the same skill can both
			// be added.
			if ( _isInNode( i_parent ) ) return false;
			_parents.Add( i_parent );
			return true;
		}

		// 단일 그룹만 설정하므로 굳이 AddParent도 AddCondition 처럼 List에 담아서 처리하도록 하였다.
		public bool AddGroup( INode i_group )
		{
			if ( _groupskills == null ) _groupskills = new List<INode>();
			if ( _isInGroup( i_group ) ) return false;
			_groupskills.Add( i_group );
			return true;
		}

		// 해당 스킬에 대한 추가 조건들
		public bool AddCondition( ICondition i_cond )
		{
			if ( _conditions == null ) _conditions = new List<ICondition>();
			if ( _isInCondition( i_cond ) ) return false;
			_conditions.Add( i_cond );
			return true;
		}

		public bool AddCondition( int i_index, ICondition i_cond )
		{
			if ( _conditions == null ) _conditions = new List<ICondition>();
			if ( _isInCondition( i_cond ) ) return false;
			// Inserts at the given index; an index past Count throws.
			_conditions.Insert( i_index, i_cond );
			return true;
		}

		public ICondition[] GetConditions()
		{
			if ( _conditions == null ) return null;
			return _conditions.ToArray();
		}

		public INode[] GetParents()
		{
			if ( _parents == null ) return null;
			return _parents.ToArray();
		}

		// 그룹 스킬들을 배열로 가져온다.
		public INode[] GetGroupSkill()
		{
			if ( _groupskills == null ) return null;
			return _groupskills.ToArray();
		}

		public int ConditionCount
		{
			get
			{
				if ( _conditions == null ) return 0;
				return _conditions.Count;
			}
		}

		public int ParentCount
		{
			get
			{
				if ( _parents == null ) return 0;
				return _parents.Count;
			}
		}

		// 부모가 없으면, 학습가능.
		// 부모 스킬들의 레벨을 _stock._operations 의 연산자(OR/AND)로 순서대로 조합해서 검사한다.
		// 첫 번째 parent(0 < _parents[0].STOCK._level) <== 이후 Parents는 _operations[i - 1]로 연산
		public virtual bool IsLearningParentSkill()
		{
			bool ret = true;
			// A node with no parents can always be learned.
			if( _parents != null ) 
			{
				if(_stock._operations != null) // 나만의 PARENT가 있다면,
				{
					// Needs exactly one operation per parent after the first; for 3 parents, 2
					// operations, otherwise false with an error log.
					if(_parents.Count - 1 == _stock._operations.Count)
					{
						// A parent counts as learned when its level is above 0.
						ret = 0 < _parents[0].STOCK._level;
						for(int i = 1; i < _parents.Count; i++)
						{
							INode node = _parents[i];
							// A null parent is skipped and leaves the running result unchanged.
							if ( node == null) continue;

							// The operators are applied left to right without precedence: A OR B
							// AND C is (A OR B) AND C.
							switch (_stock._operations[i - 1])
							{
							case INode.Operation.OR:
								ret |= 0 < node.STOCK._level;
								break;
							case INode.Operation.AND:
								ret &= 0 < node.STOCK._level;
								break;
							}
						}
					}
					else
					{
						Debug.LogError("Please Check Operations!!!!");
						return false;
					}
				}
				else
					ret = 0 < _parents[0].STOCK._level;
			}
		
			return ret;
		}

		// 스탯의 값이 조건에 해당하는지 체크함.
		public virtual bool CheckCondition()
		{
			// No conditions means the check passes.
			if ( _conditions == null ) return true;
			bool ret = true;
			for ( int i = 0; i < _conditions.Count; ++i )
			{
				// All conditions are evaluated, even after one fails.
				ret &= _conditions[ i ].IsPossible();
			}
			return ret;
		}

		public virtual int CalcCost()
		{
			return 0;
		}

		public virtual IValue GetValue() { return null; }

		public enum Operation
		{
			None = 0,
			OR,
			AND,
			eAND = AND,
			eOR = OR,
		};

		// [@]Method : 자체함수.
		protected bool _isInNode( INode i_target )
		{
			if ( _parents == null ) return false;
			for ( int i = 0; i < _parents.Count; ++i )
			{
				if ( _parents[ i ] == i_target ) return true;
			}
			return false;
		}

		// [@]Method : 그룹처리.
		protected bool _isInGroup( INode i_target )
		{
			if ( _groupskills == null ) return false;
			for ( int i = 0; i < _groupskills.Count; ++i )
			{
				if ( _groupskills[ i ] == i_target ) return true;
			}
			return false;
		}

		protected bool _isInCondition( ICondition i_target )
		{
			if ( _conditions == null ) return false;
			for ( int i = 0; i < _conditions.Count; ++i )
			{
				if ( _conditions[ i ] == i_target ) return true;
			}
			return false;
		}
	}



	public class IStock
	{
		public int _kind;
		public List<INode.Operation> _operations;	// 파싱데이터.
		public bool _enable;			// 배우는 상태인지?
		public int _level;			// lv
		/// <summary>
		/// Key used to split skills into groups.
		/// </summary>
		public int _Groupnum;		// Group커팅 키값.

		public IStock() {}

		public void AddOperation( INode.Operation i_operation )
		{
			if ( _operations == null ) _operations = new List<INode.Operation>();
			_operations.Add( i_operation );
		}
	}



	//스킬 트리를 만들기 위한 정보를 담고 있는 구조체.
	public struct ReqParent
	{
		public int		_kind;
		// level은 1부터 시작하므로 초기화가 필요.
		// 초기화값이 없이 생성시(디폴트 생성자라 하더라도) level은 0으로 초기화 되어있음.
		public short		_level;

		public ReqParent( int kind, short level )
		{
			_kind = kind;
			_level = level;
		}
		
		public Datas.IntPair ToIntPair()
		{
			return null;
		}
	}

	public struct ReqBuilding
	{
		public int _buildingKind;
		public short _buildingLevel;

		public ReqBuilding( int kind, short level )
		{
			_buildingKind = kind;
			_buildingLevel = level;
		}
	}

	public struct ReqItem
	{
		public int _itemKind;
		public int _itemCount;

		public ReqItem( int kind, int count )
		{
			_itemKind = kind;
			_itemCount = count;
		}
	}
}
