/*
 * Finds routes on a square grid where only water cells can be crossed. It offers plain A*, a
 * subgoal-graph search over map waypoints, and several jump-point-search variants: step-by-step
 * scans, obstacle-boundary regions, precomputed jump tables, and 64-bit mask scans. Call
 * InitContext first to bind the map and size the open queue and visited bitset. Call
 * SetSearchOption to give the depth-limited variants a step budget, then call FindPath once per
 * query. FindPath resets the shared visited bits, queue and node pool and runs the chosen search.
 * On success, create_path writes world-space waypoints into the caller's list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PathFind {

	/// <summary>
	/// All search state lives in instance fields that FindPath overwrites, so an instance runs one
	/// query at a time.
	/// </summary>
	public class PathFind
	{
		/// <summary>
		/// When non-null, every cell passed to set_visit or set_bvisit is appended here. FindPath
		/// clears it, and because it is static it is shared by every instance.
		/// </summary>
		public static List<Point> s_dbg_visit = null;
		public static int s_dbg_depth = 1024;

		/// <summary>
		/// Chooses which search routine FindPath dispatches to.
		/// </summary>
		public enum Algorithm : int {
			Astar = 0,
			JPS = 1,
			SgGraph = 2,
			JPS_BS = 3,
			JPS_BL = 4,
			JPS_BB = 5,
		}
		
		/// <summary>
		/// When true, create_path drops intermediate waypoints that another kept point can see
		/// directly.
		/// </summary>
		private bool simplify = false;
		private bool revisit = false;		
		private Algorithm searchALG;
		/// <summary>
		/// Supplies passability (IsWater), jump-point flags, direct-view checks and waypoints to
		/// every search.
		/// </summary>
		private GameLogic.Field.FieldMap fMAP;
		
		//외부참조
		private int limitDepth;
		/// <summary>
		/// Open list for the main search; its capacity is fixed by InitContext and kept when
		/// SetAlgorithm later changes the algorithm.
		/// </summary>
		private PriorityQueue priorityQ;
		/// <summary>
		/// One bit per map cell marks cells already put on an open list during the current query.
		/// </summary>
		private BitA64 visMARK;

		private short gxMAX; //gyMAX는 gxMAX와 동일(정사각형 그리드)
		private short gyMAX;
		/// <summary>
		/// Grid cells built from the world x and z of the query's start and end.
		/// </summary>
		private Point sPNT;
		private Point ePNT;
		/// <summary>
		/// Exact world positions kept so the returned path begins and ends at the requested points
		/// rather than at cell centres.
		/// </summary>
		private Vector2 sPOS;
		private Vector2 ePOS;
		/// <summary>
		/// When false, a diagonal step is allowed only if both side cells it passes between are
		/// water, so paths never cut corners.
		/// </summary>
		private bool allowDIAGONAL = true;
		
		/// <summary>
		/// Reset at the start of each FindPath; nodes carry the parent links create_path walks back
		/// through.
		/// </summary>
		private NodeContainer nodePOOL = new NodeContainer();
		/// <summary>
		/// The caller's result list, rewritten by create_path or by the direct line-of-sight
		/// shortcuts.
		/// </summary>
		private List<Vector2> refRESULT;
		private List<Vector2> tmpRESULT = new List<Vector2>();
		/// <summary>
		/// Local open list used by search_jps_bound inside one boundary region, separate from the
		/// main queue.
		/// </summary>
		private PriorityQueue subPrioQueue = new PriorityQueue();
		/// <summary>
		/// Bounding box grown over the boundary jump points of the current region; it confines the
		/// bound scans.
		/// </summary>
		private BSBound minMax = new BSBound();

/* PathFind/DirJPS */
		private List<Point> bjpPnts = new List<Point>();
		/// <summary>
		/// Cells already reached by scan_boundary, stored by their Point hash code.
		/// </summary>
		private HashSet<int> boundVisit = new HashSet<int>();
		/// <summary>
		/// The first two offsets step along x and the next two along y; is_same_boundary uses them
		/// to test the side cells of an axis step.
		/// </summary>
		private static  Point[] n8pnt = new Point[] {
			new Point(-1,0), new Point(1,0), new Point(0,-1), new Point(0,1),
			new Point(-1,-1), new Point(-1,1), new Point(1,1), new Point(1,-1)
		};
/* PathFind/DirJPS - jump leap */
		private List<List<short>> xBoundaries = new List<List<short>>();
		/// <summary>
		/// For each row (xBoundaries) or column (yBoundaries), the coordinates where passability
		/// toggles, starting from a blocked state and ending with the grid size as a sentinel.
		/// </summary>
		private List<List<short>> yBoundaries = new List<List<short>>();
		/// <summary>
		/// Four tables of jump segments, each holding one list per row or column, built by
		/// preprocess_cardinal_jp and searched by find_jp_bl_cardinal.
		/// </summary>
		private List<List<Bound>>[] jpLookup;
		/// <summary>
		/// Set by the first PreprocessBLJSP call and never cleared, so the boundary and jump tables
		/// are built once per instance.
		/// </summary>
		private bool preProcessedBLJPS = false;
		/// <summary>
		/// The run between consecutive boundaries that contains ePNT on its row (eXSpace) and on
		/// its column (eYSpace); set_end_space fills them.
		/// </summary>
		private Bound eXSpace = new Bound(0,0);
		private Bound eYSpace = new Bound(0,0);
/* PathFind/DirJPS - bit split */		
		BitGridMap bitGridMap = new BitGridMap();
/* PathFind/SubgoalGraph */
		private Vertex sVTX;
		/// <summary>
		/// Waypoints nearest to the start and the end, used only by the subgoal-graph search.
		/// </summary>
		private Vertex eVTX;

		/// <summary>
		/// Does nothing; InitContext must run before FindPath because the map, queue and bitset are
		/// only created there.
		/// </summary>
		public PathFind () {}
		
		/*	Astar함수 */

		private bool search_astar(Point s)
		{
			// The start node has no arrival direction; ePNT is passed so the node can estimate its
			// remaining distance.
			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			
			priorityQ.Enqueue (cNode);
			// Cells are marked when queued rather than when dequeued, so each cell enters the
			// queue at most once and a later, cheaper route to it is ignored.
			set_visit (cNode.pnt);

			while (priorityQ.Count > 0) {

				cNode = priorityQ.Dequeue ();
				DirPoint cDP = new DirPoint (cNode.pnt, DirPoint.DIR.NO_DIR);

				// Every dequeued cell tries all directions from N up to CNT; plain A* does no
				// pruning.
				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; ++dir) {

					cDP.SetDir (dir);
					
					Point nPnt = cDP.NextPoint ();

					// The end cell is tested before passability, so it is reached even if it is
					// not water. The path is built from the current node, and create_path appends
					// the exact end position.
					if (nPnt == ePNT) {
						create_path (cNode, simplify);
						return true;
					}

					if (is_visit (nPnt) || !is_passable (nPnt)) continue;

					// Corner-cutting rule: a diagonal move is dropped when either orthogonal cell
					// beside it is blocked.
					if (!allowDIAGONAL && cDP.IsDiagonal()) {
						Point rPnt = cDP.RNextPoint();
						Point lPnt = cDP.LNextPoint();
						if (!is_passable(rPnt) || !is_passable(lPnt)) {
							continue;
						}
					}
					
					priorityQ.Enqueue (nodePOOL.GetNewNode (nPnt, cNode, dir, ePNT));
					set_visit (nPnt);

				}   // for dir
			}  // while Q 

			// The queue emptied without reaching the end; the caller's list still holds the
			// start-to-end pair that FindPath put there.
			return false;
		}

		public void InitContext (Algorithm algorithm, GameLogic.Field.FieldMap fmap, bool simplify, bool diagonal)
		{
			this.simplify = simplify;
			searchALG = algorithm;
			allowDIAGONAL = diagonal;
			fMAP = fmap;

			if (searchALG == Algorithm.Astar) {
				priorityQ = new PriorityQueue (fmap.MAP_CELL_SIZE * 3); // 4방향 이동 고려도
			} else {
				priorityQ = new PriorityQueue (fmap.MAP_CELL_SIZE); // 8방향 이동에 대각선 cost고려 안함
			}

			visMARK = new BitA64 ();
			// Sized to the map's cell-array count so that visMARK can index any cell on the square
			// grid.
			visMARK.InitBA (fmap.MCELL_ARRAY_COUNT);

			gyMAX = gxMAX = fmap.MAP_CELL_SIZE;
                        
		}
		
		/// <summary>
		/// d becomes limitDepth, the step budget for find_jp_bl and the bit-scan finders. With the
		/// default 0, the loop in find_jp_bl never runs and every diagonal or cardinal jump there
		/// returns null.
		/// </summary>
		public void SetSearchOption(int d, bool r) {
			limitDepth = d;
			revisit = r;
		}
		
		/// <summary>
		/// Changes the search without rebuilding the queue, so its capacity stays as InitContext
		/// chose it for the earlier algorithm.
		/// </summary>
		public void SetAlgorithm(Algorithm algorithm, bool simplify, bool allowDiagonal) {
			this.simplify = simplify;
			this.searchALG = algorithm;
			this.allowDIAGONAL = allowDiagonal;
		}

		public bool FindPath(Vector3 start, Vector3 end, ref List<Vector2> result) {

			// The result is first set to the straight start-to-end pair. That pair is what the
			// caller gets on an out-of-bounds or same-cell return, and whenever the search fails
			// without calling create_path.
			result.Clear ();
			refRESULT = result;
			if( s_dbg_visit != null ) s_dbg_visit.Clear();

			sPOS = new Vector2 (start.x, start.z);
			ePOS = new Vector2 (end.x, end.z);
			result.Add(sPOS);
			result.Add(ePOS);

			sPNT = new Point (start);
			ePNT = new Point (end);

			// flow out-of-range or out-of-search-depth => return
			if (is_out_bounds (sPNT) || is_out_bounds (ePNT)) {        // bounds of grid   
				return false;
			}

			// Start and end in the same cell count as success with the two-point straight result.
			if (sPNT == ePNT) {		//same position
				return true;
			}

			// Visited bits, open list and node pool are shared by all searches and must be cleared
			// before each query.
			visMARK.Clear ();
			priorityQ.Clear ();

			nodePOOL.Reset();

			switch (searchALG) {
			
			case Algorithm.Astar:
				return search_astar (sPNT);
			case Algorithm.JPS:
				return search_jps(sPNT);
			case Algorithm.SgGraph:
				return search_subgoal_graph(sPNT);
			case Algorithm.JPS_BS:
				return search_jps_bs(sPNT);
			case Algorithm.JPS_BL:
				return search_jps_bl(sPNT);
			case Algorithm.JPS_BB:
				return search_jps_bb(sPNT); 
		
			}
				
			return false;
		}

		// use <PathFind> block-checker function
		
		bool is_passable(Point pnt)   { 
		 	// A cell is passable exactly when the map reports it as water.
		 	return fMAP.IsWater(pnt.x, pnt.y); 
		}
		
		//노드 이동가능한 판정 - 맵셀내... 
		bool is_passable(int x, int y) {
			return fMAP.IsWater(x, y);
		}

		bool is_in_bounds(Point pnt) {
			// Valid cells have coordinates from 0 up to, but not including, the grid size on each
			// axis.
			return  0 <= pnt.x && 0 <= pnt.y && pnt.x < gxMAX && pnt.y < gyMAX;
		}
		
		bool is_out_bounds(Point pnt) {
			return pnt.x < 0 || pnt.y < 0 || pnt.x >= gxMAX || pnt.y >= gyMAX;
		}

		void set_visit(Point pnt) {
			if( s_dbg_visit != null ) s_dbg_visit.Add(pnt);
			// The bit is located from the cell and the row width gxMAX.
			visMARK.Set (pnt, gxMAX);
		}

		bool is_visit(Point pnt)	{
			return visMARK.Get (pnt, gxMAX);
		}

		bool is_near_end(Point pnt) {
			// The squared distance is at most 2 only for the end cell itself or one of its eight
			// neighbours. For example, (3,4) against (4,5) gives 1+1=2.
			if( (pnt - ePNT).sqrMagnitude <= 2) return true;
			return false;
		}

