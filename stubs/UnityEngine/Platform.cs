// Stand-in for the Unity engine (not Unity itself): platform services that this player does not have:
// Android's Java bridge (no Java VM here: a static call reaches a plug-in stand-in that stands under the Java class's
// full name, else it throws), iOS device calls, the social platform (no user
// signs in), microphone and web camera (none), the profiler (counts nothing) and assertions (real checks).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new AndroidJavaException("No Java VM on this player: can't create " + className);
        }
        public void Call(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        // A class that a plug-in's stand-in stands for under the Java class's full name takes the static calls.
        protected Type m_Native;
        public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            // The method is looked up by name on that .NET type and the arguments are passed to it
            // unconverted, unlike Unity, which calls the Java static method.
            System.Reflection.MethodInfo m = m_Native == null ? null : m_Native.GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (m == null)
                throw new AndroidJavaException("No Java VM on this player");
            return (T)m.Invoke(null, args);
        }
        public T Get<T>(string fieldName) { throw new AndroidJavaException("No Java VM on this player"); }
        public void Set<T>(string fieldName, T val) { throw new AndroidJavaException("No Java VM on this player"); }
        public T GetStatic<T>(string fieldName) { throw new AndroidJavaException("No Java VM on this player"); }
        public void SetStatic<T>(string fieldName, T val) { throw new AndroidJavaException("No Java VM on this player"); }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public virtual void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The name resolves to a .NET type with the same full name, found in a loaded assembly or
        /// one it references, unlike Unity, which loads the Java class through the VM.
        /// </summary>
        public AndroidJavaClass(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                m_Native = a.GetType(className);
                foreach (System.Reflection.AssemblyName r in a.GetReferencedAssemblies())
                    m_Native = m_Native ?? System.Reflection.Assembly.Load(r).GetType(className);
                if (m_Native != null)
                    return;
            }
            throw new AndroidJavaException("No Java VM on this player: can't find class " + className);
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
        public virtual AndroidJavaObject Invoke(string methodName, object[] args) { return null; }
    }

    public struct jvalue
    {
        public bool z; public sbyte b; public char c; public short s; public int i; public long j; public float f; public double d; public IntPtr l;
    }

    // The raw JNI calls: no Java VM here, so each one throws.
    public static class AndroidJNI
    {
        /// <summary>
        /// This returns -1 (failure) here, unlike Unity on Android, which returns 0 when the thread
        /// attaches.
        /// </summary>
        public static int AttachCurrentThread() { return -1; }
        public static int DetachCurrentThread() { return -1; }
        public static IntPtr FindClass(string name) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr GetObjectClass(IntPtr obj) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public static int CallIntMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr CallStaticObjectMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { throw new AndroidJavaException("No Java VM on this player"); }
        public static void DeleteLocalRef(IntPtr obj) { }
    }

    public static class AndroidJNIHelper
    {
        public static bool debug { get; set; }
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { throw new AndroidJavaException("No Java VM on this player"); }
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature, bool isStatic) { throw new AndroidJavaException("No Java VM on this player"); }
        /// <summary>
        /// The array has one zeroed entry for each argument, and the arguments are never converted,
        /// unlike Unity, which fills each jvalue from its argument.
        /// </summary>
        public static jvalue[] CreateJNIArgArray(object[] args) { return new jvalue[args == null ? 0 : args.Length]; }
    }

    public static class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
        public static void End(string deviceName) { }
        public static bool IsRecording(string deviceName) { return false; }
        public static int GetPosition(string deviceName) { return 0; }
    }

    public struct WebCamDevice
    {
        public string name { get; set; }
        public bool isFrontFacing { get; set; }
    }

    public sealed class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public WebCamTexture() { }
        public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
        public string deviceName { get; set; }
        public bool isPlaying { get { return false; } }
        public bool didUpdateThisFrame { get { return false; } }
        public void Play() { Debug.LogError("Cannot start web camera: no device"); }
        public void Pause() { }
        public void Stop() { }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active { get; set; } = new SocialPlatforms.NoPlatform();
        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
        public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback) { Active.LoadAchievements(callback); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
        Texture2D image { get; }
    }

    public enum UserState { Online = 0, OnlineAndAway = 1, OnlineAndBusy = 2, Offline = 3, Playing = 4 }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
        void LoadFriends(Action<bool> callback);
        IUserProfile[] friends { get; }
        bool authenticated { get; }
        bool underage { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
        bool hidden { get; }
        DateTime lastReportedDate { get; }
        void ReportProgress(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    // No social service on this player: nobody signs in and every report fails.
    public sealed class NoPlatform : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
        public void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
        public void LoadAchievements(Action<IAchievement[]> callback) { callback?.Invoke(new IAchievement[0]); }
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
        public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
        public void Authenticate(Action<bool, string> callback) { callback?.Invoke(false, "no social platform"); }
        public void LoadFriends(Action<bool> callback) { callback?.Invoke(false); }
        public IUserProfile[] friends { get { return new IUserProfile[0]; } }
        public bool authenticated { get { return false; } }
        public bool underage { get { return false; } }
        public string userName { get { return ""; } }
        public string id { get { return ""; } }
        public bool isFriend { get { return false; } }
        public UserState state { get { return UserState.Offline; } }
        public Texture2D image { get { return null; } }
    }
}

