// Stand-in for Android.Runtime: the binding attributes and the peer table that maps handles to the
// managed objects standing for Java objects.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }

        public string Signature { get; }

        public string Connector { get; }

        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>The table of live peers: a handle is a number standing for one managed object.</summary>
    public static class JniRuntime
    {
        private static readonly ConcurrentDictionary<IntPtr, object> peers = new ConcurrentDictionary<IntPtr, object>();
        private static long next;

        public static IntPtr Register(object peer)
        {
            var handle = new IntPtr(Interlocked.Increment(ref next));
            peers[handle] = peer;
            return handle;
        }

        public static void Bind(IntPtr handle, object peer) => peers[handle] = peer;

        public static object Peer(IntPtr handle) => handle != IntPtr.Zero && peers.TryGetValue(handle, out var peer) ? peer : null;

        public static void Release(IntPtr handle) => peers.TryRemove(handle, out _);
    }

    public static class ResourceIdManager
    {
        /// <summary>Resource ids are compiled in here; there is no library resource table to merge.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}
