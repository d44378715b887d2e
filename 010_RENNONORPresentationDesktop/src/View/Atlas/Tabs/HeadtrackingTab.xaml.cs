/*
 * Defines a Xamarin.Forms view whose code-behind only loads its compiled XAML and exposes bindable
 * properties for a camera list, a mode list, a preview image, a head-tracking side and several
 * status flags. A parent page sets or binds these properties. The class registers no change
 * callbacks, so it runs no code of its own when a value changes. The lists, the preview image, the
 * side and the flags flow one way into the view. The selected camera, the selected mode and the
 * preview toggle are two-way, so choices made in the view are written back to their sources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Converters;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Presentation.Desktop.View.Atlas.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeadtrackingTab : ContentView
    {
        #region Constructor

        public HeadtrackingTab()
        {
            // Builds the visual tree from the compiled XAML. Named elements and bindings declared
            // there exist only after this call, so any code added to the constructor must come
            // after it.
            InitializeComponent();
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// The default list is created once, when the static field is initialised, and is shared by
        /// every instance that has no bound value. Adding items to it, rather than assigning a new
        /// list, would make those items appear in all such instances.
        /// </summary>
        public static readonly BindableProperty AvailableNXCamerasProperty = BindableProperty.Create(
            propertyName: nameof(AvailableNXCameras),
            returnType: typeof(List<string>),
            declaringType: typeof(HeadtrackingTab),
            defaultValue: new List<string>(),
            defaultBindingMode: BindingMode.OneWay);

        public List<string> AvailableNXCameras
        {
            get => (List<string>)GetValue(AvailableNXCamerasProperty);
            set => SetValue(AvailableNXCamerasProperty, value);
        }

        /// <summary>
        /// No default is given, so the value starts as null until a binding or setter supplies one.
        /// Two-way mode copies the view's selection back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedNXCameraProperty = BindableProperty.Create(
         propertyName: nameof(SelectedNXCamera),
         returnType: typeof(string),
         declaringType: typeof(HeadtrackingTab),
         defaultBindingMode: BindingMode.TwoWay);

        public string SelectedNXCamera
        {
            get => (string)GetValue(SelectedNXCameraProperty);
            set => SetValue(SelectedNXCameraProperty, value);
        }

        /// <summary>
        /// As with the camera list, this single default list instance is shared by every instance
        /// that has no bound value.
        /// </summary>
        public static readonly BindableProperty NxModesProperty = BindableProperty.Create(
            propertyName: nameof(NxModes),
            returnType: typeof(List<string>),
            declaringType: typeof(HeadtrackingTab),
            defaultValue: new List<string>(),
            defaultBindingMode: BindingMode.OneWay);

        public List<string> NxModes
        {
            get => (List<string>)GetValue(NxModesProperty);
            set => SetValue(NxModesProperty, value);
        }

        /// <summary>
        /// Two-way like the camera selection, and likewise null until something supplies a value.
        /// </summary>
        public static readonly BindableProperty SelectedNxModeProperty = BindableProperty.Create(
          propertyName: nameof(SelectedNxMode),
          returnType: typeof(string),
          declaringType: typeof(HotkeysTab),
          defaultBindingMode: BindingMode.TwoWay);

        public string SelectedNxMode
        {
            get => (string)GetValue(SelectedNxModeProperty);
            set => SetValue(SelectedNxModeProperty, value);
        }

        /// <summary>
        /// Starts false. Because it is two-way, a toggle made in the view is written back to the
        /// source.
        /// </summary>
        public static readonly BindableProperty ShowNXCameraPreviewProperty = BindableProperty.Create(
            propertyName: nameof(ShowNXCameraPreview),
            returnType: typeof(bool),
            declaringType: typeof(HotkeysTab),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        public bool ShowNXCameraPreview
        {
            get => (bool)GetValue(ShowNXCameraPreviewProperty);
            set => SetValue(ShowNXCameraPreviewProperty, value);
        }

        /// <summary>
        /// Flows only from source to view and starts at Off, so the view shows that side until a
        /// binding supplies another.
        /// </summary>
        public static readonly BindableProperty CurrentHeadtrackSideProperty = BindableProperty.Create(
            propertyName: nameof(CurrentHeadtrackSide),
            returnType: typeof(HeadtrackSide),
            declaringType: typeof(HotkeysTab),
            defaultValue: HeadtrackSide.Off,
            defaultBindingMode: BindingMode.OneWay);

        public HeadtrackSide CurrentHeadtrackSide
        {
            get => (HeadtrackSide)GetValue(CurrentHeadtrackSideProperty);
            set => SetValue(CurrentHeadtrackSideProperty, value);
        }

        /// <summary>
        /// The default is null, so no image source is set until the bound source provides one.
        /// </summary>
        public static readonly BindableProperty NXCameraPreviewProperty = BindableProperty.Create(
            propertyName: nameof(NXCameraPreview),
            returnType: typeof(ImageSource),
            declaringType: typeof(HeadtrackingTab),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public ImageSource NXCameraPreview
        {
            get => (ImageSource)GetValue(NXCameraPreviewProperty);
            set => SetValue(NXCameraPreviewProperty, value);
        }

        /// <summary>
        /// This flag and the two below all start false and flow only from source to view. The class
        /// itself never assigns them.
        /// </summary>
        public static readonly BindableProperty IsFakeLoadedProperty = BindableProperty.Create(
            propertyName: nameof(IsFakeLoaded),
            returnType: typeof(bool),
            declaringType: typeof(HotkeysTab),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        public bool IsFakeLoaded
        {
            get => (bool)GetValue(IsFakeLoadedProperty);
            set => SetValue(IsFakeLoadedProperty, value);
        }

        /// <summary>
        /// Like the flag above, it stays false unless a binding or caller sets it.
        /// </summary>
        public static readonly BindableProperty HasCameraProperty = BindableProperty.Create(
            propertyName: nameof(HasCamera),
            returnType: typeof(bool),
            declaringType: typeof(HotkeysTab),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        public bool HasCamera
        {
            get => (bool)GetValue(HasCameraProperty);
            set => SetValue(HasCameraProperty, value);
        }

        /// <summary>
        /// The last one-way flag. It is read only through its getter and never set within this
        /// class.
        /// </summary>
        public static readonly BindableProperty IsNXCameraEnableProperty = BindableProperty.Create(
           propertyName: nameof(IsNXCameraEnable),
           returnType: typeof(bool),
           declaringType: typeof(HotkeysTab),
           defaultValue: false,
           defaultBindingMode: BindingMode.OneWay);

        public bool IsNXCameraEnable
        {
            get => (bool)GetValue(IsNXCameraEnableProperty);
            set => SetValue(IsNXCameraEnableProperty, value);
        }

        #endregion
    }
}
