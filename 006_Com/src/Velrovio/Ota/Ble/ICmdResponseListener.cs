using Android.Runtime;

namespace Com.Velrovio.Ota.Ble {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICmdResponseListener']"
	[Register ("com/velrovio/ota/ble/ICmdResponseListener", "", "Com.Velrovio.Ota.Ble.ICmdResponseListenerInvoker")]
	public partial interface ICmdResponseListener : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/interface[@name='ICmdResponseListener']/method[@name='onBleDataReceived' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("onBleDataReceived", "([B)V", "GetOnBleDataReceived_arrayBHandler:Com.Velrovio.Ota.Ble.ICmdResponseListenerInvoker, RENNONOR.Binding.Android.GaldeLio")]
		void OnBleDataReceived (byte[]? p0);

	}
}
