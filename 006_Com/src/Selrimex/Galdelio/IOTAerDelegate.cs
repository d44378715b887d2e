using System;
using Android.Runtime;

namespace Com.Selrimex.Galdelio {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']"
	[Register ("com/selrimex/galdelio/IOTAerDelegate", "", "Com.Selrimex.Galdelio.IOTAerDelegateInvoker")]
	public partial interface IOTAerDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onComplete' and count(parameter)=0]"
		[Register ("onComplete", "()V", "GetOnCompleteHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnComplete ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onFailed' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onFailed", "(IILjava/lang/String;)V", "GetOnFailed_IILjava_lang_String_Handler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnFailed (int p0, int p1, string? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onProgressUpdate' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onProgressUpdate", "(F)V", "GetOnProgressUpdate_FHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnProgressUpdate (float p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onRequestConnectionPriorityBalanced' and count(parameter)=0]"
		[Register ("onRequestConnectionPriorityBalanced", "()V", "GetOnRequestConnectionPriorityBalancedHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnRequestConnectionPriorityBalanced ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onRequestConnectionPriorityHigh' and count(parameter)=0]"
		[Register ("onRequestConnectionPriorityHigh", "()V", "GetOnRequestConnectionPriorityHighHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnRequestConnectionPriorityHigh ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onRequestConnectionPriorityLowPower' and count(parameter)=0]"
		[Register ("onRequestConnectionPriorityLowPower", "()V", "GetOnRequestConnectionPriorityLowPowerHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnRequestConnectionPriorityLowPower ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/interface[@name='IOTAerDelegate']/method[@name='onWrite' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("onWrite", "([BI)V", "GetOnWrite_arrayBIHandler:Com.Selrimex.Galdelio.IOTAerDelegateInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnWrite (byte[]? p0, int p1);

	}
}