/* PathFind/Util */
		void create_path(Node cNode, bool simplify, bool beautify = false) {
			
			// Walks the parent chain from the last node to the start and builds the list
			// backwards. It starts with ePOS, then adds each node's cell centre (coordinate plus
			// 0.5), then sPOS. The reverse loop below puts the list in start-to-end order. Nodes
			// (1,1)->(5,1) give sPOS, (1.5,1.5), (5.5,1.5), ePOS.
			refRESULT.Clear();

			#region order destination~source
			refRESULT.Add(ePOS);
            for (;cNode != null; cNode = cNode.parent) {
				Vector2 pnt = new Vector2(cNode.pnt.x+0.5f, cNode.pnt.y+0.5f);
				refRESULT.Add(pnt);
            }
            refRESULT.Add(sPOS);
			#endregion
			
			#region order source~destination
			tmpRESULT.Clear();
			for (int i = refRESULT.Count; --i >= 0;) {
				// With beautify, each interior point is checked. If it lies on a jump-point cell
				// and both legs are axis-aligned on different axes (a right-angle turn), the
				// corner is replaced by its neighbours one cell toward the previous and next
				// points. ClampDir1 turns each leg into a one-cell step. So a corner at (5,5)
				// between (2,5) and (5,9) becomes (4.5,5.5) then (5.5,6.5). The first of these is
				// skipped if it equals the last point already added.
				if(beautify && refRESULT.Count > 2 && i > 0 && i < refRESULT.Count-1) {
					Point origin = new Point(refRESULT[i]);
					Point ndir = new Point(refRESULT[i-1]-refRESULT[i]);
					Point pdir = new Point(refRESULT[i+1]-refRESULT[i]);
					
					ndir.ClampDir1(); pdir.ClampDir1();
					if(fMAP.IsJumpPoint(origin) && !ndir.IsDiagonal() && !pdir.IsDiagonal() && !ndir.IsSameAxis(pdir)) {
						Point origin2 = new Point(refRESULT[i]);
						ndir += origin2; pdir += origin2;
						Vector2 pos = new Vector2(pdir.x+0.5f, pdir.y+0.5f);
						if(pos != tmpRESULT[tmpRESULT.Count-1]) tmpRESULT.Add(pos);
						tmpRESULT.Add(new Vector2(ndir.x+0.5f, ndir.y+0.5f));
					} else {
						tmpRESULT.Add(refRESULT[i]);
					}
					
				} else {
					tmpRESULT.Add(refRESULT[i]);
				}
            }
			#endregion
			
			#region P 제출용 정리
			// Greedy line-of-sight thinning. For each j, if the last kept point v0 cannot see
			// point j+1, point j is kept and becomes v0. For A,B,C,D, where A sees C but not D: B
			// is skipped, C is kept, and D is then appended because A cannot see it, giving A,C,D.
			refRESULT.Clear();
			refRESULT.Add(tmpRESULT[0]);
			if(simplify && tmpRESULT.Count > 2) {
				Vector2 v0 = refRESULT[0];
				for(int i=tmpRESULT.Count-1, j=1; j<i; ++j) {
					if( is_invisible_los(v0, tmpRESULT[j+1]) ) {
						refRESULT.Add(tmpRESULT[j]);
						v0 = tmpRESULT[j];
					}
				}
				// The end is appended when only the start was kept or when it cannot be seen from
				// the second-to-last kept point. Otherwise it overwrites the last kept point,
				// which it makes unnecessary.
				if(refRESULT.Count == 1 || (refRESULT.Count >= 2 && is_invisible_los(tmpRESULT[tmpRESULT.Count-1], refRESULT[refRESULT.Count-2]))) {
					refRESULT.Add(tmpRESULT[tmpRESULT.Count-1]);
				} else {
					refRESULT[refRESULT.Count-1] = tmpRESULT[tmpRESULT.Count-1];
				}
			} else {
				refRESULT.AddRange(tmpRESULT);
			}
			#endregion
		}
		
		bool is_invisible_los(Vector2 v0, Vector2 v1) {
			Point p0 = new Point(v0);
			Point p1 = new Point(v1);
			return IsInvisibleLOS(p0, p1, fMAP);
		}

		/// <summary>
		/// Bresenham walk along the major axis, returning true as soon as a non-water cell is met
		/// (line blocked) and false for a clear line or for identical points. Axes are swapped when
		/// the line is steep, and the endpoints are ordered so x increases. The start cell is never
		/// tested; the end cell is. For (0,0)-&gt;(4,2), the walk visits (1,0), (2,1), (3,1),
		/// (4,2).
		/// </summary>
		public static bool IsInvisibleLOS(Point p0, Point p1, GameLogic.Field.FieldMap fMAP) {
			if( p0 == p1 ) return false;
			short t_s;
			bool swaped = Math2D.Abs(p1.y-p0.y) > Math2D.Abs(p1.x-p0.x);
			if(swaped) {
				t_s = p0.x; p0.x = p0.y; p0.y = t_s;
				t_s = p1.x; p1.x = p1.y; p1.y = t_s;
			}
			if(p0.x > p1.x) {
				t_s = p0.x; p0.x = p1.x; p1.x = t_s;
				t_s = p0.y; p0.y = p1.y; p1.y = t_s;
			}
		
			// dx > 0
			int dx = p1.x - p0.x;
			int dy = Math2D.Abs(p1.y - p0.y);
			int err = dx / 2;
			int ySign = (p0.y < p1.y) ? 1 : -1;

			int y = p0.y;
			Point cur = p0, last = p0;
			for(int x=p0.x+1; x<=p1.x; ++x) {
				err -= dy;
				if(err < 0) {
					y += ySign;
					err += dx;
				}
	
				cur = swaped ? new Point(y, x) : new Point(x, y);
				if( fMAP.IsNotWater(cur.x, cur.y) ) return true;
			
				last = cur;
			}
			return false;
		}
		/// <summary>
		/// The line counts as blocked if the map's direct-view check fails in either direction, or
		/// if the cell-by-cell line of sight is blocked.
		/// </summary>
		public static bool IsInvisibleLOS4JP(Vector3 v0, Vector3 v1, GameLogic.Field.FieldMap fMAP) {
			return _IsInvisibleGridLine(v0, v1, fMAP)
				|| IsInvisibleLOS(new Point(v0.x,v0.z), new Point(v1.x,v1.z), fMAP)
				;
		}
		
		static bool _IsInvisibleGridLine(Vector3 v0, Vector3 v1, GameLogic.Field.FieldMap fMAP) {
			Point p0 = new Point(v0);
			Point p1 = new Point(v1);
			return !fMAP.IsDirectView(p0, p1) || !fMAP.IsDirectView(p1, p0);
		}

