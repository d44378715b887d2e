using System;
using Android.Runtime;

namespace Com.Velrovio.Ota.Ble {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICommander']"
	[Register ("com/velrovio/ota/ble/ICommander", "", "Com.Velrovio.Ota.Ble.ICommanderInvoker")]
	public partial interface ICommander : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICommander']/method[@name='requestConnectionPriority_BALANCED' and count(parameter)=0]"
		[Register ("requestConnectionPriority_BALANCED", "()V", "GetRequestConnectionPriority_BALANCEDHandler:Com.Velrovio.Ota.Ble.ICommanderInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void RequestConnectionPriority_BALANCED ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICommander']/method[@name='requestConnectionPriority_HIGH' and count(parameter)=0]"
		[Register ("requestConnectionPriority_HIGH", "()V", "GetRequestConnectionPriority_HIGHHandler:Com.Velrovio.Ota.Ble.ICommanderInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void RequestConnectionPriority_HIGH ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICommander']/method[@name='requestConnectionPriority_LOW_POWER' and count(parameter)=0]"
		[Register ("requestConnectionPriority_LOW_POWER", "()V", "GetRequestConnectionPriority_LOW_POWERHandler:Com.Velrovio.Ota.Ble.ICommanderInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void RequestConnectionPriority_LOW_POWER ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICommander']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("write", "([BLjava/lang/String;I)Z", "GetWrite_arrayBLjava_lang_String_IHandler:Com.Velrovio.Ota.Ble.ICommanderInvoker, RENNONOR.Binding.Android.GaldeLio")]
		bool Write (byte[]? p0, string? p1, int p2);

	}
}
