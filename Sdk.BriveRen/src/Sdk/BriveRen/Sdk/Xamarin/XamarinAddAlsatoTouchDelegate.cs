/*
 * Managed binding for a Java class whose one bound member, the static addAlsatoDelegate, receives
 * an Android view. The call goes through the shared JniPeerMembers, which resolves the Java class
 * by its JNI name and finds the method by name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Sdk.BriveRen.Sdk.Xamarin
{
	// Metadata.xml XPath class reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinAddAlsatoTouchDelegate']"
	[global::Android.Runtime.Register ("sdk/alsato/io/sdk/xamarin/XamarinAddAlsatoTouchDelegate", DoNotGenerateAcw=true)]
	public class XamarinAddAlsatoTouchDelegate : global::Java.Lang.Object {
		/// <summary>
		/// Shared by the whole class; holds the Java class reference and the method lookups used by
		/// every call below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("sdk/alsato/io/sdk/xamarin/XamarinAddAlsatoTouchDelegate", typeof (XamarinAddAlsatoTouchDelegate));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this peer takes ownership of
		/// that JNI reference.
		/// </summary>
		protected XamarinAddAlsatoTouchDelegate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinAddAlsatoTouchDelegate']/method[@name='addAlsatoDelegate' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("addAlsatoDelegate", "(Landroid/view/View;)V", "")]
		public static unsafe void AddAlsatoDelegate (global::Android.Views.View view)
		{
			try {
				// One argument slot on the stack; a null view is passed as a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				// The key string is the Java method name and its JNI signature joined by a dot.
				_members.StaticMethods.InvokeVoidMethod ("addAlsatoDelegate.(Landroid/view/View;)V", __args);
			} finally {
				// Keeps the view's managed peer alive until the call returns, so its handle cannot
				// be released by a collection mid-call.
				global::System.GC.KeepAlive (view);
			}
		}

	}
}
