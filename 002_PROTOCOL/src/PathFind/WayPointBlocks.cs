/*
 * Builds and stores a waypoint graph over a map cut into BLOCK_DIVIDER by BLOCK_DIVIDER blocks.
 * Initialize prepares the block grid. MakeWayPoint then links each non-empty block to the first
 * non-empty blocks east, north, north-east and south-east as block-level edges. Afterwards it
 * works through those edges, passing itself to the Block methods that make vertex connections, and
 * the finished graph ends up in _vertices and _vedges. SaveTo and LoadFromEdgeData write out and
 * rebuild that edge list. GetNearestVertex maps a position onto a walkable vertex, widening the
 * search ring by ring.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GameLogic.Field;

namespace PathFind
{
	/// <summary>
	/// 맵 전체를 미리 고정된 사이즈로 잘라놓은 인접 그래프
	/// 블럭의 중심에서 가로/세로 중심, 사각형 모서리로만
	/// 뻗어나가는 웨이 포인트 그래프를 가진다.
	/// A* 에서 End Vertex를 향해 다른길이 뚫려 있지 않는 한
	/// 직선 + 대각선 이동으로만 이동이 가능한 방식
	/// </summary>
	public class WayPointBlocks
	{
		internal GameLogic.Field.FieldMap fmap;

		internal HashSet<Vertex> _vertices = new HashSet<Vertex>();
		internal List<Edge> _vedges = new List<Edge>();
		Block[,] _blocks;

		// A* 그래프에서 Edge 생성 할 때 사용되는 
		// BlockEdgeLink관계 
		List<Edge> _bedges = new List<Edge>();

		// 디버깅용 변수 
		int dbgDepth = 0;
		int dbgMaxDepth = 0;
		int dbgMaxLink = 0;
		PNT dbgMaxPnt = new PNT();

		public WayPointBlocks()
		{

		}

		public void Initialize(GameLogic.Field.FieldMap fmap)
		{
			this.fmap = fmap;
			// The same block count means the existing Block objects are cleared and reused rather
			// than reallocated.
			if (_blocks != null && _blocks.Length == 
				this.fmap.BLOCK_DIVIDER * this.fmap.BLOCK_DIVIDER)
				ClearBlocks();
			else
				CreateBlocks();
			_vertices.Clear();
			_vedges.Clear();
			_bedges.Clear();
			dbgMaxDepth = dbgDepth = dbgMaxLink = 0;
		}

		public void ClearWayPoint()
		{
			dbgMaxDepth = dbgDepth = dbgMaxLink = 0;
			_vertices.Clear();
			_vedges.Clear();
			_bedges.Clear();
			ClearBlocks();
		}

		public void ClearBlocks()
		{
			if (_blocks == null)
				return;
			for (int by = 0; by < fmap.BLOCK_DIVIDER; by++)
			{
				for (int bx = 0; bx < fmap.BLOCK_DIVIDER; bx++)
				{
					_blocks[bx, by].Clear();
				}
			}
		}

		public void CreateBlocks()
		{
			dbgDepth = dbgMaxLink = 0;
			this._blocks = new Block[fmap.BLOCK_DIVIDER, fmap.BLOCK_DIVIDER];
			for (int by = 0; by < fmap.BLOCK_DIVIDER; by++)
				for (int bx = 0; bx < fmap.BLOCK_DIVIDER; bx++)
					_blocks[bx, by] = new Block();
		}

		public void LoadFromEdgeData(Point p0, Point p1)
		{
			// Adding 0.5 puts the integer cell from SaveTo back at its centre. A vertex at x 12.5
			// saves as 12 and loads at 12.5.
			Vector3 pos0 = new Vector3(p0.x + 0.5f, 0.0f, p0.y + 0.5f);
			Vector3 pos1 = new Vector3(p1.x + 0.5f, 0.0f, p1.y + 0.5f);

			// Reuses a vertex already at that position in the block, so edges sharing an endpoint
			// share one Vertex.
			var vx0 = this.GetVertexFromBlock(pos0);
			var vx1 = this.GetVertexFromBlock(pos1);
			this.ConnectVertices(vx0, vx1);
		}

		public void SaveTo(System.IO.BinaryWriter binWriter)
		{
			// Layout: edge count, then x and y of each endpoint, taken from the x and z of the
			// vertex positions.
			binWriter.Write(_vedges.Count);
			for (int i = 0; i < _vedges.Count; i++)
			{
				Point p0 = new Point((short)_vedges[i].v0.pos.x, (short)_vedges[i].v0.pos.z);
				binWriter.Write(p0.x);
				binWriter.Write(p0.y);
				Point p1 = new Point((short)_vedges[i].v1.pos.x, (short)_vedges[i].v1.pos.z);
				binWriter.Write(p1.x);
				binWriter.Write(p1.y);
			}
		}

		public Vertex GetVertexFromBlock(Vector3 pos)
		{
			// Block index is the truncated position divided by BLOCK_CELL_SIZE; with a cell size
			// of 16, x 37.5 falls in block 2.
			PNT pnt = new PNT((int)pos.x / fmap.BLOCK_CELL_SIZE, 
				(int)pos.z / fmap.BLOCK_CELL_SIZE);
			var block = this._blocks[pnt.x, pnt.y];
			var vx = block.GetVertex(pos);
			if (vx == null)
				vx = block.AddVertex(pos);
			return vx;
		}

		public Vertex AddVertexToBlock(Vector3 pos)
		{
			PNT pnt = new PNT((int)pos.x / fmap.BLOCK_CELL_SIZE, 
				(int)pos.z / fmap.BLOCK_CELL_SIZE);
			var block = this._blocks[pnt.x, pnt.y];
			// Always adds, unlike GetVertexFromBlock. The busiest-block tracking only feeds the
			// debug log.
			var vx = block.AddVertex(pos);
			if (block.CountVertex > dbgMaxLink)
			{
				dbgMaxLink = block.CountVertex;
				dbgMaxPnt = pnt;
			}
			return vx;
		}

		public void ConnectVertices(Vertex vx0, Vertex vx1)
		{
			// 버텍스 등록
			this._vertices.Add(vx0);
			this._vertices.Add(vx1);
			// 간선 등록
			Edge ed = new Edge(vx0, vx1);
			this._vedges.Add(ed);
		}

		/// <summary>
		/// pos에 가장 가까이 있는 Vertex를 찾아준다.
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		public Vertex GetNearestVertex(Vector3 pos)
		{
			var c = fmap.GetCoord((int)pos.x, (int)pos.z);
			var block = this._blocks[c.blockx, c.blocky];
			// The containing block is checked first, and the outward ring search runs only when it
			// yields nothing.
			var vx = block.GetWalkableNearestVertex(pos, this.fmap);
			// 옆에 블럭까지 검색
			if (vx == null)
				vx = this._GetNearestVertexFromNeighborBlock(pos, c.blockx, c.blocky);
			return vx;
		}

		Vertex _CalcNearestVertex(int x, int y,
		    Vector3 pos, ref Vertex minVtx, ref float minDist)
		{
			var block = this._blocks[x, y];
			var vx = block.GetWalkableNearestVertex(pos, this.fmap);
			if (vx != null)
			{
				var dist = Vector3.Distance(pos, vx.pos);
				if (minVtx == null)
				{
					minVtx = vx;
					minDist = dist;
				}
				else
				{
					if (dist < minDist)
					{
						minVtx = vx;
						minDist = dist;
					}
				}
			}
			// Keeps whichever of the running best and this block's candidate is closer in
			// straight-line distance.
			return minVtx;
		}

		Vertex _GetNearestVertexFromNeighborBlock(Vector3 pos, int bx, int by)
		{
			Vertex nearVtx = null;
			float nearDist = float.MaxValue;
			// Scans square rings of radius r around the start block. It returns the nearest vertex
			// within the first ring that has any, or null if no ring does.
			for (int r = 1; r < fmap.BLOCK_DIVIDER; r++)
			{
				PNT minPnt = new PNT(bx - r, by - r);
				PNT maxPnt = new PNT(bx + r, by + r);
				PNT startPnt = new PNT(Mathf.Max(0, minPnt.x),
				    Mathf.Max(-1, minPnt.y));
				PNT endPnt = new PNT(Mathf.Min(maxPnt.x, fmap.BLOCK_DIVIDER - 1),
				    Mathf.Min(maxPnt.y, fmap.BLOCK_DIVIDER));
				if (minPnt.y >= 0)
				{
					for (int x = startPnt.x; x <= endPnt.x; x++)
					{
						this._CalcNearestVertex(x, minPnt.y, pos, ref nearVtx, ref nearDist);
					}
				}
				if (maxPnt.y < fmap.BLOCK_DIVIDER)
				{
					for (int x = startPnt.x; x <= endPnt.x; x++)
					{
						this._CalcNearestVertex(x, maxPnt.y, pos, ref nearVtx, ref nearDist);
					}
				}

				if (minPnt.x >= 0)
				{
					for (int y = startPnt.y + 1; y < endPnt.y; y++)
					{
						this._CalcNearestVertex(minPnt.x, y, pos, ref nearVtx, ref nearDist);
					}
				}
				if (maxPnt.x < fmap.BLOCK_DIVIDER)
				{
					for (int y = startPnt.y + 1; y < endPnt.y; y++)
					{
						this._CalcNearestVertex(maxPnt.x, y, pos, ref nearVtx, ref nearDist);
					}
				}

				if (nearVtx != null)
					break;
			}
			return nearVtx;
		}

		
		/// <summary>
		/// Only E, N, NE and SE are used because the opposite directions would find the same block
		/// pairs from the other end.
		/// </summary>
		static PNT[] DPNTs = new PNT[4]
		{
			new PNT(1,0 ), new PNT(0,1 ), new PNT( 1, 1 ), new PNT( 1,-1 )
		};
		
		/// <summary>
		/// 블럭 사이를 잇는 edge리스트를 만들고
		/// 그걸로 웨이 포인트 vertex와 edge를 만드는 방식
		/// </summary>
		public void MakeWayPoint()
		{
			PNT pnt = new PNT();
			dbgMaxDepth = dbgDepth = dbgMaxLink = 0;
			for (pnt.y = 0; pnt.y < fmap.BLOCK_DIVIDER; pnt.y++)
			{
				for (pnt.x = 0; pnt.x < fmap.BLOCK_DIVIDER; pnt.x++)
				{
					// E 방향의 블럭들과 연결 시켜준다.
					_ConnectBlocks(pnt, DPNTs[0], pnt);
					// N 방향의 블럭들과 연결 시켜준다.
					_ConnectBlocks(pnt, DPNTs[1], pnt);
					// NE 방향의 블럭들과 연결 시켜준다.
					_ConnectBlocks(pnt, DPNTs[2], pnt);
					// SE방향의 블럭들과 연결시킨다.
					_ConnectBlocks(pnt, DPNTs[3], pnt);
				}
			}
			Debug.Log(string.Format("WAYPOINT BLOCK EDGELIST: {0} MaxLink({1},{2}):{3} MaxDepth:{4}",
				this._bedges.Count, dbgMaxPnt.x, dbgMaxPnt.y, dbgMaxLink, dbgMaxDepth));

			// blocke end edge리스트 입력이 끝나면
			// vertex와 edge를 만들어준다.
			dbgDepth = 0;
			dbgMaxLink = 0;
			// 블럭 edge list 횡단 
			while (_bedges.Count > 0)
			{
				// Block edges carry block coordinates, so the truncated vertex positions index
				// _blocks directly.
				var edge = _bedges[_bedges.Count - 1];
				PNT vx0Pnt = new PNT((int)edge.v0.pos.x, (int)edge.v0.pos.z);
				PNT vx1Pnt = new PNT((int)edge.v1.pos.x, (int)edge.v1.pos.z);
				var block0 = this._blocks[vx0Pnt.x, vx0Pnt.y];
				var block1 = this._blocks[vx1Pnt.x, vx1Pnt.y];
				// 현재 edege를 넘긴다.
				block0.ConnectVertices(block1, this);

				// 간선과 연결되어 있는 블럭 정보 연산 
				block0.RemoveBlockEdgeLink(edge);
				block1.RemoveBlockEdgeLink(edge);
				// A block's own vertices are connected once, only after the last block edge
				// touching it has been processed.
				if (block0.CountBoxEdge == 0)
				{
					int lnk = block0.ConnectMyVertices(this);
					if (lnk > dbgMaxLink)
					{
						dbgMaxLink = lnk;
						dbgMaxPnt = vx0Pnt;
					}
				}
				if (block1.CountBoxEdge == 0)
				{
					int lnk = block1.ConnectMyVertices(this);
					if (lnk > dbgMaxLink)
					{
						dbgMaxLink = lnk;
						dbgMaxPnt = vx1Pnt;
					}
				}
				// Working from the end lets RemoveAt drop the edge without shifting the list.
				_bedges.RemoveAt(_bedges.Count - 1);
			}
			Debug.Log(string.Format("WAYPOINT EDGELIST: {0} VTX:{1} MAX({2}, {3}): {4}",
				this._vedges.Count, this._vertices.Count, dbgMaxPnt.x, dbgMaxPnt.y, dbgMaxLink));
		}

		void _ConnectBlocks(PNT cp, PNT dp, PNT op)
		{
			// 움직이는 방향으로 연결 시켜준다.
			PNT op0 = cp.Add(dp);
			// Stops at the map edge. Every step moves by a nonzero dp, so the recursion always
			// reaches this point or a non-empty block.
			if (op0.x < 0 || op0.x >= fmap.BLOCK_DIVIDER ||
				op0.y < 0 || op0.y >= fmap.BLOCK_DIVIDER)
				return;

			var targetBlock = this._blocks[op.x, op.y];
			var currentBlock = this._blocks[cp.x, cp.y];
			// An empty origin block gets no links. Empty blocks further along are passed through
			// below instead.
			if (currentBlock.isEmptyVertex && cp.IsSame(op))
				return;

			// 현재 연결이 없으면 다시 돌고..
			dbgDepth++;
			if (dbgDepth > dbgMaxDepth)
				dbgMaxDepth = dbgDepth;
			var block0 = this._blocks[op0.x, op0.y];
			if (block0.isEmptyVertex)
			{
				// 연결하기 위해 대각선으로 돌면
				// 다른 곳에 연결해서 나오는 문제로
				// 대각선인 경우는 횡으로 한번
				// 종으로 한번 할아 보는 걸로 하겠습니다...
				// 빈블럭이면 다음 판단으로 넘어간다.
				if (dp.isDiagonal)
				{
					this._ConnectBlocks(op0, new PNT(dp.x, 0), op);
					this._ConnectBlocks(op0, new PNT(0, dp.y), op);
				}
				// Keeps going in the original direction across empty blocks. Starting at (2,2)
				// going E with (3,2) empty, the link is made from (2,2) to (4,2).
				this._ConnectBlocks(op0, dp, op);
			}
			else
			{
				// 다른 블럭에 겹치는 경우는 계산하고 넘어간다.
				var edge = new Edge(new Vertex(op), new Vertex(op0));
				this._bedges.Add(edge);
				targetBlock.AddEdgeLinkBlock(edge);
				block0.AddEdgeLinkBlock(edge);
				if (dbgMaxLink < targetBlock.CountBoxEdge)
				{
					dbgMaxPnt = op;
					dbgMaxLink = targetBlock.CountBoxEdge;
				}
				if (dbgMaxLink < block0.CountBoxEdge)
				{
					dbgMaxPnt = op0;
					dbgMaxLink = block0.CountBoxEdge;
				}
			}
			dbgDepth--;
		}

		public void OnDrawGizmo()
		{
			Color svColor = Gizmos.color;
			if (this._bedges != null && this._bedges.Count != 0)
			{
				// Block edges are scaled by the cell size and shifted half a block to the block
				// centre. Each end is then pulled in by a quarter block so the lines between
				// neighbours stay apart.
				Vector3 hpos = new Vector3(fmap.BLOCK_CELL_SIZE / 2, 0, fmap.BLOCK_CELL_SIZE / 2);
				for (int i = 0; i < this._bedges.Count; i++)
				{
					Gizmos.color = new Color(1, 0, 0, 0.3f);
					Vector3 vp0 = _bedges[i].v0.pos * fmap.BLOCK_CELL_SIZE + hpos;
					Vector3 vp1 = _bedges[i].v1.pos * fmap.BLOCK_CELL_SIZE + hpos;
					vp0 += (vp1 - vp0).normalized * fmap.BLOCK_CELL_SIZE / 4;
					vp1 += (vp0 - vp1).normalized * fmap.BLOCK_CELL_SIZE / 4;
					Gizmos.DrawLine(vp0, vp1);
					Gizmos.DrawSphere(vp0, 0.25f);
					Gizmos.DrawSphere(vp1, 0.25f);
				}
			}
			if (this._vedges != null && this._vedges.Count != 0)
			{
				for (int i = 0; i < this._vedges.Count; i++)
				{
					Gizmos.color = new Color(1, 0.1f, 0, 0.75f);
					Vector3 vp0 = _vedges[i].v0.pos;
					Vector3 vp1 = _vedges[i].v1.pos;
					// Vertex edges are already map positions, so they are drawn without scaling.
					Gizmos.DrawLine(vp0, vp1);
				}
			}
			Gizmos.color = svColor;
		}

		public override string ToString()
		{
			return string.Format("EDGES:{0}, VTX:{1}",
				this._vedges.Count, _vertices.Count);
		}
	}
}
