// Stand-in for Java.Lang.Object, the base of every Java-backed type: here each object is its own
// peer, and Handle is a number in JniRuntime's table of live peers.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        private readonly bool _ownJavaSide;
        private IntPtr _handle;

        /// <summary>An object made from managed code is its own Java side (its handle is made on first use).</summary>
        public Object()
        {
            _ownJavaSide = true;
        }

        /// <summary>A peer of a Java object that exists, or (with a zero handle) whose Java side SetHandle gives.</summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            _handle = handle;
        }

        public IntPtr Handle => _handle != IntPtr.Zero || !_ownJavaSide ? _handle : _handle = JniRuntime.Register(this);

        public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            _handle = value;
            if (value != IntPtr.Zero)
            {
                JniRuntime.Bind(value, this);
            }
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class => JniRuntime.Peer(handle) as T;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => JniRuntime.Peer(handle) as T;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(bool value) => new Boxed<bool>(value);

        public static implicit operator Object(int value) => new Boxed<int>(value);

        public static implicit operator Object(long value) => new Boxed<long>(value);

        public static implicit operator Object(double value) => new Boxed<double>(value);

        /// <summary>A boxed Java primitive (java.lang.Boolean, Integer, ...).</summary>
        private sealed class Boxed<T> : Object
        {
            private readonly T _value;

            public Boxed(T value) => _value = value;

            public override string ToString() => _value.ToString();
        }
    }
}
