using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using PathFind;

namespace GameLogic.Field
{
	/// <summary>
	/// The grid of a field: MAP_CELL_SIZE x MAP_CELL_SIZE cells (see FieldCell), cut into
	/// BLOCK_DIVIDER x BLOCK_DIVIDER blocks of BLOCK_CELL_SIZE cells. It knows water and land, what
	/// occupies each cell, the jump points the path searches stop at, the way point graph over the
	/// blocks and the dock point of each trade port.
	/// </summary>
	public class FieldMap
	{
		/// <summary>How an island is being placed in the editor of a trade or deco isle.</summary>
		public enum EditIslandDeploy
		{
			None,
			Deploy,
			Move,
		}

		public short MAP_CELL_SIZE;
		public int BLOCK_DIVIDER;
		public int BLOCK_CELL_SIZE;
		/// <summary>The cells row by row (index y * MAP_CELL_SIZE + x), as FieldCell bits.</summary>
		public uint[] cells = new uint[0];
		public Dictionary<int, Vector2> ports = new Dictionary<int, Vector2>();

		private WayPointBlocks wayPoints = new WayPointBlocks();

		public int MCELL_ARRAY_COUNT
		{
			get { return MAP_CELL_SIZE * MAP_CELL_SIZE; }
		}

		public void Initialize(int fieldSize, int blockDivider)
		{
			MAP_CELL_SIZE = (short)fieldSize;
			BLOCK_DIVIDER = blockDivider;
			BLOCK_CELL_SIZE = blockDivider > 0 ? fieldSize / blockDivider : 0;
			cells = new uint[fieldSize * fieldSize];
			ports.Clear();
			wayPoints.Initialize(this);
		}

		/// <summary>Every cell back to empty water; the ports and way points are dropped.</summary>
		public void Clear()
		{
			Array.Clear(cells, 0, cells.Length);
			ports.Clear();
			if (BLOCK_DIVIDER > 0)
				wayPoints.Initialize(this);
		}

		public bool IsValidCoord(int x, int y)
		{
			return 0 <= x && x < MAP_CELL_SIZE && 0 <= y && y < MAP_CELL_SIZE && cells.Length == MCELL_ARRAY_COUNT;
		}

		public bool IsValidCoord(Point pnt)
		{
			return IsValidCoord(pnt.x, pnt.y);
		}

		/// <summary>A cell outside the map reads as Field.Empty.</summary>
		public FieldCell this[int x, int y]
		{
			get { return IsValidCoord(x, y) ? new FieldCell(cells[y * MAP_CELL_SIZE + x]) : Field.Empty; }
			set { if (IsValidCoord(x, y)) cells[y * MAP_CELL_SIZE + x] = value.bitFields; }
		}

		public FieldCell GetCell(int x, int y)
		{
			return this[x, y];
		}

		public FieldCoord GetCoord(int x, int y)
		{
			return new FieldCoord(x, y, this);
		}

		public FieldCoord GetCoord(int blockIdx)
		{
			return new FieldCoord(blockIdx, this);
		}

