/*
 * Models a GIP game controller as a USB device whose connection state is moved by attach
 * notifications and by Connect and Disconnect calls, and whose buffer writes are dropped. The
 * states run through NOT_CONNECTED, PENDING and CONNECTED. Attaching from NOT_CONNECTED ends in
 * CONNECTED, while detaching or ResetState returns the device to NOT_CONNECTED. Connect succeeds
 * only when an earlier call or a Disconnect has left the device PENDING. Registration of the
 * controller factory with Windows.Gaming.Input.Custom happens later on a background task.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using Windows.Gaming.Input.Custom;

using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public class GIPDevice : USBDevice
    {
        GipGameControllerProvider _gipGameDevice;

        public GIPDevice(USBDeviceManager manager, Dictionary<string, object> config) : base(manager, config)
        {

        }

        protected override void ResetState()
        {
            Logger.T();
            ConnectionState = CONNECTION_STATE.NOT_CONNECTED;
        }

        /// <summary>
        /// Returns at once; after a 1 s delay a thread-pool task registers the factory for this
        /// device's Vid and Pid, and any exception there is not seen by the caller.
        /// </summary>
        public void RegisterGIPDevice(ICustomGameControllerFactory customGameControllerFactory)
        {
            Task.Run(async () => {
                await Task.Delay(1000);
                GameControllerFactoryManager.RegisterCustomFactoryForHardwareId(
                    customGameControllerFactory,
                    Vid,
                    Pid
                 );
            });
        }

        public void SetGIPControllerProvider(IGameControllerProvider gameControllerProvider)
        {
            // The as cast stores null when the provider is not a GipGameControllerProvider.
            _gipGameDevice = gameControllerProvider as GipGameControllerProvider;
        }

        public void OnUnAttached()
        {
            ResetState();
        }

        public override void Connect()
        {
            Logger.I($"Attemping GIP device connection for '{Name}', VID: 0x{Vid:X}, PID: 0x{Pid:X}...");

            // Connecting takes two calls: from NOT_CONNECTED or CONNECTED, a call moves to PENDING
            // and reports INIT_FAILED through OnError, and the next call finds PENDING and marks
            // CONNECTED.
            if (ConnectionState == CONNECTION_STATE.PENDING)
            {
                ConnectionState = CONNECTION_STATE.CONNECTED;
                return;
            }

            ConnectionState = CONNECTION_STATE.PENDING;
            OnError(new Error(
                GetType().Name,
                Error.CODE.INIT_FAILED,
                "Failed to find matching system HidDevice.",
                null
            ));
        }

        /// <summary>
        /// The controller stays present, so the device goes back to PENDING, from which the next
        /// Connect marks it CONNECTED again.
        /// </summary>
        public override void Disconnect()
        {
            if (ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                ConnectionState = CONNECTION_STATE.PENDING;
            }
        }

        /// <summary>
        /// Accepts the buffer and channel and discards them.
        /// </summary>
        public override void WriteBuffer(byte[] buf, int channel)
        {
        }

        public override object NativeIdentifier => "Dmumy";

        internal override void AttachedStateChanged(bool attached)
        {
            Logger.D(string.Format($"Name: '{Name}', vid: 0x{Vid:X}, pid: 0x{Pid:X}, attached: {attached:X}"));
            if (attached)
            {
                if (ConnectionState == CONNECTION_STATE.NOT_CONNECTED)
                {
                    Logger.D("Newly attached.");

                    ConnectionState = CONNECTION_STATE.PENDING;
                    ConnectionState = CONNECTION_STATE.CONNECTED;
                }
            }
            else
            {
                // On detach, either PENDING or CONNECTED drops to NOT_CONNECTED.
                if (ConnectionState != CONNECTION_STATE.NOT_CONNECTED)
                {
                    Logger.D("Newly detached.");
                    ConnectionState = CONNECTION_STATE.NOT_CONNECTED;
                }
            }
        }
    }
}
