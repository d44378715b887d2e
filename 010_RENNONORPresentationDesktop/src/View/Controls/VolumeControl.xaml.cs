/*
 * Volume control view that exposes a level, a mute flag and a click command as bindable
 * properties, so a page can bind them to its view model; the constructor builds the layout from
 * the compiled XAML.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VolumeControl : ContentView
    {
        #region ValueProperty
        /// <summary>
        /// Starts at 0f, and since the default mode is TwoWay, a binding that states no mode also
        /// pushes changes back to its source.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(float), typeof(VolumeControl), 0f, BindingMode.TwoWay);
        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
        #endregion

        #region IsMuteProperty
        public static readonly BindableProperty IsMuteProperty = BindableProperty.Create(nameof(IsMute), typeof(bool), typeof(VolumeControl), false, BindingMode.TwoWay);
        public bool IsMute
        {
            get => (bool)GetValue(IsMuteProperty);
            set => SetValue(IsMuteProperty, value);
        }
        #endregion

        #region VolumeClickedCommandProperty
        /// <summary>
        /// Defaults to null, so no command is run until one is bound.
        /// </summary>
        public static readonly BindableProperty VolumeClickedCommandProperty = BindableProperty.Create(nameof(VolumeClickedCommand), typeof(ICommand), typeof(VolumeControl), null, BindingMode.TwoWay);
        public ICommand VolumeClickedCommand
        {
            get => (ICommand)GetValue(VolumeClickedCommandProperty);
            set => SetValue(VolumeClickedCommandProperty, value);
        }
        #endregion

        public VolumeControl()
        {
            // Builds the child elements from the XAML.
            InitializeComponent();
        }
    }
}
