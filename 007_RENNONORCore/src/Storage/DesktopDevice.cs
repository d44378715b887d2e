namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Stores information about the PC that the hotkeys are going to be saved.
    /// </summary>
    public enum DesktopDevice
    {
        /// <summary>
        /// Selects which desktop device the hotkeys apply to.
        /// </summary>
        Dagger,
        Longbow,

        // The WPF host's name for the Longbow.
        Alduin = Longbow,

        // The desktop home screen's names for the two headsets.
        MIRITRO = Longbow,
        STEALTH = Dagger
    }
}
