/*
 * Keeps stats by kind and works out totals from a flat value and a percentage in 1/10000.
 * StatTable holds its own StatData entries, and a kind it lacks reads as 0. It hands out a
 * BuffDecorator that lays another IStatBuff over it. The decorator adds up the values and the
 * percentages of both layers before it applies the same formula, so the summed percentage scales
 * the summed value. StatTable keeps one decorator per decoration reference, while a decorator
 * asked for a decorator makes a new one on each call, stacking layers.
 */
using System.Collections.Generic;

namespace GameLogic.Buff
{
    /// <summary>
    /// One stat: its kind, a flat value and a percentage in 1/10000 (1500 is 15%).
    /// </summary>
    public class StatData
    {
        public int kind;
        public double value;
        public float percentage;
    }

    /// <summary>
    /// Stats summed by kind. The total applies the percentage to the value; the decline total
    /// applies it as a cut.
    /// </summary>
    public class StatTable : IStatBuff
    {
        private const double RATE_BASE = 10000.0;
        private Dictionary<int, StatData> m_stats = new Dictionary<int, StatData>();
        private BuffDecorator m_decorator;

        public double GetValue(int kind)
        {
            StatData data;
            return m_stats.TryGetValue(kind, out data) ? data.value : 0.0;
        }

        public float GetPercentage(int kind)
        {
            StatData data;
            return m_stats.TryGetValue(kind, out data) ? data.percentage : 0f;
        }

        public double GetTotal(int kind)
        {
            // For example, value 200 with percentage 1500 gives 200 * 1.15 = 230.
            return GetValue(kind) * (1.0 + GetPercentage(kind) / RATE_BASE);
        }

        public double GetDeclineTotal(int kind)
        {
            // The same stat cut instead: 200 * (1 - 0.15) = 170. A percentage above 10000 turns
            // the total negative.
            return GetValue(kind) * (1.0 - GetPercentage(kind) / RATE_BASE);
        }

        public void Clear()
        {
            m_stats.Clear();
        }

        public BuffDecorator GetDecorator(IStatBuff deco)
        {
            // The cached decorator is reused only while it wraps the same decoration reference;
            // any other decoration replaces it.
            if (m_decorator == null || m_decorator.Decoration != deco)
                m_decorator = new BuffDecorator(this, deco);
            return m_decorator;
        }

        public void ReleaseDecorator()
        {
            m_decorator = null;
        }
    }

    /// <summary>
    /// A stat store seen with another one laid over it: values and percentages of both add up.
    /// </summary>
    public class BuffDecorator : IStatBuff
    {
        private const double RATE_BASE = 10000.0;
        private readonly IStatBuff m_base;

        public BuffDecorator(IStatBuff baseStats, IStatBuff decoration)
        {
            m_base = baseStats;
            Decoration = decoration;
        }

        public IStatBuff Decoration { get; private set; }

        public double GetValue(int kind)
        {
            // With base 200 and decoration 50 the value is 250; a missing decoration adds nothing.
            return m_base.GetValue(kind) + (Decoration != null ? Decoration.GetValue(kind) : 0.0);
        }

        public float GetPercentage(int kind)
        {
            return m_base.GetPercentage(kind) + (Decoration != null ? Decoration.GetPercentage(kind) : 0f);
        }

        public double GetTotal(int kind)
        {
            // The percentages are summed first (1500 + 500 = 2000), so 250 * 1.2 = 300, not the
            // product of each layer's own total.
            return GetValue(kind) * (1.0 + GetPercentage(kind) / RATE_BASE);
        }

        public double GetDeclineTotal(int kind)
        {
            return GetValue(kind) * (1.0 - GetPercentage(kind) / RATE_BASE);
        }

        public void Clear()
        {
            // Only the overlay is dropped; the base store keeps its stats.
            Decoration = null;
        }

        public BuffDecorator GetDecorator(IStatBuff deco)
        {
            // Wraps this decorator as the base, so a third layer adds to both below it.
            return new BuffDecorator(this, deco);
        }

        public void ReleaseDecorator()
        {
            Decoration = null;
        }
    }
}
