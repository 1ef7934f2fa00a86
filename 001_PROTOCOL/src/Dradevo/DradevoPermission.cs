using System;
using System.Text;
using UnityEngine;
using PrivateDradevo;
using PrivateDradevo.SimpleJSON;
using PrivateDradevo.Callback;

namespace Dradevo 
{
    public static class AndroidPermission {

        #region PermissionType

        public enum DradevoPermissionStatus
        {
            /// <summary>
            /// Statuses arrive from native code as strings and are parsed by name or number, so
            /// names and values must stay in step with the native side.
            /// </summary>
            NONE = 0,
            NOT_OPEND = 1,                  // 권한대화창을 연적이 없음
            USER_ALLOWED = 2,               // 사용자가 권한을 허용
            USER_DENIED = 3,                // 사용자가 권한을 거부
            DETAIL_NOT_OPEN = 4,            // 상세대화창 노출실패
            DETAIL_VIEW_CLOSE = 5,          // 권한상세화면 닫기함
            PERMISSION_VIEW_CLOSE = 6,      // 권한대화창 닫기함
            PERMISSION_NOT_EXIST = 7,       // 매니페스트에 권한이 설정되지 않음
            SNACKBAR_DETAIL = 8,            // 스낵바의 대화창(세부정보) 버튼 클릭
            SNACKBAR_NOT_OPEN = 9,          // 스낵바 노출 실패
            SNACKBAR_DISMISSED = 10,        // 스낵바 Dismissed 상태
        }

        public class DradevoPermission
        {
            public string PermissionName { get; private set; }
            public DradevoPermissionStatus Status { get; private set; }
            public DradevoPermission(string permissionName, string status)
            {
                PermissionName = permissionName;
                // Enum.Parse accepts a member name or a numeric string such as "2". An unknown
                // name, or a null or empty status, throws.
                Status = (DradevoPermissionStatus)Enum.Parse(typeof(DradevoPermissionStatus), status);
            }

            public override string ToString() {
                return string.Format("[DradevoPermission: PermissionName={0}, Status={1}]", PermissionName, Status);
            }
        }

        public class DradevoPermissionResult 
        {
            public DradevoPermissionStatus PermissionStatus { get; private set; }
            public DradevoPermission[] Permissions { get; private set; }

            public DradevoPermissionResult(PrivateDradevo.SimpleJSON.JSONNode data) 
            {
                // Starts empty so Permissions is never null, even when data is null or has no
                // "permissions" object.
                Permissions = new DradevoPermission[0];

                if (data != null) {
                    // The key spelling must match the native payload exactly. When the key is
                    // absent, PermissionStatus keeps its default of NONE (0).
                    if (data["permisison_status"] != null) {
                        PermissionStatus = (DradevoPermissionStatus)Enum.Parse(typeof(DradevoPermissionStatus), data["permisison_status"]);
                    }

                    if (data["permissions"] != null) {
                        JSONClass permissionJSONClass = data["permissions"].AsObject;
                        // The array is sized to the object's key count, so index can never run
                        // past the end. Each key is a permission name and its value is that
                        // permission's status.
                        Permissions = new DradevoPermission[permissionJSONClass.Count];

                        int index = 0;
                        var iter = permissionJSONClass.Keys.GetEnumerator();
                        while (iter.MoveNext())
                        {
                            Permissions[index++] = new DradevoPermission(iter.Current, permissionJSONClass[iter.Current]);
                        }
                    }
                }
            }

            public override string ToString() {
                StringBuilder sb = new StringBuilder();

                // Every entry, including the last, is followed by ", ".
                for (int i = 0; i < Permissions.Length; i++) {
                    sb.Append(Permissions[i]);
                    sb.Append(", ");
                }

                return string.Format("[DradevoPermissionResult: Status={0}, Permissions={1}]", PermissionStatus, sb);
            }
        }

        #endregion // PermissionType

		private static readonly string NATIVE_CLASS_PACKAGE = "com.welmeza.platform.unity.plugin.PermissionPlugin";
		private static AndroidJavaClass _androidPermissionHelper;

		/// <summary>
		/// The Java class is bound on first use and then reused by every call.
		/// </summary>
		private static AndroidJavaClass AndroidPermissionHelper 
		{
			get 
			{
				if (_androidPermissionHelper == null) 
				{
					_androidPermissionHelper = new AndroidJavaClass(NATIVE_CLASS_PACKAGE);
				}
				return _androidPermissionHelper;
			}
		}


		/// <summary>
		/// 사용자의 기기에 권한 페이지 띄울지 자동으로 Open 여부 설정
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enabled.</param>
		public static void SetAutoOpenPermissionView(bool enabled)
		{
			AndroidPermissionHelper.CallStatic("SetAutoOpenPermissionView", enabled);
		}

