/*
 * Displays one dropdown option whose background frame switches between two application resource
 * colors to show or clear a highlight, and can walk up the element tree to find an enclosing
 * DropDownOptionControl.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropdownOptionCell : ContentView
    {
        private DropDownOptionControl _dropDownControl;

        public DropdownOptionCell()
        {
            InitializeComponent();
        }

        public void ShowHighlight(bool showHighlight)
        {
            // True reads the "HaloBackgroundHighlight" resource and false reads
            // "HaloBackgroundSecondary"; each value is cast to Color.
            if (showHighlight)
            {
                Application.Current.Resources.TryGetValue("HaloBackgroundHighlight", out var haloBackgroundHighlight);
                frmBackground.BackgroundColor = (Color)haloBackgroundHighlight;
            }
            else
            {
                Application.Current.Resources.TryGetValue("HaloBackgroundSecondary", out var haloBackgroundSecondary);
                frmBackground.BackgroundColor = (Color)haloBackgroundSecondary;
            }
        }

        /// <summary>
        /// Get the parent DropdownControl parent
        /// </summary>
        private Element GetDropDownControl(Xamarin.Forms.Element element)
        {
            // Checks the given element first, then recurses through each Parent, returning the
            // first DropDownOptionControl it meets.
            if (element is DropDownOptionControl howdy)
                return howdy;

            return this.GetDropDownControl(element.Parent);
        }
    }
}
