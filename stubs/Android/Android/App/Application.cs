// Stand-in for Android.App.Application: the process's one application object.
using System;
using Android.Content;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static Application current;

        public Application()
        {
        }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base()
        {
        }

        /// <summary>The application context; made on first use, as the process has one from its start.</summary>
        public static Context Context => current ??= new Application();

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }
    }
}
