namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    /// <summary>
    /// What a DeviceChangedEventArgs reports: a supported device or an unsupported one was attached.
    /// </summary>
    public enum DeviceChangedAction
    {
        SupportedDeviceAttached,
        UnSupportedDeviceAttached,
    }
}
