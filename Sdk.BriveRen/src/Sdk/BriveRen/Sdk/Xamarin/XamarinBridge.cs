/*
 * Binds a Java interface with four members in both directions: a flyout listener registration, a
 * layout-change notice, a flyout flag and a screen id. IXamarinBridgeInvoker wraps a Java object
 * implementing the interface and calls it through JNI, looking up each method ID on first use. The
 * static n_ methods go the other way. Java calls them through delegates made by the Get…Handler
 * methods named in the Register attributes, and each one finds the managed implementation for the
 * handle and forwards to it. Strings and listener objects are converted between Java handles and
 * managed values at each crossing.
 */
using System;
using Android.Runtime;


namespace Sdk.BriveRen.Sdk.Xamarin
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/interface[@name='XamarinBridge']"
	[Register("sdk/alsato/io/sdk/xamarin/XamarinBridge", "", "Sdk.BriveRen.Sdk.Xamarin.IXamarinBridgeInvoker")]
	public interface IXamarinBridge : global::Android.Runtime.IJavaObject, global::System.IDisposable
	
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/interface[@name='XamarinBridge']/method[@name='addFlyoutListener' and count(parameter)=1 and parameter[1][@type='sdk.alsato.io.sdk.xamarin.XamarinFlyoutPageListener']]"
		[Register ("addFlyoutListener", "(Lsdk/alsato/io/sdk/xamarin/XamarinFlyoutPageListener;)V", "GetAddFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_Handler:Sdk.BriveRen.Sdk.Xamarin.IXamarinBridgeInvoker, BriveRen")]
		void AddFlyoutListener (global::Sdk.BriveRen.Sdk.Xamarin.XamarinFlyoutPageListener listener);

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/interface[@name='XamarinBridge']/method[@name='onLayoutChanged' and count(parameter)=0]"
		[Register ("onLayoutChanged", "()V", "GetOnLayoutChangedHandler:Sdk.BriveRen.Sdk.Xamarin.IXamarinBridgeInvoker, BriveRen")]
		void OnLayoutChanged ();

		bool IsFlyoutPage {
			// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/interface[@name='XamarinBridge']/method[@name='isFlyoutPage' and count(parameter)=0]"
			[Register ("isFlyoutPage", "()Z", "GetIsFlyoutPageHandler:Sdk.BriveRen.Sdk.Xamarin.IXamarinBridgeInvoker, BriveRen")]
			get;
		}

		string ScreenId {
			// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/interface[@name='XamarinBridge']/method[@name='getScreenId' and count(parameter)=0]"
			[Register ("getScreenId", "()Ljava/lang/String;", "GetGetScreenIdHandler:Sdk.BriveRen.Sdk.Xamarin.IXamarinBridgeInvoker, BriveRen")]
			get;
		}
	}

	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is generated; this type only wraps Java objects
	/// that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("sdk/alsato/io/sdk/xamarin/XamarinBridge", DoNotGenerateAcw=true)]
	internal class IXamarinBridgeInvoker : global::Java.Lang.Object, global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge {
		/// <summary>
		/// Resolves the interface itself and serves Validate's instance check, while class_ref
		/// below holds the object's own runtime class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("sdk/alsato/io/sdk/xamarin/XamarinBridge", typeof (IXamarinBridgeInvoker));

		static IntPtr java_class_ref {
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
			// Reports the wrapped object's runtime class rather than the interface class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// released in Dispose; every method ID below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle, typed as the interface; transfer controls
		/// ownership of that handle.
		/// </summary>
		public static global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a Java object that does not
		/// implement the interface throws InvalidCastException instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "sdk.alsato.io.sdk.xamarin.XamarinBridge"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroed after deletion, so a repeated Dispose does not delete the global reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IXamarinBridgeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one for the
			// object's lifetime, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached across all instances; the delegate is created on the first request and reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_isFlyoutPage;
#pragma warning disable 0169
		/// <summary>
		/// Reached only by name through the Register attribute string on the interface member.
		/// </summary>
		static Delegate GetIsFlyoutPageHandler ()
		{
			if (cb_isFlyoutPage == null)
				cb_isFlyoutPage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFlyoutPage);
			return cb_isFlyoutPage;
		}

		/// <summary>
		/// Java-to-managed entry: finds the managed object for the Java handle without taking
		/// ownership and returns its property value.
		/// </summary>
		static bool n_IsFlyoutPage (IntPtr jnienv, IntPtr native__this)
		{
			global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge? __this = global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFlyoutPage;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance after the first lookup; zero means it has not been looked
		/// up yet.
		/// </summary>
		IntPtr id_isFlyoutPage;
		public bool IsFlyoutPage {
			get {
				if (id_isFlyoutPage == IntPtr.Zero)
					id_isFlyoutPage = JNIEnv.GetMethodID (class_ref, "isFlyoutPage", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isFlyoutPage);
			}
		}

		static Delegate? cb_getScreenId;
#pragma warning disable 0169
		static Delegate GetGetScreenIdHandler ()
		{
			if (cb_getScreenId == null)
				cb_getScreenId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScreenId);
			return cb_getScreenId;
		}

		static IntPtr n_GetScreenId (IntPtr jnienv, IntPtr native__this)
		{
			global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge? __this = global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed value, and its handle is returned to
			// the Java caller.
			return JNIEnv.NewString (__this.ScreenId);
		}
#pragma warning restore 0169

		IntPtr id_getScreenId;
		public string ScreenId {
			get {
				if (id_getScreenId == IntPtr.Zero)
					id_getScreenId = JNIEnv.GetMethodID (class_ref, "getScreenId", "()Ljava/lang/String;");
				// CallObjectMethod yields a local reference; TransferLocalRef lets GetString free
				// it after copying the text.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getScreenId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_;
#pragma warning disable 0169
		static Delegate GetAddFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_Handler ()
		{
			if (cb_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_ == null)
				cb_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_);
			return cb_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_;
		}

		static void n_AddFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge? __this = global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is wrapped without taking ownership; a zero handle gives a null
			// listener.
			global::Sdk.BriveRen.Sdk.Xamarin.XamarinFlyoutPageListener? listener = global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.XamarinFlyoutPageListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddFlyoutListener (listener);
		}
#pragma warning restore 0169

		IntPtr id_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_;
		public unsafe void AddFlyoutListener (global::Sdk.BriveRen.Sdk.Xamarin.XamarinFlyoutPageListener? listener)
		{
			if (id_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_ == IntPtr.Zero)
				id_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_ = JNIEnv.GetMethodID (class_ref, "addFlyoutListener", "(Lsdk/alsato/io/sdk/xamarin/XamarinFlyoutPageListener;)V");
			JValue* __args = stackalloc JValue [1];
			// The single argument goes in a stack JValue; a null listener becomes a zero handle.
			__args [0] = new JValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addFlyoutListener_Lsdk_briveren_sdk_xamarin_XamarinFlyoutPageListener_, __args);
		}

		static Delegate? cb_onLayoutChanged;
#pragma warning disable 0169
		static Delegate GetOnLayoutChangedHandler ()
		{
			if (cb_onLayoutChanged == null)
				cb_onLayoutChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnLayoutChanged);
			return cb_onLayoutChanged;
		}

		static void n_OnLayoutChanged (IntPtr jnienv, IntPtr native__this)
		{
			global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge? __this = global::Java.Lang.Object.GetObject<global::Sdk.BriveRen.Sdk.Xamarin.IXamarinBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java call to the managed implementation found for the handle.
			__this.OnLayoutChanged ();
		}
#pragma warning restore 0169

		IntPtr id_onLayoutChanged;
		public void OnLayoutChanged ()
		{
			if (id_onLayoutChanged == IntPtr.Zero)
				id_onLayoutChanged = JNIEnv.GetMethodID (class_ref, "onLayoutChanged", "()V");
			// CallVoidMethod dispatches virtually, so the wrapped object's own implementation
			// runs.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLayoutChanged);
		}

	}
}
