/*
 * Defines a stack layout whose markup is compiled at build time and which exposes a title and
 * three flags as bindable properties, so a page can set them directly or through data binding.
 * Beyond storing these values, the class holds no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelSmallRadioButtonSwipeControl : StackLayout
    {
        /// <summary>
        /// No default value is passed, so Title reads as null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty
            .Create(nameof(Title), typeof(string), typeof(LabelSmallRadioButtonSwipeControl));

        /// <summary>
        /// With no explicit default, IsActive and IsLastItem start as false, the default for bool.
        /// </summary>
        public static readonly BindableProperty IsActiveProperty = BindableProperty
            .Create(nameof(IsActive), typeof(bool), typeof(LabelSmallRadioButtonSwipeControl));

        public static readonly BindableProperty IsLastItemProperty = BindableProperty
            .Create(nameof(IsLastItem), typeof(bool), typeof(LabelSmallRadioButtonSwipeControl));

        /// <summary>
        /// The explicit false default gives the same starting value as bool would without it.
        /// </summary>
        public static readonly BindableProperty IsEditItemVisibleProperty = BindableProperty
            .Create(nameof(IsEditItemVisible), typeof(bool), typeof(LabelSmallRadioButtonSwipeControl), false);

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

        public bool IsEditItemVisible
        {
            get
            {
                return (bool)GetValue(IsEditItemVisibleProperty);
            }
            set
            {
                SetValue(IsEditItemVisibleProperty, value);
            }
        }

        public LabelSmallRadioButtonSwipeControl()
        {
            // Builds the children declared in the compiled markup for this partial class, so it
            // must run before any of them are used.
            InitializeComponent();
        }
    }
}
