using System;
using System.Collections.Generic;
using System.Linq;

using System.Timers;

using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Platform.Extensions;

using Xamarin.Forms;

using Android.App;
using Android.Content;
using Android.Bluetooth;
using Android.Bluetooth.LE;

using LogicalConnectionState = Android.Bluetooth.ProfileState;
using State = Android.Bluetooth.State;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
	/// <summary>
	/// Bridges the app's IIODevice contract to an Android GATT client. The connection state moves
	/// DETACHED -&gt; DISCONNECTED (an advertisement is attached) -&gt; CONNECTING -&gt; CONNECTED,
	/// and DISCONNECTING / DETACHED on teardown. Every state change raises ConnectionStateChanged,
	/// so listeners see each step.
	/// The device is made by BLEDeviceManager from one registered configuration (by reflection, so
	/// a configuration may name a subclass in CUSTOM_CLASS_NAME). Its GATT channels come from that
	/// configuration: channel i is the service BLE_GATT_CHANNEL_SERVICE_UUID_STRS[i] with its TX
	/// (write) and RX (notify) characteristics; a configuration that names none gets the TB UART
	/// service as its one channel.
	/// </summary>
	public class BLEDevice : IIODevice, IGattCallbackHandler
	{
		#region Constants

		/// <summary>
		/// Milliseconds, handed to System.Timers.Timer. If the handshake is not done within 10 s,
		/// the connect is torn down and a timeout error is reported.
		/// </summary>
		private const int 					CONNECT_TIMEOUT					= 10000; // 10 seconds
		/// <summary>
		/// Requested right after the link comes up. Service discovery is only started from the MTU
		/// callback, so this request is also what starts discovery.
		/// </summary>
		private const int					GATT_MTU						= 256;

		/// <summary>
		/// The TB UART service and its TX/RX characteristics, and the client configuration
		/// descriptor that turns notifications on.
		/// </summary>
		private const string				DEFAULT_SERVICE_UUID_STR			= "49535343-fe7d-4ae5-8fa9-9fafd205e455";
		private const string				DEFAULT_TX_CHARACTERISTIC_UUID_STR	= "49535343-8841-43f4-a8d4-ecbe34729bb3";
		private const string				DEFAULT_RX_CHARACTERISTIC_UUID_STR	= "49535343-1e4d-4bd9-ba61-23c647249616";
		private const string				CLIENT_CONFIG_DESCRIPTOR_UUID_STR	= "00002902-0000-1000-8000-00805f9b34fb";

		#endregion

		#region Fields

		private DiscoveredBluetoothDevice	_discoveredBluetoothDevice		= null;
		private CONNECTION_STATE			_connectionState				= CONNECTION_STATE.DETACHED;

		#endregion

		#region Properties

		/// <summary>
		/// The adapter of the phone's Bluetooth service, looked up on each use.
		/// </summary>
		private BluetoothAdapter			BluetoothAdapter => ((BluetoothManager)global::Android.App.Application.Context.GetSystemService(global::Android.App.Application.BluetoothService))?.Adapter;

		/// <summary>
		/// Assigning this also sets the state: null gives DETACHED, and any device gives
		/// DISCONNECTED. Connect only proceeds from DISCONNECTED, so a device must be assigned
		/// first (BLEDeviceManager attaches the advertisements it matches).
		/// </summary>
		internal DiscoveredBluetoothDevice 	DiscoveredBluetoothDevice
		{
			get
			{
				return _discoveredBluetoothDevice;
			}
			set
			{
				_discoveredBluetoothDevice = value;

				if (_discoveredBluetoothDevice == null)
				{
					ConnectionState = CONNECTION_STATE.DETACHED;
				}
				else
				{
					ConnectionState = CONNECTION_STATE.DISCONNECTED;
				}
			}
		}

		private 		global::Android.Bluetooth.BluetoothDevice	RemoteBluetoothDevice { get; set; }
		private 		Timer								ConnectTimeoutTimer{ get; set; }

		protected	 	BluetoothGatt						Gatt{ get; set; }

		/// <summary>
		/// One entry per channel, null until service discovery finds it.
		/// </summary>
		protected		List<BluetoothGattService>			ChannelServices { get; } = new List<BluetoothGattService>();
		protected		List<BluetoothGattCharacteristic>	ChannelTXCharacteristics { get; } = new List<BluetoothGattCharacteristic>();
		protected		List<BluetoothGattCharacteristic>	ChannelRXCharacteristics { get; } = new List<BluetoothGattCharacteristic>();

		/// <summary>
		/// RX characteristics whose notify descriptor is still to be written. Android runs one
		/// GATT operation at a time, so they are written one after the other.
		/// </summary>
		private			Queue<BluetoothGattCharacteristic>	PendingNotifyCharacteristics { get; } = new Queue<BluetoothGattCharacteristic>();

		private			bool								NotifyDescriptorWritten { get; set; }

		internal		string								Name => Configuration.ContainsKey("DESCRIPTION") ? (string)Configuration["DESCRIPTION"] : string.Empty;

		internal		string								GenericName => Configuration.ContainsKey("GENERIC_NAME") ? (string)Configuration["GENERIC_NAME"] : string.Empty;

		private			string								BaseName => Configuration.ContainsKey("BLE_BASENAME") ? (string)Configuration["BLE_BASENAME"] : null;

		private			IList<string>						ServiceUUIDs => Configuration.ContainsKey("BLE_GATT_CHANNEL_SERVICE_UUID_STRS") ? (IList<string>)Configuration["BLE_GATT_CHANNEL_SERVICE_UUID_STRS"] : new string[] { DEFAULT_SERVICE_UUID_STR };

		private			IList<string>						TXCharacteristicUUIDs => Configuration.ContainsKey("BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS") ? (IList<string>)Configuration["BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS"] : new string[] { DEFAULT_TX_CHARACTERISTIC_UUID_STR };

		private			IList<string>						RXCharacteristicUUIDs => Configuration.ContainsKey("BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS") ? (IList<string>)Configuration["BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS"] : new string[] { DEFAULT_RX_CHARACTERISTIC_UUID_STR };

		/// <summary>
		/// A channel the configuration does not mark optional is required: the connect fails
		/// without it.
		/// </summary>
		private bool IsChannelRequired(int channel) => !Configuration.ContainsKey("BLE_GATT_CHANNEL_REQUIRED") || ((IList<bool>)Configuration["BLE_GATT_CHANNEL_REQUIRED"])[channel];

		/// <summary>
		/// The largest MTU any channel prefers; one MTU holds for the whole connection.
		/// </summary>
		private int PreferredMTU => Configuration.ContainsKey("BLE_GATT_CHANNEL_PREFERRED_MTUS") ? ((IList<int>)Configuration["BLE_GATT_CHANNEL_PREFERRED_MTUS"]).Max() : GATT_MTU;

		#endregion

		#region Private Locks

		private readonly	object							LOCK_DiscoveredBluetoothDevice		= new Object();
		private readonly	object							LOCK_RemoteBluetoothDevice			= new	 Object();
		private readonly 	object							LOCK_Gatt							= new Object();

		#endregion

		#region Constructors

		public BLEDevice(Dictionary<string, object> configuration)
		{
			this.Configuration = 			configuration;

			// Setting null here starts the object in DETACHED and raises no event, because the
			// state already defaults to DETACHED.
			this.DiscoveredBluetoothDevice =null;

			// Starts from a known empty GATT/timer state before any connect.
			ResetState();
		}

		#endregion

		#region IIODevice Members

		#region IIODevice Events

		public event EventHandler<ConnectionStateChangedEventArgs> 	
			UnsupportedConnectionStateChanged;

		public event EventHandler<ConnectionStateChangedEventArgs> 	
			ConnectionStateChanged;

		public event EventHandler<BufferReceivedEventArgs> 			
			BufferReceived;

		public event EventHandler<ErrorOccurredEventArgs> 			
			ErrorOccurred;

		#endregion

		/*
		 * Method: 			Connect
		 * Description:
		 */
		public void Connect()
		{
			Logger.T();

			DiscoveredBluetoothDevice discoveredBluetoothDevice = null;

			lock(LOCK_DiscoveredBluetoothDevice)
			{
				if(this.DiscoveredBluetoothDevice != null)
				{
					discoveredBluetoothDevice = this.DiscoveredBluetoothDevice;
				}
			}

			if(discoveredBluetoothDevice != null)
			{
				// Only a freshly assigned (DISCONNECTED) device may connect. Calling this again while
				// CONNECTING or CONNECTED is reported and tears the link down.
				if((this.ConnectionState == CONNECTION_STATE.DISCONNECTED))
				{
					Logger.D("Connecting...");

					// Closes any leftover GATT client before opening a new one, so repeated
					// connects do not pile up registered clients.
					ResetState();
					this.ConnectionState 		= CONNECTION_STATE.CONNECTING;

					lock(LOCK_RemoteBluetoothDevice)
					{
						BluetoothAdapter bluetoothAdapter = this.BluetoothAdapter;

						if(bluetoothAdapter != null)
						{
							// Looks the device up again by address from the adapter rather than
							// reusing the object held by the discovered device.
							this.RemoteBluetoothDevice = bluetoothAdapter.GetRemoteDevice(discoveredBluetoothDevice.BluetoothDevice.Address);

							if (this.RemoteBluetoothDevice != null)
							{
								// Started before ConnectGatt so the timeout also covers a connect
								// call that never calls back.
								StartConnectTimeoutTimer();
								
								lock(LOCK_Gatt)
								{
									// variable: autoConnect
									// The autoConnect parameter determines whether to actively connect to
									// the remote device, or rather passively scan and finalize the connection
									// when the remote device is in range/available. Generally, the first ever
									// connection to a device should be direct (ie: autoConnect set to false)
									// and subsequent connections to known devices should be invoked
									// with the autoConnect parameter set to true.
									Gatt = RemoteBluetoothDevice.ConnectGatt(global::Android.App.Application.Context, /*autoConnect:*/ false, new BLEGattCallback(this));

									// "note: There is a hard limit of BluetoothGatt objects that an application can register.
									// Do not create more than 5.
									// In particular, if you get status 133 (Android Error codes), this could be a driver problem, but
									// in some cases is seems that the BluetoothGatt client is “full”. If
									// possible do not register more than 4 applications, however in some phones, that could not be enough.
									// If you get status 133, we recommend to “empty” your BluetoothGatt clients. "

									if (Gatt != null)
									{
										// variable: requestPriority
										// Request a connection parameter update. This is a request only, with no guarantees of success.
										// BluetoothGattCallback OnConnectionUpdated(BluetoothGatt gatt, int interval, int latency, int timeout, Android.Bluetooth.GattStatus status) gets the result, 

										if (!Gatt.RequestConnectionPriority(GattConnectionPriority.High))
										{
											// Only a warning: a failed priority request does not
											// stop the connect.
											Logger.W("Failed to set GATT connection priority.");
										}
									}
									else
									{
										Logger.E("BLEDevice.Gatt is null!");
									}
								}
							}
							else
							{
								Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, $"Failed to get Bluetooth device for address: {discoveredBluetoothDevice.BluetoothDevice.Address}");

								Logger.E(err.ToString());
								OnError(err);

								// Override is needed because the state is CONNECTING, and a plain
								// disconnect only acts from CONNECTED.
								Disconnect(overrideConnectionState: true);
							}
						}
						else
						{
							Logger.E("BluetoothAdapter is null!");
						}
					}

				}
				else
				{
					Error err = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, 
						$"Cannot connect while in state: {Utilities.String(this.ConnectionState)}");

					Logger.E(err.ToString());
					OnError(err);

					// This also tears down a CONNECTED link when a second Connect arrives.
					Disconnect(overrideConnectionState: true);
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.INVALID_VALUE,
					"Cannot connect with no peripheral!");

				Logger.E(err.ToString());
				OnError(err);

				// No device means there is nothing to close, so the state just drops to DETACHED.
				ForceDetach();
			}
		}

		/*
		 * Method: 			Disconnect
		 * Description:
		 */
		public void Disconnect()
		{
			Logger.I($"Disconnect(), Configuration: {this.Configuration.String()}");

			Disconnect(overrideConnectionState: false);
		}

		/*
		 * Method: 			WriteBuffer
		 * Description:
		 */
		public void WriteBuffer(byte[] buf, int channel = 0)
		{
			// Writes outside CONNECTED are treated as a broken link: the error is reported and the
			// device is detached, not just refused.
			if (this.ConnectionState == CONNECTION_STATE.CONNECTED)
			{
				State state = this.BluetoothAdapter.State;

				if (state == State.On)
				{
					lock (LOCK_Gatt)
					{
						// The service and characteristic are looked up again on every write
						// instead of using the ones stored during discovery. The UUIDs match the
						// ones used in discovery. A channel the device does not offer has no
						// service here.
						BluetoothGattService service = AvailableChannels.Contains(channel) ? Gatt.GetService(Java.Util.UUID.FromString(ServiceUUIDs[channel])) : null;

						if (service != null)
						{
							BluetoothGattCharacteristic characteristic = service.GetCharacteristic(Java.Util.UUID.FromString(TXCharacteristicUUIDs[channel]));

							if (characteristic != null)
							{
								ChannelTXCharacteristics[channel] = characteristic;
								// The value is placed on the characteristic and then written. A
								// true return only means the write was queued; the result arrives
								// in OnGattCharacteristicWrite.
								characteristic.SetValue(buf);

								// Taking the same lock again on the same thread is allowed,
								// because C# lock is re-entrant.
								lock (LOCK_Gatt)
								{
									if (!Gatt.WriteCharacteristic(characteristic))
									{
										Error err = new Error(GetType().Name, Error.CODE.WRITE_FAIL,
											$"Failed to write to TX characteristic of channel {channel}.");

										Logger.E(err.ToString());
										OnError(err);
									}
								}
							}
							else
							{
								Error err = new Error(GetType().Name, Error.CODE.INVALID_VALUE,
									"TX characteristic is null.");

								Logger.E(err.ToString());
								OnError(err);
							}
						}
						else
						{
							Error err = new Error(GetType().Name, Error.CODE.INVALID_VALUE,
								$"GATT service of channel {channel} is null.");

							Logger.E(err.ToString());
							OnError(err);
						}
					}
				}
				else
				{
					Error err = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, 
						$"Cannot write data with BluetoothAdapter in state: {state}");

					Logger.E(err.ToString());
					OnError(err);

					ForceDetach();
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, 
					$"Cannot write data while in state: {Utilities.String(this.ConnectionState)}");

				Logger.E(err.ToString());
				OnError(err);

				ForceDetach();
			}
		}

		#region Properties

		/// <summary>
		/// Applied only when endpointName is this device's DESCRIPTION or GENERIC_NAME, so
		/// transitions meant for other endpoints leave it untouched.
		/// </summary>
		public void ChangeState(CONNECTION_STATE state, string endpointName)
		{
			if (this.Name.Equals(endpointName) || this.GenericName.Equals(endpointName))
			{
				this.ConnectionState = state;
			}
		}

		public PHYSICAL_TRANSPORT_TYPE PhysicalTransportType
		{
			get
			{
				return PHYSICAL_TRANSPORT_TYPE.BLE;
			}
		}
			
		public LOGICAL_TRANSPORT_TYPE LogicalTransportType
		{
			get
			{
				return LOGICAL_TRANSPORT_TYPE.GATT;
			}
		}
			
		public CONNECTION_STATE ConnectionState
		{
			get
			{
				return _connectionState;
			}
			private set
			{
				CONNECTION_STATE oldValue	= _connectionState;
				_connectionState 	= value;

				if (_connectionState != oldValue)
				{
					// The event fires on whatever thread set the state, which includes GATT binder
					// threads and the timer thread.
					ConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(_connectionState, oldValue));
				}
			}
		}

		public 	Dictionary<string, object> 	Configuration	{ get; set; }

		/// <summary>
		/// The Bluetooth address of the attached advertisement (the OTA updater connects to the
		/// earbuds by it); null while DETACHED.
		/// </summary>
		public object NativeIdentifier
		{
			get
			{
				return this.DiscoveredBluetoothDevice?.BluetoothDevice?.Address;
			}
		}

		/// <summary>
		/// The channels whose TX and RX characteristics service discovery found; an optional
		/// channel the firmware lacks is missing here.
		/// </summary>
		public HashSet<int> AvailableChannels
		{
			get
			{
				var channels = new HashSet<int>();

				for (int channel = 0; channel < ChannelTXCharacteristics.Count; channel++)
				{
					if (ChannelTXCharacteristics[channel] != null && ChannelRXCharacteristics[channel] != null)
					{
						channels.Add(channel);
					}
				}

				return channels;
			}
		}

		#endregion

		#endregion

		#region Interface

		/// <summary>
		/// Drops the advertisement without closing a link and ends in DETACHED. Used when there is
		/// no usable link to close.
		/// </summary>
		internal void ForceDetach()
		{
			lock (LOCK_DiscoveredBluetoothDevice)
			{
				Logger.W("ForceDetach()");

				ResetState();

				this.DiscoveredBluetoothDevice	= null;

				this.ConnectionState 			= CONNECTION_STATE.DETACHED;
			}
		}

		/// <summary>
		/// A configuration describes this device when it names the same advertised base name
		/// (BLEDeviceManager uses this to register one device per accessory model).
		/// </summary>
		internal bool MatchesConfiguration(Dictionary<string, object> configuration)
		{
			return configuration.ContainsKey("BLE_BASENAME") && BaseName != null
				&& BaseName.Equals((string)configuration["BLE_BASENAME"]);
		}

		/// <summary>
		/// An advertisement belongs to this device when its name starts with the configured base
		/// name; the accessory may add a suffix of its own.
		/// </summary>
		internal bool MatchesDiscoveredBluetoothDevice(DiscoveredBluetoothDevice discoveredBluetoothDevice)
		{
			return discoveredBluetoothDevice?.Name != null && BaseName != null
				&& discoveredBluetoothDevice.Name.StartsWith(BaseName, StringComparison.Ordinal);
		}

		/// <summary>
		/// Reports an unsupported accessory that was just attached (DETACHED -&gt; DISCONNECTED) to
		/// the endpoints of unsupported products, which listen only to
		/// UnsupportedConnectionStateChanged.
		/// </summary>
		internal void DiscoveredUnsupportedBluetoothDevice()
		{
			Logger.I($"Unsupported device attached: {this.Name}");

			UnsupportedConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(this.ConnectionState, CONNECTION_STATE.DETACHED));
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The link counts as connected only after the characteristics of every required channel
		/// are found and the notify descriptor writes are confirmed. These can complete in either
		/// of two callbacks, so both of them check.
		/// </summary>
		bool IsHandshakeFinished()
		{
			for (int channel = 0; channel < ServiceUUIDs.Count; channel++)
			{
				if (IsChannelRequired(channel) &&
					(ChannelTXCharacteristics[channel] == null || ChannelRXCharacteristics[channel] == null))
				{
					return false;
				}
			}

			return
				AvailableChannels.Count > 0 &&
				NotifyDescriptorWritten == true;
		}

		void OnConnected()
		{
			Logger.D("Handshake done! Connected.");

			this.ConnectionState = CONNECTION_STATE.CONNECTED;
			// Stopping the timer here prevents a later timeout from tearing down a connection that
			// is already working.
			StopConnectTimeoutTimer();
		}

		void ResetState()
		{
			Logger.D();

			// The timer is stopped first so it cannot fire in the middle of teardown.
			StopConnectTimeoutTimer();

			lock (LOCK_Gatt)
			{
				if (Gatt != null)
				{
					// attempt to explicitly Disconnect and Close the Gatt connection
					try
					{
						Logger.I("Gatt Disconnect()/Close()");

						Gatt.Disconnect();
						// Close after Disconnect releases the client registration. Without it, the
						// limited pool of GATT clients can run out.
						Gatt.Close();
					}
					catch (global::Android.OS.DeadObjectException)
					{
						// The Bluetooth service can already be gone; teardown continues anyway.
						Logger.W("DeadObjectException in ResetState()");
					}

				}
			}
			lock (LOCK_RemoteBluetoothDevice)
			{
				this.RemoteBluetoothDevice = null;
			}


			// One empty entry per configured channel.
			this.ChannelServices.Clear();
			this.ChannelTXCharacteristics.Clear();
			this.ChannelRXCharacteristics.Clear();
			for (int channel = 0; channel < ServiceUUIDs.Count; channel++)
			{
				this.ChannelServices.Add(null);
				this.ChannelTXCharacteristics.Add(null);
				this.ChannelRXCharacteristics.Add(null);
			}
			this.PendingNotifyCharacteristics.Clear();

			this.NotifyDescriptorWritten 		= false;
		}

		void Disconnect(bool overrideConnectionState)
		{
			// Normal disconnects are only allowed from CONNECTED. Internal failure paths pass true
			// to tear down from any state.
			if (this.ConnectionState == CONNECTION_STATE.CONNECTED || overrideConnectionState)
			{
				this.ConnectionState = CONNECTION_STATE.DISCONNECTING;
				ResetState();

				// Dropping the advertisement sets the state to DETACHED; the manager attaches the
				// accessory again when it next advertises.
				this.DiscoveredBluetoothDevice = null;
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, 
					$"Cannot disconnect while in state: {Utilities.String(this.ConnectionState)}");

				Logger.E(err.ToString());
				OnError(err);
			}
		}

		private void StartConnectTimeoutTimer()
		{
			StopConnectTimeoutTimer();

			Logger.T();

			Timer connectTimeoutTimer = new Timer(CONNECT_TIMEOUT);
			connectTimeoutTimer.Elapsed += OnConnectTimeoutEvent;
			// Fires once only.
			connectTimeoutTimer.AutoReset = false;
			connectTimeoutTimer.Enabled = true;

			this.ConnectTimeoutTimer = connectTimeoutTimer;
		}

		private void StopConnectTimeoutTimer()
		{
			Logger.T();

			Timer connectTimeoutTimer = this.ConnectTimeoutTimer;

			if (connectTimeoutTimer != null)
			{
				connectTimeoutTimer.Stop();
				connectTimeoutTimer.Dispose();
			}

			this.ConnectTimeoutTimer = null;
		}

		/// <summary>
		/// Runs on a thread-pool thread, not the GATT callback thread.
		/// </summary>
		private void OnConnectTimeoutEvent(Object source, ElapsedEventArgs args)
		{
			Logger.D();

			Error err = new Error(GetType().Name, Error.CODE.TIMEOUT, 
				"Bluetooth LE GATT connection timed out.");

			Logger.E(err.ToString());
			OnError(err);

			Disconnect(overrideConnectionState: true);
		}

		private void OnError(Error err)
		{
			ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(err));
		}

		#endregion

		#region IGattCallbackHandler

		/// <summary>
		/// Called on a binder thread through BLEGattCallback.
		/// </summary>
		public void OnGattConnectionStateChange(BluetoothGatt gatt, GattStatus status, LogicalConnectionState newState)
		{
			Logger.I($" gatt: {gatt}, status: {status}, newState: {newState}");

			switch (newState)
			{
				case (LogicalConnectionState.Disconnected):
				{
					// A disconnect while connecting drops back to DISCONNECTED while keeping the
					// device, so Connect can be retried. Disconnects in other states are ignored
					// here.
					if (this.ConnectionState == CONNECTION_STATE.CONNECTING)
					{
						ResetState();

						this.ConnectionState = CONNECTION_STATE.DISCONNECTED;

						Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
							$"Failed to connect Bluetooth GATT. GattStatus: {status}{ ((int)status == 133 ? ".  Try toggling airplane mode off/on." : "")}");

						Logger.E(err.ToString());
						OnError(err);
					}
					else if (this.ConnectionState == CONNECTION_STATE.CONNECTED)
					{
						ResetState();

						this.ConnectionState = CONNECTION_STATE.DETACHED;

						lock (LOCK_DiscoveredBluetoothDevice)
						{
							this.DiscoveredBluetoothDevice = null;
						}
					}

					break;
				}
				case (LogicalConnectionState.Connecting):
				{
					this.ConnectionState = CONNECTION_STATE.CONNECTING;

					break;
				}
				case (LogicalConnectionState.Connected):
				{
					// The actual handshake continues in OnGattMtuChanged.
					bool result = Gatt.RequestMtu(PreferredMTU);

					if(result == false)
					{
						Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, "Failed to set Bluetooth GATT MTU.");
						Logger.E(err.ToString());
						OnError (err);

						Disconnect(overrideConnectionState: true);
					}

					break;
				}
				case (LogicalConnectionState.Disconnecting):
				{
					break;
				}
			}
		}

		public void OnGattServicesDiscovered(BluetoothGatt gatt, GattStatus status)
		{
			Logger.D($"gatt: {gatt}, status: {status}");

			// Discover the service of each channel
			for (int channel = 0; channel < ServiceUUIDs.Count; channel++)
			{
				BluetoothGattService service = gatt.GetService(Java.Util.UUID.FromString(ServiceUUIDs[channel]));

				if (service == null)
				{
					// A firmware may lack an optional channel (the configuration marks it so in
					// BLE_GATT_CHANNEL_REQUIRED); without a required one the connect fails.
					if (IsChannelRequired(channel))
					{
						Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT,
							$"GATT service {ServiceUUIDs[channel]} of channel {channel} not found.");

						Logger.E(err.ToString());
						OnError(err);

						Disconnect(overrideConnectionState: true);
						return;
					}

					Logger.W($"Optional GATT service {ServiceUUIDs[channel]} of channel {channel} not found.");
					continue;
				}

				this.ChannelServices[channel] = service;

				// TX is the characteristic we write to; RX notifies us with incoming data.
				Logger.D($"Discovered communications service UUID of channel {channel}.");

				foreach (BluetoothGattCharacteristic characteristic in service.Characteristics)
				{
					if (characteristic.Uuid.Equals (Java.Util.UUID.FromString(TXCharacteristicUUIDs[channel])))
					{
						Logger.D("Discovered TX characteristic.");

						this.ChannelTXCharacteristics[channel] = characteristic;
						characteristic.WriteType = GattWriteType.Default; // Reporetedly more reliable, with less chance of data loss

					}
					else if (characteristic.Uuid.Equals (Java.Util.UUID.FromString(RXCharacteristicUUIDs[channel])))
					{
						Logger.D("Discovered RX characteristic.");

						this.ChannelRXCharacteristics[channel] = characteristic;

						lock(LOCK_Gatt)
						{
							// Turning on local notification is not enough by itself: the peer only
							// sends notifications after its client configuration descriptor
							// (0x2902) is written, which WriteNextNotifyDescriptor does.
							if(Gatt.SetCharacteristicNotification(characteristic, true))
							{
								PendingNotifyCharacteristics.Enqueue(characteristic);
							}
							else
							{
								this.ResetState();

								Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
									"Unable to enable GATT RX characteristic notifications.");

								Logger.E(err.ToString());
								OnError(err);

								this.ConnectionState = CONNECTION_STATE.DISCONNECTED;
								return;
							}
						}
					}
				}
			}

			WriteNextNotifyDescriptor();

			// Usually false here, because a descriptor write is still pending;
			// OnGattDescriptorWrite normally completes the handshake.
			if (IsHandshakeFinished())
			{
				OnConnected();
			}
		}

		/// <summary>
		/// Writes the client configuration descriptor of the next RX characteristic waiting for it.
		/// Only one GATT operation can be outstanding at a time, so the first is written after
		/// service discovery and each next one when OnGattDescriptorWrite confirms the previous.
		/// With none left, the notify descriptors are all written.
		/// </summary>
		void WriteNextNotifyDescriptor()
		{
			if (PendingNotifyCharacteristics.Count == 0)
			{
				this.NotifyDescriptorWritten = true;
				return;
			}

			BluetoothGattCharacteristic rxCharacteristic = PendingNotifyCharacteristics.Dequeue();

			lock(LOCK_Gatt)
			{
				BluetoothGattDescriptor gattConfigDescriptor = rxCharacteristic.GetDescriptor(Java.Util.UUID.FromString(CLIENT_CONFIG_DESCRIPTOR_UUID_STR));

				if (gattConfigDescriptor != null)
				{
					byte[] desc = BluetoothGattDescriptor.EnableNotificationValue.ToArray();
					gattConfigDescriptor.SetValue(desc);

					// Whether this succeeded is only known in OnGattDescriptorWrite.
					bool writeDescriptorInitiated = Gatt.WriteDescriptor(gattConfigDescriptor);

					if (!writeDescriptorInitiated)
					{
						this.ResetState();

						Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
							"Failed to write GATT notification descriptor for RX characteristic.");

						Logger.E(err.ToString());
						OnError(err);

						this.ConnectionState = CONNECTION_STATE.DISCONNECTED;
					}
				}
				else
				{
					this.ResetState();

					Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
						"Unable to get GATT config descriptor for RX characteristic notify.");

					Logger.E(err.ToString());
					OnError(err);

					this.ConnectionState = CONNECTION_STATE.DISCONNECTED;
				}
			}
		}

		public void OnGattCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
		{
			Logger.D($"gatt: {gatt}, characteristic: {characteristic}, status: {status}");

			// The failure is only logged. No error event is raised and the link is left open.
			if (status != GattStatus.Success)
			{
				Logger.E($"Failed to write to TX characteristic: {status}");
			}
		}

		public void OnGattCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
		{
			Logger.D($"gatt: {gatt}, characteristic: {characteristic}");

			// The buffer is reported on the channel whose RX characteristic notified.
			for (int channel = 0; channel < RXCharacteristicUUIDs.Count; channel++)
			{
				if(characteristic.Uuid.Equals(Java.Util.UUID.FromString(RXCharacteristicUUIDs[channel])))
				{
					byte[] buffer = characteristic.GetValue();

					// Empty notifications are dropped rather than forwarded.
					if(buffer != null && buffer.Length > 0)
					{
						this.BufferReceived?.Invoke(this, new BufferReceivedEventArgs(buffer, channel));
					}
				}
			}
		}

		public void OnGattDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
		{
			Logger.D($"gatt: {gatt}, descriptor: {descriptor}, status: {status}");

			if (status == GattStatus.Success)
			{
				// Goes on with the next channel's descriptor, or marks them all written.
				WriteNextNotifyDescriptor();

				if (IsHandshakeFinished())
				{
					OnConnected();
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
					"Failed to write GATT notification descriptor.");
				Logger.E(err.ToString());
				OnError(err);

				Disconnect(overrideConnectionState: true);
			}
		}

		public void OnGattMtuChanged(BluetoothGatt gatt, int mtu, GattStatus status)
		{
			Logger.D($"gatt: {gatt}, mtu: {mtu}, status: {status}");

			// Runs whatever the MTU status is, so discovery goes ahead even if the MTU was not
			// changed.
			lock (LOCK_Gatt)
			{
				if(!Gatt.DiscoverServices())
				{
					Error err = new Error(GetType().Name, Error.CODE.FAILED_CONNECT, 
						"Failed to discover GATT services.");

					Logger.E(err.ToString());
					OnError(err);

					Disconnect(overrideConnectionState: true);
				}
			}
		}

		#endregion
	}
}
