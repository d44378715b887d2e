/*
 * A ContentView built wholly from its paired XAML, with no properties or handlers defined in code.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropdownOptionTitleCell : ContentView
    {
        public DropdownOptionTitleCell()
        {
            // Creates the elements declared in the XAML for this view.
            InitializeComponent();
        }
    }
}
