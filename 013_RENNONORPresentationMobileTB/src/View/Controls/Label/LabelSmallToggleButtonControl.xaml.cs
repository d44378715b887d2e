using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelSmallToggleButtonControl : Grid
    {
        public static readonly BindableProperty TitleProperty = BindableProperty
            .Create(nameof(Title), typeof(string), typeof(LabelSmallToggleButtonControl));

        /// <summary>
        /// Defaults to false, so the row shows the unselected image until bound.
        /// </summary>
        public static readonly BindableProperty IsActiveProperty = BindableProperty
            .Create(nameof(IsActive), typeof(bool), typeof(LabelSmallToggleButtonControl));

        /// <summary>
        /// True hides the divider under this row; the default false shows it.
        /// </summary>
        public static readonly BindableProperty IsLastItemProperty = BindableProperty
            .Create(nameof(IsLastItem), typeof(bool), typeof(LabelSmallToggleButtonControl));

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public bool IsActive
        {
            get
            {
                return (bool)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }

        public bool IsLastItem
        {
            get
            {
                return (bool)GetValue(IsLastItemProperty);
            }
            set
            {
                SetValue(IsLastItemProperty, value);
            }
        }

        /// <summary>
        /// A tap runs PresetClickedCommand from the parent's BindingContext with this row's BindingContext as parameter.
        /// </summary>
        public LabelSmallToggleButtonControl()
        {
            InitializeComponent();
        }
    }
}
