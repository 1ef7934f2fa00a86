/*
 * Declares OnAcquire and OnRelease hooks; nothing here enforces their call order.
 */
namespace Framework.Memory
{
    public interface IPoolable
    {
        void OnAcquire();
        void OnRelease();
    }
}