namespace UnityEngine.iOS
{
    public enum DeviceGeneration { Unknown = 0, iPhone5 = 25, iPhone6 = 30, iPhoneX = 40, iPhoneUnknown = 10001, iPadUnknown = 10002 }
    public enum NotificationType { None = 0, Badge = 1, Sound = 2, Alert = 4 }

    public static class Device
    {
        public static DeviceGeneration generation { get { return DeviceGeneration.Unknown; } }
        public static string systemVersion { get { return ""; } }
        public static string vendorIdentifier { get { return SystemInfo.deviceUniqueIdentifier; } }
        public static string advertisingIdentifier { get { return ""; } }
        public static bool advertisingTrackingEnabled { get { return false; } }
        public static void SetNoBackupFlag(string path) { }
        public static void ResetNoBackupFlag(string path) { }
        public static void RequestStoreReview() { }
    }

    public static class NotificationServices
    {
        public static void RegisterForNotifications(NotificationType notificationTypes) { }
        public static void RegisterForNotifications(NotificationType notificationTypes, bool registerForRemote) { }
        public static byte[] deviceToken { get { return null; } }
        public static int localNotificationCount { get { return 0; } }
        public static int remoteNotificationCount { get { return 0; } }
        public static void ClearLocalNotifications() { }
        public static void ClearRemoteNotifications() { }
        public static void CancelAllLocalNotifications() { }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
        public static long GetTotalAllocatedMemoryLong() { return GC.GetTotalMemory(false); }
        /// <summary>
        /// This reports the process working set, unlike Unity, which reports memory reserved by its
        /// own allocators.
        /// </summary>
        public static long GetTotalReservedMemoryLong() { return Environment.WorkingSet; }
        public static long GetTotalUnusedReservedMemoryLong() { return Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false)); }
        public static long GetMonoUsedSizeLong() { return GC.GetTotalMemory(false); }
        public static long GetMonoHeapSizeLong() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
        public static long GetRuntimeMemorySizeLong(Object o) { return 0; }
        public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
        public static uint GetMonoUsedSize() { return GetTotalAllocatedMemory(); }
    }
}

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
    }

    // Failed checks throw when raiseExceptions is set, else they are logged as assertions.
    public static class Assert
    {
        /// <summary>
        /// This defaults to true here, so a failed check throws, unlike Unity, whose default is
        /// false, so a failed check is only logged.
        /// </summary>
        public static bool raiseExceptions = true;

        /// <summary>
        /// These checks always run in this stub, unlike Unity, whose Assert calls are compiled out
        /// of builds without assertions enabled.
        /// </summary>
        private static void Fail(string message, string userMessage)
        {
            if (raiseExceptions) throw new AssertionException(message, userMessage);
            Debug.LogAssertion(userMessage == null ? message : message + "\n" + userMessage);
        }

        public static void IsTrue(bool condition) { IsTrue(condition, null); }
        public static void IsTrue(bool condition, string message) { if (!condition) Fail("Value was False", message); }
        public static void IsFalse(bool condition) { IsFalse(condition, null); }
        public static void IsFalse(bool condition, string message) { if (condition) Fail("Value was True", message); }
        public static void IsNull<T>(T value) where T : class { IsNull(value, null); }
        public static void IsNull<T>(T value, string message) where T : class { if (!IsNullLike(value)) Fail("Value was not Null", message); }
        public static void IsNotNull<T>(T value) where T : class { IsNotNull(value, null); }
        public static void IsNotNull<T>(T value, string message) where T : class { if (IsNullLike(value)) Fail("Value was Null", message); }
        public static void AreEqual<T>(T expected, T actual) { AreEqual(expected, actual, null); }
        public static void AreEqual<T>(T expected, T actual, string message)
        {
            if (!EqualityComparer<T>.Default.Equals(actual, expected)) Fail("Values are not equal.\nExpected: " + expected + " == " + actual, message);
        }
        public static void AreNotEqual<T>(T expected, T actual) { AreNotEqual(expected, actual, null); }
        public static void AreNotEqual<T>(T expected, T actual, string message)
        {
            if (EqualityComparer<T>.Default.Equals(actual, expected)) Fail("Values are equal.\nExpected: " + expected + " != " + actual, message);
        }
        public static void AreApproximatelyEqual(float expected, float actual) { AreApproximatelyEqual(expected, actual, 1E-05f, null); }
        public static void AreApproximatelyEqual(float expected, float actual, float tolerance) { AreApproximatelyEqual(expected, actual, tolerance, null); }
        public static void AreApproximatelyEqual(float expected, float actual, float tolerance, string message)
        {
            if (Math.Abs(actual - expected) > tolerance) Fail("Values are not close enough.\nExpected: " + expected + " == " + actual, message);
        }

        private static bool IsNullLike(object value) { return value == null || (value is Object o && o == null); }
    }
}
