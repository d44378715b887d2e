// Stand-in for Xamarin.Forms.Platform.WPF (not served): Forms.Init, as the WPF host calls it.
namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Marks Forms as started on the desktop idiom. The real platform also installs its
        /// platform services and renderers; this stand-in has none.
        /// </summary>
        public static void Init()
        {
            if (IsInitialized)
                return;
            Device.SetIdiom(TargetIdiom.Desktop);
            IsInitialized = true;
        }
    }
}
