// Stand-in for Android.Runtime's JNI entry points that generated bindings use, over the stand-in's
// JVM (JniRuntime): method ids name a method by its [Register] name and signature, and calls
// reach the Java object's method that carries them (on its class or on an interface it implements).
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public readonly struct JValue
    {
        public JValue(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>Java calls reach managed code directly here, so the delegate is its own wrapper.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JNIEnv
    {
        private sealed record MethodId(string Name, string Signature);

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
        }

        public static IntPtr GetObjectClass(IntPtr handle) => JniRuntime.ClassHandle(ClassName(JniRuntime.JavaObject(handle)));

        public static string GetClassNameFromInstance(IntPtr handle) => ClassName(JniRuntime.JavaObject(handle)).Replace('/', '.');

        public static bool IsInstanceOf(IntPtr handle, IntPtr classRef)
        {
            var target = JniRuntime.JavaObject(classRef) as string;
            var value = JniRuntime.JavaObject(handle);
            // Only the object's own class name and its interfaces' [Register] names match here, so
            // a superclass's handle gives false; JNI's IsInstanceOf answers true for any
            // superclass.
            return value != null && Names(value.GetType()).Contains(target);
        }

        /// <summary>
        /// The class handle is ignored and nothing is looked up here, so an unknown name or
        /// signature fails only when it is called; JNI's GetMethodID throws NoSuchMethodError at
        /// once.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr classRef, string name, string signature) => JniRuntime.Register(new MethodId(name, signature));

        public static IntPtr NewString(string value) => value == null ? IntPtr.Zero : JniRuntime.Register(new Java.Lang.String(value));

        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => JniRuntime.JavaObject(handle)?.ToString();

        public static bool CallBooleanMethod(IntPtr handle, IntPtr methodId) => (bool)Call(handle, methodId);

        public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId) => Call(handle, methodId) switch
        {
            null => IntPtr.Zero,
            string text => NewString(text),
            Java.Lang.Object value => value.Handle,
            var other => JniRuntime.Register(other),
        };

        public static void CallVoidMethod(IntPtr handle, IntPtr methodId) => Call(handle, methodId);

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args)
        {
            var (target, method) = Find(handle, methodId);
            var values = new object[method.GetParameters().Length];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = JniRuntime.Peer(args[i].Handle);
            }
            method.Invoke(target, values);
        }

        private static object Call(IntPtr handle, IntPtr methodId)
        {
            var (target, method) = Find(handle, methodId);
            // MethodInfo.Invoke wraps an exception from the called method in
            // TargetInvocationException, whereas Xamarin's JNIEnv throws the Java exception
            // itself.
            return method.Invoke(target, null);
        }

        private static (object Target, MethodInfo Method) Find(IntPtr handle, IntPtr methodId)
        {
            var id = (MethodId)JniRuntime.JavaObject(methodId);
            var target = JniRuntime.JavaObject(handle) ?? throw new NullReferenceException("Attempt to invoke a method on a null object reference");
            var type = target.GetType();
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => Registered(m, id));
            foreach (var face in type.GetInterfaces().Where(i => method == null))
            {
                var map = type.GetInterfaceMap(face);
                for (var i = 0; i < map.InterfaceMethods.Length; i++)
                {
                    // A property's [Register] sits on its get accessor, which is the interface method here.
                    if (Registered(map.InterfaceMethods[i], id))
                    {
                        method = map.TargetMethods[i];
                    }
                }
            }
            return (target, method ?? throw new Java.Lang.Exception($"java.lang.NoSuchMethodError: {id.Name}{id.Signature}"));
        }

        private static bool Registered(MethodInfo method, object id)
            => method.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == ((MethodId)id).Name && r.Signature == ((MethodId)id).Signature;

        private static string ClassName(object value) => value == null ? null : Names(value.GetType()).First();

        /// <summary>The JNI names an object answers to: its class's, its bases' and its interfaces'.</summary>
        private static string[] Names(Type type)
        {
            var own = type.GetCustomAttribute<JavaClassAttribute>()?.Name ?? type.GetCustomAttribute<RegisterAttribute>()?.Name ?? type.FullName.Replace('.', '/');
            return new[] { own }
                .Concat(type.GetInterfaces().Select(i => i.GetCustomAttribute<RegisterAttribute>()?.Name).Where(n => n != null))
                .ToArray();
        }
    }
}
