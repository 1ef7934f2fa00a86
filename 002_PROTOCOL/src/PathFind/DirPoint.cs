/*
 * Pairs a grid point with one of eight compass directions, numbered clockwise from N (0) to NW
 * (7). Turning and stepping add 1 or 7 and mask with 7, and the (dx, dy) table turns a direction
 * into a one-cell offset. NO_DIR (8) lies outside that ring.
 */
namespace PathFind
{
    public struct DirPoint
    {
        public enum DIR : byte
        {
            N = 0, NE, E, SE, S, SW, W, NW, NO_DIR, MAX = NO_DIR, CNT = NO_DIR
        };

        internal DIR dir;
        internal Point pnt;

        public DirPoint(Point p, DIR d = DIR.NO_DIR)
        {
            this.pnt = p; this.dir = d;
        }
        public int dirVal { get { return (int)dir; } }
        public void SetPnt(Point pnt) { this.pnt = pnt; }
        public void SetDir(DIR dir) { this.dir = dir; }

        // bit 연산 방향전환 
        public void RotateDirR()
        {
             // Masking wraps NW (7) back to N (0). Starting from NO_DIR (8) yields NE, since 9 & 7
             // is 1.
             dir = (DIR)(((byte)(dir)+1) & 7);
        }

        public void RotateDirL()
        {
             // Adding 7 is one step back modulo 8, so N becomes NW.
             dir = (DIR)(((byte)(dir)+7) & 7);
        }

        public bool IsDiagonal()
        {
            return (((byte)dir) & 1) == 1;
        }

        public DirPoint RDirPoint()
        {
            return new DirPoint(pnt, (DIR)(((byte)(dir) + 1) & 7));
        }

        public DirPoint next { get { return new DirPoint(this.NextPoint(), this.dir); } }

        public DirPoint LDirPoint()
        {
            return new DirPoint(pnt, (DIR)(((byte)(dir) + 7) & 7));
        }

        public Point NextPoint()
        {
            return new Point(pnt.x + dDir[(byte)(dir) * 2],
                pnt.y + dDir[(byte)(dir) * 2 + 1]);
        }

        public Point RNextPoint()
        {
            return GetNeighbourPoint(1);
        }

        public Point LNextPoint()
        {
            return GetNeighbourPoint( 7);
        }

        public Point GetNeighbourPoint(int offset)
        {
            // Offset 1 gives the right-hand neighbour and 7 the left. The mask keeps the index in
            // 0..7.
            int val = ((byte)dir + offset) & 7;
            return new Point(pnt.x + dDir[val * 2], pnt.y + dDir[val * 2 + 1]);
        }

        public int GetDirFlagBits(int offset)
        {
            return 1 << ((((byte)dir) + offset) & 7);
        }

        public static Point GetNeighbourPoint(Point pnt, DIR d)
        {
            return new Point(pnt.x + dDir[(int)d * 2], pnt.y + dDir[(int)d * 2 + 1]);
        }

        /// <summary>
        /// Direction times two indexes the (dx, dy) pair, so E is (+1, 0) and S is (0, -1). The
        /// final (0, 0) pair makes NO_DIR a move to the same point.
        /// </summary>
        static short[] dDir = new short[18]
        {
          0,1, 1,1, 1,0, 1,-1, 0,-1, -1,-1, -1,0, -1,1, 0,0
        };
        /*
         * 0 1 2 ( N, NE, E  ) 
         * 7 A 3 ( NW, 8, SE )
         * 6 5 4 ( W, SW, S )
         */
    }
}
