/*
 * Parses one JSON reply string from native code into a status, a keep-callback flag, a callback
 * id, a method name, the data node, and a Result built from the error node under result.
 */
using Dradevo;
using PrivateDradevo.SimpleJSON;

namespace PrivateDradevo.Callback
{
		/// <summary>
		/// Parsed form of one native JSON reply. DradevoCallbackManager builds it through
		/// reflection using the (string) constructor, so that constructor's signature must stay.
		/// </summary>
		public class BaseResult : IResult
		{
				/// <summary>
				/// JSON key names of a native reply; DradevoCallbackManager.onComplete reads the
				/// callback id, keep-callback and method-name keys through these same constants.
				/// </summary>
				public static readonly string API_RESPONSE_CALLBACKID_KEY = "callback_id";
				public static readonly string API_RESPONSE_IS_KEEP_CALLBCK_KEY = "is_keep_callback";
				public static readonly string API_RESPONSE_RESULT_KEY =  "result";
				public static readonly string API_RESPONSE_STATUS_KEY = "status";
				public static readonly string API_RESPONSE_METHOD_NAME_KEY = "method_name";
				public static readonly string API_RESPONSE_DATA_KEY = "data";
				public static readonly string API_RESPONSE_ERROR_KEY = "error";
				public static readonly string API_RESPONSE_ERROR_CODE_KEY = "error_code";
				public static readonly string API_RESPONSE_ERROR_MESSAGE_KEY = "error_message";

				
		public BaseResult(string result)
				{
						JLog.Verbose ("BaseResult(Callback) : " + result);
						IsKeepCallback = false;
						RawResult = result;
						JSONNode root = JSON.Parse(result);

						// Status drives IsSuccess; only the value 1 counts as success.
						Status = root[API_RESPONSE_STATUS_KEY].AsInt;
						IsKeepCallback = root[API_RESPONSE_IS_KEEP_CALLBCK_KEY].AsBool;

						// CallbackId and Name stay null when their keys are missing.
						if(root[API_RESPONSE_CALLBACKID_KEY] != null)
						{
								CallbackId = (string)root[API_RESPONSE_CALLBACKID_KEY];
						}
						if(root[API_RESPONSE_METHOD_NAME_KEY] != null)
						{
								Name = (string)root[API_RESPONSE_METHOD_NAME_KEY];
						}
						JSONNode resultNode = root[API_RESPONSE_RESULT_KEY];

						if(resultNode != null)
						{
								// Data stays null when the result object has no data key, which is
								// why Common.RequestDradevoServiceURL checks it.
								if(resultNode[API_RESPONSE_DATA_KEY] != null)
								{
										Data = resultNode[API_RESPONSE_DATA_KEY];
								}
				
								JSONNode errorNode = resultNode[API_RESPONSE_ERROR_KEY];
								DradevoResult = new Result(errorNode);
						}
						else
						{
								// A reply without a result object still yields a Result, with code
								// -500 and message "Default Error".
								DradevoResult = new Result(false, -500, "Default Error");
						}
				}

				public int Status {get; private set;}
				public string CallbackId {get; private set;}
				public bool IsKeepCallback {get; protected set;}
				public string Name {get;  private set;}

				public string RawResult {get; private set;}
				public JSONNode Data {get; private set;}

				public Result DradevoResult {get; private set;}
				/// <summary>
				/// Success comes from the top-level status alone, not from DradevoResult; status 0
				/// and status 2 both read as false.
				/// </summary>
				public bool IsSuccess {get { return Status == 1; }}

				/// <summary>
				/// Returns the raw JSON text exactly as received.
				/// </summary>
				public override string ToString ()
				{
						return RawResult;
				}
		}
}
