// Part of the platform SDK that is not in the project, written from the SDK files beside it: a
// parsed native reply, and the handler that DradevoCallbackManager keeps for it by callback id.
namespace PrivateDradevo.Callback
{
    public interface IResult
    {
        int Status { get; }
        string CallbackId { get; }
        bool IsSuccess { get; }
    }

    public delegate void DradevoDelegate<T>(T result) where T : IResult;
}
