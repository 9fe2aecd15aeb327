// The types of the assemblies loaded in the process, as the Android runtime finds an app's
// components (services by their intent filters, Java classes by their JNI names).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    internal static class LoadedTypes
    {
        public static IEnumerable<Type> All() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic)
            .SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    return e.Types.Where(t => t != null);
                }
            });
    }
}
