/*
 * Holds A* search nodes and a pool that hands them out. A node's score is the cost summed along
 * its parent chain, and total adds the octile estimate to the end point; CompareTo orders nodes by
 * total. NodeContainer preallocates nodes in chunks of 21 and re-initialises each one through
 * Node.Reset when it is handed out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PathFind
{
    internal class Node : IComparable<Node>
    {
        internal float score;
        internal float total;
        internal Point pnt;
        internal Node parent;
        internal DirPoint.DIR dir;

        public Node() { }

        public override int GetHashCode()
        {
            return pnt.x * 10000 + pnt.y;
        }

        public int CompareTo(Node other)
        {
            int iret = 0;
            if (this.total < other.total)
                iret = -1;
            else if (this.total > other.total)
                iret = 1;
            return iret;
        }

        internal void Reset(Point c, Node p, DirPoint.DIR d, Point ePNT)
        {
            pnt = c;
            dir = d;
            parent = p;
            if (p != null)
                score = estimate_distance(c, p.pnt) + p.score;
            else
                score = 0;
            total = score + estimate_distance(c, ePNT);
        }

        static float estimate_distance(Point start, Point end)
        {
            var x = (float)Math.Abs(start.x - end.x);
            var y = (float)Math.Abs(start.y - end.y);
            // Octile distance: for dx 3 and dy 5 it is 3 * 1.414 + 2, about 6.24.
            return (float)(Math.Min(x, y) * 1.4142135f + Math.Abs(x - y));
        }

        
        public static float distance_chebyshev(Point start, Point end)
        {
            var dx = Math.Abs(start.x - end.x);
            var dy = Math.Abs(start.y - end.y);
            return Math.Max(dx, dy);
        }
    }

    internal class NodeContainer
    {
        const int BUCKET_SIZE = 21;

        int numDistributedNodes;
        int bucketId;
        int nodeId;
        List<Node[]> bucket;

        internal NodeContainer()
        {
            bucket = new List<Node[]>();
        }

        internal void Reset()
        {
            // Only rewinds the cursors. Allocated buckets stay in the list and are handed out
            // again, so nodes from an earlier search get overwritten.
            this.numDistributedNodes = bucketId = nodeId = 0;
        }

        internal Node GetNewNode(Point c, Node p, DirPoint.DIR d, Point ePNT)
        {
            // Buckets are added one at a time as bucketId passes the end, so the new bucket always
            // lands at index bucketId.
            if (bucketId > bucket.Count - 1)
            {
                bucket.Add(new Node[BUCKET_SIZE]);
                for (int i = 0; i < BUCKET_SIZE; i++)
                    bucket[bucketId][i] = new Node();
            }
            var newNode = bucket[bucketId][nodeId];
            newNode.Reset(c, p, d, ePNT);
            this.numDistributedNodes++;
            nodeId++;
            if (nodeId == BUCKET_SIZE)
            {
                nodeId = 0; bucketId++;
            }
            return newNode;
        }
    }
}
