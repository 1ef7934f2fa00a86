/*
 * Declares stat lookups keyed by an int kind, a Clear, and methods that get and release a
 * BuffDecorator.
 */
namespace GameLogic.Buff
{
    public interface IStatBuff
    {
        double GetValue(int kind);
        float GetPercentage(int kind);
        double GetTotal(int kind);
        double GetDeclineTotal(int kind);
        void Clear();
        BuffDecorator GetDecorator(IStatBuff deco);
        void ReleaseDecorator();
    }
}
