/*
 * Pairs a state whose Execute receives its container and returns a bool with a container that
 * queues states and exposes Update and Count.
 */
namespace InHouse.Framework.ActiveState
{
    public interface IActiveState
    {
        bool Execute(IActiveStateContainer asc);
    }

    public interface IActiveStateContainer
    {
        void Update();
        int Count { get; }
        void Enqueue(IActiveState ias);
        IActiveState Dequeue();
    }
}
