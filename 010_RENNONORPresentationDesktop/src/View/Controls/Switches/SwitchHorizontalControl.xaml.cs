/*
 * Horizontal switch view that exposes its checked state and a tap command as bindable properties,
 * so either can be set through data bindings.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Switches
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchHorizontalControl : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to false and binds two-way, so a change made through Checked flows back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
                                                                nameof(Checked),
                                                                typeof(bool), 
                                                                typeof(SwitchHorizontalControl), 
                                                                default(bool),
                                                                BindingMode.TwoWay);

        /// <summary>
        /// With no default value given, TapCommand is null until something sets it.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(
                                                                nameof(TapCommand),
                                                                typeof(ICommand),
                                                                typeof(SwitchHorizontalControl));

        #endregion Bindable Properties

        #region Properties

        public bool Checked
        {
            // Reads come from the bindable property store rather than a field, so they reflect any
            // applied binding.
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        public ICommand TapCommand
        {
            get { return (ICommand)GetValue(TapCommandProperty); }
            set { SetValue(TapCommandProperty, value); }
        }

        #endregion Properties

        public SwitchHorizontalControl()
        {
            // Loads the compiled XAML markup and builds the child elements.
            InitializeComponent();
        }
    }
}
