using System;
using Android.Runtime;

namespace Com.Velrovio.Ota.Velrovio_ble_util {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/interface[@name='BLEConnStateListener']"
	[Register ("com/velrovio/ota/velrovio_ble_util/BLEConnStateListener", "", "Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListenerInvoker")]
	public partial interface IBLEConnStateListener : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/interface[@name='BLEConnStateListener']/method[@name='onBLEDisconnected' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onBLEDisconnected", "(I)V", "GetOnBLEDisconnected_IHandler:Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListenerInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnBLEDisconnected (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/interface[@name='BLEConnStateListener']/method[@name='onGRSConnectFail' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onGRSConnectFail", "(Ljava/lang/Exception;)V", "GetOnGRSConnectFail_Ljava_lang_Exception_Handler:Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListenerInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnGRSConnectFail (global::Java.Lang.Exception? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/interface[@name='BLEConnStateListener']/method[@name='onGRSConnected' and count(parameter)=0]"
		[Register ("onGRSConnected", "()V", "GetOnGRSConnectedHandler:Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListenerInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnGRSConnected ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/interface[@name='BLEConnStateListener']/method[@name='onScanFail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onScanFail", "(Ljava/lang/String;)V", "GetOnScanFail_Ljava_lang_String_Handler:Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListenerInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnScanFail (string? p0);

	}
}
