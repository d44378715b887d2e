/*
 * A Grid-based control whose children come from its compiled XAML, exposing a title and three
 * flags (active, last item, small size) as bindable properties so they can be set or bound from a
 * page. Each CLR property only forwards to the bindable property store.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Controls.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelToggleButtonControl : Grid
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(LabelToggleButtonControl.Title), typeof(string), typeof(LabelToggleButtonControl), null, BindingMode.OneWay);
        /// <summary>
        /// With a null default, Xamarin.Forms gives a bool property the type's default, so IsActive
        /// and IsLastItem start false, matching IsSmallToggle's explicit false.
        /// </summary>
        public static readonly BindableProperty IsActiveProperty = BindableProperty.Create(nameof(LabelToggleButtonControl.IsActive), typeof(bool), typeof(LabelToggleButtonControl), null, BindingMode.OneWay);
        public static readonly BindableProperty IsLastItemProperty = BindableProperty.Create(nameof(LabelToggleButtonControl.IsLastItem), typeof(bool), typeof(LabelToggleButtonControl), null, BindingMode.OneWay);
        public static readonly BindableProperty IsSmallToggleProperty = BindableProperty.Create(nameof(LabelToggleButtonControl.IsSmallToggle), typeof(bool), typeof(LabelToggleButtonControl), false, BindingMode.OneWay);

        public string Title
        {
            // GetValue returns object, so the cast relies on only strings being stored under
            // TitleProperty.
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public bool IsLastItem
        {
            get { return (bool)GetValue(IsLastItemProperty); }
            set { SetValue(IsLastItemProperty, value); }
        }

        public bool IsSmallToggle
        {
            get { return (bool)GetValue(IsSmallToggleProperty); }
            set { SetValue(IsSmallToggleProperty, value); }
        }

        public LabelToggleButtonControl()
        {
            // Builds the XAML-defined child views; code touching those children must run after
            // this call.
            InitializeComponent();
        }
    }
}
