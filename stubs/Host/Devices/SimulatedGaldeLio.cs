// Stand-in for the phone host's Audiowise OTA updater (008 AirPearlOTAerWrapper over 006's native
// Com.SelriMex.Galdelio.OTAer): as 008, it checks the devices it is given (both earbuds, or the AirChatty
// unit as the right one), then the updater scans for them by their Bluetooth address, writes each image
// over the OTA service in chunks (progress 0 to 1 over all images, each report also feeding the watchdog)
// and has the units check it and restart into it; then Completed. A failure comes once per Update, as
// Failed(AW_OTA_ERROR). The units are the simulated ones (SimulatedAirDevice) with those addresses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform.Devices
{
    public class SimulatedGaldeLio : IGaldeLioWrapper
    {
        readonly object _lock = new object();
        bool _started;
        bool _failed;
        bool _stopped;

        public Action FeedWatchdog { get; set; }

        public Action<float> Updated { get; set; }

        public Action Completed { get; set; }

        public Action<AW_OTA_ERROR> Failed { get; set; }

        /// <summary>
        /// Bytes written per OTA packet (the OTA service's MTU less its ATT and OTA headers).
        /// </summary>
        public int ChunkSize { get; set; } = 4096;

        /// <summary>
        /// Pause per packet and for the scan, in milliseconds.
        /// </summary>
        public int StepDelay { get; set; } = 5;

        /// <summary>
        /// The run started by the last Update.
        /// </summary>
        public Task Running { get; private set; } = Task.CompletedTask;

        /// <summary>
        /// Returns at once; the outcome comes through Updated, Completed and Failed. A second call
        /// while an update runs is ignored.
        /// </summary>
        public void Update(bool isAirChatty, byte[] lImageBuf, byte[] rImageBuf, IIODevice lDevice, IIODevice rDevice)
        {
            lock (_lock)
            {
                if (_started)
                {
                    Logger.I("OTA Already started!!");
                    return;
                }
                _started = true;
                _failed = false;
                _stopped = false;
            }

            var targets = new List<Tuple<IIODevice, byte[]>>();
            if (!isAirChatty)
            {
                targets.Add(Tuple.Create(lDevice, lImageBuf));
            }
            targets.Add(Tuple.Create(rDevice, rImageBuf));

            if (targets.Any(target => target.Item1 == null || target.Item1.NativeIdentifier == null))
            {
                Logger.E("FW Update: a device is null");
                Fail(AW_OTA_ERROR.WRONG_PLATFORM);
                return;
            }
            if (targets.Any(target => target.Item2 == null || target.Item2.Length == 0))
            {
                Fail(AW_OTA_ERROR.FAILED_TO_PARSE_IMAGE);
                return;
            }

            Running = Task.Run(() => Run(targets));
        }

        /// <summary>
        /// Abandons the update (as 008 disposes the native updater); nothing more is reported.
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                _stopped = true;
                _started = false;
            }
        }

        /// <summary>
        /// As 008: the updater holds no handlers on the devices.
        /// </summary>
        public void UnregisterIODeviceEventHandlers()
        {
        }

        bool IsStopped
        {
            get { lock (_lock) return _stopped; }
        }

        async Task Run(List<Tuple<IIODevice, byte[]>> targets)
        {
            try
            {
                // Scan: the units by their address, advertising.
                await Task.Delay(StepDelay).ConfigureAwait(false);
                var units = targets.Select(target => SimulatedAirDevice.WithAddress(target.Item1.NativeIdentifier as string)).ToList();
                if (units.Any(unit => unit == null || !unit.IsPlugged))
                {
                    Fail(AW_OTA_ERROR.FAILED_TO_MAC_ADDRESS_SCAN);
                    return;
                }

                long total = targets.Sum(target => (long)target.Item2.Length);
                long written = 0;
                for (int i = 0; i < targets.Count; i++)
                {
                    byte[] image = targets[i].Item2;
                    for (int offset = 0; offset < image.Length; offset += ChunkSize)
                    {
                        if (IsStopped)
                        {
                            return;
                        }
                        if (!units.All(unit => unit.IsPlugged))
                        {
                            Fail(AW_OTA_ERROR.FAILED_GRS_DISCONNECT);
                            return;
                        }
                        written += Math.Min(ChunkSize, image.Length - offset);
                        await Task.Delay(StepDelay).ConfigureAwait(false);
                        FeedWatchdog?.Invoke();
                        Updated?.Invoke((float)written / total);
                    }
                }

                if (IsStopped)
                {
                    return;
                }
                for (int i = 0; i < targets.Count; i++)
                {
                    units[i].CompleteOTA(targets[i].Item2);
                }

                lock (_lock)
                {
                    _started = false;
                }
                Logger.I("OTA completed.");
                Completed?.Invoke();
            }
            catch (Exception e)
            {
                Logger.E(e.ToString());
                Fail(AW_OTA_ERROR.FAILED_OTHER_REASON);
            }
        }

        void Fail(AW_OTA_ERROR error)
        {
            lock (_lock)
            {
                _started = false;
                if (_failed)
                {
                    return;
                }
                _failed = true;
            }
            Logger.E($"OTA Failed: {error}");
            Failed?.Invoke(error);
        }
    }
}
