/*
 * Binary min-heap stored in a list: the item that CompareTo ranks lowest sits at index 0, and the
 * children of index i sit at 2i+1 and 2i+2. Enqueue sifts a new item up, and Dequeue moves the
 * last item to the root and sifts it down. Equal items keep no insertion order.
 */
using System;
using System.Collections.Generic;

// 描述：更加效率的优先级队列

public class PriorityQueue<T> where T : IComparable<T>
{
    private List<T> heap;

    public PriorityQueue()
    {
        this.heap = new List<T>();
    }

    public PriorityQueue(int size)
    {
        this.heap = new List<T>(size);
    }

    public void Clear()
    {
        heap.Clear();
    }

    /// <summary>
    /// Calls act on each item in list order, not priority order, before emptying the queue.
    /// </summary>
    public void Clear(Action<T> act)
    {
        for(int i = 0; i < heap.Count; ++i)
        {
            act(heap[i]);
        }
        heap.Clear();
    }

    public void Enqueue(T item)
    {
        heap.Add(item);
        var i = heap.Count - 1;
        while (i > 0)
        {
            // Parent index: for example, index 5 has parent (5-1)/2 = 2.
            var p = (i - 1) / 2;
            // Stops on equal, so a new item never moves past an equal parent.
            if (heap[i].CompareTo(heap[p]) >= 0)
                break;
            var temp = heap[i]; heap[i] = heap[p]; heap[p] = temp;
            i = p;
        }
    }

    public T Dequeue()
    {
        var li = heap.Count - 1;
        // An empty queue throws here because the list indexer rejects index 0, so check Count
        // first.
        var frontItem = heap[0];
        heap[0] = heap[li];
        heap.RemoveAt(li);
        --li;
        var p = 0;
        while (true)
        {
            var lc = p * 2 + 1;
            if (lc > li)
                break;
            var rc = lc + 1;
            // Picks the smaller child; for example, with li = 4 and p = 1, the children are at 3
            // and 4.
            if (rc <= li)
                if (heap[rc].CompareTo(heap[lc]) < 0)
                    lc = rc;
            if (heap[p].CompareTo(heap[lc]) <= 0)
                break;
            var temp = heap[p]; heap[p] = heap[lc]; heap[lc] = temp;
            p = lc;
        }
        return frontItem;
    }

    public T Peek()
    {
        // Follows the same empty-queue rule as Dequeue.
        var frontItem = heap[0];
        return frontItem;
    }

    public int Count
    {
        get
        {
            return heap.Count;
        }
    }
    public override string ToString()
    {
        string s = string.Empty;
        for (int i = 0; i < heap.Count; ++i)
            s += heap[i].ToString() + " ";
        s += "count = " + heap.Count;
        return s;
    }

    // used for debugging
    public bool IsConsistent()
    {
        // is the heap property true for all data?
        if (heap.Count == 0) return true;
        int li = heap.Count - 1; // last index
        for (int pi = 0; pi < heap.Count; ++pi) // each parent index
        {
            int lci = 2 * pi + 1; // left child index
            int rci = 2 * pi + 2; // right child index

            if (lci <= li && heap[pi].CompareTo(heap[lci]) > 0) return false; // if lc exists and it's greater than parent then bad.
            if (rci <= li && heap[pi].CompareTo(heap[rci]) > 0) return false; // check the right child too.
        }
        return true; // passed all checks
    } // IsConsistent
} // PriorityQueue
