using System;
using UnityEngine;

namespace PathFind
{
    /// <summary>
    /// A cell of the field grid. A world position falls in the cell under it: x from its x, y from
    /// its z (a Vector2 is already on the grid plane, so its y is the grid y).
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        public short x;
        public short y;

        public Point(int x, int y)
        {
            this.x = (short)x;
            this.y = (short)y;
        }

        public Point(float x, float y)
        {
            this.x = (short)Mathf.FloorToInt(x);
            this.y = (short)Mathf.FloorToInt(y);
        }

        public Point(Vector3 pos) : this(pos.x, pos.z) { }

        public Point(Vector2 pos) : this(pos.x, pos.y) { }

        public void Set(Vector3 pos)
        {
            x = (short)Mathf.FloorToInt(pos.x);
            y = (short)Mathf.FloorToInt(pos.z);
        }

        /// <summary>As a step: both axes move.</summary>
        public bool IsDiagonal()
        {
            return x != 0 && y != 0;
        }

        /// <summary>As a step: each axis cut to -1, 0 or 1.</summary>
        public void ClampDir1()
        {
            x = (short)Math.Sign(x);
            y = (short)Math.Sign(y);
        }

        /// <summary>As steps: both move along x only, or both along y only.</summary>
        public bool IsSameAxis(Point other)
        {
            return (y == 0 && other.y == 0 && x != 0 && other.x != 0) || (x == 0 && other.x == 0 && y != 0 && other.y != 0);
        }

        /// <summary>The squared length (no root is taken).</summary>
        public int sqrMagnitude
        {
            get { return x * x + y * y; }
        }

        public static Point operator +(Point a, Point b) { return new Point(a.x + b.x, a.y + b.y); }
        public static Point operator -(Point a, Point b) { return new Point(a.x - b.x, a.y - b.y); }
        public static bool operator ==(Point a, Point b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }

        public bool Equals(Point other) { return this == other; }
        public override bool Equals(object obj) { return obj is Point && this == (Point)obj; }
        public override int GetHashCode() { return (x << 16) ^ (ushort)y; }
        public override string ToString() { return "(" + x + "," + y + ")"; }
    }

    /// <summary>
    /// Grid arithmetic of the path searches.
    /// </summary>
    public static class Math2D
    {
        public static int Abs(int v) { return v < 0 ? -v : v; }

        /// <summary>Nearest cell index, halves away from zero.</summary>
        public static short Round(double v) { return (short)Math.Round(v, MidpointRounding.AwayFromZero); }
    }

    /// <summary>
    /// A run of cells on one row or column, from s to e. Built by the jump-point searches.
    /// </summary>
    public struct Bound
    {
        public short s;
        public short e;

        public Bound(short s, short e)
        {
            this.s = s;
            this.e = e;
        }

        public void SetAscendingOrder(short a, short b)
        {
            s = Math.Min(a, b);
            e = Math.Max(a, b);
        }

        public bool InBound(int v)
        {
            return s <= v && v <= e;
        }
    }

    /// <summary>
    /// The box around the jump points found so far; empty after Clear.
    /// </summary>
    public class BSBound
    {
        private int minX, minY, maxX, maxY;

        public BSBound() { Clear(); }

        public void Clear()
        {
            minX = minY = int.MaxValue;
            maxX = maxY = int.MinValue;
        }

        public void UpdateMinMax(Point p)
        {
            minX = Math.Min(minX, p.x); maxX = Math.Max(maxX, p.x);
            minY = Math.Min(minY, p.y); maxY = Math.Max(maxY, p.y);
        }

        public bool is_inbound(Point p)
        {
            return minX <= p.x && p.x <= maxX && minY <= p.y && p.y <= maxY;
        }

        public bool is_outbound(Point p)
        {
            return !is_inbound(p);
        }
    }
}
