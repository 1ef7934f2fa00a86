/*
 * Provides the bit-level and graph pieces for grid path finding. BitA64 packs a grid's set cells
 * into 64-bit words, row-major with index W*y+x, and reads any position outside its length as set.
 * Its chunk readers return 64 neighbouring cells in one word, either word-aligned or starting or
 * ending at any index. Bit64 counts and reverses bits and combines three such words to find a stop
 * offset. Block, Vertex and Edge form a waypoint graph: blocks own vertices, edges link two
 * vertices and register themselves on both, and line-of-sight checks decide which vertex pairs are
 * offered for linking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathFind
{
    /// <summary>
    /// Fixed-length bit array; bit i lives in word i&gt;&gt;6 at position i%64, lowest bit first.
    /// </summary>
    public class BitA64
    {
        /// <summary>
        /// All ones: returned for chunks outside the array, so out-of-range cells read as set.
        /// </summary>
        public const ulong WALL = ulong.MaxValue;

        #region FIELD

        /// <summary>
        /// Number of usable bits; indices at or past it read as set, and writes to them are
        /// ignored.
        /// </summary>
        internal int lenBits;
        private ulong[] u64datum;
        /// <summary>
        /// Equals lenBits&gt;&gt;6, and the array holds lenBlock+1 words, so for a length that is a
        /// multiple of 64 the last word holds no usable bits.
        /// </summary>
        private int lenBlock;

        #endregion

        #region METHOD

        /// <summary>
        /// Leaves the array unallocated with length 0, so every read returns set until InitBA is
        /// called.
        /// </summary>
        public BitA64()
        {
        }

        public BitA64(int len)
        {
            InitBA(len);
        }

        public void Clear()
        {
            for (int i = 0; this.u64datum != null && i < this.u64datum.Length; i++)
            {
                this.u64datum[i] = 0;
            }
        }

        /// <summary>
        /// Non-positive lengths are ignored and keep the current storage; otherwise a fresh zeroed
        /// array replaces it. E.g. len 100 gives lenBlock 1 and two words, with bits 100..127
        /// unused.
        /// </summary>
        public void InitBA(int len)
        {
            if (len <= 0 || len > int.MaxValue)
            {
                return;
            }

            this.lenBits = len;
            this.lenBlock = this.lenBits >> 6;
            this.u64datum = new ulong[this.lenBlock + 1];
        }

        public bool Get(int bitIdx)
        {
            return this[bitIdx];
        }

        /// <summary>
        /// Grid form: cell (x, y) in a row of width W maps to W*y+x; only that flat index is
        /// range-checked.
        /// </summary>
        public bool Get(int x, int y, int W)
        {
            return this[W * y + x];
        }

        public bool Get(Point pnt, int W)
        {
            return this[W * pnt.y + pnt.x];
        }

        public void Set(int bitIdx)
        {
            this[bitIdx] = true;
        }

        /// <summary>
        /// Returns the whole aligned word that contains the bit, unshifted, or WALL when the index
        /// is out of range.
        /// </summary>
        public ulong GetChunk(int bitidx)
        {
            if (bitidx < 0 || bitidx >= this.lenBits)
            {
                return WALL;
            }
           
            bitidx = bitidx >> 6;

            return this.u64datum[bitidx];
        }

        public void Set(Point pnt, int W)
        {
            this[W * pnt.y + pnt.x] = true;
        }

        public void Set(int x, int y, int W)
        {
            this[W * y + x] = true;
        }

        public ulong GetChunk(int x, int y, int W)
        {
            int bitidx = y * W + x;
            if (bitidx < 0 || bitidx >= this.lenBits)
            {
                return WALL;
            }

            bitidx >>= 6;

            return this.u64datum[bitidx];
        }

        /// <summary>
        /// Returns the 64 bits starting at bitidx, with bitidx at bit 0. E.g. for bitidx 70, r is 6
        /// and the result is word1&gt;&gt;6 (bits 70..127) plus word2&lt;&lt;58 (bits 128..133 in
        /// the top six); the two parts never overlap, so + acts as OR.
        /// </summary>
        public ulong GetIncChunk(int bitidx)
        {
            int r = bitidx % 64;
            if (r == 0)
            {
                return GetChunk(bitidx);
            }

            ulong lft = WALL;
            int idx = bitidx >> 6;
            // The last allocated word is read as well; its bits at or past lenBits read as WALL.
            lft = ReadWord(idx);
            idx = idx + 1;
            ulong rgt = ReadWord(idx);

            return (rgt << (64 - r)) + (lft >> r);
        }

        /// <summary>
        /// Returns the 64 bits ending at bitidx, with bitidx at bit 63. E.g. for bitidx 69, b is 70
        /// and r is 6, so words 0 and 1 give bits 6..69. When bitidx+1 is a multiple of 64 the
        /// aligned word below is used, and bitidx -1 gives WALL.
        /// </summary>
        public ulong GetDecChunk(int bitidx)
        {
            bitidx = bitidx + 1;
            int r = bitidx % 64;
            if (r == 0)
            {
                if (bitidx == 0)
                {
                    return WALL;
                }

                return GetChunk(bitidx - 64);
            }
            ulong lft = WALL;
            int idx = (bitidx >> 6) - 1;
            lft = ReadWord(idx);
            idx = idx + 1;
            ulong rgt = ReadWord(idx);
            return (rgt << (64 - r)) + (lft >> r);
        }

        /// <summary>
        /// Word source for the unaligned readers: WALL for an index before the start, past lenBlock
        /// or with no storage. E.g. with lenBits 100 the last word, word 1, comes back with bits
        /// 36..63 forced to one.
        /// </summary>
        private ulong ReadWord(int idx)
        {
            if (this.u64datum == null || idx < 0 || idx > this.lenBlock)
            {
                return WALL;
            }
            ulong w = this.u64datum[idx];
            if (idx == this.lenBlock)
            {
                w |= WALL << (this.lenBits & 63);
            }
            return w;
        }

        #endregion

        #region PROPERTY

        /// <summary>
        /// Reads out-of-range indices as true; an unallocated array with lenBits 0 gives true for
        /// every index.
        /// </summary>
        public bool this[int bitidx]
        {
            get
            {
                if (bitidx < 0 || bitidx >= this.lenBits)
                {
                    return true;
                }
                ulong val = this.u64datum[bitidx >> 6];

                bitidx = bitidx % 64;
                return ((val & (1ul << bitidx)) != 0);
            }
            // Out-of-range writes are dropped silently.
            set
            {
                if (bitidx < 0 || bitidx >= this.lenBits)
                {
                    return;
                }

                int idx = bitidx >> 6;

                bitidx = bitidx % 64;

                ulong mask = (1ul << bitidx);

                if (value)
                {
                    this.u64datum[idx] |= mask;
                }
                else
                {
                    this.u64datum[idx] &= ~mask;
                }
            }
        }

        #endregion
    }

    #region StaticUtils

    public static class Bit64
    {
        #region METHOD

        #region REVERSE

        /// <summary>
        /// Reverses bit order by swapping ever smaller groups: halves of 32 bits, then 16, 8, 4, 2
        /// and 1, with mask holding the low group of each pair. E.g. 1 becomes 0x8000000000000000.
        /// </summary>
        public static System.UInt64 Reverse(System.UInt64 val)
        {
            int i = 64; ulong mask = ulong.MaxValue;
            while ((i = i >> 1) > 0)
            {
                mask ^= mask << i;
                val = ((val >> i & mask) | (val << i & ~mask));
            }

            return val;
        }

        #endregion

        #region COUNT ZERO

        /// <summary>
        /// Counts trailing zero bits, 64 for zero; e.g. binary 1000 gives 3.
        /// </summary>
        public static int CountZeroLSB(System.UInt64 v)
        {
            int c = 0;
            if (0 == v)
            {
                return 64;
            }

            for (; (v & 0x1) == 0 && c < 64; v >>= 1, c++) ;

            return c;
        }

        /// <summary>
        /// Counts leading zero bits, 64 for zero; e.g. 1 gives 63.
        /// </summary>
        public static int CountZeroMSB(System.UInt64 v)
        {
            int c = 0;
            if (0 == v)
            {
                return 64;
            }

            for (; (v & 0x8000000000000000) == 0 && c < 64; v <<= 1, c++) ;

            return c;
        }

        #endregion

        #region FORCED and BLOCK

        /// <summary>
        /// Marks clear bits next to a set bit on one side. With isR2L, bit k+1 is marked when bit k
        /// is set and bit k+1 clear; otherwise bit k-1 is marked. E.g. B 0100 gives 1000 with isR2L
        /// and 0010 without.
        /// </summary>
        public static UInt64 Forced(System.UInt64 B, bool isR2L)
        {
            if (isR2L)
            {
                return ((B << 1) & ~B);
            }
            else
            {
                return ((B >> 1) & ~B);
            }
        }

        /// <summary>
        /// Combines Forced of Bu and Bd with Bn and returns false when nothing is set. Otherwise it
        /// counts from the low end for isR2L, else the high end, to the first set bit of Bn and to
        /// the first set bit of the combined mask. isJP is true when a Forced bit comes first;
        /// offset is then one before it, otherwise the count to Bn's bit. E.g. isR2L, Bu 0001, Bd
        /// 0, Bn 10000: mask 10010, counts 4 and 1, isJP true, offset 0. A zero Bn counts as 64, so
        /// any Forced bit wins.
        /// </summary>
        public static bool BlockStop(UInt64 Bu, UInt64 Bd, UInt64 Bn, bool isR2L, ref Int16 offset, ref bool isJP)
        {
            UInt64 bitMask;
            int cntMBC, cnt_abnm;
            if (isR2L)
            {
                bitMask = (Bu << 1 & ~Bu) | (Bd << 1 & ~Bd) | Bn;
                if (0 == bitMask)
                {
                    return false;
                }

                cntMBC = CountZeroLSB(Bn);
                cnt_abnm = CountZeroLSB(bitMask);
            }
            else
            {
                bitMask = (Bu >> 1 & ~Bu) | (Bd >> 1 & ~Bd) | Bn;
                if (0 == bitMask)
                {
                    return false;
                }

                cntMBC = CountZeroMSB(Bn);
                cnt_abnm = CountZeroMSB(bitMask);
            }
            isJP = cnt_abnm < cntMBC;
            offset = isJP ? (short)(cnt_abnm - 1) : (short)(cntMBC);
            return true;
        }

        #endregion
        #endregion
    }

    #region GRAPH

    #region PNT

    /// <summary>
    /// Integer grid pair used as a position or as a step; isDiagonal holds when both parts are
    /// non-zero.
    /// </summary>
    public struct PNT
    {
        public int x;
        public int y;

        public PNT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public bool isDiagonal
        {
            get
            {
                return x != 0 && y != 0;
            }
        }

        public PNT Add(PNT pnt)
        {
            return new PNT(x + pnt.x, y + pnt.y);
        }

        public bool IsSame(PNT pnt)
        {
            return x == pnt.x && y == pnt.y;
        }

    }

    #endregion

    /// <summary>
    /// Groups waypoint vertices and the edges linking this block to others; both lists start empty
    /// and are never replaced, though the properties also allow for null.
    /// </summary>
    public class Block
    {
        private List<Vertex> _myvtxs = new List<Vertex>();
        private List<Edge> _bednges = new List<Edge>();


        public Block()
        {
        }

        public bool isEmptyVertex
        {
            get { return this._myvtxs == null ? true : this._myvtxs.Count == 0; }
        }

        public int CountBoxEdge
        {
            get
            {
                if (this._bednges == null)
                {
                    return 0;
                }
                return this._bednges.Count;
            }
        }

        public int CountVertex
        {
            get
            {
                if (this._myvtxs == null)
                {
                    return 0;
                }
                return this._myvtxs.Count;
            }
        }

        public void Clear()
        {
            this._myvtxs.Clear();
            this._bednges.Clear();
        }

        /// <summary>
        /// A vertex at pos (Unity's Vector3 ==, which tolerates tiny differences) is returned at
        /// once without a sight check. Otherwise it returns the closest vertex by straight distance
        /// for which IsInvisibleLOS from pos is false, or null if none qualifies.
        /// </summary>
        public Vertex GetWalkableNearestVertex(Vector3 pos, GameLogic.Field.FieldMap fmap)
        {
            // Starts above any real distance; int.MaxValue as a float is about 2.1e9.
            float shortest = int.MaxValue;
            Vertex near_one = null;
            for (int i = 0; i < this._myvtxs.Count; i++)
            {
                if (this._myvtxs[i].pos == pos)
                {
                    near_one = this._myvtxs[i];
                    break;
                }
                float tmp = Vector3.Distance(this._myvtxs[i].pos, pos);
                if (tmp < shortest && false == PathFind.IsInvisibleLOS(new Point(pos), new Point(this._myvtxs[i].pos), fmap))
                {
                    shortest = tmp;
                    near_one = this._myvtxs[i];
                }
            }

            return near_one;
        }

        public Vertex GetVertex(Vector3 pos)
        {
            for (int i = 0; i < this._myvtxs.Count; i++)
            {
                if (this._myvtxs[i].pos == pos)
                {
                    return this._myvtxs[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Appends without looking for an existing vertex, so a second call with the same pos adds
        /// a second vertex.
        /// </summary>
        public Vertex AddVertex(Vector3 pos)
        {
            Vertex new_vtx = new Vertex(pos);
            _myvtxs.Add(new_vtx);
            return new_vtx;
        }

        public void AddEdgeLinkBlock(Edge e)
        {
            this._bednges.Add(e);
        }

        public void RemoveBlockEdgeLink(Edge e)
        {
            this._bednges.Remove(e);
        }

        /// <summary>
        /// Tries each unordered vertex pair once (j &gt; i) and hands those not rejected by
        /// IsInvisibleLOS4JP to wpblocks. Returns the largest src.edges count seen, read after each
        /// vertex's pairs are done.
        /// </summary>
        public int ConnectMyVertices(WayPointBlocks wpblocks)
        {
            int max_cnt = 0;
            for (int i = 0; i < this._myvtxs.Count; i++)
            {
                Vertex src = this._myvtxs[i];
                for (int j = i + 1; j < this._myvtxs.Count; j++)
                {
                    Vertex dst = this._myvtxs[j];
                    if (PathFind.IsInvisibleLOS4JP(src.pos, dst.pos, wpblocks.fmap))
                    {
                        continue;
                    }
                    wpblocks.ConnectVertices(src, dst);
                }
                if (src.edges.Count > max_cnt)
                {
                    max_cnt = src.edges.Count;
                }
            }
            return max_cnt;
        }

        /// <summary>
        /// Tries every pair made of one vertex here and one in nblock; calling it from both blocks
        /// would try each pair twice.
        /// </summary>
        public void ConnectVertices( Block nblock, WayPointBlocks wpblocks )
        {
            for (int i = 0; i < this._myvtxs.Count; i++)
            {
                Vertex src = this._myvtxs[i];
                for (int j = 0; j < nblock._myvtxs.Count; j++)
                {
                    Vertex dst = nblock._myvtxs[j];
                    if (PathFind.IsInvisibleLOS4JP(src.pos, dst.pos, wpblocks.fmap))
                    {
                        continue;
                    }
                    wpblocks.ConnectVertices(src, dst);
                }
            }
        }
    }

    public class Vertex
    {
        /// <summary>
        /// X and Z carry the grid position; Y is 0 for vertices made from a PNT.
        /// </summary>
        internal UnityEngine.Vector3 pos;
        internal List<Edge> edges = new List<Edge>();

        public Vertex(UnityEngine.Vector3 pos)
        {
            this.pos = pos;
        }

        /// <summary>
        /// Grid y maps to world z.
        /// </summary>
        public Vertex(PNT pnt)
        {
            this.pos = new UnityEngine.Vector3(pnt.x, 0, pnt.y);
        }
        
        /// <summary>
        /// Linear scan; matches an edge in either direction.
        /// </summary>
        public bool HasEdgeTo(Vertex vtx)
        {
            for (int i = 0; i < this.edges.Count; i++)
            {
                if (this.edges[i].IsConnected(this, vtx))
                {
                    return true;
                }
            }
            return false;
        }
    }

    #endregion

    #region EDGE

    /// <summary>
    /// Undirected link between two vertices, with its straight-line length cached in dist.
    /// </summary>
    public class Edge
    {
        internal float dist;

        /// <summary>
        /// Registers itself in both vertices' edge lists, so constructing an Edge already links the
        /// graph; a second Edge for the same pair adds a duplicate.
        /// </summary>
        public Edge(Vertex v0, Vertex v1)
        {
            this.v0 = v0;
            this.v1 = v1;
            this.dist = UnityEngine.Vector3.Distance(v0.pos, v1.pos);

            v0.edges.Add(this);
            v1.edges.Add(this);
        }

        public Vertex v0
        {
            get;
            private set;
        }
        public Vertex v1
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the other end; for a vertex that is not an end, it returns v0.
        /// </summary>
        public Vertex GetConnectedVertex(Vertex v)
        {
            return v0 == v ? v1 : v0;
        }

        /// <summary>
        /// Order-independent: (a, b) and (b, a) both match.
        /// </summary>
        public bool IsConnected(Vertex v0, Vertex v1)
        {
            if (this.v0 == v0 && this.v1 == v1)
            {
                return true;
            }
            if (this.v0 == v1 && this.v1 == v0)
            {
                return true;
            }

            return false;
        }
    }

    #endregion

    #endregion
}
