// Stand-in for Java.Interop's peer members: how generated bindings reach the Java side. Here the
// "Java side" is the stand-in's own classes, found by their JNI type name (JniRuntime.Natives).
using System;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }
    }
}
