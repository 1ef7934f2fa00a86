namespace PathFind
{
    /// <summary>
    /// The grid as bits, one per cell, set where the cell is blocked. Cells outside the grid read
    /// as blocked. The 64-bit reads give the cells met walking from a cell along a row (X) or a
    /// column (Y): walking up, the start cell is the lowest bit; walking down, it is the highest.
    /// </summary>
    public class BitGridMap
    {
        private int width;
        private int height;
        private bool[] blocked;

        public bool isInit { get; private set; }

        public void InitBFM(int width, int height)
        {
            this.width = width;
            this.height = height;
            blocked = new bool[width * height];
            isInit = true;
        }

        public void Set(int x, int y, bool isBlocked)
        {
            if (IsIn(x, y)) blocked[y * width + x] = isBlocked;
        }

        public bool Get(int x, int y)
        {
            return !IsIn(x, y) || blocked[y * width + x];
        }

        private bool IsIn(int x, int y)
        {
            return isInit && 0 <= x && x < width && 0 <= y && y < height;
        }

        public ulong GetX64BitsInc(int x, int y) { return Read(x, y, 1, 0, false); }
        public ulong GetX64BitsDec(int x, int y) { return Read(x, y, -1, 0, true); }
        public ulong GetY64BitsInc(int x, int y) { return Read(x, y, 0, 1, false); }
        public ulong GetY64BitsDec(int x, int y) { return Read(x, y, 0, -1, true); }

        private ulong Read(int x, int y, int dx, int dy, bool fromMSB)
        {
            ulong bits = 0;
            for (int i = 0; i < 64; ++i)
            {
                if (Get(x + dx * i, y + dy * i))
                    bits |= 1UL << (fromMSB ? 63 - i : i);
            }
            return bits;
        }
    }

    /// <summary>
    /// The open list of the searches: nodes come out by lowest total first.
    /// </summary>
    internal class PriorityQueue
    {
        private PriorityQueue<Node> heap;
        private System.Collections.Generic.List<Node> items = new System.Collections.Generic.List<Node>();

        public PriorityQueue() { heap = new PriorityQueue<Node>(); }
        public PriorityQueue(int size) { heap = new PriorityQueue<Node>(size); }

        public int Count { get { return heap.Count; } }

        public void Clear() { heap.Clear(); items.Clear(); }

        public void Enqueue(Node node)
        {
            heap.Enqueue(node);
            items.Add(node);
        }

        public Node Dequeue()
        {
            Node node = heap.Dequeue();
            items.Remove(node);
            return node;
        }

        /// <summary>
        /// A cell reached again: when it still waits in the queue with a worse total, the better
        /// way replaces it. A cell already taken out stays done.
        /// </summary>
        public void ReplaceSmaller(Node node)
        {
            int index = items.FindIndex(n => n.pnt == node.pnt);
            if (index < 0 || items[index].total <= node.total) return;

            System.Collections.Generic.List<Node> keep = new System.Collections.Generic.List<Node>(items);
            keep[index] = node;
            Clear();
            foreach (Node n in keep) Enqueue(n);
        }
    }
}
