// Stand-in for Android.Runtime: the binding attributes and the peer table that maps handles to the
// managed objects standing for Java objects.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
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

    /// <summary>
    /// The stand-in's JVM: a handle is a number standing for a Java object, which is either a
    /// managed Java.Lang.Object itself or the stand-in class behind a bound Java class (found by
    /// its JNI name in [Register]); a bound object's managed peer is kept beside it.
    /// </summary>
    public static class JniRuntime
    {
        private static readonly ConcurrentDictionary<IntPtr, object> javaObjects = new ConcurrentDictionary<IntPtr, object>();
        private static readonly ConcurrentDictionary<IntPtr, object> peers = new ConcurrentDictionary<IntPtr, object>();
        private static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();
        private static long next;

        public static IntPtr Register(object javaObject)
        {
            var handle = new IntPtr(Interlocked.Increment(ref next));
            javaObjects[handle] = javaObject;
            return handle;
        }

        public static void Bind(IntPtr handle, object peer) => peers[handle] = peer;

        /// <summary>The managed object for a handle: the peer of a bound object, else the Java object itself.</summary>
        public static object Peer(IntPtr handle) => handle == IntPtr.Zero ? null : peers.TryGetValue(handle, out var peer) ? peer : JavaObject(handle);

        public static object JavaObject(IntPtr handle) => handle != IntPtr.Zero && javaObjects.TryGetValue(handle, out var value) ? value : null;

        public static void Release(IntPtr handle)
        {
            javaObjects.TryRemove(handle, out _);
            peers.TryRemove(handle, out _);
        }

        internal static IntPtr ClassHandle(string jniName) => classes.GetOrAdd(jniName, name => Register(name));

        /// <summary>The stand-in class that is the Java class of this JNI name.</summary>
        public static Type JavaType(string jniName) => LoadedTypes.All().FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.Name == jniName);
    }

    /// <summary>Marks a stand-in class as the Java class of a JNI name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class ResourceIdManager
    {
        /// <summary>Resource ids are compiled in here; there is no library resource table to merge.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}
