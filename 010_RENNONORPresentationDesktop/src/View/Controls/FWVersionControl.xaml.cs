/*
 * Defines a XAML-compiled content view that exposes one bindable boolean flag.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FWVersionControl : ContentView
    {
        /// <summary>
        /// Defaults to false; one-way binding carries source changes into the control but never
        /// pushes values set here back.
        /// </summary>
        public static readonly BindableProperty IsFWUpdateAvailableProperty = BindableProperty.Create(
            nameof(IsFWUpdateAvailable), typeof(Boolean), typeof(FWVersionControl), false, BindingMode.OneWay);

        public bool IsFWUpdateAvailable
        {
            get { return (bool)GetValue(IsFWUpdateAvailableProperty); }
            set { SetValue(IsFWUpdateAvailableProperty, value); }
        }

        public FWVersionControl()
        {
            // Builds the compiled XAML content; named children exist only after this call.
            InitializeComponent();
        }
    }
}
