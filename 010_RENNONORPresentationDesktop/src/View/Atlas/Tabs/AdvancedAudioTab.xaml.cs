/*
 * A Xamarin.Forms view whose XAML layout is built at construction and which exposes a bindable
 * delegate returning bool, so a parent page can supply the record/play action.
 */
using System;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.View.Controls.ButtonControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Atlas.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedAudioTab : ContentView
    {
        /// <summary>
        /// Starts as null and binds one-way, so the delegate flows from the binding source into
        /// this view.
        /// </summary>
        public static readonly BindableProperty RecordPlayActionProperty = BindableProperty.Create(propertyName: nameof(RecordPlayAction),
            returnType: typeof(Func<bool>),
            declaringType: typeof(AdvancedAudioTab),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public AdvancedAudioTab()
        {
            // Builds the XAML-declared controls; named elements are unusable before this call.
            InitializeComponent();
        }

        public Func<bool> RecordPlayAction
        {
            get => (Func<bool>)this.GetValue(RecordPlayActionProperty);
            set => this.SetValue(RecordPlayActionProperty, value);
        }
    }
}
