using System;
using Android.Runtime;


namespace Sdk.BriveRen
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='sdk.alsato.io']/interface[@name='AlsatoPhasesCallbackInterface']"
	[Register ("sdk/alsato/io/AlsatoPhasesCallbackInterface", "", "Sdk.BriveRen.IAlsatoPhasesCallbackInterfaceInvoker")]
	public interface IAlsatoPhasesCallbackInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable
	
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io']/interface[@name='AlsatoPhasesCallbackInterface']/method[@name='onInitComplete' and count(parameter)=0]"
		[Register ("onInitComplete", "()V", "GetOnInitCompleteHandler:Sdk.BriveRen.IAlsatoPhasesCallbackInterfaceInvoker, BriveRen")]
		void OnInitComplete ();

		// Metadata.xml XPath method reference: path="/api/package[@name='sdk.alsato.io']/interface[@name='AlsatoPhasesCallbackInterface']/method[@name='onInitFailed' and count(parameter)=0]"
		[Register ("onInitFailed", "()V", "GetOnInitFailedHandler:Sdk.BriveRen.IAlsatoPhasesCallbackInterfaceInvoker, BriveRen")]
		void OnInitFailed ();
	}
}
