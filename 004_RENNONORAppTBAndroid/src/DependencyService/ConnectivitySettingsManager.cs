/*
 * Exposes the shared Android connectivity helpers through IConnectivitySettingsService. Each
 * override forwards straight to the base class and adds no logic of its own.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Provider;
using System;
using System.Threading.Tasks;
using RENNONOR.App.Platform.Android.DependencyService;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.App.TB.Android.DependencyService
{
    public class ConnectivitySettingsManager : ConnectivitySettingsBase, IConnectivitySettingsService
    {
        public override bool? IsBluetoothOn() => base.IsBluetoothOn();

        public override bool IsLocationOn() => base.IsLocationOn();

        /// <summary>
        /// Awaiting the base task makes this call complete, or throw, only when the base location
        /// request does; its bool result passes through unchanged.
        /// </summary>
        public override async Task<bool> TurnOnLocation() => await base.TurnOnLocation();

        public override async Task TurnOnBluetooth() => await base.TurnOnBluetooth();

        public override void RestartBluetooth() => base.RestartBluetooth();

        public override void OpenAHSettings() => base.OpenAHSettings();

        public override void OpenDeviceSettings() => base.OpenDeviceSettings();
    }
}
