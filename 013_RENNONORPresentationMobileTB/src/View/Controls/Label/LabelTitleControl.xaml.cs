using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelTitleControl : Grid
    {
        public static readonly BindableProperty TitleProperty = BindableProperty
            .Create(nameof(Title), typeof(string), typeof(LabelTitleControl));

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

        /// <summary>
        /// A title row of an option list: the title over a bottom line.
        /// </summary>
        public LabelTitleControl()
        {
            InitializeComponent();
        }
    }
}
