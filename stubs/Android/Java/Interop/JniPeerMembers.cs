// Stand-in for Java.Interop's peer members: how generated bindings reach the Java side. Here the
// Java side of a bound class is the stand-in class that carries its JNI name in [Register]; calls
// by "name.(signature)" reach its method with the same [Register] name and signature.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            StaticMethods = new JniStaticMethods(this);
            InstanceMethods = new JniInstanceMethods(this);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniInstanceMethods InstanceMethods { get; }

        /// <summary>The stand-in class that is the Java side of this JNI type.</summary>
        internal Type JavaType => JniRuntime.JavaType(JniPeerTypeName) ?? throw new Java.Lang.Exception($"java.lang.NoClassDefFoundError: {JniPeerTypeName}");

        internal static unsafe object Invoke(Type type, object target, string encodedMember, JniArgumentValue* args)
        {
            var dot = encodedMember.IndexOf('.');
            var (name, signature) = (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == name && r.Signature == signature)
                ?? throw new Java.Lang.Exception($"java.lang.NoSuchMethodError: {name}{signature}");
            var parameters = method.GetParameters();
            var values = new object[parameters.Length];
            for (var i = 0; i < values.Length; i++)
            {
                // Each argument is read as a peer's handle, so primitive arguments cannot pass as
                // in Java.Interop.
                values[i] = JniRuntime.Peer(args[i].Handle);
            }
            return method.Invoke(method.IsStatic ? null : target, values);
        }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JniRuntime.ClassHandle(name));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }
    }

    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    /// <summary>
    /// Holds only an object handle here; Java.Interop's JniArgumentValue also carries primitives
    /// such as int or bool.
    /// </summary>
    public readonly struct JniArgumentValue
    {
        public JniArgumentValue(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public sealed class JniStaticMethods
    {
        private readonly JniPeerMembers _members;

        internal JniStaticMethods(JniPeerMembers members) => _members = members;

        public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => JniPeerMembers.Invoke(_members.JavaType, null, encodedMember, parameters);
    }

    public sealed class JniInstanceMethods
    {
        private readonly JniPeerMembers _members;

        internal JniInstanceMethods(JniPeerMembers members) => _members = members;

        /// <summary>Makes the Java-side object of a new peer; FinishCreateInstance pairs the two.</summary>
        public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            => new JniObjectReference(JniRuntime.Register(Activator.CreateInstance(_members.JavaType, true)));

        /// <summary>
        /// Does nothing in this stub: StartCreateInstance already made the Java side with its
        /// parameterless constructor, ignoring the signature and arguments, whereas Java.Interop
        /// runs the constructor the signature names.
        /// </summary>
        public unsafe void FinishCreateInstance(string constructorSignature, Java.Lang.Object self, JniArgumentValue* parameters)
        {
        }

        public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
            => JniPeerMembers.Invoke(_members.JavaType, JniRuntime.JavaObject(self.Handle), encodedMember, parameters);
    }
}
