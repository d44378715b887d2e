using System;
using System.Collections.Generic;
using System.Linq;

using System.Timers;

using RENNONOR.Platform;
using RENNONOR.Platform.EventArgs;
using RENNONOR.Platform.Interface;
using RENNONOR.Platform.Utility;

using Xamarin.Forms;

using Android.App;
using Android.Content;
using Android.Bluetooth;
using Android.Bluetooth.LE;

using LogicalConnectionState = Android.Bluetooth.ProfileState;
using State = Android.Bluetooth.State;

using RENNONOR.Android.DependencyService.Platform.Interface;

namespace RENNONOR.Android.DependencyService.Platform
{
	/// <summary>
	/// Bridges the app's IIODevice contract to an Android GATT client. The connection state moves
	/// Idle -&gt; Detached (a device is assigned) -&gt; Connecting -&gt; Attached, and Detaching /
	/// Idle on teardown. Every state change raises ConnectionStateChanged, so listeners see each
	/// step.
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

		#endregion

		#region Fields

		private DiscoveredBluetoothDevice	_discoveredBluetoothDevice		= null;
		private CONNECTION_STATE			_connectionState				= CONNECTION_STATE.Idle;

		#endregion

		#region Properties

		private BLEDeviceManager 			Manager{ get; set; }

