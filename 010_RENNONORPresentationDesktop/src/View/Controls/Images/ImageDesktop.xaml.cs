/*
 * An Image subclass that turns a bare image name, given through the SourceDesktop bindable
 * property, into the actual Source according to the platform reported by GlobalState. All the work
 * happens in the property-changed callback, so setting SourceDesktop is the only route to a new
 * Source.
 */
using RENNONOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Images
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageDesktop : Image
    {
        #region BINDABLE PROPERTIES FOR SOURCEDESKTOP

        public static readonly BindableProperty SourceDesktopProperty =
            BindableProperty.Create(propertyName: "SourceDesktop", returnType: typeof(string),
                declaringType: typeof(ImageDesktop), defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay, propertyChanged: OnPropertyChanged);

        public string SourceDesktop
        {
            get => (string)GetValue(SourceDesktopProperty);
            set => SetValue(SourceDesktopProperty , value);
        }

        /// <summary>
        /// On Windows, "logo" becomes the file "Assets/logo.png". On Linux, the name is assigned as
        /// given through ImageSource's implicit string conversion. Any other platform value leaves
        /// Source as it was. The callback runs on every change of SourceDesktop.
        /// </summary>
        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var path = bindable as ImageDesktop;
            var imageSource = (string)newValue;

            switch (GlobalState.Instance.PlatformInfo.Platform)
            {
                case Core.Platform.NATIVE_PLATFORM.DESKTOP_WINDOWS:
                    path.Source = ImageSource.FromFile("Assets/" + imageSource + ".png");
                    break;
                case Core.Platform.NATIVE_PLATFORM.DESKTOP_LINUX:
                    path.Source = imageSource;
                    break;
            }
        }

        #endregion

        public ImageDesktop()
        {
            InitializeComponent();
        }
    }
}
