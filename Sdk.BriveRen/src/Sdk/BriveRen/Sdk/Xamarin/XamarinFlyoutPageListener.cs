/*
 * Managed binding for a sealed Java class with a no-argument constructor and two no-argument
 * methods, onDrawerOpen and onDrawerClosed. Each managed instance created through the public
 * constructor owns one new Java instance. Every method call invokes the Java method non-virtually
 * through the shared JniPeerMembers.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Sdk.BriveRen.Sdk.Xamarin
{
	// Metadata.xml XPath class reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinFlyoutPageListener']"
	[global::Android.Runtime.Register ("sdk/alsato/io/sdk/xamarin/XamarinFlyoutPageListener", DoNotGenerateAcw=true)]
	public sealed class XamarinFlyoutPageListener : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("sdk/alsato/io/sdk/xamarin/XamarinFlyoutPageListener", typeof (XamarinFlyoutPageListener));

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
		/// Wraps an existing Java reference without creating a new Java object; transfer decides
		/// ownership.
		/// </summary>
		internal XamarinFlyoutPageListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinFlyoutPageListener']/constructor[@name='XamarinFlyoutPageListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe XamarinFlyoutPageListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Base is given a zero handle; if a handle is already set when this body runs, no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// SetHandle comes between StartCreateInstance and FinishCreateInstance, so the peer is
			// bound to its Java object before construction completes. TransferLocalRef makes the
			// peer own the new reference.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinFlyoutPageListener']/method[@name='onDrawerClosed' and count(parameter)=0]"
		[Register ("onDrawerClosed", "()V", "")]
		public unsafe void OnDrawerClosed ()
		{
			// Non-virtual invocation calls this class's Java method directly; the class is sealed,
			// so no managed override exists.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onDrawerClosed.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io.sdk.xamarin']/class[@name='XamarinFlyoutPageListener']/method[@name='onDrawerOpen' and count(parameter)=0]"
		[Register ("onDrawerOpen", "()V", "")]
		public unsafe void OnDrawerOpen ()
		{
			// No arguments, so null is passed as the argument pointer.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onDrawerOpen.()V", this, null);
		}

	}
}
