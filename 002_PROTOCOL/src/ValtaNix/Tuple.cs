using System;

namespace ValtaNix
{
    /// <summary>
    /// Simple Tuple store for 4 items, for .NET 2.0
    /// Note that two items are equal if each items are equal
    /// </summary>
    /// <typeparam name="T1">Type of the first item</typeparam>
    /// <typeparam name="T2">Type of the second item</typeparam>
    /// <typeparam name="T3">Type of the third item</typeparam>
    /// <typeparam name="T4">Type of the fourth item</typeparam>
    public sealed class Tuple<T1, T2, T3, T4>
    {
        // saved items
        private readonly T1 item1;
        private readonly T2 item2;
        private readonly T3 item3; 
        private readonly T4 item4;
        /// <summary>
        /// Create Tuple Instance

        /// </summary>
        /// <param name="item1">first item</param>
        /// <param name="item2">second item</param>
        /// <param name="item3">third item</param>
        /// <param name="item4">the fourth item</param>
        public Tuple(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
        }

        /// <summary>
        /// First Item
        /// </summary>
        public T1 Item1 {get {return item1;}}
        /// <summary>
        /// Second Item
        /// </summary>
        public T2 Item2 { get { return item2; } }
        /// <summary>
        /// Third Item
        /// </summary>
        public T3 Item3 { get { return item3; } }
        /// <summary>
        /// Fourth Item
        /// </summary>
        public T4 Item4 { get { return item4; } }

        /// <summary>
        /// internal use
        /// </summary>
        public override int GetHashCode()
        {
            // Seed 17 and multiplier 23 mix the four item hashes in order, so swapping two items
            // usually changes the hash. A null item adds 0. Overflow wraps silently in an
            // unchecked context.
            int hash = 17;
            hash = hash*23 + ((item1 == null) ? 0 : item1.GetHashCode());
            hash = hash*23 + ((item2 == null) ? 0 : item2.GetHashCode());
            hash = hash * 23 + ((item3 == null) ? 0 : item3.GetHashCode());
            hash = hash * 23 + ((item4 == null) ? 0 : item4.GetHashCode());
            return hash;
        }

        /// <summary>
        /// Compares the Tuple with another Tuple. If any of items in the Tuple are null, they are skipeped in the comparison.
        /// </summary>
        /// <param name="o">Object As Tuple to compare </param>
        /// <returns>True if both Tuples have same value, false otherwise</returns>
        public override bool Equals(object o)
        {
            // Exact type match, so a subclass instance or a tuple with other type arguments never
            // compares equal.
            if (o == null || o.GetType() != typeof(Tuple<T1, T2, T3, T4>))
                return false;

            Tuple<T1, T2, T3, T4> target = (Tuple<T1, T2, T3, T4>)o;
            // Equality is delegated to operator ==, which is the one place that holds the
            // comparison rules.
            return this == target;
        }

        /// <summary>
        /// equiality operator for Tuple
        /// </summary>
        /// <param name="a">left-hand-side tuple</param>
        /// <param name="b">right_hand-side tuple</param>
        /// <returns>true if both tuples have same value</returns>
        public static bool operator ==(Tuple<T1, T2, T3, T4> a, Tuple<T1, T2, T3, T4> b)
        {            
            // ReferenceEquals is used here because writing a == null would call this operator
            // again and recurse without end.
            if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
            if (ReferenceEquals(b, null)) return false;
            // Nulls are only checked one way. A null item on the left needs a null on the right,
            // but a null item on the right with a non-null item on the left falls through to
            // Equals below.
            if ((a.item1 == null && b.item1 != null)) return false;
            if ((a.item2 == null && b.item2 != null)) return false;
            if ((a.item3 == null && b.item3 != null)) return false;
            if ((a.item4 == null && b.item4 != null)) return false;

            // A null item on the left is accepted without calling Equals. Non-null items use their
            // own Equals with the right-hand item as the argument.
            return ((a.item1 == null || a.item1.Equals(b.item1)) && (a.item2 == null || a.item2.Equals(b.item2)) && (a.item3 == null || a.item3.Equals(b.item3)) && (a.item4 == null || a.item4.Equals(b.item4)));
        }
             
        /// <summary>
        /// inequiality operator for Tuple
        /// </summary>
        /// <param name="a">left-hand-side tuple</param>
        /// <param name="b">right_hand-side tuple</param>
        /// <returns>true if two tuples are not same</returns>
        public static bool operator !=(Tuple<T1, T2, T3, T4> a, Tuple<T1, T2, T3, T4> b)
        {         
            return !(a == b);

        }

        /// <summary>
        /// unpack this tuple to parameter list. 4 parameters needed
        /// </summary>
        /// <param name="unpackerDelegate">delegate to get unpacked item</param>
        public void Unpack(Action<T1,T2,T3,T4> unpackerDelegate)
        {
            // The getters are read in order 1 to 4 and passed positionally to the delegate.
            unpackerDelegate(Item1, Item2, Item3, Item4);
        }

    }
}
