/*
 * Attribute that carries either a fixed array length or the name of a field that holds one, with
 * helpers that make an array match the fixed length. Both ResizeArray methods allocate when the
 * array is null, and otherwise reallocate only on a length mismatch. When they reallocate, they
 * copy the overlapping prefix and leave the remaining slots at default values.
 */
using System;

namespace ValtaNix.Net.Serialization
{
    public class LengthAttribute : Attribute
    {
        int length;
        string fieldName;

        public LengthAttribute( int length )
        {
            this.length = length;
        }

        /// <summary>
        /// This constructor leaves length at 0, so ResizeArray on an attribute built this way
        /// yields an empty array unless Length is set first.
        /// </summary>
        public LengthAttribute( string fieldName )
        {
            this.fieldName = fieldName;
        }

        public int Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public string LengthField
        {
            get { return this.fieldName; }
        }


        public void ResizeArray( Type arrayType, ref Array val )
        {
            // For a type that is not an array, val is left unchanged.
            if ( !arrayType.IsArray ) return;

            Array arr = val;

            if ( arr == null )
            {
                // allocate array if null
                arr = Array.CreateInstance( arrayType.GetElementType(), length );
                val = arr;
            }
            else if ( arr.Length != length )
            {
                // reallocate array if different
                Array newArray = Array.CreateInstance( arrayType.GetElementType(), length );
                // Example: 3 elements resized to 5 keeps all 3 and leaves 2 default slots; 5
                // resized to 3 keeps only the first 3.
                int copy = Math.Min( arr.Length, length );
                Array.Copy( arr, 0, newArray, 0, copy );
                Array.Clear( newArray, copy, length - copy );
                val = newArray;
            }
        }

        public void ResizeArray<T>( ref T[] array ) where T : new()
        {
            // Unlike the non-generic form, there is no array-type check; new slots hold
            // default(T), which is null for reference types, not newly constructed T instances.
            if ( array == null )
            {
                // allocate array if null
                array = new T[length];
            }
            else if ( array.Length != length )
            {
                // reallocate array if different
                T[] newArray = new T[length];
                int copy = Math.Min( array.Length, length );
                Array.Copy( array, 0, newArray, 0, copy );
                Array.Clear( newArray, copy, length - copy );
                array = newArray;
            }
        }
    }
}
