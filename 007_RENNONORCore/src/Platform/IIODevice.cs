/*
 * An IIODevice is driven by Connect, Disconnect, ChangeState and WriteBuffer, and it reports back
 * through its four events and its read-only properties. IODEVICE_CONFIGURATION_KEY holds the
 * string keys, grouped by transport. Because Configuration maps string to object, the type of each
 * value is set by convention alone, as the type notes on some keys show. The transport enums fix
 * explicit numbers and backing types.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform.EventArgs;

namespace RENNONOR.Core.Platform
{
	public interface IIODevice
	{
		event EventHandler<ConnectionStateChangedEventArgs> UnsupportedConnectionStateChanged; // raised for connection events for devices that don't meet the minimum supported requirements
		event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

		event EventHandler<BufferReceivedEventArgs> BufferReceived;

		event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

		void Connect();

		void Disconnect();

		void ChangeState(CONNECTION_STATE state, string endpointName);

		/// <summary>
		/// The channel defaults to 0; AvailableChannels is a set of channel numbers that a caller
		/// can test before choosing a different channel.
		/// </summary>
		void WriteBuffer(byte[] buf, int channel = 0);

		PHYSICAL_TRANSPORT_TYPE PhysicalTransportType { get; }

		LOGICAL_TRANSPORT_TYPE LogicalTransportType { get; }

		CONNECTION_STATE ConnectionState { get; }

		Dictionary<string, object> Configuration { get; }

		/// <summary>
		/// Typed object, so callers cast it to the platform's own identifier type.
		/// </summary>
		object NativeIdentifier { get; }

		HashSet<int> AvailableChannels { get; }
	}

	/// <summary>
	/// The keys are const, so assemblies built against them hold the text itself and see a changed
	/// value only after they are rebuilt.
	/// </summary>
	public static class IODEVICE_CONFIGURATION_KEY
	{
		public const string GENERIC_NAME = "GENERIC_NAME";

		public const string DESCRIPTION = "DESCRIPTION";

		public const string IDENTIFIER_UUID_STR = "IDENTIFIER_UUID_STR";

		public const string CUSTOM_CLASS_NAME = "CUSTOM_CLASS_NAME"; // If specified, a supported device with this class type will be upgraded to the specified class

		public const string ALLOWS_DUPLICATES = "ALLOWS_DUPLICATES";

		// CHANNELS

		public const string CHANNEL_COUNT = "CHANNEL_COUNT"; // nuint

		public const string CHANNEL_DESCRIPTIONS = "CHANNEL_DESCRIPTIONS"; // List<string>

		// USB
		public const string USB_VID = "USB_VID";

		public const string USB_PID = "USB_PID";

		public const string USB_INTERFACE_INDEX = "USB_INTERFACE_INDEX";

		public const string USB_LOGICAL_TRANSPORT_TYPE = "USB_LOGICAL_TRANSPORT_TYPE";

		// USB HID
		public const string USB_HID_USAGE_PAGE = "HID_USAGE_PAGE";

		/// <summary>
		/// As with the usage page key, the stored text lacks the USB_ prefix of the constant name.
		/// </summary>
		public const string USB_HID_USAGE_ID = "HID_USAGE_ID";

		public const string HID_PRESENCE_ONLY = "HID_PRESENCE_ONLY";

		// BLE
		public const string BLE_BASENAME = "BLE_BASENAME";

		public const string BLE_REQUIRE_CLASSIC_COUNTERPART = "BLE_REQUIRE_CLASSIC_COUNTERPART";

		public const string BLE_REQUIRE_PRESENSE_OF_MANUFACTURER_DATA = "BLE_REQUIRE_PRESENSE_OF_MANUFACTURER_DATA";

		public const string BLE_MINIMUM_RSSI_THRESHOLD = "BLE_MINIMUM_RSSI_THRESHOLD";

		public const string BLE_GATT_CHANNEL_REQUIRED = "BLE_GATT_CHANNEL_REQUIRED";

		public const string BLE_GATT_CHANNEL_SERVICE_UUID_STRS = "BLE_GATT_CHANNEL_SERVICE_UUID_STRS";

		public const string BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS = "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS";

		public const string BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS = "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS";

		public const string BLE_GATT_CHANNEL_WRITE_REQUIRES_RESPONSE = "BLE_GATT_CHANNEL_WRITE_REQUIRES_RESPONSE";

		public const string BLE_GATT_CHANNEL_PREFERRED_MTUS = "BLE_GATT_CHANNEL_PREFERRED_MTUS";

		/// <summary>
		/// The stored text ends in NOTIFY_DESCRIPTOR, not in CLIENT_CONFIG_DESCRIPTOR as the
		/// constant name does.
		/// </summary>
		public const string BLE_GATT_CHANNEL_REQUIRES_CLIENT_CONFIG_DESCRIPTOR = "BLE_GATT_CHANNEL_REQUIRES_NOTIFY_DESCRIPTOR";

		// BTC
		public const string BTC_NAME = "BTC_NAME";
	}

	// Note: Must match native
	public enum USB_INTERFACE_INDEX : short
	{
		/// <summary>
		/// NONE is -1, which needs the signed short backing.
		/// </summary>
		NONE = -1,
		ZERO = 0,
		ONE = 1
	};

	// Note: Must match native
	public enum PHYSICAL_TRANSPORT_TYPE : ushort
	{
		USB = 0,
		BLE = 1,
		BTC = 2,
		/// <summary>
		/// UNKNOWN sits at 1000, which leaves 3 to 999 free for new transports.
		/// </summary>
		UNKNOWN = 1000,
	};

	// Note: Must match native
	public enum LOGICAL_TRANSPORT_TYPE : ushort
	{
		/// <summary>
		/// No member is 0, so default(LOGICAL_TRANSPORT_TYPE) has no name, and no member takes 2
		/// either.
		/// </summary>
		HID_INPUT_OUTPUT = 1,
		WINUSB = 3,
		GIP = 4,
		GATT = 5,
		RFCOMM = 6,
		UNKNOWN = 1000,

		// The names the Windows platform (009) uses for the HID and GIP transports.
		HID = HID_INPUT_OUTPUT,
		/// <summary>
		/// LINE shares the value 4 with GIP, so ToString on that value may give either name;
		/// compare values instead.
		/// </summary>
		LINE = GIP
	};
}
