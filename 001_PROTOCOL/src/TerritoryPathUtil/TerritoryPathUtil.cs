/*
 * Models a graph of path nodes whose edges carry straight-line lengths, finds shortest routes with
 * Dijkstra's algorithm, then rebuilds the route by walking forward from the start. TerritoryPathEx
 * holds the ordered node list and resolves nodes by index, name or nearest position.
 * TerritoryPathAlgorithm writes tentative distances directly onto the node objects, so each search
 * overwrites Distance on every node in the list. TerritoryPathNode keeps parallel neighbour and
 * weight lists that Link and UnLink update on both ends.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TerritoryPathUtil
{
	public class TerritoryPathEx : MonoBehaviour
	{
		/// <summary>
		/// Order matters: index 0 is the root and begin, the last entry is end, and GetNode(int)
		/// and the search results index into it.
		/// </summary>
		private List<TerritoryPathNode> nodes = new List<TerritoryPathNode>();

		/// <summary>
		/// Returns a copy, so callers cannot alter the node list through it.
		/// </summary>
		public TerritoryPathNode[] Nodes => nodes.ToArray();

		public TerritoryPathNode RootNode
		{
			get
			{
				if (nodes.Count > 0)
				{
					return nodes[0];
				}
				return null;
			}
		}

		public Vector3 begin
		{
			get
			{
				if (nodes.Count > 0)
				{
					return nodes[0].transform.position;
				}
				return Vector3.zero;
			}
		}

		public Vector3 end
		{
			get
			{
				if (nodes.Count > 0)
				{
					return nodes[nodes.Count - 1].transform.position;
				}
				return Vector3.zero;
			}
		}

		public TerritoryPathNode beginNode
		{
			get
			{
				if (nodes.Count > 0)
				{
					return nodes[0];
				}
				return null;
			}
		}

		public TerritoryPathNode endNode
		{
			get
			{
				if (nodes.Count > 0)
				{
					return nodes[nodes.Count - 1];
				}
				return null;
			}
		}

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		public bool ContainsNode(TerritoryPathNode node)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i] == node)
				{
					return true;
				}
			}
			return false;
		}

		public int GetNodeIndex(TerritoryPathNode node)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i] == node)
				{
					return i;
				}
			}
			return -1;
		}

		public int GetNodeIndex(string nodeName)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i].name.Equals(nodeName))
				{
					return i;
				}
			}
			return -1;
		}

		public TerritoryPathNode GetNode(int index)
		{
			if (index < 0)
			{
				return null;
			}
			if (index >= nodes.Count)
			{
				return null;
			}
			return nodes[index];
		}

		public TerritoryPathNode GetNode(string nodeName)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				if (nodes[i].name.Equals(nodeName))
				{
					return nodes[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Snaps the origin to the closest node and routes from it by name; if several nodes share
		/// that name, GetNode uses the first one in the list.
		/// </summary>
		public List<TerritoryPathNode> FindShortestPath(Vector3 origin, string targetNodeName)
		{
			if (!FindNearestPathNode(origin, out var result))
			{
				return null;
			}
			return FindShortestPath(result.node.gameObject.name, targetNodeName);
		}

		public List<TerritoryPathNode> FindShortestPath(string originNodeName, string targetNodeName)
		{
			TerritoryPathNode originNode = GetNode(originNodeName);
			TerritoryPathNode targetNode = GetNode(targetNodeName);
			return FindShortestPath(originNode, targetNode);
		}

		public List<TerritoryPathNode> FindShortestPath(int startIndex, int targetIndex)
		{
			TerritoryPathNode startNode = GetNode(startIndex);
			TerritoryPathNode targetNode = GetNode(targetIndex);
			return FindShortestPath(startNode, targetNode);
		}

		/// <summary>
		/// Returns null when either end is missing or both are the same node; an unreachable target
		/// yields a list holding only start.
		/// </summary>
		public List<TerritoryPathNode> FindShortestPath(TerritoryPathNode start, TerritoryPathNode target)
		{
			if (start == null)
			{
				return null;
			}
			if (target == null)
			{
				return null;
			}
			if (start == target)
			{
				return null;
			}
			List<TerritoryPathNode> graph = new List<TerritoryPathNode>();
			// The search works on its own copy of the list, but distances are still written to the
			// shared node objects.
			graph.AddRange(nodes);
			int[] pi = null;
			List<TerritoryPathNode> resultList = new List<TerritoryPathNode>();
			List<TerritoryPathNode> nodeList = TerritoryPathAlgorithm.Dijkstra(ref pi, ref graph, start, target);
			// Backtrack appends nodes from the target back toward the start as its recursion
			// unwinds, leaving out start. For A-B-C it yields C,B; adding start gives C,B,A, and
			// the reverse gives A,B,C.
			Backtrack(nodeList, start, start, target, ref resultList);
			resultList.Add(start);
			resultList.Reverse();
			return resultList;
		}

		private bool Backtrack(List<TerritoryPathNode> nodeList, TerritoryPathNode currentNode, TerritoryPathNode startNode, TerritoryPathNode targetNode, ref List<TerritoryPathNode> resultList)
		{
			// Nodes the search never extracted cannot lie on the route.
			if (!nodeList.Contains(currentNode))
			{
				return false;
			}
			if (currentNode != startNode && currentNode.Distance == 0f)
			{
				return false;
			}
			if (currentNode == targetNode)
			{
				return true;
			}
			foreach (TerritoryPathNode neighbor in currentNode.Neighbors)
			{
				// Steps only to neighbours extracted later than the current node whose distance is
				// reached exactly through this edge, so any chain found is a shortest one. It does
				// not read pi.
				if (nodeList.IndexOf(currentNode) < nodeList.IndexOf(neighbor) && neighbor.Distance == (float)(currentNode.Distance + currentNode.Weights[currentNode.Neighbors.IndexOf(neighbor)]) && Backtrack(nodeList, neighbor, startNode, targetNode, ref resultList))
				{
					resultList.Add(neighbor);
					return true;
				}
			}
			return false;
		}

		public bool FindNearestPathNode(Vector3 position, out TerritoryPathResult result)
		{
			// Squared distances avoid a square root per node, and only the winning node's distance
			// is rooted. An empty list leaves hasResult false and returns false.
			result = new TerritoryPathResult();
			result.hasResult = false;
			float minSqrDistance = float.MaxValue;
			foreach (TerritoryPathNode node in nodes)
			{
				float sqrDistance = Vector3.SqrMagnitude(node.transform.position - position);
				// The strict comparison keeps the earlier node when two are equally close.
				if (sqrDistance < minSqrDistance)
				{
					minSqrDistance = sqrDistance;
					result.hasResult = true;
					result.distance = Mathf.Sqrt(minSqrDistance);
					result.point = node.transform.position;
					result.node = node;
				}
			}
			if (result.hasResult)
			{
				return true;
			}
			return false;
		}
	}

	public static class TerritoryPathAlgorithm
	{
		/// <summary>
		/// Returns nodes in the order they were extracted, stopping once the target is extracted;
		/// pi records each node's predecessor by Id.
		/// </summary>
		public static List<TerritoryPathNode> Dijkstra(ref int[] pi, ref List<TerritoryPathNode> G, TerritoryPathNode start, TerritoryPathNode target)
		{
			InitializeSingleSource(ref pi, ref G, start);
			List<TerritoryPathNode> visitedList = new List<TerritoryPathNode>();
			PriorityQueue priorityQueue = new PriorityQueue();
			foreach (TerritoryPathNode item in G)
			{
				if (item != start)
				{
					priorityQueue.add(item);
				}
			}
			priorityQueue.insert(0, start);
			priorityQueue.buildHeap();
			while (priorityQueue.size() > 0)
			{
				TerritoryPathNode current = priorityQueue.extractMin();
				visitedList.Add(current);
				for (int i = 0; i < current.Neighbors.Count; i++)
				{
					TerritoryPathNode v = current.Neighbors[i];
					// Weights line up with Neighbors by index, so both lists must keep the same
					// length and order.
					float w = current.Weights[i];
					Relax(ref pi, current, ref v, w);
				}
				// Stopping here leaves farther nodes unextracted, so they are absent from the
				// returned list that Backtrack checks.
				if (current == target)
				{
					break;
				}
			}
			return visitedList;
		}

		private static void InitializeSingleSource(ref int[] pi, ref List<TerritoryPathNode> nodeList, TerritoryPathNode start)
		{
			// pi is sized by the node count and indexed by Id in Relax, so every Id must lie in
			// 0..Count-1.
			pi = new int[nodeList.Count];
			for (int i = 0; i < pi.Length; i++)
			{
				pi[i] = -1;
			}
			foreach (TerritoryPathNode node in nodeList)
			{
				// An unreached node at MaxValue plus any weight is never below MaxValue, so it
				// cannot lower its neighbours in Relax.
				node.Distance = float.MaxValue;
			}
			start.Distance = 0f;
		}

		private static void Relax(ref int[] pi, TerritoryPathNode u, ref TerritoryPathNode v, float w)
		{
			// Example: u at 3 with an edge of 2 lowers v from 7 to 5 and stores u's Id as v's
			// predecessor.
			if (v.Distance > u.Distance + w)
			{
				v.Distance = u.Distance + w;
				pi[v.Id] = u.Id;
			}
		}
	}

	public class TerritoryPathNode : MonoBehaviour
	{
		public bool visited;

		/// <summary>
		/// Serialized index used as this node's slot in the pi array.
		/// </summary>
		[SerializeField]
		private int id;

		private float distance;

		private TerritoryPathEx path;

		/// <summary>
		/// Not serialized, unlike neighbors, so after loading it stays empty until UpdateWeights
		/// rebuilds it to match neighbors.
		/// </summary>
		private List<float> weights = new List<float>();

		[SerializeField]
		private List<TerritoryPathNode> neighbors = new List<TerritoryPathNode>();

		public TerritoryPathEx Path => path;

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public float Distance
		{
			get
			{
				return distance;
			}
			set
			{
				distance = value;
			}
		}

		public List<TerritoryPathNode> Neighbors
		{
			get
			{
				return neighbors;
			}
			set
			{
				neighbors = value;
			}
		}

		public List<float> Weights
		{
			get
			{
				return weights;
			}
			set
			{
				weights = value;
			}
		}

		public Vector3 Position => base.transform.position;

		private void Awake()
		{
			// Takes the first TerritoryPathEx found on this object or its parents.
			path = GetComponentInParent<TerritoryPathEx>();
			distance = float.MaxValue;
		}

		/// <summary>
		/// The bound is inclusive: with the default, nodes exactly 1.0 apart qualify.
		/// </summary>
		public bool CanNeighbor(TerritoryPathNode node, float minDistance = 1f)
		{
			float nodeDistance = Vector3.Distance(Position, node.Position);
			if (nodeDistance <= minDistance)
			{
				return true;
			}
			return false;
		}

		public bool ContainsNeighbor(TerritoryPathNode node)
		{
			if (neighbors.Contains(node))
			{
				return true;
			}
			return false;
		}

		public void AddNeighbor(TerritoryPathNode node)
		{
			if (node == null)
			{
				return;
			}
			if (!ContainsNeighbor(node))
			{
				neighbors.Add(node);
				// The weight is the straight-line distance at link time; if nodes move later,
				// UpdateWeights must recompute it.
				float item = Vector3.Distance(base.transform.position, node.transform.position);
				weights.Add(item);
			}
		}

		public void RemoveNeighbor(TerritoryPathNode node)
		{
			if (node == null)
			{
				return;
			}
			// Removing both entries at the same index keeps weights aligned with neighbors.
			int index = neighbors.IndexOf(node);
			if (index != -1)
			{
				neighbors.RemoveAt(index);
				weights.RemoveAt(index);
			}
		}

		public void ClearNeighbor()
		{
			neighbors.Clear();
			weights.Clear();
		}

		public void UpdateWeights()
		{
			weights.Clear();
			foreach (TerritoryPathNode neighbor in neighbors)
			{
				float item = Vector3.Distance(base.transform.position, neighbor.transform.position);
				weights.Add(item);
			}
		}

		/// <summary>
		/// Adds the edge on both ends so the graph stays undirected, and each end skips a
		/// duplicate.
		/// </summary>
		public void Link(TerritoryPathNode node)
		{
			if (node == null)
			{
				return;
			}
			AddNeighbor(node);
			node.AddNeighbor(this);
		}

		public void UnLink(TerritoryPathNode node)
		{
			if (node == null)
			{
				return;
			}
			RemoveNeighbor(node);
			node.RemoveNeighbor(this);
		}
	}
}
