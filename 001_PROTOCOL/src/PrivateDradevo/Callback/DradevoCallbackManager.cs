/*
 * Keeps a table of pending result handlers keyed by string ids and routes native JSON replies to
 * them. Callers register a handler, pass the returned id to native code, and onComplete later
 * matches the reply's callback_id. It then builds the handler's result type from the reply text
 * and invokes the handler. Finally it drops the entry unless the reply asks to keep it or comes
 * from SetNativeEventReceiver.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Dradevo;
using PrivateDradevo.Callback;
using UnityEngine;
using PrivateDradevo.SimpleJSON;

namespace PrivateDradevo.Callback
{
		// responses for DradevoCallbackManager
		internal class DradevoCallbackManager : MonoBehaviour
		{
				// just one instance
				private static DradevoCallbackManager _dradevoCallbackManager;
				
				// secondary index
				private int nextAsyncId = 0;
				
				// table of pending callbacks
				private IDictionary<string, object> dradevoDelegates = 
						new Dictionary<string, object>();
				
				// pregen.
				private static readonly string PLUGIN_NAME = "DradevoPluginObject";

				/// <summary>
				/// DradevoCallbackManager instance
				/// </summary>
				/// <value>DradevoCallbackManager instance</value>
				public static DradevoCallbackManager Instance
				{
						// Reuses a manager already in the scene before creating one, so a single
						// table of pending handlers is kept.
						get
						{
								if(_dradevoCallbackManager == null)
								{
										_dradevoCallbackManager = FindObjectOfType(typeof(DradevoCallbackManager)) as DradevoCallbackManager;
										if( _dradevoCallbackManager == null)
										{
												GameObject gameObject = new GameObject();
												gameObject.name = PLUGIN_NAME;
												_dradevoCallbackManager = gameObject.AddComponent(typeof(DradevoCallbackManager)) as DradevoCallbackManager;
												// Passing the component keeps its whole GameObject,
												// and with it every pending handler, alive across
												// scene loads.
												DontDestroyOnLoad(_dradevoCallbackManager);		// Plugin 관련은 계속 실행중이어야함.
										}
								}
								return _dradevoCallbackManager;
						}
				}

				/// <summary>
				/// DradevoCallbackManager instance destroy
				/// </summary>
				public void Destroy()
				{
						// Only the static reference is cleared; the GameObject and its table
						// remain, and the next Instance read finds them again through
						// FindObjectOfType.
						JLog.Verbose ("DradevoCallbackManager Destroy ---");
						_dradevoCallbackManager = null;
				}
				

				/// <summary>
				/// DradevoCallbackManager에 DradevoDelegate 를 등록함.
				/// </summary>
				/// <param name="callback">DradevoDelegate 콜백 함수.</param>
				/// <typeparam name="T">콜백 함수 인자 형태</typeparam>
				public string addDradevoDelegate<T>(DradevoDelegate<T> callback) where T : IResult
				{
						// A null callback registers nothing and returns a null id.
						if(callback == null)
						{
								return null;
						}
						// Ids start at "1" and grow by one per registration, so each key added
						// below is new.
						nextAsyncId++;
						
						dradevoDelegates.Add(nextAsyncId.ToString(), callback);
						return nextAsyncId.ToString();
				}
				
				/// <summary>
				/// 네이티브의 이벤트를 수신함
				/// </summary>
				/// <param name="message">JSON Formatted 이벤트 결과</param>
				public void onComplete(string message)
				{
						JSONNode root = JSON.Parse(message);
						if(root == null)
						{
								return;
						}

						bool isKeepCallback = root[BaseResult.API_RESPONSE_IS_KEEP_CALLBCK_KEY].AsBool;
						string callbackId = (string)root[BaseResult.API_RESPONSE_CALLBACKID_KEY];
						// A reply without callback_id cannot be matched and is dropped.
						if(callbackId == null)
						{
								JLog.Error("callbackId is null or empty");
								return;
						}
						object obj;
						
						if (dradevoDelegates.TryGetValue(callbackId, out obj)) 
						{
								// The result type comes from the delegate's single generic
								// argument, e.g. BaseResult for DradevoDelegate<BaseResult>.
								Type[] types = obj.GetType().GetGenericArguments();
								// A DradevoDelegate<BaseResult> gives exactly one argument,
								// BaseResult; any other count removes the entry unused.
								if(types.Length != 1)
								{
										JLog.Error(obj.GetType().Name + " Delegate Generic Argument be more than one (generic argument only one!)");
										dradevoDelegates.Remove(callbackId);
										return;
								}
								
								Type t = types[0];
								
								// The result type needs a public constructor taking a single
								// string; BaseResult has one.
								ConstructorInfo constructorInfo = t.GetConstructor(new[] { typeof(string) });
								
								if(constructorInfo == null)
								{
										JLog.Error("Unexpected result constructor(string) : " + t.Name);
										dradevoDelegates.Remove(callbackId);
										return;
								}

								System.Object callbackResultInstance = constructorInfo.Invoke(new object[]{ message }); 
								
								Delegate d = obj as Delegate;
								if (d != null)
								{
										// An exception thrown by the handler leaves onComplete
										// before the removal steps below.
										d.DynamicInvoke(new object[]{callbackResultInstance});
								}
								
								string methodName = (string)root[BaseResult.API_RESPONSE_METHOD_NAME_KEY];
								
								// Handlers from SetNativeEventReceiver stay registered for every
								// later event, whatever the keep flag says.
								if(methodName != null && methodName.Equals("SetNativeEventReceiver"))
								{
										// do nothing for server event receiver callback id
								}
								else if(!isKeepCallback)
								{
										// One-shot handlers are removed here; with
										// is_keep_callback true, the same id keeps receiving
										// replies.
										dradevoDelegates.Remove(callbackId);
								}
						}
						else
						{
								// Ids never registered, or already removed, end here and are only
								// logged.
								JLog.Error("Not Finded callbackId!");
						}
				}
		}
}