/* .PathFind/.DirJPS */
//PathFind/DirJPS
		private bool search_jps(Point s)
		{
			// Same queue loop as A*, except successors are pruned to natural and forced neighbours
			// and each direction jumps ahead to the next jump point.
			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			
			priorityQ.Enqueue (cNode);
			set_visit (cNode.pnt);

			while (priorityQ.Count > 0) {

				cNode = priorityQ.Dequeue ();
				DirPoint cDP = new DirPoint (cNode.pnt, cNode.dir);   // dir

				// Each set bit is a direction worth jumping in, given the direction this node was
				// reached from.
				int fn_bits = forced_neighbours (cDP) | natural_neighbours (cDP);
			

				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; ++dir) {

					if ((fn_bits & (1 << (int)dir)) == 0) continue;

					cDP.SetDir(dir);
					Point? nPnt;
					
					if(cDP.IsDiagonal()) {
						nPnt = find_jp_loop_diag(cDP, ePNT);
					} else {
						nPnt = find_jp_loop_axis(cDP, ePNT);
					}

					if (!nPnt.HasValue) continue;

					// As in A*, the path is built from the node that jumped to the end; the end
					// cell itself is added by create_path.
					if (nPnt.HasValue && nPnt.Value == ePNT) {
						create_path (cNode, simplify);
						return true;
					}

					if (!is_passable (nPnt.Value)) continue;
					
					// A jump point reached again is handed to ReplaceSmaller instead of being
					// enqueued a second time.
					if (is_visit (nPnt.Value)) {
						priorityQ.ReplaceSmaller (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
					} else {
						priorityQ.Enqueue (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
						set_visit (nPnt.Value);
					}
				}  // for dir
			}  // while Q

			return false;
		}


		/// <summary>article-2p-natural_neigbours</summary>
		internal static int natural_neighbours(DirPoint cDP) {
			// The start node has no direction, so all eight direction bits (255) are returned.
			// Otherwise the forward direction is kept, and a diagonal also keeps the two
			// directions 45 degrees to each side.
			if (cDP.dir == DirPoint.DIR.NO_DIR)  return (1+2+4+8 + 16+32+64+128);
			
			int bits = 0;
			bits |= 1 << (int)cDP.dir;                     // current forward direction
			if (cDP.IsDiagonal())       // dir%2 == 0) degree//  principle or formal direction
			{
				// additional natural neighbors
				bits |= cDP.GetDirFlagBits(+1);    // r forward +45
				bits |= cDP.GetDirFlagBits(+7);    // l forward -45
			}
			return bits;
		}

		internal int forced_neighbours(DirPoint cDP) {
			// A direction value above 7 means no direction, so there are no forced neighbours.
			if(cDP.dirVal > 7) return 0;
			int bits = 0;
			
			// -- original function-2p-forced_neighbours
			if (cDP.IsDiagonal()) {
				// article-2p-forced_neighbours at p182
				// { Diagonal-Forward = 6 }
				// { Diagonal-Forward = 2 }
				if(this.allowDIAGONAL) {
					// implies(a,b) is false only when a neighbour is enterable but the cell that
					// would normally lead into it is blocked. That is exactly when the neighbour
					// must be explored from here. Offsets count 45-degree turns from the current
					// direction as GetNeighbourPoint defines them.
					if(!implies( enterable(cDP, 6), enterable(cDP, 5) )) {
						bits |= cDP.GetDirFlagBits(+6);  // l forward+90+45    
					}
					if(!implies( enterable(cDP, 2), enterable(cDP, 3) )) {
						bits |= cDP.GetDirFlagBits(+2);  // r forward+90-45    
					}
				} else {
					// Without corner cutting, a diagonal move forces the adjacent direction when
					// it is open but the cell just past it is blocked.
					if(enterable(cDP, 1) && !enterable(cDP, 2)) {
						bits |= cDP.GetDirFlagBits(+1);    // r forward +45
					}
					if(enterable(cDP, 7) && !enterable(cDP, 6)) {
						bits |= cDP.GetDirFlagBits(+7);    // l forward -45
					}
				}
				
			} 
			// Cardinal-edge-forward
			else {
				// { Cartinal-Forward = 7 }
				// { Cartinal-Forward = 1 }
				if(this.allowDIAGONAL) {
					if(!implies(enterable(cDP, 7), enterable(cDP, 6))) {
						bits |= cDP.GetDirFlagBits(+7);  // l forward-45//  CCW
					}
					if(!implies(enterable(cDP, 1), enterable(cDP, 2))) {
						bits |= cDP.GetDirFlagBits(+1);  // r forward+45//  CW
					}
				} else {
					// Without corner cutting, a cardinal move forces the side direction when the
					// side cell is open but the cell behind it is blocked. It also forces the
					// forward-diagonal if that cell is enterable.
					if(!implies( enterable(cDP, 2), enterable(cDP, 3) )) {
						bits |= cDP.GetDirFlagBits(+2);
						if(enterable(cDP, 1)) bits |= cDP.GetDirFlagBits(+1);
					}
					if(!implies( enterable(cDP, 6), enterable(cDP, 5) )) {
						bits |= cDP.GetDirFlagBits(+6);
						if(enterable(cDP, 7)) bits |= cDP.GetDirFlagBits(+7);
					}
				}
			}
			
			return bits;
		}
		
		private bool enterable(DirPoint cPN, int offset) {
			// True when the neighbour at this 45-degree offset is a water cell.
			return is_passable(cPN.GetNeighbourPoint(offset));
		}
		
		private bool implies(bool a, bool b) {
			// Logical implication: the result is false only for a true and b false.
			return a ? b : true;
		}

		// recursive function 
		private Point? find_jp_recursive(DirPoint cDP) {
			// Recursive form of the jump scan. It stops with null on leaving the grid, on a
			// blocked or corner-cut step, or when the cell is passable with nothing forced. It
			// returns the end cell, a cell with forced neighbours, or a diagonal cell from which
			// either side scan finds something. Recursion depth grows with the length of the run.
			Point nPnt = cDP.NextPoint();
			if (!is_in_bounds (nPnt)) return null;
			if (nPnt == ePNT) return nPnt;
			Point? p;

			bool dpassable = true;
			if (!allowDIAGONAL && cDP.IsDiagonal()) {
				Point rPnt = cDP.RNextPoint();
				Point lPnt = cDP.LNextPoint();	
				if (!is_passable(rPnt) || !is_passable(lPnt)) {
					dpassable = false;
					return null;
				} 
			}

			DirPoint nDP = new DirPoint (nPnt, cDP.dir);

			if (!is_passable (nPnt) || !dpassable) return null;
			if (forced_neighbours (nDP) != 0) {
				return nPnt;	
			}
			if (cDP.IsDiagonal()) {
				p = find_jp_recursive (nDP.RDirPoint ());          // R = recursive
				if (p.HasValue) return nPnt;
				if (find_jp_recursive (nDP.LDirPoint ()).HasValue) return nPnt;
			}
			return find_jp_recursive (nDP);			
		}

		//iterator function 1
		private Point? find_jp_loop_diag(DirPoint cDP, Point stop) {
			// A one-step offset for the direction, taken by stepping once from the origin.
			Point dPnt = new DirPoint(new Point(0,0), cDP.dir).NextPoint();     // direction forward point
			
			//for loop
			for (Point nPnt = cDP.NextPoint(); ; nPnt += dPnt) {
				if (!is_in_bounds (nPnt)) return null;
				
				// The stop cell is returned before any passability test, so the end is found even
				// if it is not water.
				if (nPnt == stop) return nPnt;

				if (!allowDIAGONAL) {
					// The corner-cutting test uses the side cells of the previous cell, that is,
					// the two cells the diagonal step passes between.
					DirPoint pDP = new DirPoint(nPnt - dPnt, cDP.dir);
					Point rPnt = pDP.RNextPoint();
					Point lPnt = pDP.LNextPoint();	
					if (!is_passable(rPnt) || !is_passable(lPnt)) return null;
				}

				if (!is_passable (nPnt)) return null;
				DirPoint nDP = new DirPoint (nPnt, cDP.dir);   // new direction from the wall which direction is changed

				if (forced_neighbours (nDP) != 0) return nPnt;

				Point? p;
				
				// A diagonal cell is a jump point when a straight scan along either of its side
				// directions finds a jump point or the stop cell.
				p = find_jp_loop_axis (nDP.RDirPoint (), stop);
				if (p.HasValue) return nPnt;
				p = find_jp_loop_axis (nDP.LDirPoint (), stop);
				if (p.HasValue) return nPnt;
			}			
		}
		
		//iterator function 2
		private Point? find_jp_loop_axis(DirPoint cDP, Point stop) {
			// Scans straight ahead until leaving the grid or hitting a blocked cell (returns
			// null), or until it reaches the stop cell or a cell with forced neighbours, which it
			// returns.
			Point dPnt = new DirPoint(new Point(0,0), cDP.dir).NextPoint();     // direction forward point
			
			//for loop
			for (Point nPnt = cDP.NextPoint(); ; nPnt += dPnt) {
				if (!is_in_bounds (nPnt)) return null;
				
				if (nPnt == stop) return nPnt;

				if (!is_passable (nPnt)) return null;
				DirPoint nDP = new DirPoint (nPnt, cDP.dir);   // new direction from the wall which direction is changed

				if (forced_neighbours (nDP) != 0) return nPnt;
			}			
		}
		
/* .PathFind/.DirJPS-BB (boundary ver)*/
		void set_bvisit(Point pnt) {
			// Records a boundary-scan cell in boundVisit, and in the debug list when that is
			// active.
			if( s_dbg_visit != null ) s_dbg_visit.Add(pnt);
			boundVisit.Add(pnt.GetHashCode());
		}

		bool is_bvisit(Point pnt)	{
			return boundVisit.Contains(pnt.GetHashCode());
		}
		
		/// <summary>
		/// Each dequeued node walks a straight line toward the end until the last water cell before
		/// an obstacle. If that cell is beside the end, the path is finished. Otherwise, the
		/// obstacle boundary around it is flooded to collect jump points, the exits are filtered,
		/// and a local search in that region feeds its exit points back into the main queue.
		/// </summary>
		private bool search_jps_bb(Point s) {
			boundVisit.Clear();
			
			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			priorityQ.Enqueue (cNode);

			while (priorityQ.Count > 0) {
				cNode = priorityQ.Dequeue ();
				// Nodes whose straight walk yields no usable stop cell are dropped.
				Point? tp = find_stop_point(cNode.pnt);
				if(!tp.HasValue) continue;
				
				// Near the end, the stop cell becomes the final node unless it is the end itself,
				// and the path is built with corner beautification.
				if(is_near_end(tp.Value)) {
					if(!tp.HasValue || tp.Value != ePNT)
						cNode = nodePOOL.GetNewNode (tp.Value, cNode, DirPoint.DIR.NO_DIR, ePNT);
					
					create_path (cNode, simplify, true);
					return true;
				}
				minMax.Clear();
				bjpPnts.Clear();
				DirPoint cDP = new DirPoint (tp.Value, DirPoint.DIR.NO_DIR);

				//지도상 장애물에 인접한 Boundary을 탐색하여 점프브리지를 찾음 (bjpPnts에 추가, minMax 갱신)
				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; dir+=2) {
					cDP.SetDir(dir);
					scan_boundary(cDP.pnt, cDP.NextPoint());
				}

				extract_exit_bjp();

				//브리지를 향한 스탑 포인트 계산
				Point nPnt = calc_enter_point(tp.Value, cNode.pnt);

				Node cNode2 = cNode;
				if(nPnt != cNode.pnt) {
					cNode2 = nodePOOL.GetNewNode (nPnt, cNode, DirPoint.DIR.NO_DIR, ePNT);
				}
				
				// The local search enqueues its exit or near-end nodes onto priorityQ; this loop
				// then resumes with them.
				search_jps_bound(cNode2);
				
			} // while Q
			return false;
		}
		
		private void search_jps_bound(Node cNode) {
			// boundVisit was already used by extract_exit_bjp and is cleared before the local
			// search.
			boundVisit.Clear();
			subPrioQueue.Clear();
			subPrioQueue.Enqueue(cNode);
			// The shared visited bits are used here, so cells visited in one region stay visited
			// for the rest of the query.
			set_visit(cNode.pnt);

			// If the end lies outside the region box, every exit jump point reached is passed to
			// the main queue and not expanded further. If the end lies inside, the first node next
			// to it is passed on and the local search stops.
			bool isOutBound = minMax.is_outbound(ePNT);
			while(subPrioQueue.Count > 0) {
				cNode = subPrioQueue.Dequeue();
				if(isOutBound) {
					if(is_exit_jp(cNode.pnt)) {
						priorityQ.Enqueue(cNode);
						continue;
					}
				} else {
					if(is_near_end(cNode.pnt)) {
						priorityQ.Enqueue(cNode);
						return;
					}
				}
				DirPoint cDP = new DirPoint(cNode.pnt, cNode.dir);

/* update for -bb */
				int fn_bits = forced_neighbours_bb (cDP) | natural_neighbours (cDP);
			
				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; ++dir) {
					if ((fn_bits & (1 << (int)dir)) == 0) continue;

					cDP.SetDir(dir);
					Point? nPnt;
					if(cDP.IsDiagonal()) {
						nPnt = find_jps_bound_diag(cDP);
					} else {
						nPnt = find_jps_bound_axis(cDP);
					}

					if (!nPnt.HasValue) continue;

					// Reaching the end pushes the current node, not the end, so the outer loop's
					// straight walk from it finishes the path.
					if (nPnt.HasValue && nPnt.Value == ePNT) {
						priorityQ.Enqueue(cNode);
						return;
					}

					if (!is_passable (nPnt.Value)) continue;
					
					if (is_visit (nPnt.Value)) {
						subPrioQueue.ReplaceSmaller (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
					} else {
						subPrioQueue.Enqueue (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
						set_visit (nPnt.Value);
					}
				}  // for dir
			}  // while Q
		}

		private Point? find_jps_bound_diag(DirPoint cDP) {
			Point dPnt = new DirPoint(new Point(0,0), cDP.dir).NextPoint();     // direction forward point
			
			//for loop
			for (Point nPnt = cDP.NextPoint(); ; nPnt += dPnt) {
				// Diagonal scans are confined to the region box. They stop at the end or at any
				// cell the map flags as a kind of jump point; forced neighbours are not checked
				// here.
				if (!minMax.is_inbound(nPnt)) return null;
				
				if (nPnt == ePNT || fMAP.IsKindOfJumpPoint(nPnt)) return nPnt;

				if (!allowDIAGONAL) {
					DirPoint pDP = new DirPoint(nPnt - dPnt, cDP.dir);
					Point rPnt = pDP.RNextPoint();
					Point lPnt = pDP.LNextPoint();	
					if (!is_passable(rPnt) || !is_passable(lPnt)) return null;
				}

				if (!is_passable (nPnt)) return null;
				DirPoint nDP = new DirPoint (nPnt, cDP.dir);   // new direction from the wall which direction is changed

				Point? p;
				
				p = find_jps_bound_axis (nDP.RDirPoint ());
				if (p.HasValue) return nPnt;
				p = find_jps_bound_axis (nDP.LDirPoint ());
				if (p.HasValue) return nPnt;
			}			
		}
		
		private Point? find_jps_bound_axis(DirPoint cDP) {
			// The start cell itself is returned when it is next to the end. The scan then runs
			// until it leaves the box (null), reaches a jump-point-kind or near-end cell
			// (returned), or meets a blocked cell (null).
			Point dPnt = new DirPoint(new Point(0,0), cDP.dir).NextPoint();     // direction forward point
			Point cPnt = cDP.pnt;
			if (is_near_end(cPnt)) return cPnt;
			//for loop
			for (Point nPnt = cDP.NextPoint(); ; nPnt += dPnt) {
				if(minMax.is_outbound(nPnt)) return null;
				DirPoint nDP = new DirPoint (nPnt, cDP.dir);

				if (fMAP.IsKindOfJumpPoint(nPnt) || is_near_end(nPnt)) return nPnt;
				if (!is_passable (nPnt)) return null;
			}			
		}

/* update for -bb (boundary ver)*/
		internal int forced_neighbours_bb(DirPoint cDP) {
			// Diagonal moves always use the no-corner-cutting rule, whatever allowDIAGONAL says.
			// Cardinal moves apply the corner-cutting rule only on jump-tunnel cells, and the
			// side-cell rule in every case.
			if(cDP.dirVal > 7) return 0;
			int bits = 0;
			
			// -- original function-2p-forced_neighbours
			if (cDP.IsDiagonal()) {
				// { Diagonal-Forward = 1 }
				// { Diagonal-Forward = 7 }
				if(enterable(cDP, 1) && !enterable(cDP, 2)) {
					bits |= cDP.GetDirFlagBits(+1);    // r forward +45
				}
				if(enterable(cDP, 7) && !enterable(cDP, 6)) {
					bits |= cDP.GetDirFlagBits(+7);    // l forward -45
				}

			} else {
				if(fMAP.IsJumpTunnel(cDP.pnt.x, cDP.pnt.y)) {
					// { Cartinal-Forward = 7 }
					// { Cartinal-Forward = 1 }
					if(!implies(enterable(cDP, 7), enterable(cDP, 6))) {
						bits |= cDP.GetDirFlagBits(+7);  // l forward-45//  CCW
					}
					if(!implies(enterable(cDP, 1), enterable(cDP, 2))) {
						bits |= cDP.GetDirFlagBits(+1);  // r forward+45//  CW
					}
				}
				if(!implies( enterable(cDP, 2), enterable(cDP, 3) )) {
					bits |= cDP.GetDirFlagBits(+2);
					if(enterable(cDP, 1)) bits |= cDP.GetDirFlagBits(+1);
				}
				if(!implies( enterable(cDP, 6), enterable(cDP, 5) )) {
					bits |= cDP.GetDirFlagBits(+6);
					if(enterable(cDP, 7)) bits |= cDP.GetDirFlagBits(+7);
				}
			}
			
			return bits;
		}
		
		/// <summary>
		/// Walks a rounded straight line from p0 toward p1, stepping one cell along the longer
		/// axis. It returns the last cell still inside the region box. For p0=(10,10) and p1=(4,8),
		/// the slope is -1/3 per step, giving (9,10), (8,9), (7,9), (6,9), and so on. If (6,9) is
		/// outside the box, the result is (7,9).
		/// </summary>
		private Point calc_enter_point(Point p0, Point p1) {
			if(minMax.is_inbound(p1)) return p1;

			Point preP = p0;
			int dx = p1.x - p0.x;
			int dy = p1.y - p0.y;
			Point pos = p0;
			
			if(Math2D.Abs(dx) >= Math2D.Abs(dy)) {	// lx_axis performance is better for some degree
				short sign_x = (short)((dx > 0) ? 1 : -1);
				double fPosY = p0.y;
				double fSlopeYX = (double)dy / dx * sign_x;
				while(pos.x != p1.x) {
					pos.x += sign_x;
					fPosY += fSlopeYX;
					pos.y = Math2D.Round(fPosY);
					GameLogic.Field.FieldCell fCell = fMAP.GetCell(pos.x, pos.y);
					if(minMax.is_outbound(pos) || pos == p1) break;
					preP = pos;
				}
			} else {
				short sign_y = (short)((dy > 0) ? 1 : -1);
				double fPosX = p0.x;
				double fSlopeXY = (double)dx / dy * sign_y;
				while(pos.y != p1.y) {
					fPosX += fSlopeXY;
					pos.y += sign_y;
					pos.x = Math2D.Round(fPosX);
					GameLogic.Field.FieldCell fCell = fMAP.GetCell(pos.x, pos.y);
					if(minMax.is_outbound(pos) || pos == p1) break;
					preP = pos;
				}
			}
			return preP;
		}
		
		/// <summary>
		/// Only the first n entries are processed. Each one widens the region box and is
		/// re-appended when its straight walk toward the end stops at the end or at a cell the
		/// boundary scan did not reach. The first n are then removed, leaving only the filtered
		/// exits.
		/// </summary>
		private void extract_exit_bjp() {
			Point sPnt;
			sPnt = new Point();
			int n = bjpPnts.Count;
			for(int i=0; i<n; ++i) {
				minMax.UpdateMinMax(bjpPnts[i]);
				if(find_stop_point(bjpPnts[i], ePNT, out sPnt)) {
					if(sPnt == ePNT || !is_bvisit(sPnt)) bjpPnts.Add(bjpPnts[i]);
				}
			}
			bjpPnts.RemoveRange(0, n);
		}

		/// <summary>
		/// Linear search of the current exit list.
		/// </summary>
		private bool is_exit_jp(Point cPnt) {
			for(int i=0; i<bjpPnts.Count; ++i) {
				if(bjpPnts[i] == cPnt) return true;
			}
			return false;
		}

		private Point? find_stop_point(Point tPnt) {
			// Returns the stop cell when the walk ended and that cell is either beside the end or
			// water; otherwise returns null.
			if(find_stop_point(tPnt, ePNT, out tPnt)) {
				if(is_near_end(tPnt) || is_passable(tPnt)) return tPnt;
			}
			return null;
		}
		
		/// <summary>
		/// Uses the same rounded line walk as calc_enter_point; spnt holds the last cell passed.
		/// The result is true with spnt=p1 when the end is reached, even if it is not water. It is
		/// also true with spnt at the previous cell when the walk meets a non-water cell, or when,
		/// without corner cutting, it makes a diagonal step between two blocked cells. It is false
		/// when the loop ends otherwise, for example when p0 equals p1 and the loop never runs.
		/// </summary>
		private bool find_stop_point(Point p0, Point p1, out Point spnt) {
			int dx = p1.x - p0.x;
			int dy = p1.y - p0.y;
			Point pos = spnt = p0;

			if(Math2D.Abs(dx) >= Math2D.Abs(dy)) {	// lx_axis performance is better for some degree
				short sign_x = (short)((dx > 0) ? 1 : -1);
				double fPosY = p0.y;
				double fSlopeYX = (double)dy / dx * sign_x;
				while(pos.x != p1.x) {
					pos.x += sign_x;
					fPosY += fSlopeYX;
					pos.y = Math2D.Round(fPosY);
					GameLogic.Field.FieldCell fCell = fMAP.GetCell(pos.x, pos.y);
					if(pos == p1 ) {
						spnt = p1;
						return true;
					}
					if(!fCell.isWater) return true;

					Point diff = pos - spnt;
					if(!allowDIAGONAL && diff.sqrMagnitude > 1 && !is_passable(spnt.x + diff.x, spnt.y) && !is_passable(spnt.x, spnt.y + diff.y)) {
						return true;
					}
					spnt = pos;
				}
			} else {
				short sign_y = (short)((dy > 0) ? 1 : -1);
				double fPosX = p0.x;
				double fSlopeXY = (double)dx / dy * sign_y;
				while(pos.y != p1.y) {
					fPosX += fSlopeXY;
					pos.y += sign_y;
					pos.x = Math2D.Round(fPosX);
					GameLogic.Field.FieldCell fCell = fMAP.GetCell(pos.x, pos.y);
					if(pos == p1 ) {
						spnt = p1;
						return true;
					}
					if(!fCell.isWater) return true;
					
					Point diff = pos - spnt;
					if(!allowDIAGONAL && diff.sqrMagnitude > 1 && !is_passable(spnt.x + diff.x, spnt.y) && !is_passable(spnt.x, spnt.y + diff.y)) {
						return true;
					}
					spnt = pos;
				}
			}
			return false;
		}

		/// <summary>
		/// Recursive flood along obstacle edges. A cell whose neighbour in the scan direction is
		/// off the map becomes an exit point. Otherwise the flood continues only into an unvisited
		/// boundary-flagged neighbour that shares the same edge. Along the way, jump-tunnel and
		/// jump-point cells are collected. Recursion depth grows with the length of the boundary.
		/// </summary>
		private void scan_boundary(Point cPnt, Point nPnt) {
			set_bvisit(cPnt);
			if(is_out_bounds(nPnt)) {	//지도 경계
				bjpPnts.Add(cPnt);
				return;
			}
			GameLogic.Field.FieldCell fCell = fMAP.GetCell(cPnt.x, cPnt.y);
			GameLogic.Field.FieldCell fCell2 = fMAP.GetCell(nPnt.x, nPnt.y);
			if(!fCell2.boundary || is_bvisit(nPnt) || !is_same_boundary(cPnt, nPnt)) return;
			
			if(fCell.jptunnel||fCell.jumpoint) bjpPnts.Add(cPnt);

			DirPoint cDP = new DirPoint(nPnt, DirPoint.DIR.NO_DIR);
			for(DirPoint.DIR dir=DirPoint.DIR.N; dir<DirPoint.DIR.CNT; dir+=2) {
				cDP.SetDir(dir);
				scan_boundary(cDP.pnt, cDP.NextPoint());	//다음 경계 셀 스캔
			}
		}

		/// <summary>
		/// Two axis-adjacent cells share an edge when any cell beside either of them, across the
		/// step, is blocked. For a step along y, the x-1 and x+1 cells of both are tested. Diagonal
		/// pairs are logged and rejected.
		/// </summary>
		private bool is_same_boundary(Point cPnt, Point nPnt) {
			Point diff = nPnt - cPnt;
			if(diff.x != 0 && diff.y != 0) {
				NDebug.LogError("Wrong Boundary Neighbour");
				return false;
			}
			Point pP;
			if(diff.x == 0) {
				pP = cPnt + n8pnt[0]; if(!is_passable(pP)) return true;
				pP = cPnt + n8pnt[1]; if(!is_passable(pP)) return true;
				pP = nPnt + n8pnt[0]; if(!is_passable(pP)) return true;
				pP = nPnt + n8pnt[1]; if(!is_passable(pP)) return true;
			} else {
				pP = cPnt + n8pnt[2]; if(!is_passable(pP)) return true;
				pP = cPnt + n8pnt[3]; if(!is_passable(pP)) return true;
				pP = nPnt + n8pnt[2]; if(!is_passable(pP)) return true;
				pP = nPnt + n8pnt[3]; if(!is_passable(pP)) return true;
			}
			return false;
		}
		
		// --- not used funcs
		private bool GetIntersectPoint(Point AP1, Point AP2, Point BP1, Point BP2, ref Point IP)
		{
			// Solves the two segments in parametric form. `under` is the cross-product
			// denominator, so zero means parallel. Intersections are accepted only with both
			// parameters in [0,1]; the collinear case, where both numerators are zero, is
			// rejected. The hit point is truncated to short.
			float t;
			float s;
			float under = (BP2.y-BP1.y)*(AP2.x-AP1.x)-(BP2.x-BP1.x)*(AP2.y-AP1.y);
			if(under==0) return false;

			float _t = (BP2.x-BP1.x)*(AP1.y-BP1.y) - (BP2.y-BP1.y)*(AP1.x-BP1.x);
			float _s = (AP2.x-AP1.x)*(AP1.y-BP1.y) - (AP2.y-AP1.y)*(AP1.x-BP1.x);

			t = _t/under;
			s = _s/under;

			if(t<0.0 || t>1.0 || s<0.0 || s>1.0) return false;
			if(_t==0 && _s==0) return false;

			IP.x = (short)(AP1.x + t * (float)(AP2.x-AP1.x));
			IP.y = (short)(AP1.y + t * (float)(AP2.y-AP1.y));

			return true;
		}

/* .PathFind/.DirJPS - jump leap*/
		private bool search_jps_bl(Point s)
		{
			// If the end is directly visible, the path is just start and end; otherwise a JPS
			// search runs with table-driven cardinal jumps.
			PreprocessBLJSP();
			if(!IsInvisibleLOS(sPNT, ePNT, fMAP)) {
				refRESULT.Clear();
				refRESULT.Add(sPOS);
				refRESULT.Add(ePOS);
				return true;
			}
			set_end_space();

			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			
			priorityQ.Enqueue (cNode);
			set_visit (cNode.pnt);

			while (priorityQ.Count > 0) {

				cNode = priorityQ.Dequeue ();
				DirPoint cDP = new DirPoint (cNode.pnt, cNode.dir);   // dir

				int fn_bits = forced_neighbours (cDP) | natural_neighbours (cDP);

				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; ++dir) {

					if ((fn_bits & (1 << (int)dir)) == 0) continue;

					cDP.SetDir(dir);
					Point? nPnt = find_jp_bl(cDP);
					if (!nPnt.HasValue) continue;

					if (nPnt.HasValue && nPnt.Value == ePNT) {
						create_path (cNode, simplify);
						return true;
					}

					if (!is_passable (nPnt.Value)) continue;
					
					if (is_visit (nPnt.Value)) {
						priorityQ.ReplaceSmaller (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
					} else {
						priorityQ.Enqueue (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
						set_visit (nPnt.Value);
					}

				}  // for dir

			}  // while Q

			return false;
		}

		/// <summary>
		/// Shared comparers for BinarySearch on the jump segment lists. CompareR serves ascending
		/// segments (E, N) and CompareL descending ones (W, S).
		/// </summary>
		private static PathFind.CompareL compl = new CompareL();
		private static PathFind.CompareR compr = new CompareR();
		private class CompareR : IComparer<Bound> {
			#region IComparer<Bound> Members
			/// <summary>
			/// Returns 0 when t.s lies within i's span from s to e, -1 when i.e is greater than
			/// t.s, and 1 otherwise. The caller always passes a one-cell probe Bound(v, v).
			/// </summary>
			public int Compare(Bound t, Bound i) {
				short targetV = t.s;
				if( i.s <= targetV && targetV <= i.e) return 0;
				if( i.e > targetV ) return -1;
				else return 1;
			}
			#endregion
		}
		private class CompareL : IComparer<Bound>
		{
			#region IComparer<Bound> Members
			/// <summary>
			/// Same as CompareR but for segments stored from a larger s down to a smaller e.
			/// </summary>
			public int Compare(Bound t, Bound i) {
				short targetV = t.s;
				if( i.e <= targetV && targetV <= i.s) return 0;
				if( i.e > targetV ) return -1;
				else return 1;
			}
			#endregion
		}
		/// <summary>
		/// Picks the consecutive boundary pair that brackets the end. For a row with boundaries
		/// [2,6,9,64] and ePNT.x=4, eXSpace becomes (2,6), the water run from 2 to 5. If no pair
		/// matches, the previous values are kept.
		/// </summary>
		void set_end_space() {
			List<short> boundaries = xBoundaries[ePNT.y];
			for(int i=0; i<boundaries.Count-1; i+=1 ) {
				if(boundaries[i] <= ePNT.x && boundaries[i+1] > ePNT.x) {
					eXSpace.s = boundaries[i];
					eXSpace.e = boundaries[i+1];
					break;
				}
			}
			boundaries = yBoundaries[ePNT.x];
			for(int i=0; i<boundaries.Count-1; i+=1) {
				if(boundaries[i] <= ePNT.y && boundaries[i+1] > ePNT.y) {
					eYSpace.s = boundaries[i];
					eYSpace.e = boundaries[i+1];
					break;
				}
			}
		}
		
		public void PreprocessBLJSP() {
			// Runs the preprocessing only on the first call; later calls reuse the same tables.
			if(preProcessedBLJPS) return;
			preProcessedBLJPS = true;
			
			preprocess_boundaries();
			jpLookup = new List<List<Bound>>[4];
			for(int i=0; i<4; ++i) jpLookup[i] = new List<List<Bound>>();

			preprocess_cardinal_jp();
		}

		private void preprocess_boundaries() {
			// Each row starts in the blocked state and records every x where passability flips.
			// With water at 2 to 5 and from 9 to the edge on a 64-wide grid, the row gets [2,6,9]
			// plus the sentinel 64. Even indices therefore start water runs.
			for(short y=0; y<gyMAX; y+=1) {
				bool s = false;
				xBoundaries.Add(new List<short>());
				for(short x=0; x<gxMAX; x+=1) {
					if(is_passable(x, y) != s) { // xor
						xBoundaries[y].Add(x);
						s = !s;
					}
				}
				xBoundaries[y].Add(gxMAX);
			}

			for(short x=0; x<gxMAX; x+=1) {
				bool s = false;
				yBoundaries.Add(new List<short>());
				for(short y=0; y<gyMAX; y+=1) {
					if(is_passable(x, y) != s) { // xor
						yBoundaries[x].Add(y);
						s = !s;
					}
				}
				yBoundaries[x].Add(gyMAX);
			}
		}

		/// <summary>
		/// Keeps segments sorted by ascending e. W and S segments are produced in decreasing order,
		/// so they need ordered insertion, while E and N ones are simply appended.
		/// </summary>
		private void insert_cardinal_jp_ordered(List<Bound> segments, Bound bnd) {
			for(int i=0; i<segments.Count; ++i) {
				if(segments[i].e > bnd.e ) {
					segments.Insert(i, bnd);
					return;
				}
			}
			segments.Add(bnd);
		}
		
		// jpLookup index: 0 = N, 1 = E, 2 = S, 3 = W
		public void preprocess_cardinal_jp() {
			// From each run start (E, N) or run end (W, S), find_jp_loop_axis is chained jump
			// point to jump point. Each hop is stored as a segment (from, to) until a scan returns
			// null. ePNT is passed as the stop cell, so the end cell current when the tables are
			// first built also ends segments.
			List<Bound> segments;
			Point? tp = null;
			for (short y=0; y< gyMAX; ++y) {
				segments = new List<Bound>();
				jpLookup[1].Add(segments);
				for(int i=0; i<xBoundaries[y].Count; i+=2) {
					short x = xBoundaries[y][i];
					do {
						tp = find_jp_loop_axis( new DirPoint(new Point(x, y), DirPoint.DIR.E), ePNT);
						if (tp.HasValue) {
							short nx = tp.Value.x;
							segments.Add( new Bound(x, nx));
							x = nx;
						}
					} while (tp.HasValue);
				}

				segments = new List<Bound>();
				jpLookup[3].Add(segments);
				for(int i=1; i<xBoundaries[y].Count; i+=2) {
					short x = (short)(xBoundaries[y][i] - 1);
					do {
						tp = find_jp_loop_axis( new DirPoint(new Point(x, y), DirPoint.DIR.W), ePNT);
						if (tp.HasValue) {
							short nx = tp.Value.x;
							insert_cardinal_jp_ordered(segments, new Bound(x, nx));
							x = nx;
						}
					} while (tp.HasValue);
				}
			}
			for (short x=0; x < gxMAX; ++x) {
				segments = new List<Bound>();
				jpLookup[0].Add(segments);
				for(int i=0; i<yBoundaries[x].Count; i+=2) {
					short y = yBoundaries[x][i];
					do {
						tp = find_jp_loop_axis( new DirPoint(new Point(x, y), DirPoint.DIR.N), ePNT);
						if (tp.HasValue) {
							short ny = tp.Value.y;
							segments.Add( new Bound(y, ny));
							y = ny;
						}
					} while (tp.HasValue);
				}

				segments = new List<Bound>();
				jpLookup[2].Add(segments);
				for(int i=1; i<yBoundaries[x].Count; i+=2) {
					short y = (short)(yBoundaries[x][i] - 1);
					do {
						tp = find_jp_loop_axis( new DirPoint(new Point(x, y), DirPoint.DIR.S), ePNT);
						if (tp.HasValue) {
							short ny = tp.Value.y;
							insert_cardinal_jp_ordered(segments, new Bound(y, ny));
							y = ny;
						}
					} while (tp.HasValue);
				}
			}
		}
				
		/// <summary>
		/// Makes at most limitDepth diagonal steps, with the same checks as find_jp_loop_diag, but
		/// side scans use the precomputed tables. A cardinal direction returns the table result at
		/// once: from the first step when corner cutting is allowed, otherwise from the current
		/// cell.
		/// </summary>
		private Point? find_jp_bl(DirPoint cDP) {
			bool isDiagonal = cDP.IsDiagonal();
			Point dPnt = new DirPoint (new Point (0, 0), cDP.dir).NextPoint ();     // direction forward point
			int count = limitDepth;
			for (Point nPnt = cDP.NextPoint (); count > 0; --count) {
				if (!is_in_bounds (nPnt))
					return null;
				
				if (nPnt == ePNT)
					return nPnt;

				if (!allowDIAGONAL && isDiagonal) {
					DirPoint pDP = new DirPoint(nPnt - dPnt, cDP.dir);
					Point rPnt = pDP.RNextPoint();
					Point lPnt = pDP.LNextPoint();	
					if (!is_passable(rPnt) || !is_passable(lPnt)) return null;
				}
				
				if (!is_passable (nPnt))	return null;

				DirPoint nDP = new DirPoint (nPnt, cDP.dir);   // new direction from the wall which direction is changed

				if (forced_neighbours (nDP) != 0) return nPnt;

				if (isDiagonal) {
					Point? p = find_jp_bl_cardinal (nDP.RDirPoint ());
					if (p.HasValue)
						return nPnt;
					if (find_jp_bl_cardinal (nDP.LDirPoint ()).HasValue)
						return nPnt;

				} else {
					Point? p = allowDIAGONAL ? find_jp_bl_cardinal (nDP) : find_jp_bl_cardinal (cDP);
					return p;
				}
				                                                           
				nPnt += dPnt;
			}
			return null;
		}
		
		private Point? find_jp_bl_cardinal(DirPoint cDP) {
			int boundIdx ;
			Point cPnt = cDP.pnt;
			switch (cDP.dir) {
			case DirPoint.DIR.E:
				// On the end's row and on the correct side of it, a cell in the same water run as
				// the end reaches it with nothing in between. The end is then returned without a
				// table lookup.
				if(cPnt.y == ePNT.y && cPnt.x <= ePNT.x && eXSpace.InBound(cPnt.x)) return ePNT;
				boundIdx = jpLookup[1][cPnt.y].BinarySearch(new Bound(cPnt.x, cPnt.x), compr);
				// A match yields the segment's far end e as the jump point; no match yields null.
				if(boundIdx >= 0) return new Point(jpLookup[1][cPnt.y][boundIdx].e, cPnt.y);
				break;
			case DirPoint.DIR.W:
				if(cPnt.y == ePNT.y && cPnt.x >= ePNT.x && eXSpace.InBound(cPnt.x)) return ePNT;
				boundIdx = jpLookup[3][cPnt.y].BinarySearch(new Bound(cPnt.x, cPnt.x), compl);
				if(boundIdx >= 0) return new Point(jpLookup[3][cPnt.y][boundIdx].e, cPnt.y);
				break;
			case DirPoint.DIR.N:
				if(cPnt.x == ePNT.x && cPnt.y <= ePNT.y && eYSpace.InBound(cPnt.y)) return ePNT;
				boundIdx = jpLookup[0][cPnt.x].BinarySearch(new Bound(cPnt.y, cPnt.y), compr);
				if(boundIdx >= 0) return new Point(cPnt.x, jpLookup[0][cPnt.x][boundIdx].e);
				break;
			case DirPoint.DIR.S:
				if(cPnt.x == ePNT.x && cPnt.y >= ePNT.y && eYSpace.InBound(cPnt.y)) return ePNT;
				boundIdx = jpLookup[2][cPnt.x].BinarySearch(new Bound(cPnt.y, cPnt.y), compl);
				if(boundIdx >= 0) return new Point(cPnt.x, jpLookup[2][cPnt.x][boundIdx].e);
				break;
			}
			return null;
		}
/* .PathFind/.DirJPS - bitSplit*/		
		bool search_jps_bs(Point s) {
			// Builds the obstacle bitmask once, then runs the usual JPS loop. With corner cutting
			// allowed, cardinal scans start one cell ahead; otherwise they start from the current
			// cell.
			PreprocessBitGridmap();
			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			
			priorityQ.Enqueue (cNode);
			set_visit (cNode.pnt);

			while (priorityQ.Count > 0) {

				cNode = priorityQ.Dequeue ();
				DirPoint cDP = new DirPoint (cNode.pnt, cNode.dir);   // dir

				int fn_bits = forced_neighbours (cDP) | natural_neighbours (cDP);

				for (DirPoint.DIR dir = DirPoint.DIR.N; dir < DirPoint.DIR.CNT; ++dir) {

					if ((fn_bits & (1 << (int)dir)) == 0) continue;

					cDP.SetDir(dir);
					
					Point? nPnt = null;
					if(cDP.IsDiagonal()) {
						nPnt = find_jp_bs_diagonal(cDP);
					} else if(allowDIAGONAL) {
						nPnt = find_jp_bs_cardinal(cDP.next);
					}else {
						nPnt = find_jp_bs_cardinal(cDP);
					}
					if (!nPnt.HasValue) continue;

					if (nPnt.HasValue && nPnt.Value == ePNT) {
						create_path (cNode, simplify);
						return true;
					}

					if (!is_passable (nPnt.Value)) continue;
					
					if (is_visit (nPnt.Value)) {
						priorityQ.ReplaceSmaller (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
					} else {
						priorityQ.Enqueue (nodePOOL.GetNewNode (nPnt.Value, cNode, dir, ePNT));
						set_visit (nPnt.Value);
					}

				}  // for dir

			}  // while Q

			return false;
		}

		public void PreprocessBitGridmap() {
			if(bitGridMap.isInit) return;
			bitGridMap.InitBFM(fMAP.MAP_CELL_SIZE, fMAP.MAP_CELL_SIZE);
			for(int y=0; y<fMAP.MAP_CELL_SIZE; ++y) {
				for(int x=0; x<fMAP.MAP_CELL_SIZE; ++x) {
					// A set bit marks a non-water, blocked cell.
					bitGridMap.Set(x, y, !fMAP[x, y].isWater);
				}
			}

		}

		private Point? find_jp_bs_diagonal(DirPoint cDP) {
			Point dPnt = new DirPoint (new Point (0, 0), cDP.dir).NextPoint ();     // direction forward point
			int dist = limitDepth;
			// for loop
			for (Point nPnt = cDP.NextPoint (); dist >= 0; --dist) {
				// Like find_jp_loop_diag but limited to about limitDepth steps. Here passability
				// is tested before the corner-cutting check.
				if (!is_in_bounds (nPnt)) return null;
				
				if (nPnt == ePNT) return nPnt;

				if (!is_passable (nPnt)) return null;

				if (!allowDIAGONAL) {
					DirPoint pDP = new DirPoint(nPnt - dPnt, cDP.dir);
					Point rPnt = pDP.RNextPoint();
					Point lPnt = pDP.LNextPoint();	
					if (!is_passable(rPnt) || !is_passable(lPnt)) return null;
				}

				DirPoint nDP = new DirPoint (nPnt, cDP.dir);   // new direction from the wall which direction is changed
				if (forced_neighbours (nDP) != 0) return nPnt;

				Point? p;
				
				p = find_jp_bs_cardinal (nDP.RDirPoint ());
				if (p.HasValue) return nPnt;
				if (find_jp_bs_cardinal (nDP.LDirPoint ()).HasValue) return nPnt;
				
				nPnt += dPnt;
			}			
			return null;
		}
		
		private Point? find_jp_bs_cardinal(DirPoint cDP) {
			Point cPnt = cDP.pnt;
			if(!is_in_bounds (cPnt)) return null;
			
			short dist = 0;
			Bound bound = new Bound();
			bool judge_X = false;
			bool judge_Y = false;
			int count = limitDepth;

			// Advances in hops of up to one 64-cell window. Each hop asks the block scanner how
			// far to the next event, forming the span cPnt..cPnt+dist. If the end lies on this
			// line inside the span, the end is returned. A jump point found before an obstacle
			// returns the moved-to cell, and a zero distance or leaving the grid stops the scan.
			// Landing on a jump-tunnel cell also returns. The budget shrinks by dist each hop.
			while(count >= 0) {
				if(cPnt == ePNT) return ePNT;
				if (!is_passable (cPnt)) return null;
				switch(cDP.dir) {
				case DirPoint.DIR.N:
					judge_X = find_jp_bs_yblock(true, cPnt, ref dist);
					bound.SetAscendingOrder(cPnt.y, (short)(cPnt.y+dist));
					judge_Y = ePNT.x == cPnt.x && bound.InBound(ePNT.y);
					cPnt.y = bound.e;
					break;
				case DirPoint.DIR.S :
					judge_X = find_jp_bs_yblock(false, cPnt, ref dist);
					bound.SetAscendingOrder((short)(cPnt.y-dist), cPnt.y);
					judge_Y = ePNT.x == cPnt.x && bound.InBound(ePNT.y);
					cPnt.y = bound.s;
					break;
				case DirPoint.DIR.E :
					judge_X = find_jp_bs_xblock(true, cPnt, ref dist);
					bound.SetAscendingOrder(cPnt.x, (short)(cPnt.x+dist));
					judge_Y = ePNT.y == cPnt.y && bound.InBound(ePNT.x);
					cPnt.x = bound.e;

					break;
				case DirPoint.DIR.W :
					judge_X = find_jp_bs_xblock(false, cPnt, ref dist);
					bound.SetAscendingOrder((short)(cPnt.x-dist), cPnt.x);
					judge_Y = ePNT.y == cPnt.y && bound.InBound(ePNT.x);
					cPnt.x = bound.s;
					break;
				}

				if(judge_Y) return ePNT;
				if(judge_X) return cPnt;
				if(dist <= 0 || !is_in_bounds(cPnt)) return null;

				if(fMAP.IsJumpTunnel(cPnt.x, cPnt.y)) return cPnt;
					
				count -= dist;
			}

			return null;
		}
		
		private bool find_jp_bs_yblock(bool isR2L, Point cPnt, ref short jCnt) {
			ulong bitGrid, adGrid, oddGrid, _bitGrid;
			int forRqZero = 0, forZero = 0;
			jCnt = 63;
			if(isR2L) {
				bitGrid = bitGridMap.GetY64BitsInc(cPnt.x, cPnt.y);
				adGrid = bitGridMap.GetY64BitsInc(cPnt.x+1, cPnt.y);
				oddGrid = bitGridMap.GetY64BitsInc(cPnt.x-1, cPnt.y);
				// Bits are taken along the scan, counted from the current cell. (g<<1)&~g marks a
				// side cell that is open right after a blocked one, which is where a forced
				// neighbour appears. These marks are combined with the column's own obstacles.
				_bitGrid = ((adGrid<<1)&~(adGrid) | ((oddGrid<<1)&~(oddGrid)) | (bitGrid));
				if(_bitGrid == 0) return false;
				forRqZero = Bit64.CountZeroLSB(bitGrid);
				forZero = Bit64.CountZeroLSB(_bitGrid);
			} else {
				bitGrid = bitGridMap.GetY64BitsDec(cPnt.x, cPnt.y);
				adGrid = bitGridMap.GetY64BitsDec(cPnt.x+1, cPnt.y);
				oddGrid = bitGridMap.GetY64BitsDec(cPnt.x-1, cPnt.y);
				_bitGrid = ((adGrid>>1)&~(adGrid) | ((oddGrid>>1)&~(oddGrid)) | (bitGrid));
				if(_bitGrid == 0) return false;
				forRqZero = Bit64.CountZeroMSB(bitGrid);
				forZero = Bit64.CountZeroMSB(_bitGrid);
			}
			// The zero count is the distance to the first event, reduced by one when corner
			// cutting is allowed. For example, if the own obstacle is at distance 5 and a side
			// opening is at 3, then forZero=3 < forRqZero=5, so a jump point is reported.
			jCnt = (short)(forZero - (allowDIAGONAL?1:0));
			return forZero < forRqZero;
		}

		private bool find_jp_bs_xblock(bool isR2L, Point cPnt, ref short jCnt) {
			// Row counterpart of find_jp_bs_yblock: it reads 64-bit runs along x and compares with
			// the rows above and below. An empty mask returns false with jCnt left at 63.
			ulong bitGrid, adGrid, oddGrid, _bitGrid;
			int forRqZero = 0, forZero = 0;
			jCnt = 63;
			if(isR2L) {
				bitGrid = bitGridMap.GetX64BitsInc(cPnt.x, cPnt.y);
				adGrid = bitGridMap.GetX64BitsInc(cPnt.x, cPnt.y+1);
				oddGrid = bitGridMap.GetX64BitsInc(cPnt.x, cPnt.y-1);
				_bitGrid = ((adGrid<<1)&~(adGrid) | ((oddGrid<<1)&~(oddGrid)) | (bitGrid));
				if(_bitGrid == 0) return false;
				forRqZero = Bit64.CountZeroLSB(bitGrid);
				forZero = Bit64.CountZeroLSB(_bitGrid);
			} else {
				bitGrid = bitGridMap.GetX64BitsDec(cPnt.x, cPnt.y);
				adGrid = bitGridMap.GetX64BitsDec(cPnt.x, cPnt.y+1);
				oddGrid = bitGridMap.GetX64BitsDec(cPnt.x, cPnt.y-1);
				_bitGrid = ((adGrid>>1)&~(adGrid) | ((oddGrid>>1)&~(oddGrid)) | (bitGrid));
				if(_bitGrid == 0) return false;
				forRqZero = Bit64.CountZeroMSB(bitGrid);
				forZero = Bit64.CountZeroMSB(_bitGrid);
			}
			jCnt = (short)(forZero - (allowDIAGONAL?1:0));
			return forZero < forRqZero;
		}

/* .PathFind/SubgoalGraph */
		private bool search_subgoal_graph(Point s) {
			// A directly visible end returns the straight pair. Otherwise the search runs over the
			// map's waypoint graph, seeded with both the start cell and the waypoint nearest the
			// start.
			if(!IsInvisibleLOS(sPNT, ePNT, fMAP)) {
				refRESULT.Clear();
				refRESULT.Add(sPOS);
				refRESULT.Add(ePOS);
				return true;
			}
			sVTX = fMAP.GetNearWayPoint(sPOS);
			eVTX = fMAP.GetNearWayPoint(ePOS);
			// Without a waypoint near both the start and the end, no route is attempted.
			if(sVTX == null || eVTX == null) return false;
			Node cNode = nodePOOL.GetNewNode (s, null, DirPoint.DIR.NO_DIR, ePNT);
			priorityQ.Enqueue (cNode);
			set_visit (cNode.pnt);
			// This seed has no parent, so a path found from it starts at that waypoint, after the
			// sPOS that create_path adds.
			cNode = nodePOOL.GetNewNode (new Point(sVTX.pos), null, DirPoint.DIR.NO_DIR, ePNT);
			priorityQ.Enqueue (cNode);
			set_visit (cNode.pnt);

			while (priorityQ.Count > 0) {

				cNode = priorityQ.Dequeue ();
				// Each node is mapped to the waypoint nearest its cell centre. The search ends
				// when that waypoint is the one nearest the end, and create_path then appends the
				// exact end position.
				Vertex cVTX = fMAP.GetNearWayPoint(new Vector2(cNode.pnt.x+0.5f, cNode.pnt.y+0.5f));
				if(eVTX.pos == cVTX.pos) {
					create_path (cNode, simplify);
					return true;
				}
				for(int i=0; i<cVTX.edges.Count; ++i) {
					Vertex nVTX = cVTX.edges[i].GetConnectedVertex(cVTX);
					Point nPntf = new Point(nVTX.pos);
					// Waypoint cells are marked on enqueue, so each waypoint is expanded at most
					// once, via the first edge that reaches it.
					if (!is_visit(nPntf)) {
						priorityQ.Enqueue (nodePOOL.GetNewNode (nPntf, cNode, DirPoint.DIR.NO_DIR, ePNT));
						set_visit(nPntf);
					}
				}
			}
			return false;
		}
	}
}
