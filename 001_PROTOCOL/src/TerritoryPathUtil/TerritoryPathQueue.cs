using System.Collections.Generic;
using UnityEngine;

namespace TerritoryPathUtil
{
	/// <summary>
	/// The nodes still to visit in TerritoryPathAlgorithm.Dijkstra, taken out by the smallest
	/// Distance. Distances drop while the nodes wait (Relax), so the smallest is looked up when a
	/// node is taken rather than kept in a heap order.
	/// </summary>
	public class PriorityQueue
	{
		private List<TerritoryPathNode> nodes = new List<TerritoryPathNode>();

		public void add(TerritoryPathNode node)
		{
			nodes.Add(node);
		}

		public void insert(int index, TerritoryPathNode node)
		{
			nodes.Insert(Mathf.Clamp(index, 0, nodes.Count), node);
		}

		/// <summary>Orders the waiting nodes by Distance, nearest first.</summary>
		public void buildHeap()
		{
			nodes.Sort((a, b) => a.Distance.CompareTo(b.Distance));
		}

		public int size()
		{
			return nodes.Count;
		}

		/// <summary>Takes out the node with the smallest Distance; the first of equals wins.</summary>
		public TerritoryPathNode extractMin()
		{
			if (nodes.Count == 0) return null;
			int min = 0;
			for (int i = 1; i < nodes.Count; ++i)
			{
				if (nodes[i].Distance < nodes[min].Distance) min = i;
			}
			TerritoryPathNode node = nodes[min];
			nodes.RemoveAt(min);
			return node;
		}
	}

	/// <summary>
	/// The path node nearest to a position (see TerritoryPathEx.FindNearestPathNode).
	/// </summary>
	public struct TerritoryPathResult
	{
		public bool hasResult;
		public float distance;
		public Vector3 point;
		public TerritoryPathNode node;
	}
}