		/// <summary>
		/// 해당권한에 대해 사용자로부터 권한을 받았는지 여부 확인
		/// </summary>
		/// <returns><c>true</c>, if permission granted was ised, <c>false</c> otherwise.</returns>
		/// <param name="permission">Permission.</param>
		public static bool IsPermissionGranted(string permission)
		{
			return AndroidPermissionHelper.CallStatic<bool>("IsPermissionGranted", permission);
		}

		/// <summary>
		/// 고객으로부터 권한 허용 여부 거부 체크 여부 확인
		/// </summary>
		/// <returns><c>true</c>, if should show request permission rationale was ised, <c>false</c> otherwise.</returns>
		/// <param name="permission">Permission.</param>
		public static bool ShouldShowRequestPermissionRationale(string permission)
		{
			return AndroidPermissionHelper.CallStatic<bool>("ShouldShowRequestPermissionRationale", permission);
		}


		/// <summary>
		/// 1개의 권한을 요청하는 코드
		/// </summary> 
		/// <param name="permission">요청하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void RequestPermission(string permission, Action<Result, DradevoPermissionResult> callback)
		{
			// Defaults enableChoiceStr to false.
			RequestPermission(permission, false, callback);
		}


		/// <summary>
		/// 1개의 권한을 요청하는 코드
		/// </summary> 
		/// <param name="permission">요청하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void RequestPermission(string permission, bool enableChoiceStr, Action<Result, DradevoPermissionResult> callback)
		{
            // The returned id is the only link between the native reply and this callback, so it
            // must be passed to the native call below.
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>((result) =>
                callback(result.DradevoResult, new DradevoPermissionResult(result.Data))
            );
            // The argument order must match the native static method: id, permission, then flag.
            AndroidPermissionHelper.CallStatic("RequestPermission", callbackId, permission, enableChoiceStr);
		}


		/// <summary>
		/// 1개의 권한에 대한 상세설명창을 표시하는 코드
		/// </summary> 
		/// <param name="permission">상세설명을 표시하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void ShowDetailPermissionViewByUI(string permission, bool enableChoiceStr, Action<Result, DradevoPermissionResult> callback)
		{
            // A single permission is sent as a one-element array through the list overload.
            ShowDetailPermissionViewByUI(new String[] { permission }, enableChoiceStr, callback);
		}


		/// <summary>
		/// 1개의 권한에 대한 상세설명창을 표시하는 코드
		/// </summary> 
		/// <param name="permission">상세설명을 표시하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void ShowDetailPermissionViewByUI(string[] permissions, bool enableChoiceStr, Action<Result, DradevoPermissionResult> callback)
		{
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>((result) =>
                callback(result.DradevoResult, new DradevoPermissionResult(result.Data))
            );

            DradevoMethodArguments methodArguments = new DradevoMethodArguments();
            // Arguments travel as one JSON string under the keys "permissions" and
            // "permission_enable_choice", unlike the positional arguments of the other calls.
            methodArguments.AddList<String>("permissions", permissions);
            methodArguments.AddPrimative<bool>("permission_enable_choice", enableChoiceStr);

            // The native method name drops the "ByUI" suffix used here.
            AndroidPermissionHelper.CallStatic("ShowDetailPermissionView", callbackId, methodArguments.ToJsonString());
		}


		/// <summary>
		/// 스낵바(하단팝업)으로 권한을 요청하는 코드
		/// </summary> 
		/// <param name="permission">상세설명을 표시하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void ShowPermissionSnack(string permission, bool enableChoiceStr, Action<Result, DradevoPermissionResult> callback)
		{
			// Passes a fixed lDuration of 2000.
			ShowPermissionSnack(permission, enableChoiceStr, 2000, callback);
		}


		/// <summary>
		/// 스낵바(하단팝업)으로 권한을 요청하는 코드
		/// </summary> 
		/// <param name="permission">상세설명을 표시하고자 하는 권한 문자열 ex) android.ermission.WRAITE_EXTERNAL_STORAGE"</param>
		/// <param name="lDuration">스낵바가 사라질때 까지의 간격</param>
		/// <param name="callback">결과를 받을 delegate</param>
		public static void ShowPermissionSnack(string permission, bool enableChoiceStr, long lDuration, Action<Result, DradevoPermissionResult> callback)
		{
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>((result) =>
                callback(result.DradevoResult, new DradevoPermissionResult(result.Data))
            );
            // lDuration is a long, so the native method must take a long in this position.
            AndroidPermissionHelper.CallStatic("ShowPermissionSnack", callbackId, permission, enableChoiceStr, lDuration);
		}
	}
}
