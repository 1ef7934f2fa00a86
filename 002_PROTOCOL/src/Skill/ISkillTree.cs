using System;
using System.Collections.Generic;

namespace Skill
{
	/// <summary>
	/// <para>스킬전체의 묘사.</para>
	/// <para>=====인터페이스 제공=====</para>
	/// <para>1)스킬 노드 추가/반환</para>
	/// <para>2)스킬비용 계산</para>
	/// </summary>
	public class ISkillTree
	{
		protected Dictionary<int, Tree.INode> _dicSkill = new Dictionary<int, Tree.INode>();

		public ISkillTree() {}

		/// <summary>
		/// [스킬정보 반환]
		/// -노드가 없으면 NULL.
		/// </summary>
		public virtual Tree.INode GetNode( int i_kind )
		{
			// An unknown kind returns null instead of throwing.
			if ( _dicSkill.ContainsKey( i_kind ) == false ) return null;
			return _dicSkill[ i_kind ]; 
		}

		/// <summary>
		/// [스킬 리스트 반환]
		/// -노드가 없으면 NULL.
		/// </summary>
		public System.Collections.Generic.IEnumerator<Skill.Tree.INode> GetNodes()
		{
			// Empty tree gives null instead of an empty enumerator, so callers check for null.
			if ( 0 >= _dicSkill.Count ) return null;
			return _dicSkill.Values.GetEnumerator();
		}

		public int NodeCount
		{
			get { return _dicSkill.Count; }
		}

		/// <summary>
		/// [스킬정보 추가].
		/// -기존에 키값으로 존재하면 무시함.
		/// </summary>
		public virtual Tree.INode AddNode( Tree.INode i_node )
		{
			if ( i_node == null ) return null;
			Tree.IStock _stock = i_node.STOCK;
			// Keyed by the stock's kind; a second node with the same kind is rejected with null
			// and the first stays.
			if ( _dicSkill.ContainsKey( _stock._kind ) ) return null;
			_dicSkill.Add( _stock._kind, i_node );
			return i_node;
		}

		/// <summary>
		/// [부모스킬을 추가함].
		/// -이미 이전에 추가된 부모라면, 추가하지 않음
		/// </summary>
		public virtual Tree.INode AddParent( Tree.INode i_target, Tree.INode i_parent )
		{
			if ( i_target == null || i_parent == null ) return null;
			Tree.IStock _stock = i_target.STOCK;
			if ( !_dicSkill.ContainsKey( _stock._kind ) ) return null;
			// The parent is added to the stored node for that kind, which may not be the same
			// instance as i_target.
			Tree.INode Resource = _dicSkill[ _stock._kind ];

			if ( !Resource.AddParent( i_parent ) ) return null;
			return Resource;
		}

		/// <summary>
		/// [그룹스킬을 추가함 - Group].
		/// -이미 이전에 추가된 그룹이라면, 추가하지 않음
		/// </summary>
		public virtual Tree.INode AddGroup( Tree.INode i_target, Tree.INode i_group )
		{
			if ( i_target == null || i_group == null ) return null;
			Tree.IStock _stock = i_target.STOCK;
			if ( _dicSkill.ContainsKey( _stock._kind ) )
			{
				Tree.INode Resource = _dicSkill[ _stock._kind ];

				if ( !Resource.AddGroup( i_group ) ) return null;
				return Resource;
			}

			return null;
		}

		/// <summary>
		/// [해당노드의 비용을 계산]
		/// -연결된 모든 SKILL에 대한 비용을 재귀호출로 산출함.
		/// </summary>
		public virtual int CalcCost( Tree.INode i_node )
		{
			int _cost = 0;
			if ( i_node == null ) return _cost;

			// Adds this node's cost and then every ancestor's reached through parents; a node
			// shared by two parents is counted once per path.
			CalcCost( i_node, ref _cost );
			return _cost;
		}

		/// <summary>
		/// [스킬 트리 모두 초기화].
		/// -강제 종료하기 전에 처리해둬야함!
		/// </summary>
		public virtual void Clear()
		{
			_dicSkill.Clear();
		}

		protected void CalcCost( Tree.INode i_node, ref int o_cost )
		{
			if ( i_node == null ) return;
			o_cost += i_node.CalcCost();

			// 재귀로 호출.
			Tree.INode[] _childs = i_node.GetParents();
			if ( _childs == null ) return;

			for ( int i = 0; i < _childs.Length; ++i )
			{
				if ( _childs[ i ] == null ) continue;
				CalcCost( _childs[ i ], ref o_cost );
			}
		}
	}
}