		public static double GetDistance(int startx, int starty, int endx, int endy)
		{
			double dx = endx - startx;
			double dy = endy - starty;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		#region water and occupancy

		public bool IsWater(int x, int y)
		{
			return IsValidCoord(x, y) && this[x, y].isWater;
		}

		public bool IsNotWater(int x, int y)
		{
			return !IsWater(x, y);
		}

		/// <summary>All size x size cells from (x, y) are water with nothing on them.</summary>
		public bool IsEmptyWater(int x, int y, int size)
		{
			return AllCells(x, y, size, c => c.isEmptyWater);
		}

		/// <summary>All size x size cells from (x, y) are water a ship can cross.</summary>
		public bool IsMovableZone(int x, int y, int size)
		{
			return AllCells(x, y, size, c => c.isWater);
		}

		public bool IsOccupancy(int x, int y, Field.Occupancy occupancy)
		{
			return IsValidCoord(x, y) && this[x, y].occupancy == occupancy;
		}

		public void SetProperty(int x, int y, Field.Property property)
		{
			ChangeCell(x, y, (ref FieldCell c) => c.property = property);
		}

		public void SetCareZone(int x, int y, bool careZone)
		{
			ChangeCell(x, y, (ref FieldCell c) => c.careZone = careZone);
		}

		/// <summary>
		/// Marks size x size cells from (x, y) as taken by one object; each cell keeps the way to
		/// the object's origin cell. An island (not a field object) also turns its cells to land.
		/// </summary>
		public void SetOccupancy(int x, int y, Field.Occupancy occupancy, int size, bool isFieldObject, int instanceId = 0)
		{
			for (int j = 0; j < size; ++j)
			{
				for (int i = 0; i < size; ++i)
				{
					FieldCell.Bound dir = i > 0 && j > 0 ? FieldCell.Bound.LeftDown : i > 0 ? FieldCell.Bound.Left : j > 0 ? FieldCell.Bound.Down : FieldCell.Bound.Orgin;
					ChangeCell(x + i, y + j, (ref FieldCell c) =>
					{
						c.occupancy = occupancy;
						c.SetDirOrigin(dir);
						if (instanceId != 0) c.instanceId = (ushort)instanceId;
						if (!isFieldObject) c.property = Field.Property.Island;
					});
				}
			}
		}

		/// <summary>Undoes SetOccupancy: the cells are free again (and water again for an island).</summary>
		public void ResetOccupancy(int x, int y, int size, bool isFieldObject)
		{
			for (int j = 0; j < size; ++j)
			{
				for (int i = 0; i < size; ++i)
				{
					ChangeCell(x + i, y + j, (ref FieldCell c) =>
					{
						c.occupancy = Field.Occupancy.Empty;
						c.SetDirOrigin(FieldCell.Bound.Orgin);
						c.instantiate = false;
						if (!isFieldObject) c.property = Field.Property.Water;
					});
				}
			}
		}

		/// <summary>Marks whether the object on size x size cells from (x, y) has been built in the scene.</summary>
		public void SetFixtureInstance(int x, int y, int size, bool instantiate)
		{
			for (int j = 0; j < size; ++j)
				for (int i = 0; i < size; ++i)
					ChangeCell(x + i, y + j, (ref FieldCell c) => c.instantiate = instantiate);
		}

		private delegate void CellChange(ref FieldCell cell);

		private void ChangeCell(int x, int y, CellChange change)
		{
			if (!IsValidCoord(x, y)) return;
			FieldCell cell = this[x, y];
			change(ref cell);
			this[x, y] = cell;
		}

		private bool AllCells(int x, int y, int size, Func<FieldCell, bool> test)
		{
			for (int j = 0; j < Math.Max(1, size); ++j)
				for (int i = 0; i < Math.Max(1, size); ++i)
					if (!IsValidCoord(x + i, y + j) || !test(this[x + i, y + j])) return false;
			return true;
		}

		#endregion

		#region jump points and way points

		public bool IsJumpPoint(Point pnt)
		{
			return IsValidCoord(pnt) && this[pnt.x, pnt.y].jumpoint;
		}

		public bool IsJumpTunnel(int x, int y)
		{
			return IsValidCoord(x, y) && this[x, y].jptunnel;
		}

		/// <summary>A corner, a cell along the coast or a tunnel: a search stops there.</summary>
		public bool IsKindOfJumpPoint(Point pnt)
		{
			if (!IsValidCoord(pnt)) return false;
			FieldCell c = this[pnt.x, pnt.y];
			return c.jumpoint || c.boundary || c.jptunnel;
		}

		/// <summary>
		/// Whether p1 is reached from p0 over water going diagonally first and straight after, the
		/// way the jump searches move. The way back can differ.
		/// </summary>
		public bool IsDirectView(Point p0, Point p1)
		{
			int x = p0.x, y = p0.y;
			if (!IsWater(x, y)) return false;
			while (x != p1.x || y != p1.y)
			{
				int sx = Math.Sign(p1.x - x), sy = Math.Sign(p1.y - y);
				// A diagonal step needs both cells beside it to be water too.
				if (sx != 0 && sy != 0 && (!IsWater(x + sx, y) || !IsWater(x, y + sy))) return false;
				x += sx;
				y += sy;
				if (!IsWater(x, y)) return false;
			}
			return true;
		}

		/// <summary>
		/// Marks the jump points of the map: coast cells (water beside land), corners (water whose
		/// diagonal neighbour is land while the two cells between are water) and tunnels (water
		/// between land on both sides). Each corner becomes a way point; unless only the marks are
		/// wanted, the way points of neighbouring blocks that see each other are then linked.
		/// </summary>
		public void MakeVisablePointGraph(bool onlyMarks)
		{
			wayPoints.Initialize(this);
			for (int y = 0; y < MAP_CELL_SIZE; ++y)
			{
				for (int x = 0; x < MAP_CELL_SIZE; ++x)
				{
					if (!IsWater(x, y)) continue;
					bool w = IsNotWater(x - 1, y), e = IsNotWater(x + 1, y), s = IsNotWater(x, y - 1), n = IsNotWater(x, y + 1);
					bool corner = false;
					for (int dy = -1; dy <= 1; dy += 2)
						for (int dx = -1; dx <= 1; dx += 2)
							corner |= IsValidCoord(x + dx, y + dy) && IsNotWater(x + dx, y + dy) && IsWater(x + dx, y) && IsWater(x, y + dy);

					int cx = x, cy = y;
					ChangeCell(x, y, (ref FieldCell c) =>
					{
						c.boundary = w || e || s || n;
						c.jptunnel = (w && e) || (s && n);
						c.jumpoint = corner;
					});
					if (corner && BLOCK_CELL_SIZE > 0)
						wayPoints.AddVertexToBlock(new Vector3(cx + 0.5f, 0f, cy + 0.5f));
				}
			}
			if (!onlyMarks && BLOCK_CELL_SIZE > 0)
				wayPoints.MakeWayPoint();
		}

		public Vertex GetNearWayPoint(Vector2 pos)
		{
			if (BLOCK_CELL_SIZE <= 0) return null;
			return wayPoints.GetNearestVertex(new Vector3(pos.x, 0f, pos.y));
		}

		#endregion

		#region trade ports

		public int[] PortIdList
		{
			get
			{
				int[] ids = new int[ports.Count];
				ports.Keys.CopyTo(ids, 0);
				Array.Sort(ids);
				return ids;
			}
		}

		public void AddPortPosInfo(int portId, Vector2 dockPoint)
		{
			ports[portId] = dockPoint;
		}

		/// <summary>The dock point of the port, or zero when there is no such port.</summary>
		public Vector2 GetTradePortPosition(int portId)
		{
			Vector2 pos;
			return ports.TryGetValue(portId, out pos) ? pos : Vector2.zero;
		}

		/// <summary>The port whose dock point is in the same cell as pos, or -1.</summary>
		public int GetTradePortID(Vector3 pos)
		{
			int x = (int)pos.x, y = (int)pos.z;
			foreach (var port in ports)
			{
				if ((int)port.Value.x == x && (int)port.Value.y == y)
					return port.Key;
			}
			return -1;
		}

		/// <summary>
		/// The port nearest to pos takes pos as its dock point and its id is returned; -1 when the
		/// map has no port.
		/// </summary>
		public int GetAndExchangeNearTradePortID(Vector3 pos)
		{
			Vector2 p = new Vector2(pos.x, pos.z);
			int nearId = -1;
			float nearDist = float.MaxValue;
			foreach (var port in ports)
			{
				float d = Vector2.Distance(port.Value, p);
				if (d < nearDist)
				{
					nearDist = d;
					nearId = port.Key;
				}
			}
			if (nearId >= 0)
				ports[nearId] = p;
			return nearId;
		}

		#endregion

		#region binary

		/// <summary>
		/// Layout: short cell size, int block divider, the cells as uints, int port count with an
		/// int id and two floats per port, then the way point edges (see WayPointBlocks.SaveTo).
		/// </summary>
		public void SaveBinary(string filePath)
		{
			using (FileStream stream = File.Create(filePath))
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(MAP_CELL_SIZE);
				writer.Write(BLOCK_DIVIDER);
				foreach (uint cell in cells) writer.Write(cell);
				writer.Write(ports.Count);
				foreach (var port in ports)
				{
					writer.Write(port.Key);
					writer.Write(port.Value.x);
					writer.Write(port.Value.y);
				}
				wayPoints.SaveTo(writer);
			}
		}

		public void LoadBinary(string filePath)
		{
			using (FileStream stream = File.OpenRead(filePath))
				LoadBinary(stream);
		}

		public void LoadBinary(Stream stream)
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				short size = reader.ReadInt16();
				int divider = reader.ReadInt32();
				Initialize(size, divider);
				for (int i = 0; i < cells.Length; ++i) cells[i] = reader.ReadUInt32();
				int portCount = reader.ReadInt32();
				for (int i = 0; i < portCount; ++i)
				{
					int id = reader.ReadInt32();
					ports[id] = new Vector2(reader.ReadSingle(), reader.ReadSingle());
				}
				MakeVisablePointGraph(true);
				wayPoints.Initialize(this);
				int edgeCount = reader.ReadInt32();
				for (int i = 0; i < edgeCount; ++i)
				{
					Point p0 = new Point(reader.ReadInt16(), reader.ReadInt16());
					Point p1 = new Point(reader.ReadInt16(), reader.ReadInt16());
					wayPoints.LoadFromEdgeData(p0, p1);
				}
			}
		}

		#endregion
	}
}
