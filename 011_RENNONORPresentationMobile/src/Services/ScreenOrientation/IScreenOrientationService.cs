namespace RENNONOR.Presentation.Mobile.Services.ScreenOrientation
{
    /// <summary>
    /// The screen orientation the app asks the platform for (the landscape EQ editors).
    /// </summary>
    public interface IScreenOrientationService
    {
        bool Landscape { get; set; }

        bool Portrait { get; set; }
    }
}
