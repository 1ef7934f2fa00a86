// Part of the platform SDK that is not in the project, written from the SDK files and game code
// that use it: the outcome of one SDK call. A reply with no "error" node is a success.
using PrivateDradevo.SimpleJSON;

namespace Dradevo
{
    public class Result
    {
        public bool Success { get; private set; }
        public int? ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }

        public Result(bool success, int errorCode, string errorMessage)
        {
            Success = success;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        /// <summary>Reads the reply's "error" node: error_code and error_message.</summary>
        public Result(JSONNode errorNode)
        {
            if (errorNode == null)
            {
                Success = true;
                ErrorCode = 0;
                ErrorMessage = string.Empty;
                return;
            }
            Success = false;
            ErrorCode = errorNode["error_code"].AsInt;
            ErrorMessage = (string)errorNode["error_message"] ?? string.Empty;
        }

        public override string ToString()
        {
            return string.Format("[Result: Success={0}, ErrorCode={1}, ErrorMessage={2}]", Success, ErrorCode, ErrorMessage);
        }
    }
}