		/// <summary>
		/// Assigning this also sets the state: null gives Idle, and any device gives Detached.
		/// Connect only proceeds from Detached, so a device must be assigned first.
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
					ConnectionState = CONNECTION_STATE.Idle;
				}
				else
				{
					ConnectionState = CONNECTION_STATE.Detached;
				}
			}
		}

		private 		global::Android.Bluetooth.BluetoothDevice	RemoteBluetoothDevice { get; set; }
		private 		Timer								ConnectTimeoutTimer{ get; set; }

		private		 	BluetoothGatt						Gatt{ get; set; }
		private 		BluetoothGattService				CommsService { get; set; }
		private 		BluetoothGattCharacteristic			TXCharacteristic { get; set; }
		private 		BluetoothGattCharacteristic			RXCharacteristic { get; set; }

		private			bool								NotifyDescriptorWritten { get; set; }

		#endregion

		#region Private Locks

		private readonly	object							LOCK_DiscoveredBluetoothDevice		= new Object();
		private readonly	object							LOCK_RemoteBluetoothDevice			= new	 Object();
		private readonly 	object							LOCK_Gatt							= new Object();

		#endregion

		#region Constructors

		public BLEDevice(BLEDeviceManager manager, Dictionary<string, object> context)
		{
			this.Context = 					context;

			this.Manager =					manager;
			// Setting null here starts the object in Idle and raises no event, because the state
			// already defaults to Idle.
			this.DiscoveredBluetoothDevice =null;

			// Starts from a known empty GATT/timer state before any connect.
			ResetState();
		}

		#endregion

		#region IIODevice Members

		#region IIODevice Events

		public new event EventHandler<ConnectionStateChangedEventArgs> 	
			ConnectionStateChanged;

		public new event EventHandler<BufferReceivedEventArgs> 			
			BufferReceived;

		public new event EventHandler<ErrorOccurredEventArgs> 			
			ErrorOccurred;

		#endregion

		/*
		 * Method: 			Connect
		 * Description:
		 */
		public new void Connect()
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
				// Only a freshly assigned (Detached) device may connect. Calling this again while
				// Connecting or Attached is reported and tears the link down.
				if((this.ConnectionState == CONNECTION_STATE.Detached))
				{
					Logger.D("Connecting...");

					// Closes any leftover GATT client before opening a new one, so repeated
					// connects do not pile up registered clients.
					ResetState();
					this.ConnectionState 		= CONNECTION_STATE.Connecting;

					lock(LOCK_RemoteBluetoothDevice)
					{
						if(this.Manager != null)
						{
							// Looks the device up again by address from the manager's adapter
							// rather than reusing the object held by the discovered device.
							this.RemoteBluetoothDevice = Manager.BluetoothAdapter.GetRemoteDevice(discoveredBluetoothDevice.BluetoothDevice.Address);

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
								Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, $"Failed to get Bluetooth device for address: {discoveredBluetoothDevice.BluetoothDevice.Address}");

								Logger.E(err.ToString());
								OnError(err);

								// Override is needed because the state is Connecting, and a plain
								// disconnect only acts from Attached.
								Disconnect(overrideConnectionState: true);
							}
						}
						else
						{
							Logger.E("BLEDevice.Manager is null!");
						}
					}

				}
				else
				{
					Error err = new Error(GetType().Name, Error.CODE.GENERAL_INVALID_STATE, 
						$"Cannot connect while in state: {Utilities.String(this.ConnectionState)}");

					Logger.E(err.ToString());
					OnError(err);

					// This also tears down an Attached link when a second Connect arrives.
					Disconnect(overrideConnectionState: true);
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.GENERAL_INVALID_PARAMETER,
					"Cannot connect with no peripheral!");

				Logger.E(err.ToString());
				OnError(err);

				// No device means there is nothing to remove from the manager, so the state just
				// drops to Idle.
				ForceDetach();
			}
		}

		/*
		 * Method: 			Disconnect
		 * Description:
		 */
		public new void Disconnect()
		{
			Logger.I($"Disconnect(), Context: {Utilities.String(this.Context)}");

			Disconnect(overrideConnectionState: false);
		}

		/*
		 * Method: 			WriteBuffer
		 * Description:
		 */
		public new void WriteBuffer(byte[] buf)
		{
			// Writes outside Attached are treated as a broken link: the error is reported and the
			// device is detached, not just refused.
			if (this.ConnectionState == CONNECTION_STATE.Attached)
			{
				State state = Manager.BluetoothAdapter.State;

				if (state == State.On)
				{
					lock (LOCK_Gatt)
					{
						// The service and characteristic are looked up again on every write
						// instead of using the ones stored during discovery. The UUIDs match the
						// ones used in discovery.
						BluetoothGattService service = Gatt.GetService(Java.Util.UUID.FromString("49535343-fe7d-4ae5-8fa9-9fafd205e455"));

						if (service != null)
						{
							BluetoothGattCharacteristic characteristic = service.GetCharacteristic(Java.Util.UUID.FromString("49535343-8841-43f4-a8d4-ecbe34729bb3"));

							if (characteristic != null)
							{
								TXCharacteristic = characteristic;
								// The value is placed on the characteristic and then written. A
								// true return only means the write was queued; the result arrives
								// in OnGattCharacteristicWrite.
								TXCharacteristic.SetValue(buf);

								// Taking the same lock again on the same thread is allowed,
								// because C# lock is re-entrant.
								lock (LOCK_Gatt)
								{
									if (!Gatt.WriteCharacteristic(TXCharacteristic))
									{
										Error err = new Error(GetType().Name, Error.CODE.IO_WRITE_FAILURE,
											"Failed to write to TX characteristic.");

										Logger.E(err.ToString());
										OnError(err);
									}
								}
							}
							else
							{
								Error err = new Error(GetType().Name, Error.CODE.GENERAL_INVALID_PARAMETER,
									"TX characteristic is null.");

								Logger.E(err.ToString());
								OnError(err);
							}
						}
						else
						{
							Error err = new Error(GetType().Name, Error.CODE.GENERAL_INVALID_PARAMETER,
								"GATT service is null.");

							Logger.E(err.ToString());
							OnError(err);
						}
					}
				}
				else
				{
					Error err = new Error(GetType().Name, Error.CODE.GENERAL_INVALID_STATE, 
						$"Cannot write data with BluetoothAdapter in state: {state}");

					Logger.E(err.ToString());
					OnError(err);

					ForceDetach();
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_DISCONNECTION_FAILURE, 
					$"Cannot write data while in state: {Utilities.String(this.ConnectionState)}");

				Logger.E(err.ToString());
				OnError(err);

				ForceDetach();
			}
		}

		#region Properties

		public new PHYSICAL_TRANSPORT_TYPE PhysicalTransportType
		{
			get
			{
				return PHYSICAL_TRANSPORT_TYPE.BLE;
			}
		}
			
		public new LOGICAL_TRANSPORT_TYPE LogicalTransportType
		{
			get
			{
				return LOGICAL_TRANSPORT_TYPE.MFT_BLE;
			}
		}
			
		public new CONNECTION_STATE ConnectionState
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

		public new 	Dictionary<string, object> 	Context	{ get; set; }

		#endregion

		#endregion

		#region Interface

		/// <summary>
		/// Drops the device without removing it from the manager and ends in Idle. Used when there
		/// is no usable link to close.
		/// </summary>
		internal void ForceDetach()
		{
			lock (LOCK_DiscoveredBluetoothDevice)
			{
				Logger.W("ForceDetach()");

				ResetState();

				this.DiscoveredBluetoothDevice	= null;

				this.ConnectionState 			= CONNECTION_STATE.Idle;
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The link counts as connected only after both characteristics are found and the notify
		/// descriptor write is confirmed. These can complete in either of two callbacks, so both of
		/// them check.
		/// </summary>
		bool IsHandshakeFinished()
		{
			return
				TXCharacteristic != null &&
				RXCharacteristic != null &&
				NotifyDescriptorWritten == true;
		}

		void OnConnected()
		{
			Logger.D("Handshake done! Connected.");

			this.ConnectionState = CONNECTION_STATE.Attached;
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


			this.CommsService					= null;
			this.TXCharacteristic		 		= null;
			this.RXCharacteristic 				= null;

			this.NotifyDescriptorWritten 		= false;
		}

		void Disconnect(bool overrideConnectionState)
		{
			// Normal disconnects are only allowed from Attached. Internal failure paths pass true
			// to tear down from any state.
			if (this.ConnectionState == CONNECTION_STATE.Attached || overrideConnectionState)
			{
				this.ConnectionState = CONNECTION_STATE.Detaching;
				ResetState();

				// The device is removed from the manager first, then the property is set to null,
				// which sets the state to Idle.
				Manager.RemoveDiscoveredDevice(this.DiscoveredBluetoothDevice);
				this.DiscoveredBluetoothDevice = null;
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_DISCONNECTION_FAILURE, 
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

			Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_TIMEOUT, 
				"Bluetooth LE GATT connection timed out.");

			Logger.E(err.ToString());
			OnError(err);

			Disconnect(overrideConnectionState: true);
		}

		private void OnError(Error err)
		{
			ErrorOccurred?.Invoke(this, new RENNONOR.Platform.EventArgs.ErrorOccurredEventArgs(err));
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
					// A disconnect while connecting drops back to Detached while keeping the
					// device, so Connect can be retried. Disconnects in other states are ignored
					// here.
					if (this.ConnectionState == CONNECTION_STATE.Connecting)
					{
						this.ConnectionState = CONNECTION_STATE.Detached;

						Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
							$"Failed to connect Bluetooth GATT. GattStatus: {status}{ ((int)status == 133 ? ".  Try toggling airplane mode off/on." : "")}");

						Logger.E(err.ToString());
						OnError(err);
					}
					else if (this.ConnectionState == CONNECTION_STATE.Attached)
					{
						ResetState();

						this.ConnectionState = CONNECTION_STATE.Idle;

						lock (LOCK_DiscoveredBluetoothDevice)
						{
							Manager.RemoveDiscoveredDevice(this.DiscoveredBluetoothDevice);
							this.DiscoveredBluetoothDevice = null;
						}
					}

					break;
				}
				case (LogicalConnectionState.Connecting):
				{
					this.ConnectionState = CONNECTION_STATE.Connecting;

					break;
				}
				case (LogicalConnectionState.Connected):
				{
					// The actual handshake continues in OnGattMtuChanged.
					bool result = Gatt.RequestMtu(GATT_MTU);

					if(result == false)
					{
						Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, "Failed to set Bluetooth GATT MTU.");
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

			// Discover the Communication Service
			CommsService = gatt.GetService(Java.Util.UUID.FromString("49535343-fe7d-4ae5-8fa9-9fafd205e455"));

			if(CommsService != null)
			{
				// TX is the characteristic we write to; RX notifies us with incoming data.
				Logger.D("Discovered TB connunications service UUID.");

				foreach (BluetoothGattCharacteristic characteristic in CommsService.Characteristics)
				{
					if (characteristic.Uuid.Equals (Java.Util.UUID.FromString("49535343-8841-43f4-a8d4-ecbe34729bb3")))
					{
						Logger.D("Discovered TX characteristic.");

						this.TXCharacteristic = characteristic;
						this.TXCharacteristic.WriteType = GattWriteType.Default; // Reporetedly more reliable, with less chance of data loss

					}
					else if (characteristic.Uuid.Equals (Java.Util.UUID.FromString("49535343-1e4d-4bd9-ba61-23c647249616")))
					{
						Logger.D("Discovered RX characteristic.");

						this.RXCharacteristic = characteristic;

						lock(LOCK_Gatt)
						{
							// Turning on local notification is not enough by itself: the peer only
							// sends notifications after its client configuration descriptor
							// (0x2902) is written.
							if(Gatt.SetCharacteristicNotification(RXCharacteristic, true))
							{
								BluetoothGattDescriptor gattConfigDescriptor = RXCharacteristic.GetDescriptor(Java.Util.UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"));

								if (gattConfigDescriptor != null)
								{
									byte[] desc = BluetoothGattDescriptor.EnableNotificationValue.ToArray();
									gattConfigDescriptor.SetValue(desc);

									// Only one GATT operation can be outstanding at a time.
									// Whether this succeeded is only known in
									// OnGattDescriptorWrite.
									bool writeDescriptorInitiated = Gatt.WriteDescriptor(gattConfigDescriptor);

									if (!writeDescriptorInitiated)
									{
										// After ResetState, the next characteristic in the loop
										// would hit a null Gatt. The loop continues rather than
										// stopping.
										this.ResetState();

										Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
											"Failed to write GATT notification descriptor for RX characteristic.");

										Logger.E(err.ToString());
										OnError(err);

										this.ConnectionState = CONNECTION_STATE.Detached;
										continue;
									}
								}
								else
								{
									this.ResetState();

									Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
										"Unable to get GATT config descriptor for RX characteristic notify.");

									Logger.E(err.ToString());
									OnError(err);

									this.ConnectionState = CONNECTION_STATE.Detached;
									continue;
								}
							}
							else
							{
								this.ResetState();

								Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
									"Unable to enable GATT RX characteristic notifications.");

								Logger.E(err.ToString());
								OnError(err);

								this.ConnectionState = CONNECTION_STATE.Detached;
							}
						}
					}
				}
					
				// Usually false here, because the descriptor write is still pending;
				// OnGattDescriptorWrite normally completes the handshake.
				if (IsHandshakeFinished())
				{
					OnConnected();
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

			if(characteristic.Uuid.Equals(Java.Util.UUID.FromString("49535343-1e4d-4bd9-ba61-23c647249616")))
			{
				byte[] buffer = characteristic.GetValue();

				// Empty notifications are dropped rather than forwarded.
				if(buffer != null && buffer.Length > 0)
				{
					this.BufferReceived?.Invoke(this, new BufferReceivedEventArgs(buffer));
				}
			}
		}

		public void OnGattDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
		{
			Logger.D($"gatt: {gatt}, descriptor: {descriptor}, status: {status}");

			if (status == GattStatus.Success)
			{
				this.NotifyDescriptorWritten 			= true;

				if (IsHandshakeFinished())
				{
					OnConnected();
				}
			}
			else
			{
				Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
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
					Error err = new Error(GetType().Name, Error.CODE.IO_DEVICE_CONNECTION_FAILURE, 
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
